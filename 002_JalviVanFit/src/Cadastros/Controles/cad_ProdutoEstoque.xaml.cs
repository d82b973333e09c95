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
    /// Produto_Dados.Registro_RetornarEstoqueProduto; both modes show them.
    /// </summary>
    public partial class cad_ProdutoEstoque : UserControl, IKeyDown
    {
        public delegate void Fechar();
        public event Fechar OnFechou;

        private string TituloTela = "Estoque";

        public cad_ProdutoEstoque()
        {
            InitializeComponent();
            CtrPesquisaProduto.OnConfirmar += CtrPesquisaProduto_OnConfirmar;
            CtrPesquisaProduto.OnPesquisaGenerica += CtrPesquisaProduto_OnPesquisaGenerica;
            CtrPesquisaGenerica.OnFechar += CtrPesquisaGenerica_OnFechar;
        }

        public void Show(bool xInventario)
        {
            LblTitulo.Text = xInventario ? "Inventário de Estoque" : "Gerenciar Estoque";
            CtrPesquisaProduto.Registro_Limpar();
            GrdEstoque.ItemsSource = null;
            CtrPesquisaProduto.txtCodigo.Focus();
        }

        private void Registro_PesquisarEstoque(Produto_Dados.ProdutoPesq xProd)
        {
            Produto_Dados xDados = new Produto_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };

            XElement xEstoques = xDados.Registro_RetornarEstoqueProduto(xProd.IdProduto, xProd.CodProduto);
            if (xDados.RetNumero == 1 || xEstoques == null)
            {
                GrdEstoque.ItemsSource = null;
                Configuracoes.MostrarMensagem(TituloTela, "Não foi possível consultar o estoque. Detalhe: " + xDados.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            GrdEstoque.ItemsSource = xEstoques.Elements("EstoqueLoja").Select(x => new
            {
                Loja = Converte.ParseString(x.Attribute("fant")?.Value),
                Codigo = Converte.ParseString(x.Attribute("pro_codProduto")?.Value),
                Saldo = Configuracoes.RetornaQuantidade(Converte.CDecimalAtributo(x.Attribute("qSaldo"), 5))
            }).ToList();
        }

        private void CtrPesquisaProduto_OnConfirmar(Produto_Dados.ProdutoPesq xProd, bool xEncontrouViaCodigo)
        {
            Registro_PesquisarEstoque(xProd);
        }

        private void CtrPesquisaProduto_OnPesquisaGenerica(List<Produto_Dados.ProdutoPesq> xProds)
        {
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

            var xProd = (xSource as List<Produto_Dados.ProdutoPesq>)?.FirstOrDefault(x => x.IdProduto == xIdSelecionado);
            if (xIdSelecionado > 0 && xProd != null)
                CtrPesquisaProduto.Registro_PreencherProduto(xProd, false);
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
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
    }
}
