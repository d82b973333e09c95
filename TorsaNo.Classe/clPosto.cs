using System;
using System.Linq;
using System.Xml.Linq;
using TorsaNo.Classe.linq;

namespace TorsaNo.Classe
{
    /// <summary>
    /// Settings of the station server, filled by the service from TorsaNoServer.xml, and the
    /// controller link shared by the WCF operations.
    /// </summary>
    public static class clPosto
    {
        public static ComunicacaoPosto Concentrador { get; set; }
        public static string UrlService { get; set; }
        /// <summary>
        /// Serial port of the controller, or its IP address on a network link.
        /// </summary>
        public static string PortaSerial { get; set; }
        /// <summary>
        /// Baud rate of the serial link, or the TCP port on a network link.
        /// </summary>
        public static int BaudRate { get; set; }
        public static string StringConexao { get; set; }
        /// <summary>
        /// Milliseconds waited before each command to the controller.
        /// </summary>
        public static int TempoAtualizacao { get; set; } = 500;
        /// <summary>
        /// Milliseconds waited for the controller's reply.
        /// </summary>
        public static int TimeoutComando { get; set; } = 5000;
        public static int TpComandoAbastecida { get; set; }
        public static int TpComunicacao { get; set; }
        public static int CasasDecimaisBomba { get; set; } = 2;
        public static int LogConcentrador { get; set; }
        public static bool BloqueioInicial { get; set; }
        public static string UrlWsLmc { get; set; }
        public static string DominioLmc { get; set; }
        public static Guid? SenhaConsumo { get; set; }
        public static Guid? Chave { get; set; }

        /// <summary>
        /// Last nozzle price table received, kept in the user settings so that only newer
        /// revisions are queued after a restart.
        /// </summary>
        public static XElement XmlAtuBicos
        {
            get { return XElement.Parse(Properties.Settings.Default.xmlAtuBicos); }
            set
            {
                Properties.Settings.Default.xmlAtuBicos = value.ToString(SaveOptions.DisableFormatting);
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Checks that the database in StringConexao answers and returns its structure version
        /// (config_versao) in xRetorno, or the failure.
        /// </summary>
        public static bool Registro_VerificarDatabase(ref string xRetorno)
        {
            try
            {
                using (dbsaurusDataContext DB = new dbsaurusDataContext(StringConexao))
                {
                    var versao = DB.config_versao.OrderByDescending(v => v.cfg_versao).FirstOrDefault();
                    xRetorno = versao == null ? "Banco de dados sem versão registrada" : "Versão do banco de dados: " + versao.cfg_versao.ToString();
                    return true;
                }
            }
            catch (Exception ex)
            {
                xRetorno = ex.Message;
                return false;
            }
        }
    }
}
