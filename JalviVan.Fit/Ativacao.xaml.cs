/*
 * Collects the activation type, document and key for this terminal and asks the activation web
 * service to register them. BtnAtivar_Click normalises and checks the inputs, then runs
 * Registro_Ativar on the UI thread between the loading message calls. Registro_Ativar encrypts the
 * document, key and machine key into the public key, sends it with encrypted machine data and, on
 * release, saves the public key first and the activation settings second. The TpAtivacao property
 * reads the radio buttons at each use, so one choice drives the label, the document check and the
 * web service flag.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using CyveLix.Master.Code;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using TorleRix.Util;

namespace JalviVan.Fit
{
    /// <summary>
    /// Ativação do PDV, exibida pela inicialização quando a validação da licença (Configuracoes.Registro_ValidarPDV) falha.
    /// A chave deste PDV só é gravada com a liberação do Servidor de Ativação (Master); a licença é então validada
    /// novamente pela inicialização.
    /// </summary>
    public partial class Ativacao : Window
    {
        public Ativacao()
        {
            Configuracoes.AlterarRenderizacao(this);
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
            Configuracoes.WhiteLabel(this, "Ativação do PDV");

            // RdCNPJ is set to the opposite, so exactly one of the two types shows as chosen when
            // the window opens.
            RdDominio.IsChecked = Configuracoes.TpAtivacaoPDV == Configuracoes.TpAtivacao.Dominio;
            RdCNPJ.IsChecked = !RdDominio.IsChecked;
            TxtDocumento.Text = Configuracoes.Dominio;
            TxtChave.Text = Converte.CString(Configuracoes.Chave);
        }

        private Configuracoes.TpAtivacao TpAtivacao
        {
            // Anything other than a checked domain button counts as CNPJ.
            get { return Converte.CBool(RdDominio.IsChecked) ? Configuracoes.TpAtivacao.Dominio : Configuracoes.TpAtivacao.CNPJ; }
        }

        /// <summary>
        /// Pede ao Master o registro da chave deste PDV, como a validação da licença faz. Com a liberação (situação 0 ou 2)
        /// grava a chave pública e os dados da ativação. Retorna o erro, ou vazio.
        /// </summary>
        private string Registro_Ativar(string xDocumento, Guid xChave)
        {
            try
            {
                // A mesma chave com que a validação da licença lê a chave pública
                Criptografia.Chave = "<CRYPTO_KEY>";
                // Criptografia.Chave must be set before this call. The plain text joins the
                // upper-cased document, the key in Guid's default format and
                // Funcoes.RetornarChave() with "|", so "abc" is sent as "ABC|...".
                string xChavePublica = Criptografia.Criptografar(xDocumento.ToUpper() + "|" + xChave.ToString() + "|" + Funcoes.RetornarChave());
                // The "||" leaves an empty field between the machine name and the app version.
                string xIp = Criptografia.Criptografar(Funcoes.RetornaMaquinaIP() + "|" + Funcoes.RetornaMaquinaNome() +
                                    "||" + Configuracoes.VersaoApp.ToString() + "|" + Funcoes.RetornaVersaoWindows());

                WsMaster.Consultas wsConsultas = new WsMaster.Consultas();
                // The fourth argument is true only for a CNPJ activation.
                XElement xElChave = wsConsultas.Registro_Localizar_ChaveTerminal(
                                        WsMaster.Consultas.TpTerminal.PDV, xChavePublica, xIp,
                                        TpAtivacao != Configuracoes.TpAtivacao.Dominio, true, false);
                // No reply, or a reply without infoTerminal, is reported as a communication
                // failure, with the service's own text appended.
                if (xElChave == null || xElChave.Element("infoTerminal") == null)
                    return "Não foi possível comunicar com o Servidor de Ativação. " + Converte.CString(wsConsultas.RetTexto);

                int xIndStatus = Converte.ToInt(xElChave.Element("infoTerminal").Attribute("indStatusTerm")?.Value);
                // Only statuses 0 and 2 go on. Any other is a refusal shown with two digits, so
                // status 1 ends the message with "01".
                if (xIndStatus != 0 && xIndStatus != 2)
                    return "O Servidor de Ativação não liberou este PDV. Entre em contato com seu representante. Retorno WS: " + xIndStatus.ToString("00");

                clPDV xPDV = new clPDV() { StringConexao = Configuracoes.StringConexao };
                // The public key is saved before the settings. When RetNumero is 1 the method
                // stops here and the settings are not written.
                xPDV.Registro_SalvarMaster(clPDV.TpRegMaster.ChavePublica, xChavePublica);
                if (xPDV.RetNumero == 1)
                    return xPDV.RetTexto;

                // Every setting except the type, key and document is passed back with its current
                // value. The returned string becomes this method's result, and the caller treats
                // an empty one as success.
                return Configuracoes.Registro_SalvarMaster(TpAtivacao, Configuracoes.TpServidorPDV, Configuracoes.TpTelaAdmPDV, xChave, xDocumento,
                                                           Configuracoes.WsEnvio, Configuracoes.WsRecebimento, Configuracoes.WsRetaguarda, Configuracoes.WsTerminalServer, Configuracoes.WsPosto,
                                                           Configuracoes.PrefixoLoginCartao, Configuracoes.ImpressoraEtiqueta, Configuracoes.IdEtiquetaPadrao, Configuracoes.LocalBackupBD, Configuracoes.DiasArmazenamentoBackup,
                                                           Configuracoes.LocalBackupVendas, Configuracoes.TipoBackupVendas,
                                                           Configuracoes.TecladoVirtual, Configuracoes.AltaQualidade, Configuracoes.AutoAtendimento);
            }
            catch (Exception ex)
            {
                // Any exception is logged under "Ativacao" and its message is returned, so the
                // window stays open and shows it.
                Log.SalvarLogDia("Ativacao", ex.Message);
                return ex.Message;
            }
        }

        private void BtnAtivar_Click(object sender, RoutedEventArgs e)
        {
            // A CNPJ goes through Converte.ToAlphaNumericString before it is validated, while a
            // domain is only trimmed.
            string xDocumento = TpAtivacao == Configuracoes.TpAtivacao.CNPJ ? Converte.ToAlphaNumericString(TxtDocumento.Text) : TxtDocumento.Text.Trim();
            Guid? xChave = Converte.CGuid(TxtChave.Text.Trim());

            // The checks run in order and only the first failing one is shown: a valid CNPJ, a
            // non-empty document, then a key that parsed.
            if (TpAtivacao == Configuracoes.TpAtivacao.CNPJ && !Funcoes.ValidaDocumento(xDocumento))
                TxtRetorno.Text = "Informe um CNPJ válido.";
            else if (xDocumento.Length == 0)
                TxtRetorno.Text = "Informe o domínio.";
            else if (!xChave.HasValue)
                TxtRetorno.Text = "Informe a chave do PDV.";
            else
            {
                Configuracoes.MostrarCarregando("Ativação do PDV", "Aguarde enquanto o Servidor de Ativação valida este PDV.");
                string xErro = Registro_Ativar(xDocumento, xChave.Value);
                Configuracoes.OcultarCarregando();

                // An empty result closes the window. Any other text stays on screen for a new try.
                if (xErro.Length == 0)
                    this.Close();
                else
                    TxtRetorno.Text = xErro;
            }
        }

        private void RdTpAtivacao_Checked(object sender, RoutedEventArgs e)
        {
            LblDocumento.Content = TpAtivacao == Configuracoes.TpAtivacao.Dominio ? "Domínio" : "CNPJ";
        }

        private void BtnFinalizar_Click(object sender, RoutedEventArgs e)
        {
            // Ends the application through FecharProjeto with all four flags false, then closes
            // this window.
            Configuracoes.FecharProjeto(false, false, false, false);
            this.Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the window be dragged with the left button. Any exception it raises is
            // ignored.
            try { if (e.ChangedButton == MouseButton.Left) this.DragMove(); } catch { }
        }
    }
}
