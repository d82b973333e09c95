/*
 * Windows Forms handlers for a SAT maintenance screen. A command button picks the action, shows
 * its description and opens the command tab. The execute button then validates the fields for that
 * action and calls the matching method on a SAT function object bound to the DLL path the user
 * chose. It writes the formatted result, or the validation errors, to the response tab. The chosen
 * action is kept in the shared field xTipoAcao, so Button_Click must run before btnExecutar_Click.
 * Network settings are turned into an XML string, and CNPJ inputs are checked with the usual
 * mod-11 check digits.
 */
namespace LorvaRix.Manutencao
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using TorleRix.Util;
    using LorvaRix.Manutencao.Properties;

    public partial class FrmConfiguracaoSAT : Form
    {
        private void Button_Click(object sender, EventArgs e)
        {
            // Each command button's caption becomes the selected-option label, and its Tag,
            // converted to an int, becomes the TipoAcao that ExecutarComando later switches on.
            this.lblOpcaoSelecionada.Text = ((Button)sender).Text;
            this.xTipoAcao = (TipoAcao)Converte.CInt(((Button)sender).Tag);

            if (this.xTipoAcao != TipoAcao.Nenhum)
            {
                // The description is the first row of xDescricaoFuncao whose "chave" column equals
                // the button's Name, so every button with a real action needs a matching row; its
                // "texto" column is loaded as RTF.
                this.rtfDescricao.Rtf = this.xDescricaoFuncao.AsEnumerable().Where(x => x["chave"].ToString() == ((Button)sender).Name).FirstOrDefault()["texto"].ToString();
            }

            this.tabControl1.SelectedTab = this.tabComando;
        }

        private void cmbRede_Interface_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The address fields can be edited only when the interface text is exactly "IP FIXO";
            // the other four fields follow the IP box's enabled state.
            this.txtRede_IP.Enabled = this.cmbRede_Interface.Text == "IP FIXO";
            this.txtRede_MascaraRede.Enabled = this.txtRede_IP.Enabled;
            this.txtRede_Gateway.Enabled = this.txtRede_IP.Enabled;
            this.txtRede_DNSprimario.Enabled = this.txtRede_IP.Enabled;
            this.txtRede_DNSsecundario.Enabled = this.txtRede_IP.Enabled;

            // The fields are cleared on every change, even when they stay enabled, so
            // XMLConfiguracaoInterfaceRede leaves out the lan elements unless the user types them
            // again.
            this.txtRede_IP.Clear();
            this.txtRede_MascaraRede.Clear();
            this.txtRede_Gateway.Clear();
            this.txtRede_DNSprimario.Clear();
            this.txtRede_DNSsecundario.Clear();
        }

        private void cmbRede_Proxy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern for the proxy: the four fields are usable only for "COM CONFIGURAÇÃO"
            // and are emptied on every selection change.
            this.txtRede_IPproxy.Enabled = this.cmbRede_Proxy.Text == "COM CONFIGURAÇÃO";
            this.txtRede_PortaProxy.Enabled = this.txtRede_IPproxy.Enabled;
            this.txtRede_UsuarioProxy.Enabled = this.txtRede_IPproxy.Enabled;
            this.txtRede_SenhaProxy.Enabled = this.txtRede_IPproxy.Enabled;

            this.txtRede_IPproxy.Clear();
            this.txtRede_PortaProxy.Clear();
            this.txtRede_UsuarioProxy.Clear();
            this.txtRede_SenhaProxy.Clear();
        }

        private void btnExecutar_Click(object sender, EventArgs e)
        {
            // The SAT call runs on the UI thread, so the wait cursor stays until ExecutarComando
            // returns.
            this.Cursor = Cursors.WaitCursor;
            this.ExecutarComando();
            this.Cursor = Cursors.Default;
        }

        private void ExecutarComando()
        {
            var sb = new System.Text.StringBuilder();
            // The response box is cleared before validation because AnalisaComando writes its
            // error text (or an empty string) there.
            this.rtfResposta.Clear();

            // If validation fails, the response tab is shown with the messages AnalisaComando left
            // in rtfResposta, and no SAT call is made.
            if (!this.AnalisaComando())
            {
                this.tabControl1.SelectedTab = this.tabResposta;
                return;
            }

            var xSat = new Comunicacao.SAT.Funcoes();
            // The SAT function object is given the DLL path from the initial tab; AnalisaComando
            // has already rejected a blank path.
            xSat.dllSat = this.txtInicial_DLL.Text;
            Comunicacao.SAT.Retornos.PropriedadesPadrao xResposta = null;

            switch (this.xTipoAcao)
            {
                case TipoAcao.AtivarSAT:
                    // Every action passes a new session number from Random.Next(1, 999999), which
                    // lies between 1 and 999998 because the upper bound is exclusive.
                    Comunicacao.SAT.Retornos.AtivarSAT xAtiva = xSat.AtivarSAT(new Random().Next(1, 999999), 1, this.txtAtivacao_CodAtivacao.Text, this.SomenteDigitosCNPJ(this.txtAtivacao_CNPJContribuinte.Text), 35);

                    if (xAtiva != null)
                    {
                        // RetornaRespostaSat returns a new builder, so it replaces sb rather than
                        // appending to it; any action-specific lines are appended afterwards.
                        sb = this.RetornaRespostaSat(xAtiva.Numero_Sessao, xAtiva.Codigo_Operacao, xAtiva.Mensagem_Operacao, xAtiva.Codigo_Sefaz, xAtiva.Mensagem_Sefaz);
                    }

                    break;
                case TipoAcao.AssociarAssinatura:
                    // The third argument joins the software house CNPJ digits and then the
                    // contributor CNPJ digits, 28 digits when both passed ValidaCNPJ.
                    Comunicacao.SAT.Retornos.AssociarAssinatura xAssinatura = xSat.AssociarAssinatura(new Random().Next(1, 999999), this.txtAssociarAssinatura_CodAtivacao.Text, this.SomenteDigitosCNPJ(this.txtAssociarAssinatura_CNPJsh.Text) + this.SomenteDigitosCNPJ(this.txtAssociarAssinatura_CNPJContribuinte.Text), this.txtAssociarAssinatura_AssinaturaAC.Text);

                    if (xAssinatura != null)
                    {
                        sb.AppendLine("Código Alerta : " + xAssinatura.Codigo_Alerta.ToString());
                        sb.AppendLine("Numero da sessão : " + xAssinatura.Numero_Sessao.ToString());
                        sb.AppendLine("Codigo da Operação : " + xAssinatura.Codigo_Operacao.ToString());
                        sb.AppendLine("Mensagem da Operação : " + xAssinatura.Mensagem_Operacao);
                        sb.AppendLine("Código Sefaz : " + xAssinatura.Codigo_Sefaz.ToString());
                        sb.AppendLine("Mensagem Sefaz : " + xAssinatura.Mensagem_Sefaz);
                    }

                    break;
                case TipoAcao.ConsultarSAT:
                    // ConsultarSAT takes only the session number; AnalisaComando lets it through
                    // without an activation code as long as a DLL is set.
                    Comunicacao.SAT.Retornos.ConsultarSAT xConsulta = xSat.ConsultarSAT(new Random().Next(1, 999999));

                    if (xConsulta != null)
                    {
                        try
                        {
                            sb = this.RetornaRespostaSat(xConsulta.Numero_Sessao, xConsulta.Codigo_Operacao, xConsulta.Mensagem_Operacao, xConsulta.Codigo_Sefaz, xConsulta.Mensagem_Sefaz);
                        }
                        catch
                        {
                            // If building the formatted text throws, the raw command return string
                            // from the SAT object is shown instead.
                            sb = new System.Text.StringBuilder(xSat.RetComando);
                        }
                    }

                    break;
                case TipoAcao.ConfigurarRede:
                    // The network configuration goes to the SAT as the XML text built from the
                    // network tab fields.
                    Comunicacao.SAT.Retornos.ConfigurarInterfaceDeRede xRede = xSat.ConfigurarInterfaceDeRede(new Random().Next(1, 999999), this.txtRede_CodAtivacao.Text, this.XMLConfiguracaoInterfaceRede());

                    if (xRede != null)
                    {
                        sb = this.RetornaRespostaSat(xRede.Numero_Sessao, xRede.Codigo_Operacao, xRede.Mensagem_Operacao, xRede.Codigo_Sefaz, xRede.Mensagem_Sefaz);
                    }

                    break;
                case TipoAcao.Teste:
                    // The test XML is sent as typed; ValidaTesteFim has only checked that it is
                    // well formed.
                    Comunicacao.SAT.Retornos.TesteFimAFim xTeste = xSat.TesteFimAFim(new Random().Next(1, 999999), this.txtTeste_CodAtivacao.Text, this.txtTeste_XML.Text);

                    if (xTeste != null)
                    {
                        sb = this.RetornaRespostaSat(xTeste.Numero_Sessao, xTeste.Codigo_Operacao, xTeste.Mensagem_Operacao, xTeste.Codigo_Sefaz, xTeste.Mensagem_Sefaz);
                        sb.AppendLine("Chave de acesso consulta : " + xTeste.ChaveAcessoConsulta);
                        sb.AppendLine("Data Hora de emissão : " + xTeste.DataHoraEmissao);
                        sb.AppendLine("Numero documento fiscal : " + xTeste.NumDocFiscal);
                    }

                    break;
                case TipoAcao.ConsultarStatus:
                    // Status, logs, block, unblock and software update all read the activation
                    // code from the shared txtCod_CodAtivacao field, as SelecionaCodAtivacao does.
                    Comunicacao.SAT.Retornos.ConsultarStatusOperacional xStatus = xSat.ConsultarStatusOperacional(new Random().Next(1, 999999), this.txtCod_CodAtivacao.Text);

                    if (xStatus != null)
                    {
                        sb = this.RetornaRespostaSat(xStatus.Numero_Sessao, xStatus.Codigo_Operacao, xStatus.Mensagem_Operacao, xStatus.Codigo_Sefaz, xStatus.Mensagem_Sefaz);
                        
                        sb.AppendLine("Numero de serie : " + xStatus.CRet_NumeroSerie);
                        sb.AppendLine("Tipo de rede: " + xStatus.CRet_TipoLan);
                        sb.AppendLine(" Ip em rede : " + xStatus.CRet_LanIP);
                        sb.AppendLine(" Mac : " + xStatus.CRet_MAC );
                        sb.AppendLine(" Gateway : " + xStatus.CRet_Gateway);
                        sb.AppendLine("Dns 1 : " + xStatus.CRet_DNS_1);
                        sb.AppendLine(" Dns 2 : " + xStatus.CRet_DNS_2);
                        sb.AppendLine(" Status na Rede : " + xStatus.CRet_Status_Lan);
                        sb.AppendLine(" Nivel da bateria : " + xStatus.CRet_Nivel_Bateria);
                        sb.AppendLine(" Versão do Software Básico " + xStatus.CRet_Versao_Software_Basico);
                        sb.AppendLine(" Versão do Layout " + xStatus.CRet_Versao_Layout);
                        sb.AppendLine(" Memoria Total : " + xStatus.CRet_MT_Total );
                        sb.AppendLine(" Memoria Total usada : " + xStatus.CRet_MT_Usada );
                        sb.AppendLine(" Data e hora da última transmissão de CF-e SAT : " + xStatus.CRet_DH_CFe );
                        sb.AppendLine(" Última comunicação com a SEFAZ :" + xStatus.CRet_DH_Ultima );
                        sb.AppendLine(" Data de emissão do certificado instalado : " + xStatus.CRet_Cert_Emissao );
                        sb.AppendLine(" Data de vencimento do certificado : " + xStatus.CRet_Vencimento );
                        sb.AppendLine(" Número do último CFe emitido : " + xStatus.CRet_Ultimo_CFeSat );
                        sb.AppendLine(" Número sequencial do primeiro CF-e SAT : " + xStatus.CRet_Lista_Inicial );
                        sb.AppendLine(" Número sequencial do último CF-e SAT : " + xStatus.CRet_Lista_Final );
                    }

                    break;
                case TipoAcao.TrocarSenha:
                    // The code type argument is 2 when the emergency-code checkbox is ticked and 1
                    // otherwise; the new code and its confirmation are both passed.
                    Comunicacao.SAT.Retornos.TrocarCodigoDeAtivacao xTrocarSenha = xSat.TrocarCodigoDeAtivacao(new Random().Next(1, 999999), this.txtSenha_CodAtivacao.Text, this.chkSenha_UtlilizarEmer.Checked ? 2 : 1, this.txtSenha_NovaSenha.Text, this.txtSenha_RedigitacaoSenha.Text);

                    if (xTrocarSenha != null)
                    {
                        sb = this.RetornaRespostaSat(xTrocarSenha.Numero_Sessao, xTrocarSenha.Codigo_Operacao, xTrocarSenha.Mensagem_Operacao, xTrocarSenha.Codigo_Sefaz, xTrocarSenha.Mensagem_Sefaz);
                    }

                    break;
                case TipoAcao.ExtrairLogs:
                    Comunicacao.SAT.Retornos.ExtrairLogs xLogs = xSat.ExtrairLogs(new Random().Next(1, 999999), this.txtCod_CodAtivacao.Text);

                    if (xLogs != null)
                    {
                        sb = this.RetornaRespostaSat(xLogs.Numero_Sessao, xLogs.Codigo_Operacao, xLogs.Mensagem_Operacao, xLogs.Codigo_Sefaz, xLogs.Mensagem_Sefaz);
                        // The log content is appended under the standard header block without any
                        // label.
                        sb.AppendLine(xLogs.Arquivo_Log);
                    }

                    break;
                case TipoAcao.ConsultarSessao:
                    // The session to look up comes from the text box through Converte.CInt;
                    // ValidaConsultarSessao has already rejected blank input and input that
                    // converts to zero.
                    Comunicacao.SAT.Retornos.ConsultarNumeroSessao xSessao = xSat.ConsultarNumeroSessao(new Random().Next(1, 999999), this.txtConsultaSessao_CodAtivacao.Text, Converte.CInt(this.txtConsultaSessao_Sessao.Text));

                    if (xSessao != null)
                    {
                        sb = this.RetornaRespostaSat(xSessao.Numero_Sessao, xSessao.Codigo_Operacao, xSessao.Mensagem_Operacao, xSessao.Codigo_Sefaz, xSessao.Mensagem_Sefaz);
                        sb.AppendLine("Retorno classe : " + xSessao.RetornoClasse);
                        sb.AppendLine("Retorno da sessão : " + xSessao.Comando);
                    }

                    break;
                case TipoAcao.BloquearSAT:
                    Comunicacao.SAT.Retornos.BloquearSAT xBloquear = xSat.BloquearSAT(new Random().Next(1, 999999), this.txtCod_CodAtivacao.Text);

                    if (xBloquear != null)
                    {
                        sb = this.RetornaRespostaSat(xBloquear.Numero_Sessao, xBloquear.Codigo_Operacao, xBloquear.Mensagem_Operacao, xBloquear.Codigo_Sefaz, xBloquear.Mensagem_Sefaz);
                    }

                    break;
                case TipoAcao.DesbloquearSAT:
                    Comunicacao.SAT.Retornos.DesbloquearSAT xDesbloquear = xSat.DesbloquearSAT(new Random().Next(1, 999999), this.txtCod_CodAtivacao.Text);

                    if (xDesbloquear != null)
                    {
                        sb = this.RetornaRespostaSat(xDesbloquear.Numero_Sessao, xDesbloquear.Codigo_Operacao, xDesbloquear.Mensagem_Operacao, xDesbloquear.Codigo_Sefaz, xDesbloquear.Mensagem_Sefaz);
                    }

                    break;
                case TipoAcao.AtualizarSoftwareSAT:
                    Comunicacao.SAT.Retornos.AtualizarSoftwareSAT xAtualizaSoft = xSat.AtualizarSoftwareSAT(new Random().Next(1, 999999), this.txtCod_CodAtivacao.Text);

                    if (xAtualizaSoft != null)
                    {
                        sb = this.RetornaRespostaSat(xAtualizaSoft.Numero_Sessao, xAtualizaSoft.Codigo_Operacao, xAtualizaSoft.Mensagem_Operacao, xAtualizaSoft.Codigo_Sefaz, xAtualizaSoft.Mensagem_Sefaz);
                    }

                    break;
            }

            if (xResposta == null)
            {

                // These two lines from the SAT object are appended after whatever the selected
                // action produced, so they appear in every response.
                sb.AppendLine("RetNumero : " + xSat.RetNumero.ToString());
                sb.AppendLine("RetTexto: " + xSat.RetTexto);


                if (sb.ToString() == string.Empty)
                {
                    sb.AppendLine("Mensagem Retorno S@T : " + xSat.RetComandoArray[2].ToString());
                    sb.AppendLine("Código Retorno : " + xSat.RetComandoArray[1].ToString());
                    sb.AppendLine("Código sessão : " + xSat.RetComandoArray[0].ToString());
                    this.rtfResposta.Text = sb.ToString();
                }
                else
                {
                    this.rtfResposta.Text = sb.ToString();
                }

            }
            else
            {
                // This branch shows the raw command text of xResposta.
                this.rtfResposta.Text = xResposta.Comando;
            }

            // The response tab is selected on both the success and the failure path.
            this.tabControl1.SelectedTab = this.tabResposta;
        }

        private string XMLConfiguracaoInterfaceRede()
        {
            var sb = new System.Text.StringBuilder();
            // The quote character is passed as {0}, so the declaration comes out as version="1.0"
            // encoding="UTF-8".
            sb.AppendFormat("<?xml version={0}1.0{0} encoding={0}UTF-8{0}?><config>", '"');
            // Combo and text box values are inserted as typed, and optional elements are written
            // only when their box holds non-whitespace text.
            sb.AppendFormat("<tipoInter>{0}</tipoInter>", this.cmbRede_TipoRede.Text);
            sb.AppendFormat("<tipoLan>{0}</tipoLan>", this.cmbRede_Interface.Text);

            if (!string.IsNullOrWhiteSpace(this.txtRede_IP.Text))
            {
                sb.AppendFormat("<lanIP>{0}</lanIP>", this.txtRede_IP.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtRede_MascaraRede.Text))
            {
                sb.AppendFormat("<lanMask>{0}</lanMask>", this.txtRede_MascaraRede.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtRede_Gateway.Text))
            {
                sb.AppendFormat("<lanGW>{0}</lanGW>", this.txtRede_Gateway.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtRede_DNSprimario.Text))
            {
                sb.AppendFormat("<lanDNS1>{0}</lanDNS1>", this.txtRede_DNSprimario.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtRede_DNSsecundario.Text))
            {
                sb.AppendFormat("<lanDNS2>{0}</lanDNS2>", this.txtRede_DNSsecundario.Text);
            }

            // The proxy element holds the combo's SelectedIndex, not its text, so the order of the
            // combo items decides the number sent.
            sb.AppendFormat("<proxy>{0}</proxy>", this.cmbRede_Proxy.SelectedIndex);

            if (!string.IsNullOrWhiteSpace(this.txtRede_IPproxy.Text))
            {
                sb.AppendFormat("<proxy_ip>{0}</proxy_ip>", this.txtRede_IPproxy.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtRede_PortaProxy.Text))
            {
                sb.AppendFormat("<proxy_porta>{0}</proxy_porta>", this.txtRede_PortaProxy.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtRede_UsuarioProxy.Text))
            {
                sb.AppendFormat("<proxy_user>{0}</proxy_user>", this.txtRede_UsuarioProxy.Text);
            }

            if (!string.IsNullOrWhiteSpace(this.txtRede_SenhaProxy.Text))
            {
                sb.AppendFormat("<proxy_senha>{0}</proxy_senha>", this.txtRede_SenhaProxy.Text);
            }

            // The root element is closed last; for example, DHCP with no proxy fields gives only
            // tipoInter, tipoLan and proxy inside config.
            sb.Append("</config>");

            return sb.ToString();
        }

        private bool AnalisaComando()
        {
            // Messages from each check are joined into one string, and an empty result means the
            // command may run.
            var mensagem = string.Empty;

            if (string.IsNullOrWhiteSpace(this.txtInicial_DLL.Text))
            {
                mensagem = "DLL do SAT não identificada. \n";
            }

            // ConsultarSAT needs only the DLL path, so it skips the activation code and field
            // checks when that path is set.
            if (this.xTipoAcao == TipoAcao.ConsultarSAT && string.IsNullOrEmpty(mensagem))
            {
                return true;
            }

            mensagem += this.VerificaCodAtivacao(this.SelecionaCodAtivacao());

            mensagem += this.VerificaCamposObrigatorios();

            // The combined text is written to the response box so ExecutarComando can show it
            // after a failure.
            this.rtfResposta.Text = mensagem;

            return string.IsNullOrEmpty(mensagem);
        }

        /// <summary>
        /// Returns the activation code field that belongs to the current action, matching the field
        /// ExecutarComando sends for that action.
        /// </summary>
        private string SelecionaCodAtivacao()
        {
            switch (this.xTipoAcao)
            {
                case TipoAcao.AtivarSAT:
                    return this.txtAtivacao_CodAtivacao.Text;
                case TipoAcao.AssociarAssinatura:
                    return this.txtAssociarAssinatura_CodAtivacao.Text;
                case TipoAcao.ConfigurarRede:
                    return this.txtRede_CodAtivacao.Text;
                case TipoAcao.Teste:
                    return this.txtTeste_CodAtivacao.Text;
                case TipoAcao.TrocarSenha:
                    return this.txtSenha_CodAtivacao.Text;
                case TipoAcao.ConsultarSessao:
                    return this.txtConsultaSessao_CodAtivacao.Text;
                case TipoAcao.ConsultarStatus:
                case TipoAcao.ExtrairLogs:
                case TipoAcao.BloquearSAT:
                case TipoAcao.DesbloquearSAT:
                case TipoAcao.AtualizarSoftwareSAT:
                    return this.txtCod_CodAtivacao.Text;
                default:
                    // Actions with no code field get a fixed 8-character string, which passes the
                    // length check in VerificaCodAtivacao.
                    return "12345678";
            }
        }

        /// <summary>
        /// Both checks can add text, so an empty code yields two messages: the null message and the
        /// length message.
        /// </summary>
        private string VerificaCodAtivacao(string texto)
        {
            var mensagem = string.Empty;

            if (string.IsNullOrEmpty(texto))
            {
                mensagem = "Código de ativação não pode ser nulo \n";
            }

            // The accepted length is 8 to 32 characters inclusive; a 7-character code fails, and
            // so does a 33-character one.
            if (texto.Length < 8 || texto.Length > 32)
            {
                mensagem = mensagem + "Código de ativação deve ter entre 8 e 32 caracteres \n";
            }

            return mensagem;
        }
       
        /// <summary>
        /// Actions not listed here (status, logs, block, unblock, update) have no extra field
        /// checks beyond the activation code.
        /// </summary>
        private string VerificaCamposObrigatorios()
        {
            switch (this.xTipoAcao)
            {
                case TipoAcao.AtivarSAT:
                    return this.ValidaAtivacao();
                case TipoAcao.AssociarAssinatura:
                    return this.ValidaAssociacaoAssinatura();
                case TipoAcao.ConfigurarRede:
                    return this.ValidaConfiguracaoRede();
                case TipoAcao.Teste:
                    return this.ValidaTesteFim();
                case TipoAcao.TrocarSenha:
                    return this.ValidaTrocaSenha();
                case TipoAcao.ConsultarSessao:
                    return this.ValidaConsultarSessao();
                default:
                    return string.Empty;
            }
        }
        
        private string ValidaAtivacao()
        {
            var mensagem = string.Empty;

            // Only the contributor CNPJ is checked for activation; the activation code itself is
            // checked in AnalisaComando.
            if (!this.ValidaCNPJ(this.txtAtivacao_CNPJContribuinte.Text))
            {
                mensagem = mensagem + "CNPJ do Contribuinte inválido. \n";
            }

            return mensagem;
        }

        private string ValidaAssociacaoAssinatura()
        {
            var mensagem = string.Empty;

            // The contributor and software house CNPJs are each checked, and a blank signature is
            // rejected, so up to three messages can build up.
            if (!this.ValidaCNPJ(this.txtAssociarAssinatura_CNPJContribuinte.Text))
            {
                mensagem = "CNPJ do Contribuinte inválido. \n";
            }

            if (!this.ValidaCNPJ(this.txtAssociarAssinatura_CNPJsh.Text))
            {
                mensagem = mensagem + "CNPJ da Software House inválido. \n";
            }

            if (string.IsNullOrWhiteSpace(this.txtAssociarAssinatura_AssinaturaAC.Text))
            {
                mensagem = mensagem + "Assinatura não pode estar em branco. \n";
            }

            return mensagem;
        }

        private string ValidaConfiguracaoRede()
        {
            var mensagem = string.Empty;

            // Address checks run only for "IP FIXO"; the DNS fields are sent in the XML but never
            // checked here.
            if ("IP FIXO".Equals(this.cmbRede_Interface.Text))
            {
                var regExIp = new System.Text.RegularExpressions.Regex(@"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");

                if (!regExIp.Match(this.txtRede_IP.Text).Success)
                {
                    mensagem = "IP não atende ao formato 'nnn.nnn.nnn.nnn' \n";
                }

                if (!regExIp.Match(this.txtRede_MascaraRede.Text).Success)
                {
                    mensagem = mensagem + "Máscara de Rede não atende ao formato 'nnn.nnn.nnn.nnn' \n";
                }

                if (!regExIp.Match(this.txtRede_Gateway.Text).Success)
                {
                    mensagem = mensagem + "Gateway não atende ao formato 'nnn.nnn.nnn.nnn' \n";
                }
            }

            // With "COM CONFIGURAÇÃO", only the proxy IP format is checked; the port, user and
            // password are not.
            if ("COM CONFIGURAÇÃO".Equals(this.cmbRede_Proxy.Text))
            {
                var regExIpProxy = new System.Text.RegularExpressions.Regex(@"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");

                if (!regExIpProxy.Match(this.txtRede_IPproxy.Text).Success)
                {
                    mensagem = mensagem + "IP do Proxy não atende ao formato 'nnn.nnn.nnn.nnn' \n";
                }
            }

            return mensagem;
        }

        private string ValidaTesteFim()
        {
            var mensagem = string.Empty;

            try
            {
                // Parsing only tests that the text is well-formed XML; the parsed document is
                // discarded and any parse exception becomes the message.
                XDocument.Parse(this.txtTeste_XML.Text);
            }
            catch
            {
                mensagem = "O documento XML de testes informado é inválido \n";
            }

            return mensagem;
        }
        
        private string ValidaTrocaSenha()
        {
            var mensagem = string.Empty;

            // Like VerificaCodAtivacao, an empty new code gives both the null message and the
            // length message.
            if (string.IsNullOrEmpty(this.txtSenha_NovaSenha.Text))
            {
                mensagem = "Novo código de ativação não pode ser nulo \n";
            }

            if (this.txtSenha_NovaSenha.Text.Length < 8 || this.txtSenha_NovaSenha.Text.Length > 32)
            {
                mensagem = mensagem + "Novo código de ativação deve ter entre 8 e 32 caracteres \n";
            }

            // The new code is trimmed before comparison but its confirmation is not, so "abcdefgh
            // " matches "abcdefgh", but "abcdefgh" does not match "abcdefgh ".
            if (!this.txtSenha_NovaSenha.Text.Trim().Equals(this.txtSenha_RedigitacaoSenha.Text))
            {
                mensagem = mensagem + "A confirmação do código de ativação digitado é diferente do informado \n";
            }

            return mensagem;
        }

        private string ValidaConsultarSessao()
        {
            var mensagem = string.Empty;

            // A blank session field, or one that Converte.CInt turns into 0, is rejected. This
            // message has no trailing newline.
            if (string.IsNullOrWhiteSpace(this.txtConsultaSessao_Sessao.Text) 
                || Converte.CInt(this.txtConsultaSessao_Sessao.Text) == 0)
            {
                mensagem = "Sessão a Consultar não pode ser nula";
            }

            return mensagem;
        }
         
        /// <summary>
        /// CNPJ check-digit test. Dots, dashes and slashes are stripped first, so formatted and
        /// bare input are both accepted, but exactly 14 characters must remain. The first 12
        /// digits, weighted by mt1, give the first check digit; those 12 plus that digit, weighted
        /// by mt2, give the second. A non-digit character left after stripping makes the test
        /// return false.
        /// </summary>
        private bool ValidaCNPJ(string cnpj)
        {
            int[] mt1 = new int[12] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] mt2 = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            cnpj = cnpj.Trim();
            cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "");

            if (cnpj.Length != 14 || !cnpj.All(c => c >= '0' && c <= '9'))
            {
                return false;
            }

            // Worked example 11.222.333/0001-81: the first 12 digits 112223330001 times mt1 sum to
            // 102, and 102 % 11 = 3, so the first check digit is 11 - 3 = 8.
            string tempCnpj = cnpj.Substring(0, 12);

            int soma = 0;

            for (int i = 0; i < 12; i++)
            {
                soma += int.Parse(tempCnpj[i].ToString()) * mt1[i];
            }

            int resto = (soma % 11);

            // A remainder of 0 or 1 gives check digit 0; otherwise the digit is 11 minus the
            // remainder, which always gives a single digit from 2 to 9.
            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            string digito = resto.ToString();

            tempCnpj = tempCnpj + digito;
            soma = 0;

            // In the example, 1122233300018 times mt2 sums to 120, and 120 % 11 = 10, so the
            // second digit is 11 - 10 = 1.
            for (int i = 0; i < 13; i++)
            {
                soma += int.Parse(tempCnpj[i].ToString()) * mt2[i];
            }

            resto = (soma % 11);

            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            digito = digito + resto.ToString();

            // The two computed digits, "81" in the example, must be the last two characters of the
            // stripped input.
            return cnpj.EndsWith(digito);
        }

        private void btnInicial_Confirma_Click(object sender, EventArgs e)
        {
            // The file dialog opens in the executable's folder; its result is not checked, and the
            // decision rests only on FileName.
            this.ofdDLL.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            this.ofdDLL.ShowDialog();

            // A FileName of "DLL SAT" or an empty FileName counts as no selection: the path field
            // is cleared and the saved setting is left unchanged.
            if ("DLL SAT".Equals(this.ofdDLL.FileName) || string.IsNullOrEmpty(this.ofdDLL.FileName))
            {
                this.txtInicial_DLL.Text = string.Empty;
                return;
            }

            this.txtInicial_DLL.Text = this.ofdDLL.FileName;
            // The chosen path is stored in the Local_DLL application setting and saved right away.
            Settings.Default["Local_DLL"] = this.txtInicial_DLL.Text;
            Settings.Default.Save();
        }

        private bool VerificarSenha()
        {
            return true;
        }

        private string SomenteDigitosCNPJ(string cnpj)
        {
            // Strips the same dot, dash and slash characters as ValidaCNPJ, so
            // "11.222.333/0001-81" becomes "11222333000181" before it is sent to the SAT.
            return cnpj.Trim().Replace(".", "").Replace("-", "").Replace("/", "");
        }

        /// <summary>
        /// Builds the common header shown for most actions: session, operation code and message,
        /// Sefaz code and message, a separator line and two blank lines. Callers append their own
        /// fields after it.
        /// </summary>
        private System.Text.StringBuilder RetornaRespostaSat(int xNumSessao, int xNunCodigoOperacao, string xMsgOperacao, int xCodSefaz, string xMsgSefaz)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("Numero da sessão : " + xNumSessao.ToString());
            sb.AppendLine("Código da Operação : " + xNunCodigoOperacao.ToString());
            sb.AppendLine("Mensagem da Operação : " + xMsgOperacao);
            sb.AppendLine("Código Sefaz : " + xCodSefaz.ToString());
            sb.AppendLine("Mensagem Sefaz : " + xMsgSefaz);
            sb.AppendLine("====================================================================================");

            sb.Append(System.Environment.NewLine);
            sb.Append(System.Environment.NewLine);

            return sb;
        }
    }
}
