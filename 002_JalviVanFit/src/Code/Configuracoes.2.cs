#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using ObvaVan.Models;
using ObvaVan.Reciever;
using LorvaRix;
using JalviVan.Dispositivos;
using JalviVan.Fit.Classe;
using JalviVan.Fit.Classe.code;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clSync;
using CyveLix.Master.Code;
using Microsoft.Azure.Devices;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using TorleRix;
using TorleRix.WPF.Toolkit;

using SeltaTix.Estrutura.Models;

using TimeSpan = System.TimeSpan;
using JalviVan.Opcoes;

using System.Security.Cryptography;
using System.ServiceProcess;

#endregion

namespace JalviVan.Fit.Code
{
    public partial class Configuracoes
    {
        //------------------------------------------------------------------------------------------
        private static int Registro_CorrigirNNFMov(int xTpMov)
        {
            var movimentacao = new Classe.code.clMovimentacao.Movimentacao_Dados
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao,
                TpMov = xTpMov
            };

            var retorno = 0;

            switch (xTpMov)
            {
                case 70: //OS Delivery
                    return 1;
                case 80: // Consulta NFC-e SEFAZ
                    retorno = clDispositivos.ImpressoraECF.Impressor.RetNumCupom();
                    break;
                default:
                    if (movimentacao.Registro_VerificaExisteTpMov())
                        return 0;
                    break;
            }

            if (retorno == 0 && xTpMov == 80)
                return 0;

            var msg = "Consulta da Última Venda";
            var subMsg = "Não foi possível consultar o Número do Último Cupom na Retaguarda Online. Selecione a ação que deseja fazer para Continuar:";                        
            var defaultButton = "Tentar Novamente";

            if (retorno == 0)
            {
                var op = 1;
                var tentarNovamente = true;
                while (tentarNovamente)
                {
                    tentarNovamente = false;
                    string[] buttons;
                    if (clSincronizacao.ReceberCadastros)
                    {

                        buttons = new[] { "Digitar Manualmente", "Finalizar PDV", "Tentar Novamente" };
                        var retNumero = string.Empty;
                        try
                        {
                            MostrarCarregando("Consultando Última Numeração", "Aguarde enquanto realizamos a comunicação para verificarmos o número da última venda emitida em seu PDV.");

                            var retaguarda = new Classe.code.clSync.Retaguarda(Chave, Dominio, WsRetaguarda)
                            {
                                Id_LojaMaster = Id_Loja,
                                Id_Master = Id_Master,
                                StringConexao = StringConexao
                            };
                            retorno = retaguarda.Registro_RetNNfMovAtual(movimentacao.TpMov, Nro_Caixa, Id_Loja);
                            
                            op = retaguarda.RetNumero;
                            retNumero = retaguarda.RetTexto;
                            OcultarCarregando();
                            if (op == 0)
                                retorno++;
                        }
                        catch (Exception)
                        {
                            op = 1;
                            retNumero = "Problema de Comunicação com o WebService";
                        }

                    }
                    else
                    {
                        msg = "Primeira Venda?";
                        subMsg = "Não identificamos nenhuma venda neste Ponto de Venda. Selecione a ação que deseja fazer para Continuar:";
                        buttons = new[] { "Digitar Número", "Começar nova Numeração"};
                        defaultButton = "Começar nova Numeração";
                    }

                    if (op == 1)
                    {
                        while (true)
                        {
                            var result = MostrarMensagem(msg, subMsg, Mensagem.TpMensagem.Alerta, buttons: buttons, defaultButton: defaultButton);

                            if (result == "Finalizar PDV")
                            {
                                FecharProjeto();
                                return 0;
                            }

                            if (result == "Tentar Novamente")
                            {
                                tentarNovamente = true;
                                break;
                            }

                            if (result == "Começar nova Numeração")
                            {
                                retorno = 0;
                            }
                            else if (result == "Digitar Manualmente" || result == "Digitar Número")
                            {
                                var senhasync = "@" + (DateTime.Now.Day + DateTime.Now.Month) + (DateTime.Now.Hour + 10);
                                string s = string.Empty;
                                if (MostrarMensagem("Última Venda", "Informe a Senha Sync para digitar o número do próximo cupom", Mensagem.TpMensagem.Pergunta, new string[] { "OK", "TextBox" }) == senhasync)
                                {
                                    if(TpAtivacaoPDV == TpAtivacao.Dominio)
                                        s = MostrarMensagem("Consulta da Última Venda", "Informe o Número da Próxima Venda. Informações Importantes:\nNúmero do Caixa: " + Nro_Caixa.ToString() + "\nTipo de Movimentação: " + movimentacao.TpMov.ToString() + "\nId Loja: " + Id_Loja.ToString(), Mensagem.TpMensagem.Alerta, new string[] { "TextBox", "Confirmar" });
                                    else
                                        s = MostrarMensagem("Última Venda", "Informe o Número da Próxima Venda para o PDV " + Nro_Caixa.ToString(), Mensagem.TpMensagem.Alerta, new string[] { "TextBox", "Confirmar" });
                                }
                                if (s.Length == 0 || Converte.ToInt(s) == 0)
                                    continue;
                                retorno = Converte.ToInt(s);
                            }
                            break;
                        }
                    }
                }
            }
            return retorno;
        }

        public static void Registro_SalvarXmlTerminalServer(string xIpTerminal = "", string xDominio = "")
        {
            try
            {
                var path = Path.Combine(Funcoes.CurrentDirectory, "TerminalServer.xml");

                XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true });
                writer.WriteStartElement("sql");

                SqlConnectionStringBuilder conStr = new SqlConnectionStringBuilder(StringConexao);

                writer.WriteElementString("cfgpgarcon", TerminalServer.PercentualGarcon.ToString("F3"));
                writer.WriteElementString("cfgcouvert", (string.IsNullOrEmpty(CodigoProdutoCouvert.Trim()) ? "0" : "1"));

                if (TerminalServer.ComandaInicial > 0 || TerminalServer.ComandaInicial != 0)
                {
                    writer.WriteElementString("cfgmesamin", TerminalServer.MesaInicial.ToString() + "|" + TerminalServer.ComandaInicial.ToString());
                    writer.WriteElementString("cfgmesamax", TerminalServer.MesaFinal.ToString() + "|" + TerminalServer.ComandaFinal.ToString());
                }
                else
                {
                    writer.WriteElementString("cfgmesamin", TerminalServer.MesaInicial.ToString());
                    writer.WriteElementString("cfgmesamax", TerminalServer.MesaFinal.ToString());
                }

                writer.WriteElementString("cfgconexao", StringConexao);
                writer.WriteElementString("cfgprefixo", TerminalServer.PrefixoComanda);
                writer.WriteElementString("cfgcodbal", TamanhoCodBalanca.ToString());
                writer.WriteElementString("cfgdominio", string.IsNullOrWhiteSpace(xDominio) ? Dominio : xDominio);
                writer.WriteElementString("cfglocalbkp", TerminalServer.LocalBackupVendas);
                writer.WriteElementString("cfgidloja", Id_Loja.ToString());
                writer.WriteElementString("cfgimpsetor", TerminalServer.TpImpressaoSetor.ToString());
                writer.WriteElementString("cfgbeepsetor", TerminalServer.TpBeepSetor.ToString());
                writer.WriteElementString("cfgminutosinativo", TerminalServer.MinutosInativo.ToString());
                writer.WriteElementString("cfgdiasbackuporcamento", TerminalServer.DiasBackupOrcamento.ToString());
                writer.WriteElementString("cfgdeletarvazias", TerminalServer.DeletarAbertos.ToString());
                writer.WriteElementString("cfgurl", string.IsNullOrWhiteSpace(xIpTerminal) ? WsTerminalServer : "http://" + xIpTerminal + ":8844/terminal/");
                writer.WriteElementString("cfgwsretaguarda", WsRetaguarda);
                writer.WriteElementString("sqlusuarios", Properties.Resources.sqlusuariosTerminalServer);
                writer.WriteElementString("sqlclientes", Properties.Resources.sqlclientesTerminalServer);
                writer.WriteElementString("sqlprodutos", Properties.Resources.sqlprodutosTerminalServer);
                writer.WriteElementString("sqlcategoria", Properties.Resources.sqlcategoriaTerminalServer);
                writer.WriteElementString("sqlentregadores", Properties.Resources.sqlentregadores);
                writer.WriteElementString("sqlprodutosestoque", Properties.Resources.sqlprodutosestoqueTerminalServer);
                writer.WriteElementString("sqlsubcategoria", Properties.Resources.sqlsubcategoriaTerminalServer);
                writer.WriteElementString("cabecalhoimpressao", TerminalServer.CabecalhoImpressao);
                writer.WriteElementString("rodapeimpressao", TerminalServer.RodapeImpressao);
                writer.WriteElementString("tconfirmacaoautomatica", TerminalServer.MinutosConfirmacaoAutomatica.ToString());
                writer.WriteElementString("separarcomandapedido", TerminalServer.SepararComandasPedidos.ToString());
                writer.WriteElementString("caminhocatracaadvances", TerminalServer.CaminhoCatracaAdvances);
                writer.WriteElementString("catracatamanhocomanda", Converte.ParseString(TerminalServer.TamanhoComandaCatraca));
                writer.WriteElementString("tpprefixocatraca", Converte.ToInt(TerminalServer.TpPrefixoComandaCatraca).ToString());
                writer.WriteElementString("cfgprefixoPedido", Converte.ParseString(Converte.ToInt(TerminalServer.PrefixoPedido)));
                writer.WriteElementString("Log", (TerminalServer.LogHabilitado.ToString()));
                writer.WriteElementString("casasvalor", (TerminalServer.CasasValor.ToString()));
                writer.WriteElementString("casasqtde", (TerminalServer.CasasQtde.ToString()));
                writer.WriteElementString("agruparitens", (TerminalServer.AgruparItens.ToString()));
                writer.WriteElementString("ValorConsulmoMaximo", TerminalServer.ValorMaximoConsulmo.ToString());
                writer.WriteElementString("ModeloTerminal", Converte.ToInt(TerminalServer.ModeloTerminal).ToString());
                writer.WriteElementString("imprimircancelamentoitem", TerminalServer.ImprimirCancelamentoItem.ToString());
                writer.WriteElementString("bloquearpedidoaposimpressao", TerminalServer.BloquearPedidoAposImpressao.ToString());
                writer.WriteElementString("caminhoimpressoraconferencia", TerminalServer.CaminhoImpressoraConferencia.ToString());
                writer.WriteElementString("cfgTpEtiquetaBalancaValor", Converte.ToInt(!Converte.ToBoolean(TpFinalCodBalanca)).ToString());
                writer.WriteElementString("periodoHistorico", TerminalServer.PeriodoHistorico.ToString());
                string cabecalho = Converte.ToAlphaNumericString(Cabecalho2.Replace("CNPJ:", ""));
                writer.WriteElementString("documentoloja", cabecalho);
                writer.WriteElementString("urltouchone", UrlAPITouchone);
                writer.WriteElementString("urlsetorestouchone", UrlAPISetores);
                writer.Close();
            }
            catch (Exception ex)
            {

            }
        }

        public static void Registro_SalvarXmlPostoServer(string xIpPosto = "")
        {
            try
            {
                var path = Path.Combine(Funcoes.CurrentDirectory, "TorsaNoServer.xml");

                string dominioLmc = "";
                string urlLMC = "";

                if (File.Exists(path))
                {
                    try
                    {
                        DataSet dtEnviar = new DataSet();
                        dtEnviar.ReadXml(path);
                        if (dtEnviar.Tables.Count > 0)
                        {
                            if (dtEnviar.Tables[0].Columns["dominiolmc"] != null)
                            {
                                dominioLmc = Converte.CString(dtEnviar.Tables[0].Rows[0]["dominiolmc"]);
                            }

                            if (dtEnviar.Tables[0].Columns["urllmc"] != null)
                            {
                                urlLMC = Converte.CString(dtEnviar.Tables[0].Rows[0]["urllmc"]);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true });
                writer.WriteStartElement("config");

                SqlConnectionStringBuilder conStr = new SqlConnectionStringBuilder(StringConexao);

                writer.WriteElementString("stringconexao", "Data Source=" + conStr.DataSource + ";Integrated Security=true;Initial Catalog=dbtorsano;");
                if(!string.IsNullOrEmpty(dominioLmc))
                    writer.WriteElementString("dominiolmc", dominioLmc);
                if(!string.IsNullOrEmpty(urlLMC))
                    writer.WriteElementString("urllmc", urlLMC);

                writer.WriteElementString("urlservices", string.IsNullOrWhiteSpace(xIpPosto) ? WsPosto : "http://" + xIpPosto + ":8844/posto/");
                writer.WriteElementString("tempoatualizacao", PostoServer.TimeoutComando.ToString());
                writer.WriteElementString("bloqueioinicial", (PostoServer.BloqueioInicial ? "1" : "0").ToString());
                writer.WriteElementString("casasdecimaisbomba", PostoServer.CasasDecimaisBomba.ToString());
                writer.WriteElementString("serial", PostoServer.PortaIP);
                writer.WriteElementString("baudrate", PostoServer.BaudPorta);
                writer.WriteElementString("tpcomunicacao", PostoServer.TpComunicacao.ToString());
                writer.WriteElementString("timeout", PostoServer.WaitTime.ToString());
                writer.WriteElementString("chave", Chave.ToString());
                writer.WriteElementString("senhaconsumo", PostoServer.SenhaConsumo.ToString());
                writer.WriteElementString("logconcentrador", PostoServer.LogConcentrador.ToString());
                writer.WriteElementString("tpcomandoabastecida", PostoServer.TpComandoAbastecida.ToString());
                writer.Close();
            }
            catch (Exception ex)
            {

            }
        }

        public static string Registro_ImprimirTef(Guid? xIdMov, bool xReimpressao)
        {
            var fatura = new Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao
            };
            return Registro_ImprimirTef(fatura.Registro_LocalizarIdTefImpressao(xIdMov), xReimpressao);
        }

        public static string Registro_ImprimirTef(List<Tuple<Guid, int>> xLista, bool xReimpressao)
        {
            var fatura = new Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                StringConexao = StringConexao
            };

            var config = new Classe.code.clCaixa.Caixa_Config
            {
                Id_Master = Id_Master,
                Id_LojaMaster = Id_Loja,
                IdCaixa = Id_Caixa,
                StringConexao = StringConexao
            };

            int guilhotinaport = 3;
            config.Registro_LocalizarCod(96);
            if (config.RetNumero == 0)
                guilhotinaport = Converte.ToInt(config.VConfig);

            if (guilhotinaport == 0)
                return string.Empty;
            var print = new StringBuilder();

            foreach (var item in xLista)
            {
                fatura.IdFaturaTef = item.Item1;
                fatura.Registro_LocalizarID();
                if (fatura.RetNumero == 1)
                {
                    MostrarMensagem("Impressão de TEF", "Ocorreu um erro inesperado ao imprimir o comprovante de pagamento. Detalhe: " + fatura.RetTexto, Mensagem.TpMensagem.Alerta);
                    return "";
                }

                var movimentacaoPag = new Classe.code.clMovimentacao.Movimentacao_Pagamento
                {
                    Id_Master = Id_Master,
                    Id_LojaMaster = Id_Loja,
                    StringConexao = StringConexao
                };

                var pagamentoDados = new Classe.code.clPagamento.Pagamento_Dados
                {
                    Id_Master = Id_Master,
                    Id_LojaMaster = Id_Loja,
                    StringConexao = StringConexao
                };

                movimentacaoPag.IdFaturaPag = fatura.IdFaturaPag;
                movimentacaoPag.Registro_LocalizarID();

                if (movimentacaoPag.RetNumero == 1)
                {
                    Log.SalvarLogDia($"FaturaPag não encontrado para o IdTef {fatura.IdFaturaTef}. Detalhe: {movimentacaoPag.RetTexto}");
                }

                if (movimentacaoPag.IdFaturaPag != null)
                {
                    pagamentoDados.IdPag = movimentacaoPag.IdPag;
                    pagamentoDados.Registro_LocalizarID();
                }

                if (fatura.TpTransacao == 5 && pagamentoDados.TpMod != 17 && !xReimpressao)
                    continue;

                if (!string.IsNullOrEmpty(fatura.ViaCliente) && (guilhotinaport == 2 || guilhotinaport == 3))
                {
                    print.Append("</cond>");
                    print.Append(fatura.ViaCliente.Replace("\"", "").Replace("@@nnf@@", item.Item2.ToString()));
                    if (!fatura.ViaCliente.Contains("<guilhotina>"))
                        print.Append("<guilhotina>");
                }

                if (!string.IsNullOrEmpty(fatura.ViaEstabelecimento) && (guilhotinaport == 1 || guilhotinaport == 3))
                {
                    print.Append("</cond>");
                    print.Append(fatura.ViaEstabelecimento.Replace("\"", "").Replace("@@nnf@@", item.Item2.ToString()));
                    if (!fatura.ViaEstabelecimento.Contains("<guilhotina>"))
                        print.Append("<guilhotina>");
                }
            }

            return print.ToString();
        }
    }
}
