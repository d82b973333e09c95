using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clProduto;

namespace JalviVan.Fit.Controls.Inicial
{
    /// <summary>
    /// Grade de produtos por categoria (à esquerda as categorias, à direita os produtos da
    /// escolhida), para vender tocando no produto.
    /// </summary>
    public partial class GradeProdutosInicial : UserControl
    {
        public delegate void Selecionou(int xIdProduto, string xCodigo, XElement xXml, decimal xQtde = 0, string xInfAdProd = "");
        public event Selecionou OnSelecionou;

        public delegate void TrocarFoco();
        public event TrocarFoco OnTrocarFoco;

        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// Inside another screen (GradeProdutos) Escape is left to that screen.
        /// </summary>
        public bool Container { get; set; }
        /// <summary>
        /// The area of the host that shows this grid.
        /// </summary>
        public Grid Controle { get; set; }
        /// <summary>
        /// Handed back with the product chosen, so the host knows where the choice came from.
        /// </summary>
        public XElement DadosProc { get; set; }
        public int IdTabPreco { get; set; }
        /// <summary>
        /// True while the grid has the keyboard: the host then hands it the keys.
        /// </summary>
        public bool SolicitaFoco { get; private set; }

        private List<Produto_Dados.ProdutoPesq> Produtos = new List<Produto_Dados.ProdutoPesq>();

        public GradeProdutosInicial()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this, null);
        }

        /// <summary>
        /// Loads the active products of the price table and lists their categories; xFoco gives
        /// the grid the keyboard.
        /// </summary>
        public void Registro_LocalizarEsquerda(bool xFoco = true)
        {
            Produto_Dados xProduto = new Produto_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };
            Produtos = (xProduto.Registro_LocalizarPesqProd(IdTabPreco) ?? new List<Produto_Dados.ProdutoPesq>()).Where(x => x.IndStatus == 0).ToList();

            LstCategorias.ItemsSource = Produtos.OrderBy(x => x.OrdemCat ?? int.MaxValue).Select(x => x.DescCategoria ?? string.Empty).Distinct().ToList();
            if (LstCategorias.Items.Count > 0)
                LstCategorias.SelectedIndex = 0;

            if (xFoco)
                Registro_AdicionarFoco();
        }

        private void Registro_PreencherProdutos()
        {
            string xCategoria = LstCategorias.SelectedItem as string;
            LstProdutos.ItemsSource = Produtos.Where(x => (x.DescCategoria ?? string.Empty) == xCategoria).OrderBy(x => x.OrdemSub ?? int.MaxValue).ThenBy(x => x.DescProduto).ToList();
            if (LstProdutos.Items.Count > 0)
                LstProdutos.SelectedIndex = 0;
        }

        private void Registro_Selecionar()
        {
            if (LstProdutos.SelectedItem is Produto_Dados.ProdutoPesq xProduto)
                OnSelecionou?.Invoke(xProduto.IdProduto, xProduto.CodProduto, DadosProc);
        }

        public void Registro_AdicionarFoco()
        {
            SolicitaFoco = true;
            LstProdutos.Focus();
        }

        public void Registro_RetirarFoco()
        {
            SolicitaFoco = false;
        }

        /// <summary>
        /// Back to the first category, as when the screen opens.
        /// </summary>
        public void Registro_ResetarFocoTela()
        {
            if (LstCategorias.Items.Count > 0)
                LstCategorias.SelectedIndex = 0;
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            ListBox xLista = xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right ? LstCategorias : LstProdutos;
            switch (xEvTecla.Key)
            {
                case Key.Up:
                case Key.Left:
                    if (xLista.SelectedIndex > 0) xLista.SelectedIndex--;
                    xEvTecla.Handled = true;
                    break;
                case Key.Down:
                case Key.Right:
                    if (xLista.SelectedIndex < xLista.Items.Count - 1) xLista.SelectedIndex++;
                    xEvTecla.Handled = true;
                    break;
                case Key.Enter:
                    Registro_Selecionar();
                    xEvTecla.Handled = true;
                    break;
                case Key.Escape:
                    if (!Container)
                    {
                        Registro_RetirarFoco();
                        OnTrocarFoco?.Invoke();
                        xEvTecla.Handled = true;
                    }
                    break;
            }
        }

        private void LstCategorias_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Registro_PreencherProdutos();
        }

        private void LstProdutos_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Registro_Selecionar();
        }
    }
}
