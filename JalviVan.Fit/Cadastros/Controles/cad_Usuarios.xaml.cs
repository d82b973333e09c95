/*
 * Edits one user login and raises OnFechou to close. Show reads a permission flag and loads the
 * record. The buttons and keys save, delete, clear or close, and a child permissions control can
 * be opened for a loaded login. Registro_Preencher copies the Cadastro_Login object xCad into the
 * controls, and Registro_PreenchePropriedades copies the controls back into xCad; the latter must
 * run before xCad saves or deletes. After loading, saving or deleting, a RetNumero of 1 means
 * failure, with the reason in RetTexto.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using static TorleRix.Util.Criptografia;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clCadastro;
using JalviVan.Fit.Classe.code.Enum;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interação lógica para cad_Usuarios.xaml
    /// </summary>
    public partial class cad_Usuarios : UserControl, IKeyDown
    {
        # region Eventos
        public delegate void Fechar();
        public event Fechar OnFechou;
        #endregion Eventos


        # region Propriedades
        /// <summary>
        /// Whether the permissions button may be shown. It is set in Show and read by
        /// Registro_Preencher.
        /// </summary>
        private bool permPermissoes = true;
        private string TituloTela = "Usuários";


        /// <summary>
        /// Id of the login being edited; 0 means a new, unsaved login.
        /// </summary>
        private int idlogin = 0;

        /// <summary>
        /// Id do Registro
        /// </summary>
        public int IdLogin
        {
            get { return idlogin; }
            set { idlogin = value; }
        }


        private int idcadastro = 0;

        /// <summary>
        /// Id do Registro
        /// </summary>
        public int IdCadastro
        {
            get { return idcadastro; }
            set { idcadastro = value; }
        }

        #endregion Propriedades

        /// <summary>
        /// Shared by all Registro_ methods, so its properties carry the last loaded or filled
        /// values between calls.
        /// </summary>
        private Cadastro_Login xCad;
        /// <summary>
        /// Restores the editing banner 5 seconds after a successful save.
        /// </summary>
        private DispatcherTimer xTimerMensagem;

        /// <summary>
        /// Informações Iniciais da Tela
        /// </summary>
        public cad_Usuarios()
        {
            InitializeComponent();
            CadPermissoes.OnFechou += CadPermissoes_OnFechou;

            xTimerMensagem = new DispatcherTimer();
            xCad = new Cadastro_Login
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };
        }
        private void CadPermissoes_OnFechou()
        {
            CadPermissoes.Visibility = Visibility.Collapsed;
        }


        /// <summary>
        /// Stores the ids, reads permission 1004, loads the record and then focuses the login
        /// field. The focus runs 100 ms later from a background thread through
        /// Dispatcher.BeginInvoke, because WPF controls may only be touched on their dispatcher
        /// thread.
        /// </summary>
        public void Show(int xIdCadastro, int xIdLogin)
        {
            this.Focus();

            IdCadastro = xIdCadastro;
            IdLogin = xIdLogin;
            Cadastro_LoginPermissoes op = new Cadastro_LoginPermissoes
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
            };

            permPermissoes = Converte.CInt(op.Registro_Permissao(1004)) == 1;


            Registro_Preencher();
            new Thread(() =>
            {
                Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtUsuario.Focus();
                }));
            }).Start();
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            // The wait cursor covers the synchronous work and is cleared once it returns.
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
            Mouse.OverrideCursor = Cursors.Wait ;

            Registro_Limpar(true);

            Mouse.OverrideCursor = null;
        }

        #region Registro
        /// <summary>
        /// Copies the screen into xCad first, so the delete uses the id in txtIdLogin. The screen
        /// closes only when RetNumero is not 1.
        /// </summary>
        private void Registro_Deletar()
        {
            Registro_PreenchePropriedades();

            xCad.Registro_Deletar();


            if (((Propriedades)xCad).RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + ((Propriedades)xCad).RetTexto, Mensagem.TpMensagem.Alerta);

            }
            else
            {
                FecharTela();

            }

        }

        /// <summary>
        /// Requires a login. The two password boxes only have to match, so leaving both empty
        /// passes; on a mismatch both are cleared to be typed again.
        /// </summary>
        private bool Registro_VerificarCamposObrigatorios()
        {
            if (string.IsNullOrWhiteSpace(txtUsuario.Text))
            {
                txtUsuario.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Login do Usuário.", Mensagem.TpMensagem.Alerta);
                return false;
            }
            else if (txtSenha.Password != txtConfirmacaoSenha.Password)
            {
                txtSenha.Password = string.Empty;
                txtConfirmacaoSenha.Password = string.Empty;
                Configuracoes.MostrarMensagem(TituloTela, "A Senha informada não confere com a Confirmação de Senha.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            return true;
        }

        /// <summary>
        /// On success the id is taken back from xCad, so a new login with id 0 is reloaded under
        /// the id it was saved with.
        /// </summary>
        private void Registro_Salvar()
        {
            xTimerMensagem.Stop();
            if (!Registro_VerificarCamposObrigatorios()) return;


            Registro_PreenchePropriedades();

            xCad.Registro_Salvar();


            if (((Propriedades)xCad).RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + ((Propriedades)xCad).RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                IdLogin = xCad.IdLogin;
                Registro_Preencher();

                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));

                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                xTimerMensagem.Tick += (s, e) =>
                {
                    ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                };
                xTimerMensagem.Start();
            }
        }

        /// <summary>
        /// With xAfetaTimer false the banner and timer are left alone, which lets Registro_Salvar
        /// set its success banner around a reload.
        /// </summary>
        private void Registro_Limpar(bool xAfetaTimer)
        {

            txtIdLogin.Text = "0";
            BtnPermissoes.Visibility = Visibility.Collapsed;

            txtUsuario.Text = string.Empty;
            txtSenha.Password = string.Empty;
            txtConfirmacaoSenha.Password = string.Empty;
            txtLembrete.Text = string.Empty;

            if (xAfetaTimer)
            {
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Você está editando este registro";
                xTimerMensagem.Stop();
            }

            txtUsuario.Focus();
        }

        private void Registro_Preencher()
        {


            Registro_Limpar(false);

            // An id of 0 leaves the cleared form for a new login.
            if (IdLogin == 0)
            {
                return;
            }

            xCad.IdLogin = IdLogin;
            xCad.Registro_LocalizarID();

            if (((Propriedades)xCad).RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + ((Propriedades)xCad).RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                txtIdLogin.Text = Converte.CString(xCad.IdLogin);


                // The stored password is not put back into the boxes; they stay empty unless a new
                // one is typed.
                txtSenha.Password = "";
                txtConfirmacaoSenha.Password = "";


                txtUsuario.Text = xCad.Login;
                txtLembrete.Text = xCad.Lembrete;

                // The permissions button appears only for a loaded login, and only when
                // permPermissoes allows it.
                if (permPermissoes) BtnPermissoes.Visibility = Visibility.Visible;



            }
        }

        private void Registro_PreenchePropriedades()
        {

            xCad.IdLogin = Converte.CInt(txtIdLogin.Text);

            if (txtSenha.Password.Length > 0)
            {
                // A typed password is stored as its MD5 hash when TipoCritografia is MD5, and as
                // typed otherwise.
                if (Configuracoes.TipoCritografia == TpCriptografia.MD5)
                {
                    xCad.Senha = Md5Service.HashMD5(txtSenha.Password);
                }
                else
                {
                    xCad.Senha = txtSenha.Password;
                }

            }
            else
            {
                // With no password typed, Senha is not assigned. The record is looked up again by
                // the id set above, and the lines below replace the Login and Lembrete it loaded
                // with the screen values.
                xCad.Registro_LocalizarID();
            }

            xCad.IdCadastro = IdCadastro;
            xCad.Login = txtUsuario.Text;
            xCad.Lembrete = txtLembrete.Text;
        }

        #endregion Registro


        private void FecharTela()
        {
            OnFechou ?.Invoke();
        }

        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            // Enter moves focus to the next element as Tab would, and Escape closes. Both mark the
            // key handled; other keys are left unhandled.
            if (e.Key == Key.Return)
            {
                TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;
                if (elementWithFocus != null)
                {
                    elementWithFocus.MoveFocus(tRequest);
                }

                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                FecharTela();
                e.Handled = true;
            }
        }

        private void BtnPermissoes_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Uses the id and login held by xCad from the last load or save, not text still
            // unsaved in txtUsuario.
            CadPermissoes.IdLogin = xCad.IdLogin;
            CadPermissoes.Login = xCad.Login;
            CadPermissoes.Show();
            CadPermissoes.Visibility = Visibility.Visible;

            Mouse.OverrideCursor = null;
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.RSVisor)
            {
            }
        }

    }
}
