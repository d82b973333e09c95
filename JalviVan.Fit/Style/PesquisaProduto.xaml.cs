/*
 * A product lookup control that searches by code or description and reports the outcome through
 * two events. A search runs from the button or the Enter key, fills a shared query object with the
 * active filters, and calls its lookup. A single match fills the boxes and raises OnConfirmar.
 * Several matches go to OnPesquisaGenerica for the host to choose one, and it can then call
 * Registro_PreencherProduto. Editing either box clears the hidden id, so IdPesquisa only holds a
 * product that was actually filled in.
 */
using JalviVan.Fit.Classe.code;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace JalviVan.Fit.Style
{
    /// <summary>
    /// Interação lógica para PesquisaProduto.xam
    /// </summary>
    public partial class PesquisaProduto : UserControl
    {
        private Classe.code.clProduto.Produto_Dados xProd;

        /// <summary>
        /// The setter repaints the boxes and shows or hides the search button, so switching modes
        /// at run time updates the look at once.
        /// </summary>
        public bool IsPesquisa
        {
            get { return isPesquisa; }
            set {
                isPesquisa = value;
                Registro_TrocarCorTextBox();
            }
        }

        public int IdPesquisa
        {
            // This is read from the hidden id box rather than stored, so it goes blank as soon as
            // the user edits the code or description.
            get { return TorleRix.Util.Converte.CInt(txtIdProduto.Text); }
        }



        private bool isPesquisa = true;


        public delegate void PesquisaGenerica(List<Classe.code.clProduto.Produto_Dados.ProdutoPesq> xProds);
        public event PesquisaGenerica OnPesquisaGenerica;

        public delegate void Confirmar(Classe.code.clProduto.Produto_Dados.ProdutoPesq xProd, bool xEncontrouViaCodigo);
        public event Confirmar OnConfirmar;

        public PesquisaProduto()
        {
            InitializeComponent();

            // This runs after InitializeComponent because the setter changes controls that exist
            // only after that call.
            IsPesquisa = true;

            // One query object is built with the configured connection and ids, then reused by
            // every search, which only changes its filter fields.
            xProd = new Classe.code.clProduto.Produto_Dados() {
                StringConexao = Code.Configuracoes.StringConexao,
                Id_Master = Code.Configuracoes.Id_Master,
                Id_LojaMaster = Code.Configuracoes.Id_Loja
            };

        }

        private void Registro_BuscarProduto(bool xClick)
        {
            
            Code.Configuracoes.MostrarCarregando("Buscando Produtos", "Buscando os produtos com os filtros informados");

            try
            {
                // On Enter, only the focused box becomes a filter and the other is cleared; a
                // button click uses both boxes.
                if (txtCodigo.IsFocused || xClick)
                {
                    xProd.CodProduto = txtCodigo.Text;
                }
                else
                {
                    xProd.CodProduto = "";
                }

                // Spaces become % and a trailing % is added, so "bolo choc" is sent as
                // "bolo%choc%".
                if( txtDescricao.IsFocused || xClick)
                    xProd.DescProduto = txtDescricao.Text.Replace(" ", "%") + "%";
                else
                    xProd.DescProduto = "";


                List<Classe.code.clProduto.Produto_Dados.ProdutoPesq> xProduto_ListaPesq = xProd.Registro_LocalizarPesqProd();
                // Results are used only when RetNumero is not 1 and the list has rows; otherwise
                // the search ends without raising either event.
                if (xProd.RetNumero != 1 && xProduto_ListaPesq != null && xProduto_ListaPesq.Count > 0)
                {
                    if (xProduto_ListaPesq.Count == 1)
                    {
                        // The flag is true when a code filter was sent, even if the description
                        // also matched.
                        Registro_PreencherProduto(xProduto_ListaPesq[0], (!string.IsNullOrWhiteSpace(xProd.CodProduto)));
                    }
                    else
                    {
                        OnPesquisaGenerica?.Invoke(xProduto_ListaPesq);
                    }
                }
            }
            catch
            {

            }
            finally
            {
                // This runs even when the lookup throws, because the catch above swallows every
                // error.
                Code.Configuracoes.OcultarCarregando();
            }
            
        }

        public void Registro_PreencherProduto(Classe.code.clProduto.Produto_Dados.ProdutoPesq xProd, bool xEncontrouViaCodigo)
        {
            // Setting the code and description raises TextChanged, which clears the id, so the id
            // must be written after them.
            txtCodigo.Text = xProd.CodProduto;
            txtDescricao.Text = xProd.DescProduto;
            txtIdProduto.Text = xProd.IdProduto.ToString();

            
            OnConfirmar?.Invoke(xProd, xEncontrouViaCodigo);
        }

        public void Registro_Limpar()
        {
            txtIdProduto.Text = "";
            txtCodigo.Text = "";
            txtDescricao.Text = "";
        }

        private void Registro_TrocarCorTextBox()
        {
            System.Windows.Media.SolidColorBrush colorBrush;
            if (!IsPesquisa){
                colorBrush = (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFFFFF");
                btnBucar.Visibility = Visibility.Hidden;

                txtDescricao.Margin = new Thickness(0, 0, 15, 0);
            }
            else
            {
                colorBrush = (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#44F3D755");
                btnBucar.Visibility = Visibility.Visible;

                txtDescricao.Margin = new Thickness(0, 0, 0, 0);
            }
            txtCodigo.Background = colorBrush;
            txtDescricao.Background = colorBrush;
        }

        private void btnBucar_Click(object sender, RoutedEventArgs e)
        {
            Registro_BuscarProduto(true);
        }

        private void txtCodigo_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtIdProduto.Text = "";
        }

        private void txtDescricao_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtIdProduto.Text = "";
        }

        private void txtCodigo_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Enter searches only in search mode, only while no product is filled in (the id
                // is blank), and only when a text box has focus; Handled stops further handling of
                // the key.
                if(IsPesquisa && string.IsNullOrWhiteSpace( txtIdProduto.Text ) && (txtCodigo.IsFocused || txtDescricao.IsFocused)){
                    e.Handled = true;
                    Registro_BuscarProduto(false);
                }
            }
        }
    }
}
