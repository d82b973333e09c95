/*
 * Validates a CFe XML element against an XSD embedded in the assembly and exposes this to COM.
 * ValidaArq serializes the element without formatting and asks retSchema for a schema set chosen
 * by operation type and the infCFe versaoDadosEnt attribute. AddXmlSchemaSet reads each schema
 * from the manifest resources. The validator's pipe-separated error text is then rewritten by
 * RetornaErroSAT into newline-led lines.
 */
namespace LorvaRix.v006
{
    using System;
    using System.IO;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using System.Reflection;
    using TorleRix.Util;
    using LorvaRix;

    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ProgId("LorvaRix.v006.Validacao")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Validacao
    {
        /// <summary>
        /// The aliases share values with Venda and Cancelamento, so they take the same switch
        /// branches in retSchema.
        /// </summary>
        public enum tpValidacao
        {
            Venda = 0,
            Cancelamento = 1,
            EnviarDadosVenda = Venda,
            CancelarUltimaVenda = Cancelamento
        }

        public static string RetornaErroSAT(string xErros)
        {
            // Empty pieces are dropped and each remaining piece gets a leading newline, so "a||b"
            // becomes "\na\nb" and an empty input returns an empty string.
            string[] erros = xErros.Split(new string[]
            {
                "|"
            }, StringSplitOptions.RemoveEmptyEntries);
            string retorno = string.Empty;
            for (int i = 0; i < erros.Length; i++)
            {
                string erro = erros[i];
                retorno = retorno + "\n" + erro;
            }
            return retorno;
        }

        public static bool ValidaArq(Validacao.tpValidacao xTp, XElement xArq, out string xRetErros)
        {
            // If infCFe or its versaoDadosEnt attribute is absent, the version passed on is null.
            bool valido = ZenlenexXml.ValidarArquivoXML(xArq.ToString(SaveOptions.DisableFormatting), Validacao.retSchema(xTp, xArq.Element("infCFe")?.Attribute("versaoDadosEnt")?.Value), out xRetErros);
            xRetErros = Validacao.RetornaErroSAT(xRetErros);
            return valido;
        }

        public static XmlSchemaSet retSchema(Validacao.tpValidacao xTp, string xVersao)
        {
            XmlSchemaSet result;
            try
            {
                string prefixoRecurso = "LorvaRix.v006.Schemas.";
                XmlSchemaSet xmlSchemaSet = new XmlSchemaSet();
                switch (xTp)
                {
                    case Validacao.tpValidacao.Venda:
                        // Any version other than "0.06" or "0.07", null included, leaves the set
                        // with no schema added.
                        switch (xVersao)
                        {
                            case "0.06":
                                Validacao.AddXmlSchemaSet(prefixoRecurso + "CFeRecebido.xsd", xmlSchemaSet);
                                break;
                            case "0.07":
                                Validacao.AddXmlSchemaSet(prefixoRecurso + "CFeRecebido_7.xsd", xmlSchemaSet);
                                break;
                        }
                        break;
                    case Validacao.tpValidacao.Cancelamento:
                        // Cancellation ignores the version and always uses the version-7 schema.
                        Validacao.AddXmlSchemaSet(prefixoRecurso + "CancRecebido_7.xsd", xmlSchemaSet);
                        break;
                }
                result = xmlSchemaSet;
            }
            catch
            {
                result = null;
            }
            return result;
        }

        public static void AddXmlSchemaSet(string xSchema, XmlSchemaSet xXmlSet)
        {
            // The name must match the embedded resource exactly; a missing resource makes the
            // stream null and the constructor throw, which retSchema turns into a null result.
            StreamReader streamReader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(xSchema));
            xXmlSet.Add(XmlSchema.Read(streamReader, null));
            streamReader.Close();
        }
    }
}
