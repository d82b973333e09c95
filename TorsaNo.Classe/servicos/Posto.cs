/*
 * Exposes fuel-station operations behind IPosto by passing each request to a BDPosto data helper
 * or to the shared clPosto.Concentrador. Database calls follow one pattern: create a fresh helper,
 * copy clPosto.StringConexao into it, call one Registro_ method, then copy the helper's RetNumero
 * and RetTexto into the out parameters, where 0 means success and 1 failure. Each Str overload
 * converts its string ids with ToGuid and forwards to the Guid? version. Price and encerrante
 * requests only fill Concentrador queues for another thread to work through, and XmlAtuBicos keeps
 * the last accepted price list between calls. Most methods catch exceptions and turn them into
 * failure codes or a null result instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using TorleRix.Util;

namespace TorsaNo.Classe.servicos
{
    public class Posto : IPosto
    {
        /// <summary>
        /// Reports 1 while automation is not blocked and 2 while it is; only Concentrador state is
        /// read, with no refresh and no exception handling.
        /// </summary>
        public int Proc_TesteComunicacao()
        {
            if (!clPosto.Concentrador.BloqueiaAutomacao)
                return 1;
            else
                return 2;
        }

        /// <summary>
        /// Refreshes channel status before checking it, so the result reflects the current poll. It
        /// returns 1 for an empty status list, a Concentrador RetNumero of 1, or any exception, and
        /// 0 otherwise. A null list gives null == 0, which is false, so null alone does not count
        /// as a failure here.
        /// </summary>
        public int Proc_TesteComunicacaoConcentrador()
        {
            try
            {
                clPosto.Concentrador.AtualizarStatusCanais();
                if (clPosto.Concentrador.StatusCanais?.Count == 0 ||
                    clPosto.Concentrador.RetNumero == 1)
                    return 1;
                else
                    return 0;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Has no try/catch, so exceptions from the helper reach the caller. DisableFormatting
        /// returns the XML on a single line with no indentation.
        /// </summary>
        public string Proc_ArquivoEnvioVendas(Guid? xIdAbastecida, out string xRetTexto, out int xRetNumero)
        {
            var sincronia = new BDPosto.Sincronizacao();
            sincronia.StringConexao = clPosto.StringConexao;
            sincronia.IdAbastecida = xIdAbastecida;
            var xml = sincronia.Registro_MontaArquivoXmlEnvio();
            xRetNumero = sincronia.RetNumero;
            xRetTexto = sincronia.RetTexto;
            return xml.ToString(SaveOptions.DisableFormatting);
        }

        public string Proc_ArquivoEnvioVendasStr(string xIdAbastecida, out string xRetTexto, out int xRetNumero)
        {
            // Invalid-text handling depends on ToGuid from TorleRix.Util.
            return Proc_ArquivoEnvioVendas(xIdAbastecida.ToGuid(), out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Success means the helper left RetNumero at 0. Any exception is reported as RetNumero 1,
        /// with the exception message added to the text.
        /// </summary>
        public bool Proc_ConfirmaEnvioVendaPDV(Guid? xIdAbastecida, Guid? xIdProd, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                xRetNumero = 0;
                xRetTexto = string.Empty;

                var sincronia = new BDPosto.Sincronizacao();
                sincronia.StringConexao = clPosto.StringConexao;
                sincronia.IdAbastecida = xIdAbastecida;
                sincronia.IdEnvio = xIdProd;
                sincronia.Registro_GravaEnvioAbastecida();
                xRetTexto = sincronia.RetTexto;
                xRetNumero = sincronia.RetNumero;
                return xRetNumero == 0;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Confirmar o Envio de Venda para o PDV. Detalhe: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Both string ids are converted separately before forwarding.
        /// </summary>
        public bool Proc_ConfirmaEnvioVendaPDVStr(string xIdAbastecida, string xIdProd, out string xRetTexto, out int xRetNumero)
        {
            return Proc_ConfirmaEnvioVendaPDV(xIdAbastecida.ToGuid(), xIdProd.ToGuid(), out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Runs the same write as Proc_ConfirmaEnvioVendaPDV. The only difference is that IdEnvio
        /// is set to null instead of a caller-supplied id.
        /// </summary>
        public bool Proc_CancelaEnvioVendaPDV(Guid? xIdAbastecida, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                xRetNumero = 0;
                xRetTexto = string.Empty;

                var sincronia = new BDPosto.Sincronizacao();
                sincronia.StringConexao = clPosto.StringConexao;
                sincronia.IdAbastecida = xIdAbastecida;
                sincronia.IdEnvio = null;
                sincronia.Registro_GravaEnvioAbastecida();
                xRetTexto = sincronia.RetTexto;
                xRetNumero = sincronia.RetNumero;
                return xRetNumero == 0;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Confirmar o Envio de Venda para o PDV. Detalhe: " + ex.Message;
                return false;
            }
        }

        public bool Proc_CancelaEnvioVendaPDVStr(string xIdAbastecida, out string xRetTexto, out int xRetNumero)
        {
            return Proc_CancelaEnvioVendaPDV(xIdAbastecida.ToGuid(), out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Passes the id straight to PostoOpAbast.Registro_Aferir and reports its RetNumero; true
        /// only when that is 0.
        /// </summary>
        public bool Proc_AferirAbastecimento(Guid? xIdAbastecida, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                xRetNumero = 0;
                xRetTexto = string.Empty;

                var abastecidas = new BDPosto.PostoOpAbast();
                abastecidas.StringConexao = clPosto.StringConexao;
                abastecidas.Registro_Aferir(xIdAbastecida);
                xRetTexto = abastecidas.RetTexto;
                xRetNumero = abastecidas.RetNumero;
                return xRetNumero == 0;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Confirmar o Envio de Venda para o PDV. Detalhe: " + ex.Message;
                return false;
            }
        }

        public bool Proc_AferirAbastecimentoStr(string xIdAbastecida, out string xRetTexto, out int xRetNumero)
        {
            return Proc_AferirAbastecimento(xIdAbastecida.ToGuid(), out xRetTexto, out xRetNumero);
        }

        /// <summary>
        /// Returns null when the helper reports RetNumero 1. For any other code it builds an
        /// &lt;abastecidas&gt; root with one &lt;abast&gt; child per record. For example, two
        /// records yield two &lt;abast&gt; children, and an empty list yields &lt;abastecidas/&gt;.
        /// Values are written with XElement's default formatting, and pos_idFrentista is renamed to
        /// IdFrentista in the output.
        /// </summary>
        public string LocalizarOpAbast(string xBico, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                var abastecidas = new BDPosto.PostoOpAbast();
                abastecidas.StringConexao = clPosto.StringConexao;
                var lst = abastecidas.Registro_LocalizarAbastecidas(xBico);
                xRetNumero = abastecidas.RetNumero;
                xRetTexto = abastecidas.RetTexto;
                if (xRetNumero == 1)
                    return null;

                var xml = new XElement("abastecidas",
                       lst.Select(xab =>
                           new XElement("abast",
                               new XElement("IdAbastecida", xab.IdAbastecida),
                               new XElement("NBico", xab.NBico),
                               new XElement("VTot", xab.VTot),
                               new XElement("QLitros", xab.QLitros),
                               new XElement("VLitro", xab.VLitro),
                               new XElement("DAbast", xab.DAbast),
                               new XElement("IdFrentista", xab.pos_idFrentista))));

                return xml.ToString(SaveOptions.DisableFormatting);
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os abastecimentos. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Queries with an empty filter string. A false result means either none pending or an
        /// error, so callers must check xRetNumero to tell them apart.
        /// </summary>
        public bool Proc_AbastecimentoPendente(out string xRetTexto, out int xRetNumero)
        {
            try
            {
                var abastecidas = new BDPosto.PostoOpAbast();
                abastecidas.StringConexao = clPosto.StringConexao;
                var iAbast = abastecidas.Registro_AbastecimentoPendente("");
                xRetNumero = abastecidas.RetNumero;
                xRetTexto = abastecidas.RetTexto;
                if (xRetNumero == 1)
                    return false;

                return iAbast;

            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os abastecimentos. Detalhe: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the cached StatusCanais without refreshing it, unlike
        /// Proc_TesteComunicacaoConcentrador. Each entry becomes a &lt;stat&gt; with NumSeq and the
        /// status enum cast to its integer value. A null list is a failure, and an empty list gives
        /// &lt;status/&gt;.
        /// </summary>
        public string LocalizarStatus(out string xRetTexto, out int xRetNumero)
        {
            try
            {
                xRetNumero = 0;
                xRetTexto = "";

                var statusBicos = clPosto.Concentrador.StatusCanais;
                if (statusBicos == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Não foi possível retornar os Status";
                    return null;
                }

                var xml = new XElement("status",
                       statusBicos.Select(xst =>
                           new XElement("stat",
                               new XElement("NumSeq", xst.NumSeq),
                               new XElement("Status", (int)xst.Status))));

                return xml.ToString(SaveOptions.DisableFormatting);
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os Bicos. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Queues price changes for the concentrator and returns before any price is applied. True
        /// only means the changes were enqueued.
        /// </summary>
        public bool Proc_AlterarTodosPrecos(string xXmlBicos, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                XElement xBicos;
                // The inner catch replaces any parse error with "Xml inválido", so the outer catch
                // reports that text instead of the parser's message.
                try
                {
                    xBicos = XElement.Parse(xXmlBicos);
                }
                catch
                {
                    throw new Exception("Xml inválido");
                }

                xRetNumero = 0;
                xRetTexto = string.Empty;
                List<XElement> listaBicos = null;
                // With a previous list on hand, incoming bicos are left-joined to it by codBico. A
                // bico is kept only if its dhRevisao is later than the stored one, and a bico with
                // no stored match is compared against 01/01/1900, so it always passes. For
                // example, stored 01 with revision 10/05, incoming 01 with 10/05, and new 02: 01
                // is dropped as not newer and 02 is queued.
                if (clPosto.XmlAtuBicos.Descendants().Any())
                {
                    listaBicos =
                        (from bicosNovos in xBicos.Elements("bico")
                         from bicosAtuais in clPosto.XmlAtuBicos.Elements("bico").Where(x => x.Element("codBico").Value == bicosNovos.Element("codBico").Value).DefaultIfEmpty()
                         select new { bicosNovos, bicosAtuais })
                        .Where(e => (e.bicosAtuais == null ? "01/01/1900" : e.bicosAtuais.Element("dhRevisao").Value).CDate(false) < e.bicosNovos.Element("dhRevisao").Value.CDate(false))
                        .Select(e => e.bicosNovos)
                        .ToList();
                }
                else
                {
                    // On the first call, when there is nothing stored, every incoming bico is
                    // queued without a date check.
                    listaBicos =
                        (from bicosNovos in xBicos.Elements("bico")
                         select bicosNovos).ToList();
                }

                foreach (var x in listaBicos)
                {
                    // The polling thread takes from this queue, so it is changed under its lock.
                    lock (clPosto.Concentrador.PrecosAtualizar)
                        clPosto.Concentrador.PrecosAtualizar.Add(new ComunicacaoPosto.AtuPrecos(x.Element("codBico").CStringElement(), x.Element("vUnCom").CDecimalElement(3)));
                }
                // Replaced after queuing with the whole incoming XML, including bicos filtered out
                // above, so the next call compares against this list.
                clPosto.XmlAtuBicos = xBicos;

                xRetNumero = 0;
                xRetTexto = "Preços adicionados para a Fila de Alteração";
                return true;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Não foi possível atualizar os preços. Detalhe: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Hands nozzles to the concentrator for meter-total collection, but only when its queue is
        /// empty.
        /// </summary>
        public bool Proc_RecolherEncerrantes(List<string> xLst, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                xRetNumero = 0;
                xRetTexto = string.Empty;

                // A non-empty queue is left untouched and the call still returns true with
                // RetNumero 0. Only the text shows that the new list was not accepted.
                if (clPosto.Concentrador.BuscaEncerrantes.Count > 0)
                {
                    xRetTexto = $"Existem {clPosto.Concentrador.BuscaEncerrantes.Count} bicos na fila de recolhimento de encerrantes.";
                    return true;
                }

                // The queue becomes the caller's own list object, so later changes to that list by
                // either side are visible to the other.
                clPosto.Concentrador.BuscaEncerrantes = xLst;

                xRetNumero = 0;
                xRetTexto = "Bicos adicionados para a Fila de Recolhimento de Encerrantes";
                return true;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Não foi possível recolher os encerrantes. Detalhe: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns true whenever no exception occurs, even if the Concentrador sets RetNumero to a
        /// failure. Callers should read xRetNumero.
        /// </summary>
        public bool Proc_AlterarStatusAutomacao(bool xBloqueiaAutomacao, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                clPosto.Concentrador.AlterarStatusAutomacao(xBloqueiaAutomacao);
                xRetNumero = clPosto.Concentrador.RetNumero;
                xRetTexto = clPosto.Concentrador.RetTexto;
                return true;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Não foi alterar a Situação da Automação. Detalhe: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Only xWherePersonalizado reaches the query, alongside an empty string and 0.
        /// </summary>
        public DataTable LocalizarEncerrantesFinais(string xWherePersonalizado, int xIdMaster, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                var abastecidas = new BDPosto.PostoOpAbast();
                abastecidas.StringConexao = clPosto.StringConexao;
                var xDt = abastecidas.Registro_ConsultaEncerrantes(xWherePersonalizado, "", 0);
                // A null table is reported as a server command failure before the helper's codes
                // are read.
                if (xDt == null)
                {
                    xRetNumero = 1;
                    xRetTexto = "Erro ao executar o Comando no Servidor";
                    return null;
                }
                xRetNumero = abastecidas.RetNumero;
                xRetTexto = abastecidas.RetTexto;
                // The name is set before ToTable, which copies the default view into a new table,
                // so the copy carries "vwPostoEncerrantesFinais".
                xDt.TableName = "vwPostoEncerrantesFinais";
                return xDt.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto = "Erro ao Localizar os Encerrantes. Detalhe: " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Has no out codes. Any exception returns null, so callers cannot tell a failure from a
        /// null result returned by the helper.
        /// </summary>
        public XElement LocalizarVendasPendentes()
        {
            try
            {
                var sincronia = new BDPosto.PostoOpAbast();
                sincronia.StringConexao = clPosto.StringConexao;
                return sincronia.Registro_PendenciasEnvio();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Passes xDhAtual through unchanged, and any exception becomes null.
        /// </summary>
        public XElement LocalizarUltimosEncerrantes(DateTime xDhAtual)
        {
            try
            {
                var sincronia = new BDPosto.PostoOpAbast();
                sincronia.StringConexao = clPosto.StringConexao;
                return sincronia.Registro_UltimosEncerrantes(xDhAtual);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Period bounds are passed as given with no ordering check, and exceptions become null.
        /// </summary>
        public XElement Registro_AfericoesNoPeriodo(DateTime xDhInicial, DateTime xDhFinal)
        {
            try
            {
                var sincronia = new BDPosto.PostoOpAbast();
                sincronia.StringConexao = clPosto.StringConexao;
                return sincronia.Registro_AfericoesNoPeriodo(xDhInicial, xDhFinal);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The out parameters come in the order number, then text, which is the reverse of the
        /// other methods.
        /// </summary>
        public XElement GerarRelatorios(int xTpRelatorio, bool xTpData, DateTime xDtInicial, DateTime xDtFinal, int xIdProduto, string xLogin,
            out int xRetNumero, out string xRetTexto)
        {
            try
            {
                XElement xMsgDadosRetorno = null;
                var wsRelatorio = new BDPosto.Relatorios();
                wsRelatorio.StringConexao = clPosto.StringConexao;
                wsRelatorio.DtInicial = xDtInicial;
                wsRelatorio.DtFinal = xDtFinal;
                // A product id of 0 is sent as null, and any other id is sent as is.
                if (xIdProduto == 0)
                    wsRelatorio.IdProduto = null;
                else
                    wsRelatorio.IdProduto = xIdProduto;
                wsRelatorio.Login = xLogin;
                wsRelatorio.TpData = xTpData;
                // xTpRelatorio 0 picks Registro_RetAbastVenda, and every other value, including
                // negatives, picks Registro_RetAbastPeriodo.
                if (xTpRelatorio == 0)
                    xMsgDadosRetorno = wsRelatorio.Registro_RetAbastVenda();
                else
                    xMsgDadosRetorno = wsRelatorio.Registro_RetAbastPeriodo();

                xRetNumero = wsRelatorio.RetNumero;
                xRetTexto = wsRelatorio.RetTexto;
                return xMsgDadosRetorno;
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                // Unlike the other methods, the raw exception message is returned with no prefix.
                xRetTexto = ex.Message;
                return null;
            }
        }
    }
}
