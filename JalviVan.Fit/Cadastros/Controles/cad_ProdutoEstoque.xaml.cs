/*
 * Shows the stock balance of one product in each store, read from the EstoqueLoja elements of the
 * XML that Registro_RetornarEstoqueProduto returns. The product comes from CtrPesquisaProduto,
 * either confirmed there directly or picked in CtrPesquisaGenerica and filled back into the
 * search. Confirming calls Registro_PesquisarEstoque, which remembers the product in ProdutoAtual.
 * Inventory writes the typed quantity through Registro_AlterarEstoque and then reloads the
 * balances. While the generic list is open, Tag points to it, keys are sent there, and Escape does
 * not close this control.
 */
using JalviVan.Fit.Code;
using TorleRix.Util;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using static JalviVan.Fit.Classe.code.clProduto;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// The stock of a product in each store, opened from the Produtos list. The balances come from
    /// Produto_Dados.Registro_RetornarEstoqueProduto; both modes show them. The inventory mode also
    /// records the counted quantity of the product as its stock (Registro_GravarInventario).
    /// </summary>
    public partial class cad_ProdutoEstoque : UserControl, IKeyDown
    {
        public delegate void Fechar();
        public event Fechar OnFechou;

        private string TituloTela = "Estoque";

        /// <summary>
        /// The product whose balances are on screen; it is null until a search confirms one, and
        /// inventory refuses to record without it.
        /// </summary>
        private Produto_Dados.ProdutoPesq ProdutoAtual;

        public cad_ProdutoEstoque()
        {
            InitializeComponent();
            CtrPesquisaProduto.OnConfirmar += CtrPesquisaProduto_OnConfirmar;
            CtrPesquisaProduto.OnPesquisaGenerica += CtrPesquisaProduto_OnPesquisaGenerica;
            CtrPesquisaGenerica.OnFechar += CtrPesquisaGenerica_OnFechar;
        }

        public void Show(bool xInventario)
        {
            // One control serves both screens; the mode only changes the title and whether the
            // inventory panel is visible.
            LblTitulo.Text = xInventario ? "Inventário de Estoque" : "Gerenciar Estoque";
            PnlInventario.Visibility = xInventario ? Visibility.Visible : Visibility.Collapsed;
            txtQtdeContada.Text = string.Empty;
            // Everything from the previous product is cleared, so inventory cannot write to a
            // product picked during an earlier opening.
            ProdutoAtual = null;
            CtrPesquisaProduto.Registro_Limpar();
            GrdEstoque.ItemsSource = null;
            CtrPesquisaProduto.txtCodigo.Focus();
        }

        private void Registro_PesquisarEstoque(Produto_Dados.ProdutoPesq xProd)
        {
            // Stored before the query, so ProdutoAtual stays set even when the query fails and the
            // grid is emptied.
            ProdutoAtual = xProd;
            Produto_Dados xDados = new Produto_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };

            XElement xEstoques = xDados.Registro_RetornarEstoqueProduto(xProd.IdProduto, xProd.CodProduto);
            // A null XML result is treated as a failure too, just like RetNumero 1.
            if (xDados.RetNumero == 1 || xEstoques == null)
            {
                GrdEstoque.ItemsSource = null;
                Configuracoes.MostrarMensagem(TituloTela, "Não foi possível consultar o estoque. Detalhe: " + xDados.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            // Each EstoqueLoja element becomes a grid row holding the store name from fant, the
            // product code and the balance. The balance is read from qSaldo through
            // CDecimalAtributo with 5 passed in, then formatted by
            // Configuracoes.RetornaQuantidade.
            GrdEstoque.ItemsSource = xEstoques.Elements("EstoqueLoja").Select(x => new
            {
                Loja = Converte.ParseString(x.Attribute("fant")?.Value),
                Codigo = Converte.ParseString(x.Attribute("pro_codProduto")?.Value),
                Saldo = Configuracoes.RetornaQuantidade(Converte.CDecimalAtributo(x.Attribute("qSaldo"), 5))
            }).ToList();
        }

        /// <summary>
        /// The counted quantity becomes the product's stock in this store, valued at its purchase
        /// price, as the product register's stock change records it (Registro_AlterarEstoque).
        /// </summary>
        private void Registro_GravarInventario()
        {
            if (ProdutoAtual == null)
            {
                CtrPesquisaProduto.txtCodigo.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Produto.", Mensagem.TpMensagem.Alerta);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtQtdeContada.Text))
            {
                txtQtdeContada.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Quantidade do Produto", Mensagem.TpMensagem.Alerta);
                return;
            }

            // QSaldo takes the counted quantity rounded to Configuracoes.Casas_Qtde places, and
            // the product's id and code come from ProdutoAtual.
            Produto_Dados xDados = new Produto_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                IdProduto = ProdutoAtual.IdProduto,
                CodProduto = ProdutoAtual.CodProduto,
                QSaldo = Converte.CDecimal(txtQtdeContada.Text, Configuracoes.Casas_Qtde)
            };
            // The value passed is the counted quantity times the purchase price; for example, 12
            // units at a VCompra of 2.50 pass 30.00.
            xDados.Registro_AlterarEstoque(xDados.QSaldo * ProdutoAtual.VCompra);
            if (xDados.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "A quantidade em estoque não pôde ser alterada. Detalhe: " + xDados.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            // Clearing the field and reloading shows the balance as now stored, while ProdutoAtual
            // stays set for another count.
            txtQtdeContada.Text = string.Empty;
            Registro_PesquisarEstoque(ProdutoAtual);
        }

        private void CtrPesquisaProduto_OnConfirmar(Produto_Dados.ProdutoPesq xProd, bool xEncontrouViaCodigo)
        {
            Registro_PesquisarEstoque(xProd);
        }

        private void CtrPesquisaProduto_OnPesquisaGenerica(List<Produto_Dados.ProdutoPesq> xProds)
        {
            // Setting Tag marks the generic list as open: keys go to it, and Escape no longer
            // closes this control.
            Tag = CtrPesquisaGenerica;
            CtrPesquisaGenerica.Show(xProds);
            CtrPesquisaGenerica.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// A positive id is the product picked in the list; it is filled into the search, which
        /// confirms it and loads its stock.
        /// </summary>
        private void CtrPesquisaGenerica_OnFechar(int xIdSelecionado, object xSource)
        {
            Tag = null;
            CtrPesquisaGenerica.Visibility = Visibility.Collapsed;

            // The pick is matched by id in the list that was shown, passed back as xSource; a
            // non-positive id or one not in that list leaves the search untouched.
            var xProd = (xSource as List<Produto_Dados.ProdutoPesq>)?.FirstOrDefault(x => x.IdProduto == xIdSelecionado);
            if (xIdSelecionado > 0 && xProd != null)
                CtrPesquisaProduto.Registro_PreencherProduto(xProd, false);
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // When Tag holds a control implementing IKeyDown, every key is passed to it; Escape
            // closes this control only while Tag is null, and other keys are then ignored.
            if (Tag is IKeyDown)
            {
                (Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
            }
            else if (Tag == null && xEvTecla.Key == Key.Escape)
            {
                OnFechou?.Invoke();
                xEvTecla.Handled = true;
            }
        }

        public void Registro_Display()
        {
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechou?.Invoke();
        }

        private void BtnGravarInventario_Click(object sender, RoutedEventArgs e)
        {
            Registro_GravarInventario();
        }
    }
}
