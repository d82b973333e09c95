/*
 * Serves the credit operations grouped under Fidelidade for customer records. It offers two
 * queries returning XML produced by database functions, saving and deleting payments through
 * sp_tbFinPag, and recording a credit request through sp_tbCadastroDadoTefs after checking the
 * customer's balance. Results are XElement trees; success or failure is reported through RetNumero
 * and RetTexto inherited from clPropriedades, with RetNumero 1 and a null return on failure.
 * Customer data, including SaldoAtual, comes from a private helper that runs
 * Cadastro_Dados.Registro_LocalizarID and throws when the customer is not found.
 * Registro_ProcessarFidelidade has no catch, so its failures reach the caller as exceptions.
 */
using System;

using TorleRix.Util;
using System.Data.SqlClient;
using System.Xml.Linq;
using JalviVan.Fit.Classe.linq;
using static JalviVan.Fit.Classe.code.clCadastro;

namespace JalviVan.Fit.Classe.code
{
    public class clFinanceiro
    {
        public class Fidelidade : clPropriedades
        {
            /// <summary>
            /// Each filter element is optional: a missing IdCadastro, DocCadastro, DInicial or
            /// DFinal is passed to fc_retXMLFidelidadePendentes as null. On success RetTexto keeps
            /// the success text set at the start.
            /// </summary>
            public XElement Registro_RetornaPendenciaFidelidade(XElement xFiltros)
            {
                base.RetNumero = 0;
                base.RetTexto = "Consulta realizada com Sucesso";
                var dc = new dbPDVDataContext(base.StringConexao);
                try
                {
                    XElement xIdCadastro = xFiltros.Element("IdCadastro");
                    int? vIDCadastro = xIdCadastro == null ? (int?)null : Converte.ToIntNullable(xIdCadastro.Value);
                    XElement xDocCadastro = xFiltros.Element("DocCadastro");
                    string vDocCadastro = xDocCadastro == null ? null : Converte.ParseString(xDocCadastro.Value);
                    XElement xDInicial = xFiltros.Element("DInicial");
                    DateTime? vDataInicial = xDInicial == null ? (DateTime?)null : Converte.ToDateNullable(xDInicial.Value);
                    XElement xDFinal = xFiltros.Element("DFinal");
                    DateTime? vDataFinal = xDFinal == null ? (DateTime?)null : Converte.ToDateNullable(xDFinal.Value);
                    var result = dc.fc_retXMLFidelidadePendentes(vIDCadastro, vDocCadastro, vDataInicial, vDataFinal);
                    // A null result is turned into an exception so that the general catch reports
                    // it with RetNumero 1 and this message as RetTexto.
                    if (result == null)
                    {
                        throw new Exception("Nenhuma fatura encontrada para o filtro selecionado");
                    }
                    // The balance is optional: if the customer lookup or reading the balance
                    // throws, the error is only logged and the pending list is returned without a
                    // cad_saldoAtual element.
                    try
                    {
                        var cliente = Registro_ObterCadastroDado(vIDCadastro);
                        result.Add(new XElement("cad_saldoAtual", cliente.SaldoAtual));
                    }
                    catch (Exception ex)
                    {
                        Log.SalvarLogDia("Fidelidade", "Erro ao consultar saldo: " + ex.Message);
                    }
                    return result;
                }
                catch (SqlException x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(x.Number, x.Message, true);
                    return null;
                }
                catch (Exception x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = x.Message;
                    return null;
                }

            }

            /// <summary>
            /// Same pattern as the pending query; a missing Filtro element becomes an empty string
            /// rather than null, and the first argument of fc_retXMLFidelidadeVendas is always
            /// null.
            /// </summary>
            public XElement Registro_RetornaVendasFidelidade(XElement xFiltros)
            {
                base.RetNumero = 0;
                base.RetTexto = "Consulta realizada com Sucesso";
                var dc = new dbPDVDataContext(base.StringConexao);
                try
                {
                    XElement xFiltro = xFiltros.Element("Filtro");
                    var vFiltro = (xFiltro == null ? null : Converte.ParseString(xFiltro.Value)) ?? string.Empty;
                    XElement xDInicial = xFiltros.Element("DInicial");
                    DateTime? vDataInicial = xDInicial == null ? (DateTime?)null : Converte.ToDateNullable(xDInicial.Value);
                    XElement xDFinal = xFiltros.Element("DFinal");
                    DateTime? vDataFinal = xDFinal == null ? (DateTime?)null : Converte.ToDateNullable(xDFinal.Value);

                    var result = dc.fc_retXMLFidelidadeVendas(null, vFiltro, vDataInicial, vDataFinal);
                    if (result == null)
                    {
                        throw new Exception("Nenhuma fatura encontrada para o filtro selecionado");
                    }
                    return result;
                }
                catch (SqlException x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(x.Number, x.Message, true);
                    return null;
                }
                catch (Exception x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = x.Message;
                    return null;
                }

            }
            public XElement Registro_SalvarPagamento(XElement xXmlFinanceiro)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;

                // The master and store ids are taken from the request and overwrite the inherited
                // values, so later calls on this same object use them too.
                base.Id_Master = Converte.ToInt(xXmlFinanceiro.Element("IdMaster"));             /// Id do Master (Ex.: Administrador)
                base.Id_LojaMaster = Converte.ToInt(xXmlFinanceiro.Element("IdLoja"));      /// Id da Loja Master

                int idpag = Converte.ToInt(xXmlFinanceiro.Element("IdPag"));
                var vdatapag = Converte.CDate(xXmlFinanceiro.Element("DataPag")?.Value, false);
                // NumDoc and Historico are read with .Value before the try block, so a request
                // missing either one throws NullReferenceException to the caller instead of
                // setting RetNumero; DataPag may be absent because of the ?. operator.
                var vnumdoc = xXmlFinanceiro.Element("NumDoc").Value;
                var vhistorico = xXmlFinanceiro.Element("Historico").Value;
                var vvalor = Converte.ToDecimal(xXmlFinanceiro.Element("Valor"), 2);
                var vdescacresc = Converte.ToDecimal(xXmlFinanceiro.Element("DescAcresc"), 2);

                var dc = new dbPDVDataContext(base.StringConexao);

                try
                {
                    string mens = string.Empty;
                    Guid? ret = null;
                    // 'S' with a null payment id; the XmlFinanceiro/root subtree is passed as it
                    // is, and a missing XmlFinanceiro element throws inside the try and ends as
                    // RetNumero 1.
                    dc.sp_tbFinPag('S', null, idpag, vdatapag, vnumdoc, vhistorico, vvalor, vdescacresc, xXmlFinanceiro.Element("XmlFinanceiro").Element("root"), base.Id_Master, base.Id_LojaMaster, ref mens, ref ret);
                    base.RetTexto = mens;
                    // A null Guid from the procedure means failure, with the procedure's message
                    // in RetTexto; on success the reply is retSalvarPagamento containing idFinPag
                    // with that Guid.
                    if (ret == null)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    else
                    {
                        return new XElement("retSalvarPagamento", new XElement("idFinPag", ret));
                    }
                }
                catch (SqlException x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(x.Number, x.Message, true);
                    return null;
                }
                catch (Exception x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = x.Message;
                    return null;
                }
            }

            /// <summary>
            /// Deletes by payment Guid using 'D' and null for every data argument; unlike saving,
            /// it uses the Id_Master and Id_LojaMaster already set on the object.
            /// </summary>
            public XElement Registro_Deletar(Guid? xIdFinPag)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                var dc = new dbPDVDataContext(base.StringConexao);
                try
                {
                    string mens = string.Empty;
                    Guid? ret = null;
                    dc.sp_tbFinPag('D', xIdFinPag, null, null, null, null, null, null, null, base.Id_Master, base.Id_LojaMaster, ref mens, ref ret);
                    base.RetTexto = mens;
                    if (ret == null)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    else
                    {
                        XElement xmlRet = new XElement("retDeletarPagamento",
                            new XElement("idFinPag", ret));
                        return xmlRet;
                    }
                }
                catch (SqlException x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(x.Number, x.Message, true);
                    return null;
                }
                catch (Exception x)
                {
                    base.RetNumero = 1;
                    base.RetTexto = x.Message;
                    return null;
                }
            }

            /// <summary>
            /// Records a credit request for a customer and returns the reply built by
            /// retProcessarFidelidade. Nothing here is caught: missing elements under
            /// ArquivoXml/root, a customer not found, an insufficient balance or a database error
            /// all propagate to the caller, while RetTexto already holds the success text.
            /// </summary>
            public XElement Registro_ProcessarFidelidade(XElement xParametros)
            {
                base.RetNumero = 0;
                base.RetTexto = "Consulta realizada com Sucesso";

                var dc = new dbPDVDataContext(base.StringConexao);

                XElement arq = xParametros.Element("ArquivoXml");
                int idcadastro = Converte.ToInt(arq.Element("root").Element("idCadastro").Value);
                decimal vsolicitado = Converte.ToDecimal(arq.Element("root").Element("vsolicitado").Value);
                Guid? idfaturapag = Converte.ToGuid(arq.Element("root").Element("idfaturapag").Value);
                string idtef = arq.Element("root").Element("idtef").Value.ToString();
                int idcaixa = Converte.ToInt(arq.Element("root").Element("idcaixa").Value);
                Guid? idmov = Converte.ToGuid(arq.Element("root").Element("idmov").Value);
                int nnf = Converte.ToInt(arq.Element("root").Element("nnf").Value);
                // A qparc of 0 becomes 1; any other value is kept as parsed.
                int qparc = Converte.ToInt(arq.Element("root").Element("qparc").Value) == 0 ? 1 : Converte.ToInt(arq.Element("root").Element("qparc").Value);
                string infadic = arq.Element("root").Element("infadic").Value.ToString();
                int idusuario = Converte.ToInt(arq.Element("root").Element("idusuario").Value);

                // The status sent to the procedure and echoed in indstatus is fixed at 0.
                const int status = 0;

                Cadastro_Dados cadastro = this.Registro_ObterCadastroDado(idcadastro);
                // Example: SaldoAtual 100.00 and vsolicitado 150.00 give -50.00, so the request is
                // refused with the balance shown to two decimals; an equal amount leaves 0 and
                // passes.
                if (cadastro.SaldoAtual - vsolicitado < 0)
                {
                    throw new Exception($"O cliente informado não possui o limite de crédito solicitado. Limite atual: R$ {cadastro.SaldoAtual.Value:F2}");
                }


                string mens = string.Empty;
                int? ret = null;
                // 'S' with id 0; the procedure's message is kept in RetTexto for either outcome.
                dc.sp_tbCadastroDadoTefs('S', 0, idcadastro, idmov, idfaturapag, idcaixa, idtef, nnf, vsolicitado, qparc, status, null, null, null, infadic, idusuario, ref mens, ref ret);
                base.RetTexto = mens;

                // Only a returned 0 marks failure; a null id takes the success branch, because a
                // null int? is not equal to 0.
                if (ret == 0)
                {
                    base.RetNumero = 1;
                    return null;
                }
                else
                {
                    // The reply uses tparq 2 and empty strings for codauto, numcartao, nomecartao
                    // and odometro, plus the customer's id, name and document from the earlier
                    // lookup.
                    var resp = retProcessarFidelidade(2, idtef, string.Empty, idfaturapag, string.Empty, string.Empty, vsolicitado, qparc,
                        string.Empty, infadic, status, idusuario,
                        cadastro.IdCadastro, cadastro.XNome, cadastro.Doc);

                    return resp;
                }
            }

            /// <summary>
            /// Builds a Cadastro_Dados on this object's connection string with Id_Master fixed at 1
            /// rather than this object's value, and throws when Registro_LocalizarID reports
            /// RetNumero 1; callers decide whether that exception is logged or propagated.
            /// </summary>
            private Cadastro_Dados Registro_ObterCadastroDado(int? idcadastro)
            {
                // Obter dados do cliente
                var cadastro = new Cadastro_Dados
                {
                    StringConexao = base.StringConexao,
                    Id_Master = 1,
                    IdCadastro = Converte.ToInt(idcadastro)
                };

                /// Buscar o Cadastro e retornar
                cadastro.Registro_LocalizarID();
                if (cadastro.RetNumero == 1)
                {
                    throw new Exception("Cliente informado não foi localizado");
                }

                return cadastro;
            }

            private XElement retProcessarFidelidade(int xTpArq, string xIdTef, string xCodAut, Guid? xIdFaturaPag, string xNumCartao,
                string xNomeCartao, decimal xValorSolicitado, int xQParc, string xOdometro, string xInfAdic, int xIndStatus, int xIdUsuario,
                int xIdCliente, string xNomeCliente, string xDocCliente)
            {
                // idestorno and motestorno get null content and so serialize as empty elements,
                // dsolicitacao is the local time with milliseconds, and utilizaPosto, msgoperador
                // and retImpressao are fixed values.
                XElement resp = new XElement("retProcessarFidelidade",
                    new XElement("root",
                    new XElement("tparq", xTpArq.ToString()),
                    new XElement("idtef", xIdTef.ToString()),
                    new XElement("codauto", xCodAut),
                    new XElement("idfaturapag", xIdFaturaPag),
                    new XElement("numcartao", xNumCartao),
                    new XElement("nomecartao", xNomeCartao),
                    new XElement("vsolicitado", xValorSolicitado),
                    new XElement("qparc", xQParc),
                    new XElement("odometro", xOdometro),
                    new XElement("infadic", xInfAdic),
                    new XElement("indstatus", xIndStatus.ToString()),
                    new XElement("idestorno", null),
                    new XElement("motestorno", null),
                    new XElement("destorno", "1900-01-01T00:00:00"),
                    new XElement("idusuario", xIdUsuario),
                    new XElement("dsolicitacao", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff")),
                    new XElement("idCliente", xIdCliente),
                    new XElement("docCliente", xDocCliente),
                    new XElement("nomeCliente", xNomeCliente),
                    new XElement("utilizaPosto", "0"),
                    new XElement("msgoperador", "Transação aprovada"),
                    new XElement("retImpressao", string.Empty)
                    ));

                return resp;
            }
        }
    }
}
