/*
 * Pre-registers a partner from just a document number, UF and partner type. Show fills the type
 * and UF combos, resets the fields and then moves focus to the document box. Confirming looks the
 * document up through Configuracoes.ConsultarDadosCnpjSefaz, copies what it returns into the
 * single Cadastro_Dados instance built in the constructor, and saves it. The host learns the
 * outcome only through OnInseriu and OnFechou, which the save path raises whether or not it
 * succeeds; Escape and Sair raise OnFechou with id 0.
 */
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clCadastro;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalviVan.Fit.Cadastros.Controles {

    /// <summary>
    /// Interaction logic for cad_ParceirosPreCadastro.xaml
    /// </summary>
    public partial class cad_ParceirosPreCadastro : UserControl, IKeyDown
    {
        /// <summary>
        /// Created once in the constructor with the connection and master/store ids; every save
        /// reuses it and overwrites the id and address fields first.
        /// </summary>
        private Cadastro_Dados xParc;

        /// <summary>
        /// Raised with the saved id, a flag that is true when that id is above zero, and a message;
        /// the Sair path sends (0, true, "").
        /// </summary>
        public delegate void Fechar(int xIdCadastro, bool xForcar, string xRetorno = "");
        public event Fechar OnFechou;

        public delegate void Inseriu(int xIdRegistro);
        public event Inseriu OnInseriu;

        #region [ FUNÇÕES ]

        public void Show()
        {
            this.Visibility = Visibility.Visible;
            this.Focus();

            PreencheDrop.TpCadastro(this.cmbTipoParceiro);
            PreencheDrop.UF(this.cmbUf, true);

            Registro_Limpar();

            // Configura os focos do componente base para o componente atual
            new Thread(delegate ()
            {
                // Registro_Limpar already asks for focus, but the control was only just made
                // visible; waiting 100 ms on a worker thread and then marshalling the Focus call
                // back through the Dispatcher lets it run after that UI work is done.
                Thread.Sleep(100);

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.txtDocumento.Focus();
                }));
            }).Start();
        }

        private void Registro_Limpar()
        {
            this.cmbTipoParceiro.Text = "Cliente";
            this.txtDocumento.Text = string.Empty;

            this.txtDocumento.Focus();            
        }

        #region [ SALVAR ]

        
        /// <summary>
        /// Builds a fresh record from the document and UF and saves it. OnFechou is raised in the
        /// finally block, so the screen always closes, even after an error; in that case the id
        /// passed is whatever xParc.IdCadastro holds, 0 if the save did not set it. OnInseriu is
        /// raised there only when that id is above zero.
        /// </summary>
        private void Registro_Salvar()
        {
            // A blank UF stops here without raising OnFechou, so the screen stays open with focus
            // on the UF box.
            if (string.IsNullOrWhiteSpace(this.cmbUf.Text))
            {
                Configuracoes.MostrarMensagem("Pré Cadastro de Parceiros", "A UF é obrigatória", Mensagem.TpMensagem.Alerta);
                cmbUf.Focus();
                return;
            }

            string mensagem = "";
            try
            {

                // The raw text goes to the lookup, while Doc below is stored with only its letters
                // and digits kept.
                Configuracoes.DadosCnpj xDadosCNPJ = Configuracoes.ConsultarDadosCnpjSefaz(this.txtDocumento.Text, this.cmbUf.Text);

                // Every field is reset before the lookup result is applied, so values from an
                // earlier save on this shared instance do not carry into the new record; once
                // IdCadastro is zeroed here, the finally block sees only an id set by this save.
                xParc.IdCadastro = 0;
                xParc.Uf         = this.cmbUf.Text;
                xParc.Doc        = Converte.ToAlphaNumericString(this.txtDocumento.Text);
                xParc.TpCadastro = Converte.ToInt(this.cmbTipoParceiro.SelectedValue);
                // Starts at 9 and becomes 1 only when the lookup returns a non-blank IE.
                xParc.IndIEDest  = 9;
                xParc.Ie         = "";
                xParc.Cep        = "";
                xParc.XLgr       = "";
                xParc.Nro        = "";
                xParc.XCpl       = "";
                xParc.XBairro    = "";
                xParc.CMun       = null;
                xParc.XMun       = "";
                xParc.Tel        = "";
                xParc.InfAdic    = "";
                xParc.IndStatus  = 0;

                // RetNumero 1 marks a document the lookup did not find: the record is still saved,
                // named Consumidor with a blank address. The not-found text reaches OnFechou only
                // if the save throws; otherwise RetTexto below replaces it.
                if (xDadosCNPJ.RetNumero == 1)
                {
                    mensagem = "Documento informado não foi localizado na SEFAZ - " + this.cmbUf.Text;
                    xParc.XNome = "Consumidor";
                }
                else
                {
                    xParc.Ie = xDadosCNPJ.IE;
                    if(!string.IsNullOrWhiteSpace(xDadosCNPJ.IE))
                    {
                        xParc.IndIEDest = 1;
                    }                    
                    xParc.XNome      = xDadosCNPJ.Nome;
                    xParc.XLgr       = xDadosCNPJ.Lgr;
                    xParc.Nro        = xDadosCNPJ.Nro;
                    xParc.XCpl       = xDadosCNPJ.Cpl;
                    xParc.XBairro    = xDadosCNPJ.Bairro;
                    xParc.CMun       = xDadosCNPJ.cMun;
                    xParc.XMun       = xDadosCNPJ.Mun;
                    xParc.Cep        = xDadosCNPJ.Cep;
                    // Falls back to the UF chosen in the combo when the lookup returns no UF.
                    xParc.Uf         = xDadosCNPJ.Uf ?? this.cmbUf.Text;
                    xParc.InfAdic    = xDadosCNPJ.InfAdic;
                }

                xParc.Registro_Salvar();

                mensagem = xParc.RetTexto;
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Pré Cadastro de Parceiros", "Ocorreu um erro ao realizar o pré-cadastro. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
            finally
            {
                // Example: a save that sets IdCadastro to 57 raises OnInseriu(57) and then
                // OnFechou(57, true, RetTexto); when the id stays 0, only OnFechou(0, false,
                // message) is raised.
                if (xParc.IdCadastro > 0)
                    this.OnInseriu?.Invoke(xParc.IdCadastro);
                this.OnFechou?.Invoke(xParc.IdCadastro, xParc.IdCadastro > 0 ? true : false, mensagem);
            }
        }

        #endregion

        #region [ MOSTRAR DISPLAY ]

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.Isys)
            {
            }
        }

        #endregion

        #endregion

        #region [ EVENTOS ]

        public cad_ParceirosPreCadastro()
        {
            InitializeComponent();

            #region [ CONFIGURACAO ]

            xParc = new Cadastro_Dados();
            xParc.StringConexao  = Configuracoes.StringConexao;
            xParc.Id_Master      = Configuracoes.Id_Master;
            xParc.Id_LojaMaster  = Configuracoes.Id_Loja;

            #endregion
        }

        private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
        {            
            this.Registro_Salvar();
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            this.OnFechou?.Invoke(0, true, "");
        }

        #endregion

        #region [ INTERFACES ]

        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            // Enter moves focus to the next element in tab order instead of confirming; Escape
            // behaves like Sair.
            if (e.Key == Key.Return)
            {
                TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);

                var focus = System.Windows.Input.Keyboard.FocusedElement as UIElement;
                if (focus != null)
                {
                    focus.MoveFocus(request);
                }

                e.Handled = true;
            }
            if (e.Key == Key.Escape)
            {
                BtnSair_Click(null, null);
                e.Handled = true;
            }
        }

        #endregion
    }
}
