/*
 * Wraps a remote service reached through the wsMaster.serviceMaster client. The nested Consultas
 * class runs queries and the nested Envios class sends records, and both inherit the endpoint,
 * timeout and password from WsMaster. Every public method follows the same path: make a fresh
 * client, copy Timeout and URL onto it, and build a small <xmlIntegracao> request by string
 * concatenation, with text values passed through EscaparXml. It then calls one service operation
 * with Password and two out parameters, and turns a non-null byte result into an XElement using
 * Zip.DescomprimirArquivo, UTF-8 decoding and XElement.Parse. The out values are copied to
 * RetNumero and RetTexto from clPropriedades, and errors raised inside each call's try block are
 * reported there instead of being thrown. Both constructors set the process-wide TLS protocols.
 */
using System;
using System.Xml.Linq;
using System.Net;
using TorleRix.Util;

namespace CyveLix.Master.Code
{
    /// <summary>
    /// Holds the settings shared by the nested Consultas and Envios classes. They derive from it,
    /// so their methods read timeout, URL and Password from the same instance, and each instance
    /// keeps its own copies.
    /// </summary>
    public class WsMaster : clPropriedades
    {

        #region "Propriedades"

        /// <summary>
        /// Copied onto each client's Timeout before its call. No method changes it, so every call
        /// made through one instance uses this value.
        /// </summary>
        private int timeout = 600000;
        /// <summary>
        /// Default endpoint. Each method reads URL when it builds its client, so a change made
        /// through URL applies only to calls made after it.
        /// </summary>
        private string url = "https://wsmaster.example/v004/serviceMaster.asmx";

        /// <summary>
        /// Sent as the second argument of every service operation in this file.
        /// </summary>
        private string Password
        {
            get
            {
                // The getter runs Criptografia.Criptografar again on each access, so each service
                // call computes the value anew instead of reading a stored one.
                return Criptografia.Criptografar("PLACEHOLDER_PASSWORD", "PLACEHOLDER_KEY");
            }
        }

        /// <summary>
        /// Public, so callers can point an instance at another endpoint; the value is not checked
        /// here.
        /// </summary>
        public string URL
        {
            get { return this.url; }
            set { this.url = value; }
        }
        #endregion

        /// <summary>
        /// Makes a text value fit to sit between tags in the hand-built requests.
        /// SecurityElement.Escape turns &amp;, &lt;, &gt;, quotes and apostrophes into entities, so
        /// "A&amp;B" becomes "A&amp;amp;B" and cannot break the element structure. A null input
        /// yields null, which concatenation treats as empty, giving an element such as
        /// &lt;CEP&gt;&lt;/CEP&gt;.
        /// </summary>
        private static string EscaparXml(string valor)
        {
            return System.Security.SecurityElement.Escape(valor);
        }

        /// <summary>
        /// Classe Consulta as informações no Master.
        /// </summary>
        public class Consultas : WsMaster
        {

            /// <summary>
            /// No AppStart do Aplicativo recomendamos chamar o sistema para sincronizar as informações dos Domínios.
            /// </summary>
            public Consultas()
            {
                // ServicePointManager.SecurityProtocol is static, so this applies to every
                // outgoing connection in the application domain, not just this instance. It runs
                // on each construction, so creating a Consultas or an Envios resets any protocol
                // choice made elsewhere to these three.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;            
            }

            /// <summary>
            /// Its integer value, not its name, is what Registro_Localizar_ChaveTerminal sends: PDV
            /// goes out as &lt;TpTerm&gt;4&lt;/TpTerm&gt;.
            /// </summary>
            public enum TpTerminal
            {
                PDV = 4,
            }

            #region "Geral"

            /// <summary>
            /// Queries by postal code. Unlike the other methods, its failure text leaves out the
            /// exception message, so RetTexto carries no detail of the cause.
            /// </summary>
            public XElement Registro_Localizar_CEP(string xCEP)
            {
                // A new client is made per call and never shared, so settings do not carry from
                // one call to another. Of all the methods, only Registro_Localizar_Dominios
                // disposes its client.
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                // Example: xCEP "12345" produces <xmlIntegracao><CEP>12345</CEP></xmlIntegracao>.
                var xml = "<xmlIntegracao><CEP>" + EscaparXml(xCEP) + "</CEP></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                // Everything that can fail after the request is built sits inside this try: the
                // network call, the payload handling and the parse.
                try
                {
                    // The operation returns a byte payload plus a status number and text through
                    // out parameters. The payload can be null while the status still carries the
                    // service's answer.
                    var resultado = ws.retConsultaCep(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    // A null payload skips parsing, so the method returns null while RetNumero and
                    // RetTexto still hold the service's status. Callers must read those to tell an
                    // empty answer from a failure.
                    if (resultado != null)
                    {
                        // The payload goes through Zip.DescomprimirArquivo, is read as UTF-8 and
                        // is parsed. If the result is not well-formed XML, XElement.Parse throws
                        // and control lands in the catch.
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));                        
                    }
                    // The status is stored only after parsing has succeeded. If the parse throws,
                    // the service's own status is lost and replaced by the catch's values. Each
                    // call overwrites both properties, so read them right after the call that set
                    // them.
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception)
                {
                    // Any exception, whether from the network, the payload handling or the parse,
                    // is reported as RetNumero 1 with a fixed text, and null is returned instead
                    // of rethrowing.
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService, Verificar conexão com a Internet.";
                    return null;
                }
            }

            /// <summary>
            /// Looks up a document number within the state in xUF. The state is sent as given, with
            /// no default or case change, unlike in the NCM methods.
            /// </summary>
            public XElement Registro_Localizar_Documento(string xDocumento, string xUF)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                // Reassigns the parameter with the result of Converte.ToAlphaNumericString, so the
                // value escaped and sent is that result rather than the raw input.
                xDocumento = Converte.ToAlphaNumericString(xDocumento);   

                var xml = "<xmlIntegracao><Documento>" + EscaparXml(xDocumento) + "</Documento><UF>" + EscaparXml(xUF) + "</UF></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;
                 
                try
                {
                    var resultado = ws.retConsultaDocumento(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    // Same failure contract as the other methods, but RetTexto appends the
                    // exception's Message, so the cause is kept in the text.
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            /// <summary>
            /// Returns text, not XML: the Assinatura child of the parsed reply. xCNPJSoftwareHouse
            /// defaults to empty, which sends an empty CNPJSoftwareHouse element.
            /// </summary>
            public string Registro_Asssinar_CNPJ(string xCNPJEmitente, string xCNPJSoftwareHouse="")
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                var xml = "<xmlIntegracao><CNPJEmitente>" + EscaparXml(xCNPJEmitente) + "</CNPJEmitente><CNPJSoftwareHouse>" + EscaparXml(xCNPJSoftwareHouse) + "</CNPJSoftwareHouse></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                try
                {
                    var resultado = ws.retAssinaturaACSAT(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;

                    // Starts empty, so a null payload returns an empty string just as a failure
                    // does. Only RetNumero tells the two apart.
                    var Assinatura = string.Empty;

                    // Assinatura is read only when a reply was parsed. Element returns null when
                    // the reply lacks that child, and that null is handed to CStringElement as it
                    // is.
                    if (root != null) {
                        Assinatura = root.Element("Assinatura").CStringElement();
                    }

                    return Assinatura;
                }
                catch (Exception er)
                {
                    // Any exception, including one raised while reading Assinatura, ends here with
                    // an empty string.
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return string.Empty;
                }
            }

            /// <summary>
            /// Searches towns by the name in xMun within xUF; both values are escaped and otherwise
            /// sent unchanged.
            /// </summary>
            public XElement Registro_Localizar_Municipio(string xMun, string xUF)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                var xml = "<xmlIntegracao><xMun>" + EscaparXml(xMun) + "</xMun><UF>" + EscaparXml(xUF) + "</UF></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                try
                {
                    var resultado = ws.retConsultaMunicipio(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
                
            }

            /// <summary>
            /// Searches NCM entries by code and description. xQtdeRegistros is sent as decimal
            /// text, so 20 becomes &lt;QtdeRegistros&gt;20&lt;/QtdeRegistros&gt;, and it is not
            /// range-checked here.
            /// </summary>
            public XElement Registro_Localizar_NCM(string xNCM, string xDescricao, int xQtdeRegistros, string xUf = "")
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                // A null, empty or blank state falls back to "SP", and the two NCM rate methods
                // below apply the same rule. For example, " " becomes "SP", and "rj" is sent as
                // "RJ" after ToUpper.
                if (string.IsNullOrWhiteSpace(xUf))
                    xUf = "SP";

                // If xNCM or xDescricao is null, its element goes out empty.
                var xml = "<xmlIntegracao><Codigo>" + EscaparXml(xNCM) + "</Codigo><Descricao>" + EscaparXml(xDescricao) + "</Descricao><QtdeRegistros>" + xQtdeRegistros.ToString() + "</QtdeRegistros><Uf>" + EscaparXml(xUf.ToUpper()) + "</Uf></xmlIntegracao>";

                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                try
                {
                    var resultado = ws.retConsultaNCM(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            /// <summary>
            /// Asks about NCM rates for a state, optionally at a reference moment. The request
            /// carries no NCM code, unlike Registro_Localizar_NCMAliquotas.
            /// </summary>
            public XElement Registro_Validar_NCM_NovasAliquotas(string xUf, DateTime? DhReferencia)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                if (string.IsNullOrWhiteSpace(xUf))
                    xUf = "SP";

                // DhReferencia is added only when it has a value; when it is null, the element is
                // left out entirely rather than sent empty. The value uses the pattern yyyy-MM-dd
                // HH:mm:ss with a 24-hour clock. No culture is passed, so the colons come from the
                // current culture's time separator.
                var xml = "<xmlIntegracao><Uf>" + EscaparXml(xUf.ToUpper()) + "</Uf>" + (DhReferencia.HasValue ? "<DhReferencia>" + DhReferencia.Value.ToString("yyyy-MM-dd HH:mm:ss") + "</DhReferencia>" : "") + "</xmlIntegracao>";

                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                try
                {
                    var resultado = ws.retValidaNovasAliquotasNCM(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            /// <summary>
            /// Builds the same request as Registro_Validar_NCM_NovasAliquotas plus a Codigo
            /// element, and sends it to a different operation.
            /// </summary>
            public XElement Registro_Localizar_NCMAliquotas(string xNCM, string xUf, DateTime? DhReferencia)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                if (string.IsNullOrWhiteSpace(xUf))
                    xUf = "SP";

                var xml = "<xmlIntegracao><Codigo>" + EscaparXml(xNCM) + "</Codigo><Uf>" + EscaparXml(xUf.ToUpper()) + "</Uf>" + (DhReferencia.HasValue ? "<DhReferencia>" + DhReferencia.Value.ToString("yyyy-MM-dd HH:mm:ss") + "</DhReferencia>" : "") + "</xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                try
                {
                    var resultado = ws.retConsultaAliquotasNCM(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            #endregion

            #region "Apps"

            /// <summary>
            /// Every filter defaults to an empty string, so a call with no arguments sends four
            /// empty elements.
            /// </summary>
            public XElement Registro_Localizar_Dominios(string xDominio = "", string xDatabase = "", string xServidor = "", string xPrioridade = "")
            {
                // The using block disposes the client even though the returns sit inside it,
                // whether the call returns a result or the catch returns null.
                using (var ws = new wsMaster.serviceMaster())
                {
                    ws.Timeout = this.timeout;
                    ws.Url = this.URL;

                    var xml = "<xmlIntegracao><Dominio>" + EscaparXml(xDominio) + "</Dominio><Database>" + EscaparXml(xDatabase) + "</Database><Servidor>" + EscaparXml(xServidor) + "</Servidor><Prioridade>" + EscaparXml(xPrioridade) + "</Prioridade></xmlIntegracao>";
                    int xRetNumero = 0;
                    string xRetTexto = string.Empty;

                    try
                    {
                        var resultado = ws.retListaDominios(xml, this.Password, out xRetNumero, out xRetTexto);
                        XElement root = null;
                        if (resultado != null)
                        {
                            root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                        }
                        base.RetNumero = xRetNumero;
                        base.RetTexto = xRetTexto;
                        return root;
                    }
                    catch (Exception er)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                        return null;
                    }

                }
            }

            /// <summary>
            /// The three flags become the ModulosSistema, DadosCliente and
            /// ConsiderarConsultaDocumento elements of the request.
            /// </summary>
            public XElement Registro_Localizar_Dominio(string xDominio, bool xModulos, bool xDadosCliente, bool xConsiderarConsultaDocumento)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                // Booleans are written with bool.ToString, so true goes out as "True" and false as
                // "False", capitalized.
                var xml = "<xmlIntegracao><Dominio>" + EscaparXml(xDominio) + "</Dominio><ModulosSistema>" + xModulos.ToString() + "</ModulosSistema><DadosCliente>" + xDadosCliente.ToString() + "</DadosCliente><ConsiderarConsultaDocumento>" + xConsiderarConsultaDocumento.ToString() + "</ConsiderarConsultaDocumento></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                try
                {
                    var resultado = ws.retConsultaDominio(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            public XElement Registro_Localizar_ChaveTerminal(WsMaster.Consultas.TpTerminal xTpTerm, string xChaveTerminal, string xChaveParametros, bool xCadastrarChave, bool xModulos, bool xDadosCliente)
            {
                // Here the client is built inside the try, so an exception while creating or
                // configuring it also becomes RetNumero 1 and a null return. In the other methods
                // such an exception reaches the caller.
                try
                {
                    var ws = new wsMaster.serviceMaster();

                    ws.Timeout = this.timeout;
                    ws.Url = this.URL;

                    // Example: TpTerminal.PDV with xCadastrarChave true gives <TpTerm>4</TpTerm>
                    // and <CadastrarChave>True</CadastrarChave>. The two key strings are escaped.
                    var xml = "<xmlIntegracao><TpTerm>" + ((int)xTpTerm).ToString() + "</TpTerm><ChaveTerminal>" + EscaparXml(xChaveTerminal) + "</ChaveTerminal><ChaveParametros>" + EscaparXml(xChaveParametros) + "</ChaveParametros><CadastrarChave>" + xCadastrarChave.ToString() + "</CadastrarChave><ModulosSistema>" + xModulos.ToString() + "</ModulosSistema><DadosCliente>" + xDadosCliente.ToString() + "</DadosCliente></xmlIntegracao>";
                    int xRetNumero = 0;
                    string xRetTexto = string.Empty;

                    var resultado = ws.retConsultaChaveTerminal(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            public XElement Registro_Localizar_DocumentosEmitidos(string xDominio)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                // nNF and tpNF are fixed at 0. Envios.Registro_Enviar_DocumentoEmitido calls the
                // same retConsultaDocEmitidos operation with caller-supplied numbers, so the two
                // requests differ only in these two values.
                var xml = "<xmlIntegracao><Dominio>" + EscaparXml(xDominio) + "</Dominio><nNF>0</nNF><tpNF>0</tpNF></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                try
                {
                    var resultado = ws.retConsultaDocEmitidos(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            public XElement Registro_Localizar_FaturaCobranca(int xIdFatura)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                // The id is an int written as decimal text, so it needs no escaping.
                var xml = "<xmlIntegracao><IdFatura>" + xIdFatura.ToString() + "</IdFatura></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;
                try
                {
                    var resultado = ws.retConsultaFaturaCobranca(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            public XElement Registro_Localizar_CodeMercadoPago(Guid? xIdCaixa)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                // A Guid? with no value gives an empty string from ToString, so null sends an
                // empty userGuid element. A set value is written as 32 hex digits with hyphens,
                // which contains no characters that need escaping.
                var xml = "<xmlIntegracao><userGuid>" + xIdCaixa.ToString() + "</userGuid></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;
                
                try
                {
                    var resultado = ws.retMercadoPagoTgCode(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            #region "Cobrança"

            /// <summary>
            /// Lists open invoices for a document number. Unlike Registro_Localizar_Documento, the
            /// number is escaped but not passed through Converte.ToAlphaNumericString first.
            /// </summary>
            public XElement Registro_Localizar_FaturasEmAberto(string xDocumento)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                var xml = "<xmlIntegracao><Documento>" + EscaparXml(xDocumento) + "</Documento></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                try
                {
                    var resultado = ws.retFaturasEmAberto(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            #endregion

            #endregion
        }

        /// <summary>
        /// Classe utilizada para enviar informações ao Master.
        /// </summary>
        public class Envios : WsMaster
        {

            /// <summary>
            /// No AppStart do Aplicativo, recomendamos enviar atualização de versão. Recomendamos que disponibilize um parâmetro com a chave de serviço do cliente para estabelecer prioridade de download do programa e recursos.
            /// </summary>
            public Envios()
            {
                // Same process-wide TLS assignment as in Consultas, so constructing either class
                // has this effect.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            }

            /// <summary>
            /// No Registro sempre que seja emitido uma notas fiscais varejo.
            /// </summary>
            public XElement Registro_Enviar_DocumentoEmitido(string xDominio, int xnNF, int xTpNF)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                // xnNF and xTpNF are written as decimal text. With both at 0, the request matches
                // the one Consultas.Registro_Localizar_DocumentosEmitidos builds for the same
                // domain.
                var xml = "<xmlIntegracao><Dominio>" + EscaparXml(xDominio) + "</Dominio><nNF>" + xnNF.ToString() + "</nNF><tpNF>" + xTpNF.ToString() + "</tpNF></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                try
                {
                    var resultado = ws.retConsultaDocEmitidos(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            #region "Cobrança"

            /// <summary>
            /// Sends an invoice through envFaturaCobranca, the only operation here whose name
            /// begins with env.
            /// </summary>
            public XElement Registro_Enviar_FaturaCobranca(int xIdSistema, DateTime xDVenc, string xInfBol, int xTpPag, decimal xVFinal)
            {
                var ws = new wsMaster.serviceMaster();

                ws.Timeout = this.timeout;
                ws.Url = this.URL;

                // xDVenc and xVFinal use ToString with no format or culture, so their text follows
                // the current culture. For example, 1234.5m is "1234.5" under the invariant
                // culture but "1234,5" under pt-BR, and the date's order and separators vary in
                // the same way. Only xInfBol is escaped.
                var xml = "<xmlIntegracao><IdSistema>" + xIdSistema.ToString() + "</IdSistema><DVenc>" + xDVenc.ToString() + "</DVenc><Informacao>" + EscaparXml(xInfBol) + "</Informacao><TpPag>" + xTpPag.ToString() + "</TpPag><Valor>" + xVFinal.ToString() + "</Valor></xmlIntegracao>";
                int xRetNumero = 0;
                string xRetTexto = string.Empty;

                try
                {
                    // The reply goes through the same payload handling as every other method, and
                    // RetNumero and RetTexto report the outcome.
                    var resultado = ws.envFaturaCobranca(xml, this.Password, out xRetNumero, out xRetTexto);
                    XElement root = null;
                    if (resultado != null)
                    {
                        root = XElement.Parse(System.Text.Encoding.UTF8.GetString(Zip.DescomprimirArquivo(resultado)));
                    }
                    base.RetNumero = xRetNumero;
                    base.RetTexto = xRetTexto;
                    return root;
                }
                catch (Exception er)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Erro ao Comunicar com o WebService. Detalhe: " + er.Message;
                    return null;
                }
            }

            #endregion 
        
        }


    }

}
