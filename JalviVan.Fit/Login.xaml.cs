using System.Windows;
using System.Windows.Input;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clCadastro;

namespace JalviVan.Fit
{
    /// <summary>
    /// Lógica interna para Login.xaml
    /// </summary>
    public partial class Login : Window
    {
        public Login()
        {
            Configuracoes.AlterarRenderizacao(this);
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
            Configuracoes.WhiteLabel(this, "Login");
        }

        /// <summary>
        /// Exibe o login no lugar da janela chamadora, que é fechada (xClose) ou ocultada.
        /// </summary>
        /// <param name="xWindow">Janela chamadora; null quando não há.</param>
        /// <param name="xClose">Indica se a janela chamadora será fechada ou apenas ocultada.</param>
        /// <param name="xLogarAuto">Autoatendimento com abertura automática de sessão: a sessão é aberta sem pedir o usuário.</param>
        public void Show(Window xWindow, bool xClose, bool xLogarAuto = false)
        {
            Application.Current.MainWindow = this;
            this.Owner = Configuracoes.FrmInicial;
            base.Show();
            this.Activate();
            TxtUsuario.Focus();

            if (xWindow != null && xClose) xWindow.Close();
            if (xWindow != null && !xClose) xWindow.Hide();

            if (xLogarAuto)
                Configuracoes.Registro_IniciarSessao(this);
        }

        /// <summary>
        /// Valida o usuário e a senha (Cadastro_Login) e guarda o usuário logado.
        /// </summary>
        private void Registro_Logar()
        {
            Cadastro_Login oLogin = new Cadastro_Login();
            oLogin.StringConexao = Configuracoes.StringConexao;
            oLogin.Id_Master = 999;
            oLogin.Login = TxtUsuario.Text;
            oLogin.Senha = TxtSenha.Password;
            oLogin.Registro_Logar(Configuracoes.Id_Loja, false, Configuracoes.TipoCritografia);
            if (oLogin.RetNumero != 0)
            {
                TxtRetorno.Text = oLogin.RetTexto;
                TxtSenha.Password = string.Empty;
                TxtSenha.Focus();
                return;
            }

            Configuracoes.Id_Master = oLogin.IdLogin;
            Configuracoes.Login_Master = oLogin.Login;
            Configuracoes.Usuario_Master = oLogin.XNome;
            Configuracoes.Registro_IniciarEmissaoContingencia(Configuracoes.Loja_CUF, Configuracoes.TpAmbNFCe, Configuracoes.TempoTentativaConexao, Configuracoes.AtivacaoContingencia);

            // Sem tela administrativa (e sem o argumento forcaradm) a sessão de vendas é aberta direto.
            if (Configuracoes.TpTelaAdmPDV == Configuracoes.TpTelaAdm.SemTelaAdm && !Configuracoes.ForcarAdm)
                Configuracoes.Registro_IniciarSessao(this);
            else
                new Administracao().Show(Administracao.TpTelaInicial.Geral, this, true);
        }

        private void BtnEntrar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Logar();
        }

        private void TxtUsuario_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TxtSenha.Focus();
                e.Handled = true;
            }
        }

        private void TxtSenha_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Registro_Logar();
                e.Handled = true;
            }
        }

        private void BtnBiometria_Click(object sender, RoutedEventArgs e)
        {
            ConfigurarBiometria xBiometria = new ConfigurarBiometria();
            xBiometria.Owner = this;
            xBiometria.OnFecharBiometria += xBiometria.Close;
            xBiometria.IniciarBio();
            xBiometria.ShowDialog();
        }

        private void BtnConfigurar_Click(object sender, RoutedEventArgs e)
        {
            ConfigurarPDV xConfigurar = new ConfigurarPDV();
            xConfigurar.Owner = this;
            xConfigurar.ShowDialog();

            // Configurações gravadas: a inicialização valida o PDV e carrega as configurações de novo, e abre outro login.
            if (xConfigurar.RecarregarConfiguracoes && Configuracoes.FrmInicial is Inicial xInicial)
            {
                xInicial.Reiniciar(this);
                xInicial.ReinicializaPDV();
            }
        }

        private void BtnFinalizar_Click(object sender, RoutedEventArgs e)
        {
            Configuracoes.FecharProjeto();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try { if (e.ChangedButton == MouseButton.Left) this.DragMove(); } catch { }
        }
    }
}
