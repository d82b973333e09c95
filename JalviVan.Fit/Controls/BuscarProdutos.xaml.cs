/*
 * Looks up products for the sale, priced from the table in IdTabPreco, and reports the chosen
 * product through OnSelecionou along with DadosProc. The host drives it in steps: Registro_Limpar
 * prepares the filter, Registro_LocalizarProdutos fills the private Produtos list,
 * Registro_PreencherProdutos binds that list to the screen, and Registro_ValidarEntrada sets focus
 * and keyboard. Filtro_CodProduto lets the host preset a code that serves one search only. Enter
 * on the filter runs the search-and-fill pair by itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using TorleRix.Util;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clProduto;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Busca de produtos por código ou descrição, com o preço da tabela do cliente.
    /// </summary>
    public partial class BuscarProdutos : UserControl
    {
        public delegate void Selecionou(int xIdProduto, string xCod, XElement xXml = null);
        public event Selecionou OnSelecionou;

        public delegate void Fechar(XElement xXml = null);
        public event Fechar OnFechar;

        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// What the host was doing when it asked for the product; handed back with the choice.
        /// </summary>
        public XElement DadosProc { get; set; }
        /// <summary>
        /// This is a one-shot code preset: Registro_Limpar copies it into the filter, and
        /// Registro_LocalizarProdutos searches by it and then sets it back to null.
        /// </summary>
        public string Filtro_CodProduto { get; set; }
        public int IdCadastro { get; set; }
        public int IdTabPreco { get; set; }

        /// <summary>
        /// Holds the results between Registro_LocalizarProdutos and Registro_PreencherProdutos;
        /// each search replaces it, and Registro_Limpar(true) empties it.
        /// </summary>
        private List<Produto_Dados.ProdutoPesq> Produtos = new List<Produto_Dados.ProdutoPesq>();

        private class Produto
        {
            public Produto_Dados.ProdutoPesq Dados { get; set; }
            public override string ToString() => Dados.CodProduto + " - " + Dados.DescProduto + "  " + Configuracoes.RetornaValor(Dados.VUnCom, 2);
        }

        public BuscarProdutos()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// Clears the filter and, with xLista, the list found before.
        /// </summary>
        public void Registro_Limpar(bool xLista)
        {
            // A pending code preset appears in the filter instead of an empty box.
            TxtFiltro.Text = Filtro_CodProduto ?? string.Empty;
            if (xLista)
            {
                Produtos.Clear();
                LstProdutos.ItemsSource = null;
            }
        }

        /// <summary>
        /// Searches by the code in Filtro_CodProduto or, without it, by the typed text as code
        /// and as description.
        /// </summary>
        public void Registro_LocalizarProdutos()
        {
            string xFiltro = string.IsNullOrEmpty(Filtro_CodProduto) ? TxtFiltro.Text.Trim() : Filtro_CodProduto;
            // The preset is cleared at once so that the next search uses whatever is typed.
            Filtro_CodProduto = null;

            Produto_Dados xProduto = new Produto_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                CodProduto = xFiltro
            };
            // The first pass treats the filter as a product code, and a null result counts as
            // empty.
            Produtos = xProduto.Registro_LocalizarPesqProd(IdTabPreco) ?? new List<Produto_Dados.ProdutoPesq>();
            // The filter is retried as a description only when the code search found nothing and
            // the filter is not empty, as when a word that is no product code is typed. An empty
            // filter stays a single code search.
            if (Produtos.Count == 0 && xFiltro.Length > 0)
            {
                xProduto.CodProduto = null;
                xProduto.DescProduto = xFiltro;
                Produtos = xProduto.Registro_LocalizarPesqProd(IdTabPreco) ?? new List<Produto_Dados.ProdutoPesq>();
            }
            // The status filter runs after both passes, so a code that matches only products with
            // IndStatus other than 0 ends with an empty list and skips the description retry.
            Produtos = Produtos.Where(x => x.IndStatus == 0).ToList();
        }

        public void Registro_PreencherProdutos()
        {
            LstProdutos.ItemsSource = Produtos.Select(x => new Produto { Dados = x }).ToList();
            // With results, the first row is selected and the list takes focus so Enter goes on to
            // select; with none, focus stays where it was.
            if (Produtos.Count > 0)
            {
                LstProdutos.SelectedIndex = 0;
                LstProdutos.Focus();
            }
        }

        /// <summary>
        /// The screen opens on the filter, with the keyboard the text needs.
        /// </summary>
        public void Registro_ValidarEntrada()
        {
            // The filter takes focus only when the list is empty, so a freshly filled list keeps
            // the focus that Registro_PreencherProdutos gave it.
            if (LstProdutos.Items.Count == 0)
                TxtFiltro.Focus();
            OnTecladoVirtual?.Invoke(Configuracoes.TecladoVirtual ? 2 : -1);
            Registro_Display();
        }

        private void Registro_Selecionar()
        {
            // DadosProc is passed but, unlike in the customer search, not cleared. Nothing happens
            // when no row is selected.
            if (LstProdutos.SelectedItem is Produto xProduto)
                OnSelecionou?.Invoke(xProduto.Dados.IdProduto, xProduto.Dados.CodProduto, DadosProc);
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnFechar?.Invoke(DadosProc);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                // Enter on the filter, or with an empty list, searches and fills again; otherwise
                // it selects the highlighted product.
                if (TxtFiltro.IsFocused || LstProdutos.Items.Count == 0)
                {
                    Registro_LocalizarProdutos();
                    Registro_PreencherProdutos();
                }
                else
                    Registro_Selecionar();
                xEvTecla.Handled = true;
            }
            else
                ListaTeclas.Mover(LstProdutos, xEvTecla);
        }

        public void Registro_Display()
        {
            try
            {
                // Display errors are ignored, so the search keeps working without the display
                // device.
                clDispositivos.EscreverDisplay("PRODUTO: " + TxtFiltro.Text + "_", 1, Alinhamento.Orientacao.Esquerda, 131, false);
            }
            catch
            {
            }
        }

        private void TxtFiltro_GotFocus(object sender, RoutedEventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);
        }

        private void LstProdutos_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Registro_Selecionar();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke(DadosProc);
        }

        private void BtnSelecionar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Selecionar();
        }
    }
}
