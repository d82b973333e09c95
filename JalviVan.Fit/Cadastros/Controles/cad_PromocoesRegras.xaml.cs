/*
 * A control that lists the rules of one promotion kind, or of all four on the summary tab. It adds
 * a rule from the product picked in CtrPesquisaProduto and the quantity and value typed beside it.
 * The host must set IdPromocao and TipoRegra before calling Show or Registro_CarregarGrid. Each
 * load and each save builds a fresh Promocao_Itens through NovaRegra and replaces
 * ListPromocaoRegra as the grid's source. Product searches and item edits are not handled here:
 * both go to the host through events that carry this control.
 */
using JalviVan.Fit.Classe.linq;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static JalviVan.Fit.Classe.code.clPromocao;
using static JalviVan.Fit.Classe.code.clProduto;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// The rules of one kind of promotion (a tab of cad_Promocoes): the products with their
    /// quantity and value, and the button that opens each rule's items.
    /// </summary>
    public partial class cad_PromocoesRegras : UserControl
    {
        /// <summary>
        /// The kind of rule each tab lists, valued as the tpPromocao the sale reads (DE/POR 0,
        /// CADAXPAGUEY 1, ATACADO 2, LEVEXPAGUEY 7). Resumo is no kind of its own: it lists the
        /// rules of all four.
        /// </summary>
        public enum TpRegra
        {
            /// <summary>
            /// Resumo is never queried as -1: Registro_CarregarGrid swaps it for the four real
            /// kinds, and Show hides the add panel so no rule is saved with it.
            /// </summary>
            Resumo = -1,
            DePor = 0,
            LeveXPagueY = 1,
            Atacado = 2,
            LeveXPagueYV2 = 7
        }

        /// <summary>
        /// Both delegates pass the raising control, so one handler can serve several tabs.
        /// </summary>
        public delegate void PesquisaGenerica(List<Produto_Dados.ProdutoPesq> xProds, cad_PromocoesRegras xControl);
        public delegate void EditarItem(Guid? xIdPromocaoRegra, cad_PromocoesRegras xControl);

        public event PesquisaGenerica OnPesquisaGenerica;
        public event EditarItem OnEditarItem;

        private string TituloTela = "Regras da Promoção";

        /// <summary>
        /// Set on each tab in cad_Promocoes.xaml.
        /// </summary>
        public TpRegra TipoRegra { get; set; }

        /// <summary>
        /// While this is null the grid loads empty and adding a rule is refused.
        /// </summary>
        public Guid? IdPromocao { get; set; }

        /// <summary>
        /// The rules on the grid, as Registro_CarregarGrid last read them.
        /// </summary>
        public List<fn_tbPromocaoRegrasResult> ListPromocaoRegra { get; private set; } = new List<fn_tbPromocaoRegrasResult>();

        public cad_PromocoesRegras()
        {
            InitializeComponent();
            CtrPesquisaProduto.OnConfirmar += CtrPesquisaProduto_OnConfirmar;
            CtrPesquisaProduto.OnPesquisaGenerica += xProds => OnPesquisaGenerica?.Invoke(xProds, this);
        }

        /// <summary>
        /// Only the connection, store, promotion and kind are filled here; each caller sets the
        /// rest (product, quantity, value) itself.
        /// </summary>
        private Promocao_Itens NovaRegra(TpRegra xTipo)
        {
            return new Promocao_Itens
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                IdPromocao = IdPromocao,
                TpPromocao = (int)xTipo
            };
        }

        /// <summary>
        /// The summary tab only lists; rules are added on the tab of their kind.
        /// </summary>
        public void Show()
        {
            PnlAdicionar.Visibility = TipoRegra == TpRegra.Resumo ? Visibility.Collapsed : Visibility.Visible;
            // False clears only the inputs, so a grid that is already loaded keeps its rows.
            Registro_Limpar(false);
        }

        public void Registro_Limpar(bool xLimparGrid)
        {
            CtrPesquisaProduto.Registro_Limpar();
            txtQPromocao.Text = string.Empty;
            txtVPromocao.Text = string.Empty;

            // A new list is bound rather than the old one emptied, so the grid always shows an
            // empty source.
            if (xLimparGrid)
            {
                ListPromocaoRegra = new List<fn_tbPromocaoRegrasResult>();
                GrdRegras.ItemsSource = ListPromocaoRegra;
            }
        }

        public void Registro_CarregarGrid()
        {
            var xLista = new List<fn_tbPromocaoRegrasResult>();

            if (IdPromocao.HasValue)
            {
                // For example, the summary tab runs four queries and appends their rows in the
                // order DePor, LeveXPagueY, Atacado, LeveXPagueYV2; any other tab runs one query.
                TpRegra[] xTipos = TipoRegra == TpRegra.Resumo
                    ? new[] { TpRegra.DePor, TpRegra.LeveXPagueY, TpRegra.Atacado, TpRegra.LeveXPagueYV2 }
                    : new[] { TipoRegra };

                foreach (TpRegra xTipo in xTipos)
                {
                    Promocao_Itens xRegras = NovaRegra(xTipo);
                    List<fn_tbPromocaoRegrasResult> xDoTipo = xRegras.Registro_PesquisarRegras();
                    // A RetNumero of 1 means failure. The break skips the remaining kinds, but
                    // rows already gathered are still shown.
                    if (xRegras.RetNumero == 1)
                    {
                        Configuracoes.MostrarMensagem(TituloTela, "Não foi possível pesquisar as regras. Motivo: " + xRegras.RetTexto, Mensagem.TpMensagem.Erro);
                        break;
                    }
                    // A null result counts as no rules for that kind.
                    xLista.AddRange(xDoTipo ?? new List<fn_tbPromocaoRegrasResult>());
                }
            }

            // Assigning a new list and rebinding makes the grid show it.
            ListPromocaoRegra = xLista;
            GrdRegras.ItemsSource = ListPromocaoRegra;
        }

        public void CtrPesquisaProduto_OnConfirmar(Produto_Dados.ProdutoPesq xProd, bool xEncontrouViaCodigo)
        {
            // Registro_AdicionarRegra later reads these text boxes, txtIdProduto above all.
            CtrPesquisaProduto.txtCodigo.Text = xProd.CodProduto;
            CtrPesquisaProduto.txtDescricao.Text = xProd.DescProduto;
            CtrPesquisaProduto.txtIdProduto.Text = xProd.IdProduto.ToString();
            txtQPromocao.Focus();
        }

        private void Registro_AdicionarRegra()
        {
            Promocao_Itens xRegra = NovaRegra(TipoRegra);
            xRegra.IdProduto = Converte.CInt(CtrPesquisaProduto.txtIdProduto.Text);
            xRegra.CodProduto = CtrPesquisaProduto.txtCodigo.Text;
            xRegra.QPromocao = Converte.CDecimal(txtQPromocao.Text, 4);
            xRegra.VPromocao = Converte.CDecimal(txtVPromocao.Text, 4);

            // The rule is built before this check. A product id of zero is taken as no product
            // selected.
            if (!IdPromocao.HasValue || xRegra.IdProduto == 0)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Selecione o produto para adicionar a regra.", Mensagem.TpMensagem.Alerta);
                return;
            }

            xRegra.Registro_Salvar();
            if (xRegra.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Não foi possível inserir a regra. Motivo: " + xRegra.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            // On success the inputs are cleared, the grid is kept, and it is then reloaded from
            // the database so the new rule appears.
            Registro_Limpar(false);
            Registro_CarregarGrid();
        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            Registro_AdicionarRegra();
        }

        private void BtnEditarItens_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's Tag is converted to the rule id sent with OnEditarItem.
            OnEditarItem?.Invoke(Converte.CGuid((sender as Button).Tag), this);
        }
    }
}
