using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using CyveLix.Master.Code;
using System;
using System.Xml.Linq;

namespace JalviVan.Fit.Code
{
    public partial class Configuracoes
    {
        #region Metodos

        #region Registro

        private static Boolean Registro_VerificarChavePrivadaWS(String xChavePublica, String xChavePrivada)
        {
            try
            {
                Criptografia.Chave = "<CRYPTO_KEY>";
                String xTexto = "";
                String xIp = Funcoes.RetornaMaquinaIP() + "|" + Funcoes.RetornaMaquinaNome() +
                                    "||" + VersaoApp.ToString() + "|" + Funcoes.RetornaVersaoWindows();
                xIp = Criptografia.Criptografar(xIp);

                #region Validar no Master

                while (true)
                {

                    #region Validar Chave com o WS

                    WsMaster.Consultas wsConsultas = new WsMaster.Consultas();
                    XElement xElChave = wsConsultas.Registro_Localizar_ChaveTerminal(
                                            WsMaster.Consultas.TpTerminal.PDV, xChavePublica, xIp,
                                            TpAtivacaoPDV != TpAtivacao.Dominio, true, false);

                    if (xElChave == null || xElChave.Element("infoTerminal") == null)
                    {
                        return Registro_ValidarChavePrivadaLocal(xChavePublica, xChavePrivada);
                    }


                    if (TpAtivacaoPDV == TpAtivacao.CNPJ && Funcoes.ValidaDocumento(xElChave.Element("infoTerminal").Attribute("docChave")?.Value))
                    {
                        clConfiguracao.Loja_Dados xLDados = new clConfiguracao.Loja_Dados
                        {
                            StringConexao = StringConexao,
                            Id_Master = 999999,
                            Doc = xElChave.Element("infoTerminal").Attribute("docChave").Value
                        };
                        xLDados.Registro_AtulizarDoc();
                    }

                    //atualizar config                    
                    clPDV xPDV = new clPDV() { StringConexao = StringConexao };
                    xPDV.Registro_LocalizarCod(clPDV.TpRegMaster.ChavePrivada);
                    if (xPDV.RetNumero == 1) xPDV.IdConfig = 0;

                    Int32 xIndStatus = Converte.ToInt(xElChave.Element("infoTerminal").Attribute("indStatusTerm").Value);
                    DateTime? xVencimento = xElChave.Element("infoTerminal").Attribute("vencTerm") == null ? (DateTime?)null : Converte.ToDateNullable(xElChave.Element("infoTerminal").Attribute("vencTerm").Value);
                    if (!xVencimento.HasValue) xVencimento = DateTime.MinValue;

                    String xDoc = Criptografia.Descriptografar(xChavePublica).Split('|')[0].ToUpper();

                    switch (xIndStatus)
                    {
                        //liberação
                        case 0:
                        case 2:
                            xChavePrivada = Criptografia.Criptografar(Converte.CDate(xVencimento, false).ToShortDateString() +
                                        "|" + DateTime.Now.ToString() + "|" + "0");
                            break;

                        //bloqueio
                        case 1:
                            xTexto = "O PDV está bloqueado." +
                                     "\nEntre em contato com seu representante para solicitar a liberação.";
                            xChavePrivada = null;
                            break;

                        //cancelamento
                        case 3:
                            xTexto = "A chave do PDV foi desativada." +
                                     "\nEntre em contato com seu representante para maiores informações.";
                            xChavePrivada = null;
                            break;

                        //sem limite de Chaves
                        case 4:
                            xTexto = "A licença de uso do PDV não foi identificada." +
                                    "\nEntre em contato com seu representante para solicitar a liberação.";
                            xChavePrivada = null;
                            break;

                        //sem espaço para chave
                        case 8:
                            xTexto = "Não existe espaço disponível para Registrar a Chave deste PDV." +
                                    "\nEntre em contato com seu representante para solicitar a liberação.";
                            xChavePrivada = null;
                            break;

                        //sem chave
                        case 9:
                            xTexto = "A chave do PDV não foi identificada." +
                                    "\nEntre em contato com seu representante para solicitar a liberação.";
                            xChavePrivada = null;
                            break;

                        //sem Cnpj
                        case 10:
                            xTexto = "O " + (TpAtivacaoPDV == TpAtivacao.CNPJ ? "CNPJ" : "domínio") + " informado não foi identificado." +
                                    "\nEntre em contato com seu representate para solicitar a liberação.";
                            xChavePrivada = null;
                            break;

                        //erro
                        case 98:
                            xTexto = Converte.CString(wsConsultas.RetTexto);
                            xChavePrivada = null;
                            break;

                        default:
                            return Registro_ValidarChavePrivadaLocal(xChavePublica, xChavePrivada);
                    }

                    if (xTexto.Length > 0) xTexto += " Retorno WS: " + xIndStatus.ToString("00");

                    xPDV.Registro_SalvarMaster(clPDV.TpRegMaster.ChavePrivada, xChavePrivada);
                    if (xPDV.RetNumero == 1)
                    {
                        xTexto = xPDV.RetTexto;
                        return false;
                    }
                    xPDV.Registro_SalvarMaster(clPDV.TpRegMaster.Modulos, Criptografia.Criptografar(xElChave.ToString(SaveOptions.DisableFormatting), xDoc.ToUpper()));
                    if (xPDV.RetNumero == 1)
                    {
                        xTexto = xPDV.RetTexto;
                        return false;
                    }
                    Xml_Modulos = xElChave;

                    if (xIndStatus == 0 || xIndStatus == 2)
                        break;

                    String[] xBotoes = new String[] { "Tentar Novamente", "Finalizar PDV", "Gerar Nova Chave", "TextBoxInfo" };
                    if (Converte.CInt(xElChave.Element("dadosCobranca")?.Attribute("indStatus")?.Value) == 3 || xIndStatus == 1)
                    {
                        if (Converte.CInt(xElChave.Element("dadosCobranca")?.Attribute("tpCobranca")?.Value) == 0)
                        {
                            xBotoes = new String[] { "Tentar Novamente", "Finalizar PDV", "Verificar Pendências", "TextBoxInfo" };
                        }
                        else
                        {
                            xBotoes = new String[] { "Tentar Novamente", "Finalizar PDV", "TextBoxInfo" };
                        }
                        xTexto += "\n" + Converte.CStringAtributo(xElChave.Element("dadosCobranca")?.Attribute("mensagemUsuario"));
                    }

                    String xMsg = MostrarMensagem("Validação de PDV", xTexto, Mensagem.TpMensagem.Alerta,
                        xBotoes, xDoc, null, true);
                    if (xMsg == "Finalizar PDV")
                    {
                        FecharProjeto(false, false, false, false);
                        return false;
                    }
                    if (xMsg == "Gerar Nova Chave")
                    {
                        String xSenha = "@" + (DateTime.Now.Day + DateTime.Now.Month).ToString() + (DateTime.Now.Hour + 10).ToString();
                        if (MostrarMensagem("Validação de PDV", "Confirme a Senha Sync para gerar uma nova Chave", Mensagem.TpMensagem.Pergunta, new string[] { "OK", "TextBox" }, "", null, true) == xSenha)
                        {
                            return Registro_GerarNovaChave(xPDV, out xTexto);
                        }
                    }
                    else
                    if (xMsg == "Verificar Pendências")
                    {
                        String xUrl = Converte.CStringAtributo(xElChave.Element("dadosCobranca")?.Attribute("linkCobranca"));
                        if (!String.IsNullOrWhiteSpace(xUrl)) System.Diagnostics.Process.Start(xUrl);
                        FecharProjeto(false, false, false, false);
                        return false;
                    }

                    #endregion
                }
                //validar 
                return true;
                #endregion

            }
            catch (Exception ex)
            {
                String xErr = ex.Message;
                return Registro_ValidarChavePrivadaLocal(xChavePublica, xChavePrivada);
            }
        }

        public static void Registro_VerificarBoletosCobranca()
        {
            if (String.IsNullOrWhiteSpace(LinkCobranca)) return;
            System.Diagnostics.Process.Start(LinkCobranca);
        }




        #endregion

        #endregion
    }
}
