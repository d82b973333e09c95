/*
 * Runs a one-time initial load of this terminal's records, on a background thread started by the
 * Converter button. The caller must set the public properties before the click. The worker
 * receives the CargaInicial update, applies it to the database only if reception succeeded, saves
 * the collected log to the "ConversaoBD" daily log and posts the result to the window through the
 * Dispatcher.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows;
using JalviVan.Fit.Code;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clSync;

namespace JalviVan.Fit
{
    /// <summary>
    /// Conversão do banco de dados (argumento conversaobd): recebe da retaguarda a carga inicial dos cadastros deste PDV
    /// e a grava no banco, com a chave, o token, a loja e o usuário informados; o domínio e o endereço de recebimento são
    /// os das configurações.
    /// </summary>
    public partial class frmConversao : Window
    {
        /// <summary>
        /// Static, so every instance of the window shares it; it must be set before converting.
        /// </summary>
        public static string StringConexaoPDV { get; set; } = string.Empty;
        public int IdLoja { get; set; }
        public string ChaveAcessoPDV { get; set; } = string.Empty;
        public int IdMaster { get; set; }
        public string TokenWs { get; set; } = string.Empty;

        public frmConversao()
        {
            Configuracoes.AlterarRenderizacao(this);
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
            Configuracoes.WhiteLabel(this, "Conversão do Banco de Dados");
        }

        private void Registro_Converter()
        {
            // Recebimentos.TokenWs is static, so this token also applies to every other
            // Recebimentos in the process.
            Recebimentos.TokenWs = TokenWs;
            Recebimentos xRec = new Recebimentos(Converte.CGuid(ChaveAcessoPDV), Configuracoes.Dominio, Configuracoes.WsRecebimento)
            {
                StringConexao = StringConexaoPDV,
                Id_LojaMaster = IdLoja,
                Id_Master = IdMaster
            };

            StringBuilder xLog = new StringBuilder();
            // The log collects reception messages through ref and is saved even when reception
            // fails.
            xRec.Registro_Receber((int)Recebimentos.TpAtualizacao.CargaInicial, ref xLog);
            // Updates are processed only after reception succeeds; the RetNumero left after
            // processing decides the final message.
            if (xRec.RetNumero == 0)
            {
                // Registro_Converter runs on the worker thread, so controls are touched only
                // through Dispatcher.Invoke.
                Dispatcher.Invoke(() => TxtStatus.Text = "Gravando os cadastros no banco de dados.");
                xRec.Registro_ProcessaAtualizacoes(null);
            }
            Log.SalvarLogDia("ConversaoBD", xLog.ToString());

            Dispatcher.Invoke(() =>
            {
                TxtStatus.Text = xRec.RetNumero == 0 ? "Conversão concluída." : "Não foi possível converter o banco de dados. Motivo: " + xRec.RetTexto;
                // After a success, Converter stays disabled so the load runs only once per window;
                // after a failure both buttons return for a retry or to close.
                BtnConverter.IsEnabled = xRec.RetNumero != 0;
                BtnFechar.IsEnabled = true;
            });
        }

        private void BtnConverter_Click(object sender, RoutedEventArgs e)
        {
            // Both buttons are disabled before the thread starts, so the window can't be closed or
            // the load started twice mid-run.
            BtnConverter.IsEnabled = false;
            BtnFechar.IsEnabled = false;
            TxtStatus.Text = "Recebendo os cadastros da retaguarda.";
            // Exceptions from the worker end here: only the message is logged, and both buttons
            // are re-enabled so the user can retry.
            new Thread(() =>
            {
                try
                {
                    Registro_Converter();
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("ConversaoBD", ex.Message);
                    Dispatcher.Invoke(() =>
                    {
                        TxtStatus.Text = "Não foi possível converter o banco de dados. Motivo: " + ex.Message;
                        BtnConverter.IsEnabled = true;
                        BtnFechar.IsEnabled = true;
                    });
                }
            }) { Name = "ConversaoBD" }.Start();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
