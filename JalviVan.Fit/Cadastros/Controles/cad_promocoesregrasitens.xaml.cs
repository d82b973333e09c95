/*
 * A WPF user control that edits the product items attached to one promotion rule. Show loads a
 * rule by id, fills the header labels from GridDataContext (the ordered rule ids supplied by the
 * host) and the rule type, fetches the promotional value and reloads the grid. A single
 * Promocao_Itens instance holds the connection settings and the current rule id, and every add,
 * delete and reload goes through it, reading RetNumero afterwards to detect failure. Products come
 * from the embedded search control, whose confirm event fills the fields and, when the product was
 * found by code, adds it at once. Generic searches and closing are handed to the host through
 * events.
 */
using static JalviVan.Fit.Classe.code.clPromocao;
using JalviVan.Fit.Classe.linq;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interaction logic for cad_PromocoesRegrasItens.xaml
    /// </summary>
    public partial class cad_PromocoesRegrasItens : UserControl
    {
        #region Delegates
        public delegate void Fechar();
        /// <summary>
        /// Carries the control itself so the host knows which instance asked for the search.
        /// </summary>
        public delegate void PesquisaGenerica(List<Classe.code.clProduto.Produto_Dados.ProdutoPesq> xProds, cad_PromocoesRegrasItens xControl);
        #endregion Delegates

        #region Eventos
        public event Fechar OnFechar;
        public event PesquisaGenerica OnPesquisaGenerica;
        #endregion Eventos

        #region Variáveis
        /// <summary>
        /// Shared by every database call here; IdPromocaoRegra is set by Show, so Show must run
        /// before adding, deleting or reloading.
        /// </summary>
        private Promocao_Itens xItens;
        /// <summary>
        /// Must be assigned before Show, which calls IndexOf and Count on it.
        /// </summary>
        public List<Guid?> GridDataContext { get; set; }
        private cad_PromocoesRegras.TpRegra TipoRegra;
        /// <summary>
        /// Set by Show and read when a product is confirmed, to compute the margin.
        /// </summary>
        private decimal ValorPromocional;
        #endregion Variáveis

        #region Métodos

        public cad_PromocoesRegrasItens()
        {
            InitializeComponent();
            xItens = new Promocao_Itens { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja, Id_Master = Configuracoes.Id_Master };
            CtrPesquisaProduto.OnConfirmar += CtrPesquisaProduto_OnConfirmar;
            CtrPesquisaProduto.OnPesquisaGenerica += CtrPesquisaProduto_OnPesquisaGenerica;
        }

        private void Registro_Limpar()
        {
            CtrPesquisaProduto.Registro_Limpar();
            txtVlCompra.Text = "";
            txtVlVenda.Text = "";
            chkValidarSKU.IsChecked = false;
        }

        private void Registro_AdicionarItem()
        {
            try
            {
                // Clears any item id left by a previous delete, since both operations share the
                // same object.
                xItens.IdPromocaoItem = null;
                xItens.IdProduto = Converte.CInt(CtrPesquisaProduto.txtIdProduto.Text);
                xItens.CodProduto = Converte.CString(CtrPesquisaProduto.txtCodigo.Text);
                // A zero id means no product was confirmed in the search control, so nothing is
                // saved.
                if (xItens.IdProduto == 0)
                {
                    Configuracoes.MostrarMensagem("Itens da Promoção", "Selecione o produto para adicionar à regra.", Mensagem.TpMensagem.Alerta);
                    return;
                }
                // The checkbox value is passed to the save, and a null IsChecked goes through
                // Converte.CBool.
                xItens.Registro_Salvar(Converte.CBool(chkValidarSKU?.IsChecked));
                // RetNumero equal to 1 signals failure, with the reason in RetTexto; on failure
                // the fields are kept so the user can retry.
                if (xItens.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Itens da Promoção", "Não foi possível inserir o item. Motivo: " + xItens.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }
                Registro_Limpar();
                Registro_CarregaGrid();
                CtrPesquisaProduto.txtCodigo.Focus();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Itens da Promoção", "Ocorreu um erro ao inserir o item. Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        private void Registro_ExcluirItem(Guid? xIdRegraItem)
        {
            try
            {
                xItens.IdPromocaoItem = xIdRegraItem;
                xItens.Registro_Deletar();
                if (xItens.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Itens da Promoção", "Não foi possível deletar o item. Motivo: " + xItens.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }
                Registro_CarregaGrid();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Itens da Promoção", "Ocorreu um erro ao deletar o item. Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        private void Registro_CarregaGrid()
        {
            try
            {
                List<fn_tbPromocaoRegrasItensResult> xLista = xItens.Registro_PesquisarRegrasItens();
                if (xItens.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Itens da Promoção", "Não foi possível pesquisar os itens. Motivo: " + xItens.RetTexto, Mensagem.TpMensagem.Erro);
                    return;
                }
                // An empty list raises OnFechar, but the grid is still bound afterwards; a null
                // list does not raise it, because the null-conditional comparison is false.
                if (xLista?.Count == 0)
                {
                    OnFechar?.Invoke();
                }
                GrdItens.ItemsSource = xLista;
                GrdItens.Items.Refresh();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Itens da Promoção", "Ocorreu um erro ao pesquisar os itens. Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        public void Show(Guid? xIdPromocaoRegra, cad_PromocoesRegras.TpRegra xTipoRegra)
        {
            Registro_Limpar();
            xItens.IdPromocaoRegra = xIdPromocaoRegra;
            TipoRegra = xTipoRegra;
            LblItem.Inlines.Clear();
            LblItem.Inlines.Add(new Bold(new Run("Item: ")));
            // Shows the rule's position among the host's ids, e.g. ids [a, b, c] with rule b gives
            // "Item: 2 de 3"; an id not in the list gives "0 de 3".
            LblItem.Inlines.Add((GridDataContext.IndexOf(xIdPromocaoRegra) + 1).ToString() + " de " + GridDataContext.Count.ToString());
            LblTipo.Inlines.Clear();
            LblTipo.Inlines.Add(new Bold(new Run("Tipo da Promoção: ")));
            string xTipoTexto = "";
            // Only DePor and Atacado have a label; any other type leaves the label text empty.
            switch (TipoRegra)
            {
                case cad_PromocoesRegras.TpRegra.DePor:
                    xTipoTexto = "De-Por";
                    break;
                case cad_PromocoesRegras.TpRegra.Atacado:
                    xTipoTexto = "Atacado";
                    break;
                default:
                    break;
            }
            LblTipo.Inlines.Add(xTipoTexto);
            // Loaded before the grid so the margin shown on a later product confirm uses this
            // rule's value.
            ValorPromocional = xItens.Registro_LocalizarValorPromocao();
            lblValorPromocao.Text = Configuracoes.RetornaValor(ValorPromocional);
            Registro_CarregaGrid();
        }

        private void Registro_Paginacao(Configuracoes.DirecaoRegistroGrid xDirecao)
        {
            // Asks for the neighbouring rule id in GridDataContext for the given direction,
            // starting from the current rule.
            Guid? xIdPromocaoRegra = Configuracoes.ManipulaRegistroGrid(GridDataContext, xDirecao, xItens.IdPromocaoRegra);

            // With no id returned the control stays on the current rule; otherwise the rule type
            // already held is reused, not reloaded.
            if (xIdPromocaoRegra.HasValue)
                Show(xIdPromocaoRegra, TipoRegra);
        }

        private void CtrPesquisaProduto_OnPesquisaGenerica(List<Classe.code.clProduto.Produto_Dados.ProdutoPesq> xProds)
        {
            OnPesquisaGenerica?.Invoke(xProds, this);
        }

        public void CtrPesquisaProduto_OnConfirmar(Classe.code.clProduto.Produto_Dados.ProdutoPesq xProd, bool xEncontrouViaCodigo)
        {
            CtrPesquisaProduto.txtCodigo.Text = xProd.CodProduto;
            CtrPesquisaProduto.txtDescricao.Text = xProd.DescProduto;
            CtrPesquisaProduto.txtIdProduto.Text = xProd.IdProduto.ToString();
            // Each value is formatted with the decimal places configured on its own text box.
            txtVlVenda.Text = xProd.VUnCom.ToString("F" + txtVlVenda.CasasDecimais);
            txtVlCompra.Text = xProd.VCompra.ToString("F" + txtVlCompra.CasasDecimais);
            // A zero or negative purchase price is skipped, which leaves the previous margin text
            // on screen. Example: promotional value 12 and purchase 10 give (12 / 10 - 1) * 100 =
            // 20.00.
            if (xProd.VCompra > 0)
            {
                txtMargemPromocional.Text = ((ValorPromocional / xProd.VCompra - 1) * 100).ToString("F2");
            }
            // A product found by typing its code is added right away; one picked from a list only
            // moves focus to the add button for confirmation.
            if (xEncontrouViaCodigo)
            {
                btnAdicionar_Click(btnAdicionar, null);
            }
            else
            {
                btnAdicionar.Focus();
            }
        }

        #endregion Métodos

        #region Eventos
        private void btnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            Registro_AdicionarItem();
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            // Each row's delete button carries that item's id in its Tag.
            Registro_ExcluirItem(Converte.CGuid((sender as Button).Tag));
        }

        /// <summary>
        /// The four navigation buttons differ only in the direction passed to Registro_Paginacao.
        /// </summary>
        private void BtnUltimo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Ultimo);
        }

        private void BtnAvancar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Avancar);
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Voltar);
        }

        private void BtnPrimeiro_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Primeiro);
        }
        #endregion Eventos
    }
}
