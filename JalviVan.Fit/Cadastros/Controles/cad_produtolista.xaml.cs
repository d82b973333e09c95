/*
 * Builds a list of products that share one set of tax, unit, NCM, category, brand and price
 * settings, then saves the whole list in one call. Show resets the screen, reloads the combos,
 * writes the defaults it receives and queues focus onto the code box. For each item the user types
 * a code and a description, and Enter on the description adds it to the in-memory list bound to
 * GrdVendas. Saving validates the shared fields, copies them into the Produto_Dados instance and
 * passes the list to Registro_SalvarLista as XML. The xCarregandoTela flag stops category changes
 * made while Show fills the form from starting the subcategory timer.
 */
using TorleRix.Util;
using JalviVan.Dispositivos.Display;
using static JalviVan.Fit.Classe.code.clProduto;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Lógica interna para cad_produtolista.xaml
    /// </summary>
    public partial class cad_ProdutoLista : UserControl, IKeyDown
    {

        #region Classes

        /// <summary>
        /// One pending row of the list; the Guid Id gives every row its own identity, so the delete
        /// button can remove a single row even when two rows share the same code.
        /// </summary>
        public class Produto
        {
            public Guid Id { get; set; }
            public string Codigo { get; set; }
            public string Descricao { get; set; }

            /// <summary>
            /// A new Guid is drawn for each instance; code and description are stored exactly as
            /// given, with no checks.
            /// </summary>
            public Produto(string xCodigo, string xDescricao)
            {
                Id = Guid.NewGuid();
                Codigo = xCodigo;
                Descricao = xDescricao;
            }
        }

        #endregion

        #region Delegates e Eventos

        public delegate void Fechar();
        /// <summary>
        /// Raised by FecharTela, only when a handler is attached, so the host can close or hide
        /// this control.
        /// </summary>
        public event Fechar OnFechou;

        #endregion

        #region Privadas

        /// <summary>
        /// Backing list of GrdVendas; a plain List raises no change notifications, so each change
        /// is followed by Items.Refresh. It is created in Show, and Registro_Limpar calls Clear on
        /// it, so Show must run first.
        /// </summary>
        private List<Produto> LstProdutos
        {
            get;
            set;
        }

        /// <summary>
        /// Carries the shared settings and performs the list save; RetNumero 1 after the call
        /// signals failure and RetTexto holds the detail.
        /// </summary>
        private Produto_Dados xProd;
        /// <summary>
        /// Used by VerificarProduto to look up one code in the database.
        /// </summary>
        private Produto_Codigo xCod;
        /// <summary>
        /// One-shot delay: started on a category change, and its Tick stops it after reloading the
        /// subcategories.
        /// </summary>
        private DispatcherTimer xTimerCombo;
        /// <summary>
        /// Restores the "editing" banner five seconds after a successful save.
        /// </summary>
        private DispatcherTimer xTimerMensagem;
        private string TituloTela = "Produtos";
        /// <summary>
        /// Starts true so selection events raised before the first Show are ignored as well.
        /// </summary>
        private bool xCarregandoTela = true;
        /// <summary>
        /// Code text captured when the code box gains focus, compared on lost focus so an unchanged
        /// code is not checked again.
        /// </summary>
        private string xAuxGotFocus;

        #endregion

        #region Construtor

        public cad_ProdutoLista()
        {
            InitializeComponent();

            ListaDica.OnFechou += new cad_Dica.Fechar(ListaDica_OnFechou);

            // Both data objects take the connection string and the master and store ids from
            // Configuracoes once, at construction.
            xProd = new Produto_Dados();
            xProd.StringConexao = Configuracoes.StringConexao;
            xProd.Id_Master = Configuracoes.Id_Master;
            xProd.Id_LojaMaster = Configuracoes.Id_Loja;

            xCod = new Produto_Codigo();
            xCod.StringConexao = Configuracoes.StringConexao;
            xCod.Id_Master = Configuracoes.Id_Master;
            xCod.Id_LojaMaster = Configuracoes.Id_Loja;

            xTimerMensagem = new DispatcherTimer();

            xTimerCombo = new DispatcherTimer();
            // TimeSpan(days, hours, minutes, seconds, milliseconds), so the delay is 100 ms.
            xTimerCombo.Interval = new TimeSpan(0, 0, 0, 0, 100);
            xTimerCombo.Tick += XTimerCombo_Tick;
        }

        private void XTimerCombo_Tick(object sender, EventArgs e)
        {
            // With a positive category value the subcategories are filtered by the category text;
            // otherwise the output of Criptografia.Criptografar is passed in place of a category
            // name.
            if (Converte.CInt(cmbCategoria.SelectedValue) > 0)
                PreencheDrop.Subcategoria(cmbSubcategoria, cmbCategoria.Text, false);
            else
                PreencheDrop.Subcategoria(cmbSubcategoria, Criptografia.Criptografar("ophd0202", "CHAVE_PLACEHOLDER"), false);

            xTimerCombo.Stop();
        }

        #endregion

        #region Metodos

        public void Show(int xIdImpostos, string xUnCom, string xNcm, string xVlVenda, string xDescBase, string xCodigo)
        {
            xCarregandoTela = true;

            // The list is replaced and rebound before Registro_Limpar runs, because
            // Registro_Limpar clears it and refreshes the grid.
            LstProdutos = new List<Produto>();
            GrdVendas.ItemsSource = LstProdutos;
            GrdVendas.Items.Refresh();

            this.Focus();

            txtVlVenda.CasasDecimais = Configuracoes.Casas_Valor;

            // Clearing and reloading the combos happens before the defaults below are written, so
            // the defaults are not wiped.
            Registro_Limpar(true);

            // A background thread waits 100 ms and then marshals the focus call back to the UI
            // thread, so focus is requested after the current work instead of immediately.
            new Thread(() =>
            {
                Thread.Sleep(100);

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtCodProduto.Focus();
                }));

            }).Start();

            // The tax combo is set by value; unit, NCM and the text fields are set by text.
            cmbImpostos.SelectedValue = xIdImpostos;
            cmbMedida.Text = xUnCom;
            cmbNcm.Text = xNcm;
            txtVlVenda.Text = xVlVenda;
            txtDescBase.Text = xDescBase;
            txtCodProduto.Text = xCodigo;

            xCarregandoTela = false;

            // Selection events were ignored while the flag was set, so the subcategory reload is
            // triggered once by hand.
            cmbCategoria_SelectionChanged(null, null);
        }

        private void Registro_CarregarCombos()
        {
            PreencheDrop.Impostos(cmbImpostos);

            PreencheDrop.Medida(cmbMedida, false);

            PreencheDrop.NCM(cmbNcm);

            PreencheDrop.Categoria(cmbCategoria, false);

            PreencheDrop.Marca(cmbMarca, false);
        }

        /// <summary>
        /// Pass false after a save so the success banner and its timer are left running.
        /// </summary>
        private void Registro_Limpar(bool xAfetaTimer)
        {
            //Limpa textos
            txtCodProduto.Text = string.Empty;
            txtDescProduto.Text = string.Empty;
            txtDescBase.Text = string.Empty;
            txtVlVenda.Text = string.Empty;

            //Limpa combos
            cmbImpostos.Text = string.Empty;
            cmbMedida.Text = string.Empty;
            cmbNcm.Text = string.Empty;

            //Recarrega combos
            Registro_CarregarCombos();

            // When the reloaded unit combo shows no text, "UN" is used as the default unit.
            if (cmbMedida.Text == string.Empty)
                cmbMedida.Text = "UN";

            // The list is emptied rather than replaced, so the grid keeps the same ItemsSource.
            LstProdutos.Clear();
            GrdVendas.Items.Refresh();

            if (xAfetaTimer)
            {
                ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Você está editando este registro";
                xTimerMensagem.Stop();
            }

            txtCodProduto.Focus();
        }

        /// <summary>
        /// Checks run in order: unit, NCM, tax configuration, then a non-empty list. The first
        /// failure focuses its field, shows an alert and returns false. Category, subcategory,
        /// brand and prices are not checked.
        /// </summary>
        private bool Registro_VerificarObrigatorios()
        {
            if (string.IsNullOrWhiteSpace(cmbMedida.Text))
            {
                cmbMedida.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Unidade de Medida de Impostos do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (string.IsNullOrWhiteSpace(cmbNcm.Text))
            {
                cmbNcm.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o NCM do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (string.IsNullOrWhiteSpace(cmbImpostos.Text))
            {
                cmbImpostos.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Configuração de Impostos do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (LstProdutos.Count == 0)
            {
                txtCodProduto.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Nenhum produto adicionado à lista", Mensagem.TpMensagem.Alerta);
                return false;
            }
            return true;
        }

        private bool Registro_PreenchePropriedades()
        {
            // Ids come from the combos' SelectedValue and descriptions from their Text; prices are
            // converted with each box's own CasasDecimais.
            xProd.IdImpostos = Converte.CInt(cmbImpostos.SelectedValue);
            xProd.IdNcm = Converte.CInt(cmbNcm.SelectedValue);
            xProd.CodNcm = Converte.CString(Converte.CStringNumeros(cmbNcm.Text), 8);
            xProd.DescCategoria = cmbCategoria.Text;
            xProd.DescSubCategoria = cmbSubcategoria.Text;
            xProd.DescMarca = cmbMarca.Text;
            xProd.DescMedida = cmbMedida.Text;
            xProd.VCompra = Converte.CDecimal(txtVlCompra.Text, txtVlCompra.CasasDecimais);
            xProd.VVenda = Converte.CDecimal(txtVlVenda.Text, txtVlVenda.CasasDecimais);

            // CodNcm keeps the first 8 digits of the NCM text, so fewer than 8
            // digits means an incomplete code, for example "1234.56" gives "123456".
            if (xProd.CodNcm.Length < 8)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O código NCM informado é inválido.", Mensagem.TpMensagem.Alerta);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs in this order: validate, copy the fields, build the XML, save, show the banner,
        /// clear, then suggest the next code. Any exception returns false with no message.
        /// </summary>
        private bool Registro_Salvar()
        {
            try
            {
                xTimerMensagem.Stop();

                if (!Registro_VerificarObrigatorios())
                    return false;

                if (!Registro_PreenchePropriedades())
                    return false;

                // Only code and description go into the XML; the shared settings travel on xProd.
                // For example, one row ("101", "Camisa P") gives <root><produto descProd="Camisa
                // P" cProd="101" /></root>.
                var xXml = new System.Xml.Linq.XElement("root", LstProdutos.Select(tb =>
                                                                                    new System.Xml.Linq.XElement("produto",
                                                                                        new System.Xml.Linq.XAttribute("descProd", tb.Descricao),
                                                                                        new System.Xml.Linq.XAttribute("cProd", tb.Codigo))
                                                                                   ));

                xProd.Registro_SalvarLista(xXml);

                //Gravação não ocorreu com sucesso
                if (xProd.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xProd.RetTexto, Mensagem.TpMensagem.Alerta);
                    return false;
                }
                //Mostra mensagem de sucesso na gravação ao usuario
                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));

                // Five-second banner: when the timer ticks, the edit icon and text return and the
                // timer stops itself.
                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                xTimerMensagem.Tick += (s, e) =>
                {
                    ImgEdicaoTela.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                };
                xTimerMensagem.Start();

                //Limpa lista de produtos
                Registro_Limpar(false);
                // The next code is the last internal code in the database plus one, so "250"
                // suggests "251".
                txtCodProduto.Text = (Converte.ToLong(RetornarUltimoCodigoInternoCadastrado()) + 1).ToString();
                txtCodProduto.Focus();

                return true;
            }
            catch { return false; }
        }

        private void FecharTela()
        {
            if (OnFechou != null)
                OnFechou();
        }

        /// <summary>
        /// Returns true when the typed code is already taken, either by a row in the pending list
        /// or by a database match (RetNumero 0). An exception counts as not found.
        /// </summary>
        private bool VerificarProduto()
        {
            try
            {
                if (LstProdutos.Any(x => x.Codigo == txtCodProduto.Text))
                    return true;

                xCod.CodProduto = txtCodProduto.Text;
                xCod.Registro_LocalizarCod(false);

                if (xCod.RetNumero == 0)
                    return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Uses a fresh Produto_Codigo with the master id and connection string only. A failure
        /// (RetNumero 1) is logged, but the returned value is still passed on.
        /// </summary>
        private string RetornarUltimoCodigoInternoCadastrado()
        {
            Produto_Codigo xProduto = new Produto_Codigo();

            xProduto.Id_Master = Configuracoes.Id_Master;

            xProduto.StringConexao = Configuracoes.StringConexao;

            var xRetorno = xProduto.Registro_LocalizarUltimoCodigoInterno();

            if (xProduto.RetNumero == 1)
                Log.SalvarLogDia("LocalizarCod", "Erro ao localizar ultimo codigo: " + xProduto.RetTexto);

            return xRetorno;
        }

        #endregion

        #region IKeyDown

        /// <summary>
        /// Enter on the description box adds the item; on any other focused element it moves focus
        /// to the next one, like Tab. Escape closes the screen.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TraversalRequest xRequest = new TraversalRequest(FocusNavigationDirection.Next);
                if (Keyboard.FocusedElement is UIElement xFocusedElement)
                {
                    if (xFocusedElement == txtDescProduto)
                    {
                        btnAdicionar_Click(null, null);
                    }
                    else
                    {
                        xFocusedElement.MoveFocus(xRequest);
                    }
                }
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                this.FecharTela();
                e.Handled = true;
            }
        }
        #endregion

        #region Outros Eventos

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == clDisplay.TpModeloDisplay.Software)
            {
            }
        }
        #endregion

        #region Eventos Controles

        private void ListaDica_OnFechou()
        {
            ListaDica.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        private void BtnSalvarNovo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }

        private void BtnDica_Click(object sender, RoutedEventArgs e)
        {
            ListaDica.Visibility = System.Windows.Visibility.Visible;
            // Opens the hint panel on the list-of-products topic; its OnFechou collapses it again.
            ListaDica.Show(cad_Dica.TpDica.ListaProdutos);
        }

        private void btnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //Validações básicas.
                if (txtDescProduto.Text == string.Empty)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "Informe a Descrição do Produto", Mensagem.TpMensagem.Alerta);
                    txtDescProduto.Focus();
                    return;
                }

                // When the base text contains "@", every "@" is replaced by the item description,
                // so "Camisa @ azul" with "M" gives "Camisa M azul". Otherwise the two are joined
                // with a space, so "Camisa" with "M" gives "Camisa M".
                LstProdutos.Add(new Produto(txtCodProduto.Text, txtDescBase.Text.Contains("@") ? txtDescBase.Text.Trim().Replace("@", txtDescProduto.Text.Trim())
                                                                                               : txtDescBase.Text.Trim() + " " + txtDescProduto.Text.Trim()));

                // The suggested next code is the highest numeric, non-EAN code in the list plus
                // one. Codes "9" and "15" give "16"; with no such code the box is emptied.
                var xUltimoRegistro = LstProdutos.Where(x => Validadores.IsNumeric(x.Codigo) && !Validadores.IsEan(x.Codigo)).OrderByDescending(o => Converte.ToLong(o.Codigo)).FirstOrDefault();

                GrdVendas.Items.Refresh();

                txtCodProduto.Text = xUltimoRegistro == null ? string.Empty : (Converte.ToInt(xUltimoRegistro.Codigo) + 1).ToString();
                txtDescProduto.Text = string.Empty;

                txtCodProduto.Focus();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Não foi possível adicionar o produto na listagem. Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        private void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            // Each row's delete button carries the row's Guid in its Tag, which is matched against
            // Produto.Id.
            var xRegistro = LstProdutos.Where(x => x.Id == Converte.CGuid((sender as Button).Tag)).FirstOrDefault();

            if (xRegistro != null)
            {
                LstProdutos.Remove(xRegistro);
            }

            GrdVendas.Items.Refresh();
        }

        private void cmbCategoria_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (xCarregandoTela) return;

            // The subcategory reload happens in the timer's Tick, 100 ms later.
            xTimerCombo.Start();
        }

        private void txtCodProduto_GotFocus(object sender, RoutedEventArgs e)
        {
            xAuxGotFocus = txtCodProduto.Text;
        }

        private void txtCodProduto_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                //Para evitar repetição da verificação.
                if (string.IsNullOrWhiteSpace(txtCodProduto.Text) || txtCodProduto.Text == xAuxGotFocus) return;

                //Verifica se algum produto foi encontrado no sistema
                if (VerificarProduto())
                {
                    // The question is shown again until the answer is "Sim"; the code is then
                    // cleared.
                    while (Configuracoes.MostrarMensagem("Produto Encontrado", "O código informado já foi localizado no sistema e não pode ser repetido. Deseja continuar?", Mensagem.TpMensagem.Pergunta) != "Sim") { }
                    txtCodProduto.Text = "";

                    // Focus is requested from a short-delay thread through the Dispatcher, so it
                    // takes effect after the LostFocus handling has finished.
                    new Thread(() =>
                    {
                        Thread.Sleep(10);

                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            txtCodProduto.Focus();
                        }));

                    }).Start();
                }
            }
            catch { }
        }

        private void ScrollVendas_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A wheel notch up gives a positive Delta (usually 120), which lowers the offset and
            // scrolls up; marking it handled stops the inner grid from also using the wheel.
            ScrollVendas.ScrollToVerticalOffset(ScrollVendas.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        #endregion
    }
}
