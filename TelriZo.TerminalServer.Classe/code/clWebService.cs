/*
 * Fetches the stock balances of a product code as a DataTable with the columns idLoja, idProduto,
 * codProduto, descproduto, qSaldo and fant. TipoServidor chooses the source: a WebService proxy
 * that returns XML, a WCF client that exchanges compressed UTF-8 XML bytes, or otherwise a direct
 * DBCliente query. Both remote paths end in FormataEstoque, which turns each EstoqueLoja element
 * into one row. Results go through the inherited RetNumero and RetTexto. Null is returned both on
 * error and when there are no rows.
 */
using Newtonsoft.Json;
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.linq;
using CyveLix.Retaguarda.Code;
using System;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;

namespace TelriZo.TerminalServer.Classe.code
{
    public class clWebService : clPropriedades
    {
       
        #region [ Estoque Produto ]

        /// <summary>
        /// RetNumero and RetTexto are reset first, so a caller can tell the null returns apart:
        /// RetNumero 1 means an error, and RetNumero 0 with a null result means the product has no
        /// stock entries.
        /// </summary>
        public System.Data.DataTable Registro_RetornaProdutoEstoque(string xCodProduto, int xIdUsuario)
        {
            RetNumero = 0;
            RetTexto = String.Empty;

            try
            {
                int xRetNumero;
                string xRetTexto;
                System.Data.DataTable xRetorno;
                if (Configuracoes.CfgTerminal.TipoServidor == ConfigServer.TpServidor.WebService)
                {
                    var xSenha = Registro_SenhaWS(Configuracoes.CfgTerminal.CfgDominio, -1);
                    WsRetaguarda.Produto myWs = new WsRetaguarda.Produto();
                    myWs.URL = Configuracoes.CfgTerminal.CfgWsRetaguarda;
                    myWs.Token = "YOUR_WS_TOKEN";

                    var xRetXElemento = myWs.Registro_RetornarProdutoEstoque(Configuracoes.CfgTerminal.CfgDominio, 0, xCodProduto, xIdUsuario);

                    // The proxy's status is copied into the locals so that the shared xRetNumero
                    // check below handles all three branches alike.
                    xRetNumero = myWs.RetNumero;
                    xRetTexto = myWs.RetTexto;

                    xRetorno = FormataEstoque(xRetXElemento);
                }
                else if (Configuracoes.CfgTerminal.TipoServidor == ConfigServer.TpServidor.WCF)
                {
                    // Every phase of the WCF call is limited to 5 seconds, and message and buffer
                    // sizes are raised to Int32.MaxValue so large stock replies are not rejected.
                    // The system default web proxy is bypassed.
                    var basicHttpBinding = new BasicHttpBinding();
                    basicHttpBinding.SendTimeout = TimeSpan.FromSeconds(5);
                    basicHttpBinding.OpenTimeout = TimeSpan.FromSeconds(5);
                    basicHttpBinding.CloseTimeout = TimeSpan.FromSeconds(5);
                    basicHttpBinding.ReceiveTimeout = TimeSpan.FromSeconds(5);
                    basicHttpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                    basicHttpBinding.MaxBufferSize = Int32.MaxValue;
                    basicHttpBinding.UseDefaultWebProxy = false;
                    basicHttpBinding.ProxyAddress = null;
                    
                    var endpointAddress = new EndpointAddress(Configuracoes.CfgTerminal.CfgWsRetaguarda);
                    var wsClient = new wsSyncService.SyncServiceClient(basicHttpBinding, endpointAddress);
                    wsClient.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(5);

                    var xSenha2 = Registro_SenhaWS(Configuracoes.CfgTerminal.CfgDominio, -1);
                    var bXml = Registro_evXmlProdutoEstoque(xCodProduto);
                    // The request XML goes out compressed together with the password from
                    // Registro_SenhaWS, and the reply bytes come back compressed.
                    var xRetByte = wsClient.retProdutoEstoque(bXml, xSenha2, out xRetNumero, out xRetTexto);
                    xRetorno = Registro_retDtProdutoEstoque(xRetByte);
                }
                else
                {
                    // The local database path always sets xRetNumero to 0, so only the null and
                    // empty-table checks below can reject its result.
                    xRetorno = DBCliente.Registro_RetornaProdutoEstoque(xCodProduto);
                    xRetNumero = 0;
                    xRetTexto = "Coiso";

                }

                // The checks run in a fixed order: the service's error status first, then a null
                // table, then an empty one.
                if (xRetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = xRetTexto;
                    return null;
                }

                if (xRetorno == null)
                {
                    RetNumero = 1;
                    RetTexto = "Erro ao retornar o estoque do produto.";
                    return null;
                }
                if (xRetorno.Rows.Count <= 0)
                {
                    RetNumero = 0;
                    RetTexto = "Não existe lançamento de estoque para esse item.";
                    return null;
                }

                return xRetorno;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// The request is built by string concatenation. The only caller passes just the code, so
        /// IdProduto is always 0. For code "A1" the body is
        /// &lt;root&gt;&lt;Dominio&gt;…&lt;/Dominio&gt;&lt;IdLoja&gt;…&lt;/IdLoja&gt;&lt;IdProduto&gt;0&lt;/IdProduto&gt;&lt;CodProduto&gt;A1&lt;/CodProduto&gt;&lt;/root&gt;,
        /// which is then UTF-8 encoded and compressed.
        /// </summary>
        private byte[] Registro_evXmlProdutoEstoque(string xCodProduto, int idProduto = 0)
        {
            string sxml = "<root>";
            sxml += "<Dominio>" + Configuracoes.CfgTerminal.CfgDominio + "</Dominio>";
            sxml += String.Format("<IdLoja>{0}</IdLoja>", Configuracoes.CfgTerminal.CfgIdLoja);
            sxml += String.Format("<IdProduto>{0}</IdProduto>", idProduto);
            sxml += "<CodProduto>" + xCodProduto + "</CodProduto>";

            sxml += "</root>";

            return Zip.ComprimirArquivo(System.Text.Encoding.UTF8.GetBytes(sxml.ToString()));
        }

        private System.Data.DataTable Registro_retDtProdutoEstoque(byte[] xBytes)
        {
            // A null reply gives a null table, which the caller reports as RetNumero 1 with a
            // fixed error message.
            if (xBytes == null)
            {
                return null;
            }
            
            // This reverses the request encoding: the bytes are decompressed, decoded as UTF-8 and
            // parsed as XML.
            var xXml = System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(xBytes));
                
            return FormataEstoque(XElement.Parse(xXml));
            
        }

        /// <summary>
        /// A null element returns null. Otherwise only the direct children named EstoqueLoja are
        /// read, each becoming one row built from its attributes, so a root with no such children
        /// gives an empty table.
        /// </summary>
        private static System.Data.DataTable FormataEstoque(XElement xXMLParametros)
        {
            if (xXMLParametros != null)
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                dt.Columns.Add("idLoja", typeof(int));
                dt.Columns.Add("idProduto", typeof(int));
                dt.Columns.Add("codProduto", typeof(string));
                dt.Columns.Add("descproduto", typeof(string));
                dt.Columns.Add("qSaldo", typeof(decimal));
                dt.Columns.Add("fant", typeof(string));

                foreach (XElement eRow in xXMLParametros.Elements("EstoqueLoja"))
                {
                    // The product id tries pro_idProduto, then idProduto, then falls back to "0".
                    // A missing code or description becomes an empty string.
                    dt.Rows.Add(
                            (Converte.ToInt(eRow.Attributes("idLoja").FirstOrDefault().Value)),
                            (Converte.ToInt(eRow.Attributes("pro_idProduto").FirstOrDefault()?.Value ?? eRow.Attributes("idProduto").FirstOrDefault()?.Value ?? "0")),
                            (eRow.Attributes("pro_codProduto").FirstOrDefault() == null ? "" : eRow.Attributes("pro_codProduto").FirstOrDefault().Value),
                            (eRow.Attributes("pro_descProduto").FirstOrDefault() == null ? "" : eRow.Attributes("pro_descProduto").FirstOrDefault().Value),
                            (Converte.CDecimalAtributo((eRow.Attributes("qSaldo").FirstOrDefault()), 5)),
                            (Converte.ParseString(eRow.Attributes("fant").FirstOrDefault().Value))
                        );
                }

                return dt;
            }
            return null;
        }
        #endregion

    }
}
