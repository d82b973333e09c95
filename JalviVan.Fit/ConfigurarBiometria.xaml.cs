/*
 * Runs a window that manages fingerprint biometrics in three independent flows: enrolling a user
 * after their login is validated, loading stored templates (partial or complete), and deleting one
 * fingerprint or all of them. Each flow owns its own BiometriaDevice instance, created and wired
 * to this window's handlers in IniciarBio, which must run before any button is used. Every
 * operation first calls CancelaTudoPorFavor to stop all three devices. Device events write to that
 * flow's status text through Dispatcher.BeginInvoke, which queues the change on the window's UI
 * thread whatever thread raised the event.
 */
using Newtonsoft.Json;
using Zenlenex_AccessControl.Code;
using static JalviVan.Fit.Classe.code.clCadastro;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;

namespace JalviVan.Fit
{
    /// <summary>
    /// Lógica interna para ConfigurarBiometria.xaml
    /// </summary>
    public partial class ConfigurarBiometria : Window
    {

        /// <summary>
        /// The three device fields stay null until IniciarBio assigns them, and every button
        /// handler dereferences them.
        /// </summary>
        BiometriaDevice<object> xBioCarga;
        BiometriaDevice<object> xBioDeletar;
        BiometriaDevice<BiometriaZenlenex> xBioCadastrar;
        /// <summary>
        /// Raised only by BtnCancelarTela_Click, after the devices are stopped and the fields are
        /// cleared, so the owner can decide what to do with the window.
        /// </summary>
        public delegate void FecharBiometria();

        public event FecharBiometria OnFecharBiometria; 
        /// <summary>
        /// Only builds the XAML; device setup is left to IniciarBio.
        /// </summary>
        public ConfigurarBiometria()
        {
            InitializeComponent();
        }


        #region Cadastrar
        /// <summary>
        /// Stops all devices before validating, so enrollment does not start while a load or
        /// deletion still holds the sensor.
        /// </summary>
        private void BtnCadastrar_Click(object sender, RoutedEventArgs e)
        {
            CancelaTudoPorFavor();
            VerificarLogin();
        }
        /// <summary>
        /// Stops only the enrollment device, then resets fields and the Cadastrar/Cancelar button
        /// pair.
        /// </summary>
        private void BtnCancelarCadastrar_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.MostrarCarregando("Cancelando Cadastro", "Cancelando o cadastro da biometria");
            xBioCadastrar.DesligarThread();
            Configuracoes.OcultarCarregando();
            LimparCampos();
        }
        /// <summary>
        /// Validates the typed credentials through Cadastro_Login and, on success, starts
        /// enrollment with the store id, login and display name attached to the new fingerprint.
        /// </summary>
        private void VerificarLogin()
        {
            Configuracoes xConfiguracoes = new Configuracoes();
            TxtRetornoBiometriaCadastro.Text = "Aguarde";
            Cadastro_Login oLogin = new Cadastro_Login();
            oLogin.StringConexao = Configuracoes.StringConexao;
            oLogin.Id_Master = 999;
            oLogin.Login = TxtUsuario.Text;
            oLogin.Senha = TxtSenha.Password;
            oLogin.Registro_Logar(Configuracoes.Id_Loja, false, Configuracoes.TipoCritografia);
            // RetNumero 0 is the success code; any other value shows RetTexto in the enrollment
            // status as an error.
            if (oLogin.RetNumero == 0)
            {
                var xBiometriaZenlenex = (new BiometriaZenlenex
                {
                    IdLoja = Configuracoes.Id_Loja,
                    Login = oLogin.Login,
                    Nome = oLogin.XNome
                });

                // The JSON round trip turns the object's properties into string key/value pairs,
                // which is the form LigarCadastro takes.
                var json = JsonConvert.SerializeObject(xBiometriaZenlenex);
                var dict = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);


                xBioCadastrar.LigarCadastro(Configuracoes.Dominio, dict);
            }else
            {
              
                OnCallbackCadastro(oLogin.RetTexto, TipoCalback.Error);

            }
        }

        /// <summary>
        /// Enter in the password box behaves like clicking Cadastrar; marking it handled keeps the
        /// key from going any further.
        /// </summary>
        private void TxtSenha_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                BtnCadastrar_Click(null, null);
                e.Handled = true;

            }
        }
     
        /// <summary>
        /// Clears the credentials and swaps the buttons back, so a new enrollment can start.
        /// </summary>
        void OnSucessCadastro(BiometriaZenlenex xRetorno)
        {

            Dispatcher.BeginInvoke(new Action(() => {
                TxtSenha.Password=string.Empty;
                TxtUsuario.Text=string.Empty;
                TxtRetornoBiometriaCadastro.Text = "Biometria Cadastrada";
                BtnCadastrar.Visibility = Visibility.Visible;
                BtnCancelarCadastrar.Visibility = Visibility.Hidden;
            }));
           
        }

        /// <summary>
        /// Shows the capture count the device reports in VezesNecessariasParaCadastro and exposes
        /// the cancel button while capture is running.
        /// </summary>
        void OnDeviceReadyCadastro()
        {
            Dispatcher.BeginInvoke(new Action(() => { 
                TxtRetornoBiometriaCadastro.Text = $"Coloque e tire o dedo do sensor {xBioCadastrar.VezesNecessariasParaCadastro} vezes para cadastrar";
                BtnCancelarCadastrar.Visibility = Visibility.Visible;
                BtnCadastrar.Visibility = Visibility.Hidden;
            }));

        }

        /// <summary>
        /// Both posts run in order on the dispatcher, so the text left showing is the one set by
        /// the second. A Warning shows a fixed instruction instead of the message; any other type
        /// shows the message itself.
        /// </summary>
        public void OnCallbackCadastro(string xError, TipoCalback xModoCallback)
        {
            Dispatcher.BeginInvoke(new Action(() => {
                TxtRetornoBiometriaCadastro.Text = xError;
            }));
          
            Dispatcher.BeginInvoke(new Action(() => {
                if(xModoCallback == TipoCalback.Warning)
                    TxtRetornoBiometriaCadastro.Text = "Coloque e tire o dedo do sensor 3 vezes para cadastrar";
                else
                    TxtRetornoBiometriaCadastro.Text = xError;

            }));
        }
        #endregion

        #region Carga
        /// <summary>
        /// Stops only the load; the status text is left as it was.
        /// </summary>
        private void BtnPararCarga_Click(object sender, RoutedEventArgs e)
        {
            xBioCarga.DesligarCarga();

        }
        private void BtnCarga_Click(object sender, RoutedEventArgs e)
        {
            RealizarCarga(false);
        }
        private void BtnCargaCompleta_Click(object sender, RoutedEventArgs e)
        {
            RealizarCarga(true);

        }


        /// <summary>
        /// Shared by the partial and complete load buttons. IsCargaCompleta is true only for
        /// BtnCargaCompleta.
        /// </summary>
        private void RealizarCarga(bool IsCargaCompleta)
        {
            CancelaTudoPorFavor();
            LimparCampos();
            xBioCarga.RealizarCarga(Configuracoes.Dominio,IsCargaCompleta,true);

        }

        /// <summary>
        /// The last-load date is refreshed inside the dispatcher call because SetDateUltimaCarga
        /// writes to a UI control.
        /// </summary>
        void OnSucessCarga(object xRetorno)
        {
            Dispatcher.BeginInvoke(new Action(() => {
                TxtRetornoBiometriaCarga.Text = "Carga Finalizada";
                SetDateUltimaCarga();

            }));

        }

        /// <summary>
        /// Shows each progress text the load device reports, replacing the previous one.
        /// </summary>
        void OnCargaCadastrada(string xCarga)
        {
            Dispatcher.BeginInvoke(new Action(() => {
                TxtRetornoBiometriaCarga.Text = xCarga;
            }));

        }

        public void OnCallBackCarga(string xError, TipoCalback xModoCallback)
        {
            Dispatcher.BeginInvoke(new Action(() => {
                 TxtRetornoBiometriaCarga.Text = xError;

            }));
        }

        /// <summary>
        /// Called directly from IniciarBio on the UI thread and from OnSucessCarga through the
        /// dispatcher.
        /// </summary>
        public void SetDateUltimaCarga()
        {
            TxtDataUltimacarga.Text = $"Última Carga: {xBioCarga.DataUltimaCarga()}";
        }
        #endregion


        #region Deletar

        /// <summary>
        /// MostrarMensagem returns the text of the chosen button, with "Não" as the default. Only
        /// an exact "Sim" starts deletion of one fingerprint.
        /// </summary>
        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {

            string xMensagem = Configuracoes.MostrarMensagem("Deletar Biometria", "Tem certeza que deseja Deletar uma Biometria?",Mensagem.TpMensagem.Alerta, new string []{ "Sim","Não" },"Não");

            if (xMensagem == "Sim") {
                CancelaTudoPorFavor();
                xBioDeletar.LigaDeletar(Configuracoes.Dominio);
            }
        }
        /// <summary>
        /// Stops all devices, then hides the deletion cancel button and shows the loading overlay
        /// around the call, restoring both once LimparBiometrias returns.
        /// </summary>
        private void BtnLimparBiometrias_Click(object sender, RoutedEventArgs e)
        {
            string xMensagem = Configuracoes.MostrarMensagem("Limpar Biometrias", "Tem certeza que deseja apagar todas as biometrias cadastradas nesse CNPJ ? essa operação não pode ser desfeita", Mensagem.TpMensagem.Alerta, new string[] { "Sim", "Não" }, "Não");


            if (xMensagem == "Sim")
            {
                CancelaTudoPorFavor();
                BtnCancelarDeletar.Visibility = Visibility.Hidden;
                Configuracoes.MostrarCarregando("Deletando", "Deletando todas as biometrias vinculadas a esse cnpj");
                xBioDeletar.LimparBiometrias(Configuracoes.Dominio);
                Configuracoes.OcultarCarregando();    
                BtnCancelarDeletar.Visibility = Visibility.Visible;

            }
        }

        /// <summary>
        /// Stops only the deletion device, then clears fields. LimparCampos does not change
        /// BtnCancelarDeletar.
        /// </summary>
        private void BtnCancelarDeletar_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.MostrarCarregando("Cancelando Exclusão", "Cancelando a exclusão da biometria");
            xBioDeletar.DesligarThread();   
            Configuracoes.OcultarCarregando();
            LimparCampos();
        }


        /// <summary>
        /// Called once a fingerprint is removed; only the deletion status is changed.
        /// </summary>
        void OnSucessDeletar(object xRetorno)
        {
            Dispatcher.BeginInvoke(new Action(() => {
                
                TxtRetornoDeletar.Text = "Deletado";
            }));

        }

        /// <summary>
        /// Once the sensor is ready, asks for the finger whose fingerprint should be removed.
        /// </summary>
        void OnDeviceReadyDeletar()
        {
            Dispatcher.BeginInvoke(new Action(() => {
                 TxtRetornoDeletar.Text = "Coloque o dedo que deseja deletar no sensor";

            }));


        }

        /// <summary>
        /// A Warning puts back the place-finger instruction, so the user can try again; other types
        /// show the message.
        /// </summary>
        public void OnCallBackDeletar(string xError, TipoCalback xTipoCalback)
        {
            Dispatcher.BeginInvoke(new Action(() => {
                if(xTipoCalback == TipoCalback.Warning)
                    TxtRetornoDeletar.Text = "Coloque o dedo que deseja deletar no sensor";
                else
                    TxtRetornoDeletar.Text = xError;

            }));
        }
        #endregion

    

        /// <summary>
        /// Escape also lands here. Unlike BtnCancelar_Click, it does not close the window; it only
        /// raises OnFecharBiometria.
        /// </summary>
        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.OcultarCarregando();
            CancelaTudoPorFavor();
            LimparCampos();
            OnFecharBiometria?.Invoke();
        }
        /// <summary>
        /// Stops load, enrollment and deletion in that order behind a loading overlay; used before
        /// every new operation and on exit.
        /// </summary>
        void  CancelaTudoPorFavor()
        {
            Configuracoes.MostrarCarregando("Desconectando", "dispositivo sendo usado em outro processo, desconectando...");
            xBioCarga.DesligarCarga();   
            xBioCadastrar.DesligarThread();  
            xBioDeletar.DesligarThread();   
            Configuracoes.OcultarCarregando();
        }
        /// <summary>
        /// Resets all three status texts and the credentials, and returns the enrollment buttons to
        /// their idle state.
        /// </summary>
        public void LimparCampos()
        {
            TxtRetornoBiometriaCadastro.Text = string.Empty;   
            TxtRetornoBiometriaCarga.Text = string.Empty;
            TxtRetornoDeletar.Text= string.Empty;   
            TxtUsuario.Text = string.Empty;
            TxtSenha.Password= string.Empty;
            BtnCadastrar.Visibility = Visibility.Visible;
            BtnCancelarCadastrar.Visibility = Visibility.Hidden;
            
 

        }

        /// <summary>
        /// Each call replaces the three device fields with new instances, then subscribes this
        /// window's handlers to them. The enrollment device is typed to BiometriaZenlenex, so its
        /// success handler gets the enrolled record; the other two pass object.
        /// </summary>
        public void IniciarBio()
        {
            xBioCadastrar = new BiometriaDevice<BiometriaZenlenex>();
            xBioDeletar = new BiometriaDevice<object>();
            xBioCarga = new BiometriaDevice<object>();

            xBioCarga.OnBiometriaCargaCadastrada += OnCargaCadastrada;
            xBioCarga.OnCallback += OnCallBackCarga;
            xBioCarga.OnSucesso += OnSucessCarga;

            xBioCadastrar.OnSucesso += OnSucessCadastro;
            xBioCadastrar.OnDispositivoConectado += OnDeviceReadyCadastro;
            xBioCadastrar.OnCallback+= OnCallbackCadastro;

            xBioDeletar.OnSucesso += OnSucessDeletar;
            xBioDeletar.OnCallback += OnCallBackDeletar;
            xBioDeletar.OnDispositivoConectado += OnDeviceReadyDeletar;

            // Progress messages from the service are shown in the status text of the flow they
            // belong to.
            xBioCadastrar.OnComunicacaoApi += InicioComunicacaoApiCadastrar;
            xBioDeletar.OnComunicacaoApi += InicioComunicacaoApiDeletar;
            xBioCarga.OnComunicacaoApi += InicioComunicacaoApiCarga;

            // Starts with empty fields and the stored last-load date showing.
            LimparCampos();
            SetDateUltimaCarga();

        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // log universal de teclas pra captura/triagem
            try
            {
                // Keys typed into a PasswordBox are never logged, so passwords stay out of the
                // log.
                if (!(e.OriginalSource is PasswordBox))
                {
                    // The control named in the log comes from the window's Tag, not from
                    // e.OriginalSource; a null or non-element Tag is logged as "NULL", and an
                    // element with no Name is logged by its type name.
                    System.Windows.FrameworkElement foco = this.Tag as System.Windows.FrameworkElement;
                    string ctrlNome = foco == null ? null : (string.IsNullOrEmpty(foco.Name) ? foco.GetType().Name : foco.Name);
                    TorleRix.Util.Log.SalvarLogDia("_keyDown", this.GetType().Name + " FOCO: " + (foco == null ? "NULL" : ctrlNome) + " TECLA: " + e.Key.ToString());
                }
            }
            catch { }
            // The empty catch means a failure while logging never stops Escape from being handled.
            if (e.Key == Key.Escape)
            {
                BtnCancelarTela_Click(null, null);
            }
        }

        /// <summary>
        /// Stops every device and hides the overlay before closing, so no capture keeps running
        /// after the window is gone.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            CancelaTudoPorFavor();
            Configuracoes.OcultarCarregando();
            this.Close();
        }
        /// <summary>
        /// These three handlers write the service's message into the matching flow's status text.
        /// </summary>
        private void InicioComunicacaoApiDeletar(string xMensagem)
        {
            Dispatcher.BeginInvoke(new Action(() => {
                TxtRetornoDeletar.Text = xMensagem;
            }));
        }
        private void InicioComunicacaoApiCadastrar(string xMensagem)
        {
            Dispatcher.BeginInvoke(new Action(() => {
                TxtRetornoBiometriaCadastro.Text = xMensagem;
            }));
        }
        private void InicioComunicacaoApiCarga(string xMensagem)
        {
            Dispatcher.BeginInvoke(new Action(() => {
                TxtRetornoBiometriaCarga.Text = xMensagem;
            }));
        }

        private void Window_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove throws if the left button is no longer held; the catch ignores that.
            try { if (e.ChangedButton == MouseButton.Left) this.DragMove(); } catch { }
        }
    }
}
