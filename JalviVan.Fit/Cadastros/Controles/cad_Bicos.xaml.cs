/*
 * A WPF control for editing one nozzle ("bico") record, with every load, save and delete going
 * through a single PostoBicos object held in xBico. Show fills the product list, loads the record
 * named by IdBico, then moves focus to the code box. Each data call is treated as failed when
 * RetNumero is 1, and RetTexto is then shown to the user. After a record loads, its code is used
 * to ask the station server for its supply operations, which fill a grid. The First, Next, Back
 * and Last buttons step through the host's GridConsulta table, and closing raises OnFechou for the
 * host to handle.
 */
using static JalviVan.Fit.Classe.code.clPosto;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Lógica interna para cad_Bicos.xaml
    /// </summary>
    public partial class cad_Bicos : UserControl, IKeyDown
    {
		/// <summary>
		/// OnFechou is raised from FecharTela by the exit button, by the Escape key, or after a
		/// delete that succeeds.
		/// </summary>
		public delegate void Fechar();
        public event Fechar OnFechou;

        /// <summary>
        /// A null id stands for a new record: Registro_Preencher then only clears the form, and
        /// Registro_Salvar sets the id returned by the save.
        /// </summary>
        public Guid? IdBico
        {
            get => this.idbico;
            set => this.idbico = value;
        }


        public void Show()
        {
            Focus();

            // The product list is filled before the record loads, so the SelectedValue set in
            // Registro_Preencher can match an item that is already in the combo.
            PreencheDrop.Produto(this.cmbProduto, true);
            
            Registro_Preencher();
            
            // Focus goes to the code box about 100 ms later, and is sent back through the
            // Dispatcher because WPF controls may only be touched on the thread that owns them.
            new Thread(() => {
                Thread.Sleep(100);

                Dispatcher.BeginInvoke(new Action(() => {
                    txtCodBico.Focus();
                }));
            }).Start();

        }
        #region Metodos

        private string TituloTela = "Bicos";
        Guid? idbico = null;
        /// <summary>
        /// This one instance is reused for every operation, and its properties are overwritten
        /// before each call.
        /// </summary>
        private PostoBicos xBico;
        private DispatcherTimer xTimerMensagem;
        /// <summary>
        /// GridConsulta is set by the host, and paging finds the current row in it through the
        /// column named in NomeColunaId.
        /// </summary>
        public DataTable GridConsulta;
        private const string NomeColunaId = "pos_idBico";
        private void Registro_Deletar()
        {
           
                // The form is copied into xBico first, so the delete acts on the id held in
                // txtIdBico.
                Registro_PreenchePropriedades();

                xBico.Registro_Deletar();

                if (xBico.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xBico.RetTexto, Mensagem.TpMensagem.Alerta);
                }
                else
                    FecharTela();
         
        }

        /// <summary>
        /// Checks stop at the first blank field, show one message for it, and return false. Only
        /// the code box also gets focus.
        /// </summary>
        private bool Registro_VerificarCamposObrigatorios()
        {
            if (string.IsNullOrWhiteSpace(txtCodBico.Text))
            {
                txtCodBico.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Código do Bico.", Mensagem.TpMensagem.Alerta);
                return false;
            }


            if (string.IsNullOrWhiteSpace(txtNumLogico.Text))
            {
                txtNumLogico.Text = string.Empty;
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Número Lógico do Bico.", Mensagem.TpMensagem.Alerta);
                return false;
            }




            return true;
        }

        private void Registro_Salvar()
        {
            // The timer is stopped first, so a banner reset still pending from an earlier save
            // cannot fire in the middle of this one.
            xTimerMensagem.Stop();

            if (!Registro_VerificarCamposObrigatorios())
                return;


            Registro_PreenchePropriedades();

            xBico.Registro_Salvar();

            if (xBico.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xBico.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                // The id comes back from xBico, so a new record gets its id here. The reload then
                // shows the values as stored.
                IdBico = xBico.IdBico;

                Registro_Preencher();

                this.LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                this.ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));

                // The success banner stays for 5 seconds. On the first tick the handler restores
                // the editing image and text and stops the timer.
                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                xTimerMensagem.Tick += (s, e) =>
                {
                    this.ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    this.LblEdicaoTela.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                };

                xTimerMensagem.Start();
            }
        }

        /// <summary>
        /// Pass xAfetaTimer as false to keep the current banner, as Registro_Preencher does. Pass
        /// true to reset it, as the New button does. Clearing txtIdBico means the next save reads
        /// its id from an empty box.
        /// </summary>
        private void Registro_Limpar(bool xAfetaTimer)
        {
            txtIdBico.Text = string.Empty;
            txtCodBico.Text = string.Empty;
            txtDescBico.Text = string.Empty;
            txtNumLogico.Text = string.Empty;
            txtNumTanque.Text = string.Empty;
            cmbProduto.Text = string.Empty;
            


            if (xAfetaTimer)
            {
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Você está editando este registro";

                xTimerMensagem.Stop();
            }

            txtCodBico.Focus();
        }

        private void Registro_Preencher()
        {
            Registro_Limpar(false);

            if (IdBico == null)
                return;

            xBico.IdBico = IdBico;
            // On a failed lookup the message is shown and the fields stay blank from the clear
            // above.
            xBico.Registro_LocalizarID();

            if (xBico.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xBico.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                txtIdBico.Text = Converte.CString(xBico.IdBico);
                txtCodBico.Text = xBico.CodBico;
                txtDescBico.Text = xBico.DescBico;
                txtNumLogico.Text = xBico.NumLogico.ToString();
                txtNumTanque.Text = xBico.NTanque.ToString();

                // This selection works only if the combo was filled earlier, which Show does.
                cmbProduto.SelectedValue = xBico.IdProduto;

                // The grid lookup uses the code as stored, not as typed.
                Registro_PreencherGrid(xBico.CodBico);


            }
        }


        private void Registro_PreencherGrid(string xCodBico)
        {
            try
            {
                

                // With no server, or a communication test that returns 0, the method leaves the
                // grid and border visibility exactly as they were.
                if ((Configuracoes.PostoServer.ServidorPosto == null) || (Configuracoes.PostoServer.ServidorPosto.Proc_TesteComunicacao() == 0))
                    return;

                string xRetnomeAbast;
                int xRetCodigoAbast;

                string xRetorno = Configuracoes.PostoServer.ServidorPosto.LocalizarOpAbast(xCodBico, out xRetnomeAbast, out xRetCodigoAbast);
                // Only a result code other than 1 together with non-blank XML is bound. The first
                // table parsed from that XML becomes the grid's DataContext, and the BrdGrid
                // element is hidden.
                if (xRetCodigoAbast != 1 && !String.IsNullOrWhiteSpace(xRetorno))
                {
                    DataSet newDataSet = new DataSet();
                    StringReader theReader = new StringReader(xRetorno);
                    newDataSet.ReadXml(theReader);
                    this.GrdAbast.DataContext =  newDataSet.Tables[0];
                    this.BrdGrid.Visibility = System.Windows.Visibility.Hidden;
                    this.GrdAbast.Visibility = System.Windows.Visibility.Visible;
                    return;
                }

                this.BrdGrid.Visibility = System.Windows.Visibility.Visible;
                this.GrdAbast.Visibility = System.Windows.Visibility.Hidden;

            }
            catch
            {
                // Any exception from the server call or the XML parse falls back to the same view
                // as an empty result: BrdGrid is shown and the grid is hidden.
                this.BrdGrid.Visibility = System.Windows.Visibility.Visible;
                this.GrdAbast.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Text boxes and the combo value are converted through Converte before being copied into
        /// xBico. IdProduto is taken from the combo's SelectedValue, not its text.
        /// </summary>
        private void Registro_PreenchePropriedades()
        {
            xBico.IdBico = Converte.CGuid(txtIdBico.Text);
            xBico.CodBico = txtCodBico.Text;
            xBico.DescBico = txtDescBico.Text;
            xBico.NumLogico = Converte.CInt(txtNumLogico.Text);
            xBico.NTanque = Converte.CInt(txtNumTanque.Text);            
            xBico.IdProduto = Converte.CInt(cmbProduto.SelectedValue);
          
         



        }

        private void FecharTela()
        {
            OnFechou?.Invoke();
        }


        #endregion

       
        private void Registro_Paginacao(Configuracoes.DirecaoRegistroGrid xDirecao)
        {
            // ManipulaRegistroGrid returns the id to move to, or null, and a null leaves the form
            // unchanged.
            Guid? id = Configuracoes.ManipulaRegistroGrid(this.GridConsulta, xDirecao, NomeColunaId, this.IdBico);
            if (id != null)
            {
                this.IdBico = id;
                Registro_Preencher();
            }
        }

        /// <summary>
        /// Enter moves focus to the next element the way Tab does, and Escape closes the control.
        /// Other keys are left unhandled.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;

                if (keyboardFocus != null)
                {
                    keyboardFocus.MoveFocus(tRequest);
                }

                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                FecharTela();

                e.Handled = true;
            }
        }

        public cad_Bicos()
        {
            InitializeComponent();

            // The timer must exist before any save or clear, because both of them call Stop on it.
            xTimerMensagem = new DispatcherTimer();

            // The connection string and the master and store ids are copied from Configuracoes
            // once, here, and kept for every later call.
            xBico = new PostoBicos();
            xBico.StringConexao = Configuracoes.StringConexao;
            xBico.Id_Master = Configuracoes.Id_Master;
            xBico.Id_LojaMaster = Configuracoes.Id_Loja;
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            // The wait cursor is shown only while the synchronous call runs on the UI thread.
            Mouse.OverrideCursor = Cursors.Wait;
            FecharTela();
            Mouse.OverrideCursor = null;
        }


        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            Registro_Deletar();
            Mouse.OverrideCursor = null;
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            Registro_Salvar();
            Mouse.OverrideCursor = null;
        }

        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            Registro_Limpar(true);

            Mouse.OverrideCursor = null;
        }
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
        #region Impressao

        public void Registro_Display()
        {
            if (clDispositivos.Display == null)
                return;

            
        }


        #endregion



    }
}
