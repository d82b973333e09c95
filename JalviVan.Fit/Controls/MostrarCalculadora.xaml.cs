using JalviVan.Fit.Code;
using TorleRix.Util;


namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Controle de WPF criado para mostrar a calculadora do PDV
    /// </summary>
    public partial class MostrarCalculadora
    {
        #region OnEventos
        public delegate void Fechar();
        /// <summary>
        /// Evento usado para fechar a janela de calculadora
        /// </summary>
        public event Fechar OnFechar;



        public delegate void Retorno(decimal xValor);
        /// <summary>
        /// Evento usado para retornar o valor da calculadora
        /// </summary>
        public event Retorno OnRetorno;


        /// <summary>
        /// Mostra a calculadora pra o sistema. 
        /// </summary>
        public void Show()
        {
            // Show removes these handlers before adding them, so even after the two-argument
            // constructor or earlier calls a single close or result reaches OnFechar or OnRetorno
            // once.
            Calculadora1.OnFechar -= Registro_OnFechar;
            Calculadora1.OnRetorno -= Registro_OnRetorno;
            Calculadora1.OnFechar += Registro_OnFechar;
            Calculadora1.OnRetorno += Registro_OnRetorno;                          

            bool Permitir = false;
            string m_MsgErro = string.Empty;

            // The loop ends only when the out message converts to 1; a null message closes the
            // control instead of showing the calculator.
            while (Converte.ToInt(m_MsgErro) != 1)
            {
                // The first call passes Permitir as false and every later call passes true. The
                // returned option is not used.
                int Opcao = Configuracoes.ValidarPermissao(540118, Permitir, Configuracoes.Login_Master, 0,
                    "O usuário não tem permissão para utilizar a Calculadora", out m_MsgErro);

                if (m_MsgErro == null)
                {
                    Registro_OnFechar();
                    return;
                }

                Permitir = true;

            }

            // The calculator is reached only after the permission loop exits on a result of 1.
            Calculadora1.Show();



        }
        #endregion
        #region Metodos


        /// <summary>
        /// Function principal do controle que monta a tela.
        /// </summary>
        public MostrarCalculadora()
        {
            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores(this);

        }



        /// <summary>
        /// Function utilizada quando o form chamar para enviar os eventos, onde de manipulara a ação de fechar e retornar.
        /// </summary>
        /// <param name="xOnFechar">Evento onde quando acionado vai fechar a tela</param>
        /// <param name="xOnRetorno">Evento utilizado para retornar o valor da calculadora</param>
        public MostrarCalculadora(Fechar xOnFechar, Retorno xOnRetorno)
        {
            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores(this);

            // Handlers given here are added to any subscribed later, and all of them run.
            OnFechar += xOnFechar;
            OnRetorno += xOnRetorno;
            Calculadora1.OnFechar += Registro_OnFechar;
           
           
            Calculadora1.OnRetorno += Registro_OnRetorno;

        }



        /// <summary>
        /// function utilizada quando o form vai trabalhar com a tela
        /// </summary>
        public void ManipulaTeclaForm(System.Windows.Input.KeyEventArgs xEvTecla)
        {
            // Key presses go straight to the inner calculator, so the form must pass them in for
            // keyboard input to work.
            Calculadora1.ManipulaTeclaForm(xEvTecla);
        }



        /// <summary>
        /// Evento chamado no cancelar da tela
        /// </summary>
        private void BtnCancelarTela_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Registro_OnFechar();
            
        }

      
        #endregion  
        #region Metodos_EventosChamados

        private void Registro_OnFechar()
        {
            // Checking for null avoids an exception when nobody has subscribed.
            if (OnFechar != null)
                OnFechar();
        }



        private void Registro_OnRetorno(decimal xValor)
        {
            if (OnRetorno != null)
                OnRetorno(xValor);

        }

        #endregion

       
    }
}
