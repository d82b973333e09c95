/*
 * Reads and writes the PDV database through a LINQ-to-SQL data context. It stores and loads master
 * register values keyed by TpRegMaster codes, applies store, module and register setup from
 * embedded XML resources, and runs migration, cleanup, resend and backup-status procedures. Most
 * methods first reset the inherited RetNumero and RetTexto, then open a fresh context from
 * StringConexao and call one stored procedure. The procedure reports back through a ref message
 * and a ref numeric flag, and a flag of 0 becomes RetNumero 1 with the message in RetTexto.
 * Callers must read RetNumero and RetTexto right after each call, because the next call overwrites
 * them.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Data.Linq;
using TorleRix.Util;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    public class clPDV : clPropriedades
    {
        /// <summary>
        /// Each value is the numeric code sent to sp_tbCaixaMaster or matched against cai_cod, so
        /// renumbering a member makes it address a different stored row.
        /// </summary>
        public enum TpRegMaster
        {
            ChavePublica = 100,
            ChavePrivada = 101,
            Dominio = 102,
            Modulos = 103,
            WsEnvio = 144,
            WsRecebimento = 145,
            WsTerminalServer = 107,
            WsRetaguarda = 146,
            WsPosto = 111,
            TokenWsEnvio = 244,
            TokenWsRecebimento = 245,
            TokenWsRetaguarda = 246,
            DataReferencia = 106,
            NroSessaoSAT = 108,
            UltimaLimpeza = 110,
            RelatorioCaixa = 115,
            RelatorioCaixaF7 = 116,
            Chave = 120,
            SenhaChamada = 121,
            Contingencia = 130,
            TpAtivacao = 151,
            TpServidor = 152,
            TpTela = 153,
            DtIgnorarContingenciaTecnico = 160,
            DtIgnorarContingenciaDev = 161,
            DtMaxAtualizacaoNCM = 170,
            SalaoTerminal = 171,
            ProdFavoritos = 172,

            MigracaoFatos = 998,
            XmlConversao = 999
        }

        /// <summary>
        /// Holds the loaded row's cai_idConfig, but the cleanup methods also overwrite it with
        /// their procedure's numeric result.
        /// </summary>
        int idconfig;
        public Int32 IdConfig
        {
            get { return this.idconfig.CInt(); }
            set { this.idconfig = value.CInt(); }
        }

        /// <summary>
        /// Filled either from a loaded row's cai_cod or from the number returned by
        /// Registro_SalvarMaster.
        /// </summary>
        int cod;
        public Int32 Cod
        {
            get { return this.cod.CInt(); }
            set { this.cod = value.CInt(); }
        }

        string vconfig;
        public String VConfig
        {
            get { return this.vconfig.CString(); }
            set { this.vconfig = value.CString(); }
        }

        DateTime dupdate;
        public DateTime DUpdate
        {
            get { return this.dupdate.CDate(false); }
            set { this.dupdate = value.CDate(false); }
        }

        public static int IdSistema { get { return 1; } }
        public static string DbRecepcoes { get { return "dbsaurus_recepcoes"; } }
        public static string DbStatus { get { return "dbsaurus_status"; } }

        public static int IdSistemaRecepcoes { get { return 17; } }
        public static int VersaoDatabaseRecepcoes { get { return 40100001; } }
        /// <summary>
        /// Packs the assembly version into one integer by string concatenation.
        /// </summary>
        public static int VersaoDatabase
        {
            get
            {
                System.Version versionInfo = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return (versionInfo.Major.ToString("0") + versionInfo.Minor.ToString("00") + versionInfo.Build.ToString("00") + versionInfo.Revision.ToString("000")).CInt();
            }
        }

        /// <summary>
        /// Upserts the master value for one code via sp_tbCaixaMaster; unlike several other methods
        /// it also converts non-SQL exceptions into RetNumero 1.
        /// </summary>
        public void Registro_SalvarMaster(TpRegMaster xRegistro, string xValor)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());

            try
            {
                string msg = string.Empty;
                int? numero = null;
                contexto.sp_tbCaixaMaster((int)xRegistro, xValor, ref msg, ref numero);
                this.RetTexto = msg;
                // A null numero compares unequal to 0 in C#, so only an explicit 0 from the
                // procedure marks failure.
                if (numero == 0) { this.RetNumero = 1; }
                this.Cod = numero.CInt();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
            catch (System.Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, true);
            }
        }

        /// <summary>
        /// Loads the first tbCaixaMaster row whose cai_cod equals the code into the four
        /// properties. Only SqlException is caught, so any other exception reaches the caller.
        /// </summary>
        public void Registro_LocalizarCod(TpRegMaster xRegistro)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());

            try
            {
                tbCaixaMaster _tb = contexto.tbCaixaMaster.Where(tb => tb.cai_cod == (int)xRegistro).FirstOrDefault();
                // On a missing row the properties keep whatever values they held before, so
                // callers must check RetNumero before using them.
                if (_tb == null)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }
                this.IdConfig = _tb.cai_idConfig.CInt();
                this.Cod = _tb.cai_cod.CInt();
                this.VConfig = _tb.cai_vConfig.CString();
                this.DUpdate = _tb.sys_dUpdate.CDate(false);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
        }

        /// <summary>
        /// Runs four steps in order: store config, modules, optional initial setup, then register
        /// config. Only the initial setup is outside an inner try.
        /// </summary>
        public void Registro_ConfigInicial(bool xConfigInicial)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());
            // Zero removes the command timeout, so long-running setup procedures are never cut off
            // by the client.
            contexto.CommandTimeout = 0;

            try
            {
                string msg;
                int? numero;
                XElement _configCaixa = null;
                XElement _configLoja = null;
                XElement _modulosFit = null;

                try
                {
                    msg = string.Empty; numero = null;
                    // A parse failure or procedure error here is swallowed by the empty catch and
                    // leaves no trace in RetNumero or RetTexto.
                    _configLoja = XElement.Parse(JalviVan.Fit.Classe.Properties.Resources.configlojapdv.CString());
                    contexto.config_atualizarConfigLojasPdv(_configLoja, ref msg, ref numero);
                }
                catch { }


                try
                {
                    msg = string.Empty; numero = null;
                    _modulosFit = XElement.Parse(JalviVan.Fit.Classe.Properties.Resources.modulospdv.CString());
                    contexto.config_atualizarModulosPdv(_modulosFit, ref msg, ref numero);
                }
                catch { }

                // msg and numero are reset before every step, so only the last step's outcome is
                // reported, unless the initial setup failed.
                msg = string.Empty; numero = null;
                if (xConfigInicial)
                {
                    // A SqlException from config_inicial escapes to the outer catch, which skips
                    // the register config step entirely.
                    contexto.config_inicial(ref msg, ref numero);
                    if (numero == 0) { this.RetNumero = 1; this.RetTexto = msg; }
                }

                try
                {
                    // If the register resource fails to parse or its procedure throws, msg stays
                    // empty and numero stays null. The method then returns RetNumero 0 with an
                    // empty RetTexto, even when the store or module steps failed.
                    msg = string.Empty; numero = null;
                    _configCaixa = XElement.Parse(JalviVan.Fit.Classe.Properties.Resources.configcaixapdv.CString());
                    contexto.config_atualizarConfigCaixasPdv(_configCaixa, ref msg, ref numero);
                }
                catch { }

                // When config_inicial already failed, its message is kept; otherwise the register
                // step's message and flag decide the result.
                if (this.RetNumero == 0)
                {
                    this.RetTexto = msg;
                    if (numero == 0) { this.RetNumero = 1; }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
        }

        /// <summary>
        /// Passes xAnoMes unchanged to config_migrarStatus and reports its message and flag.
        /// </summary>
        public void Registro_AtualizarStatus(int xAnoMes)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());
            contexto.CommandTimeout = 0;

            try
            {
                string msg; int? numero;
                msg = string.Empty; numero = null;
                contexto.config_migrarStatus(xAnoMes, ref msg, ref numero);
                this.RetTexto = msg;
                if (numero == 0) { this.RetNumero = 1; }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
        }

        /// <summary>
        /// Same pattern as Registro_AtualizarStatus, but runs config_migrarRecepcoes.
        /// </summary>
        public void Registro_AtualizarRecepcoes(int xAnoMes)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());
            contexto.CommandTimeout = 0;

            try
            {
                string msg; int? numero;
                msg = string.Empty; numero = null;
                contexto.config_migrarRecepcoes(xAnoMes, ref msg, ref numero);
                this.RetTexto = msg;
                if (numero == 0) { this.RetNumero = 1; }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
        }

        /// <summary>
        /// Migrates pending fact rows for one table type via config_migrarFato, which reports the
        /// remaining count by ref. Success always leaves RetNumero 0 because this procedure returns
        /// no flag.
        /// </summary>
        public int Registro_AtualizarFatos(int xTpTabela, int xTop)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            int? count = 0;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());
            contexto.CommandTimeout = 0;

            try
            {
                // The procedure takes xTop before xTpTabela, the reverse of this method's
                // parameter order.
                contexto.config_migrarFato(xTop, xTpTabela, ref count);

                // A count of 15 gives "15 registros Pendentes"; a null count concatenates as an
                // empty string.
                this.RetTexto = count + " registros Pendentes";
                this.RetNumero = 0;

                return count.ToInt();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);

                // Returns count as it stands when the procedure fails, which is the initial 0
                // unless it had already been changed.
                return count.ToInt();
            }
        }

        /// <summary>
        /// Reads fn_retProdutosCodigoLetra without touching RetNumero or RetTexto; every exception
        /// becomes null, so null can mean either no value or a failure.
        /// </summary>
        public int? Registro_ProdutosCodigoLetras()
        {
            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());

            try
            {
                var _codigoLetras = contexto.fn_retProdutosCodigoLetra();

                if (!_codigoLetras.HasValue) { return null; }

                return _codigoLetras;
            }
            catch (System.Data.SqlClient.SqlException)
            {
                return null;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Cleans the database with config_limparDados, passing the three embedded XML models as
        /// templates, and hands back the procedure's movement XML through xRetMovs.
        /// </summary>
        public void Registro_LimpezaBancoDados(bool xLimparCadastro, bool xForcarRecebimento, bool xExecutarSincronizacao, int xQtdDiasLimpezaMov, out XElement xRetMovs)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            xRetMovs = null;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());
            contexto.CommandTimeout = 0;

            try
            {
                string msg; int? numero;
                msg = string.Empty; numero = null;
                // These parses sit under a catch for SqlException only, so malformed resource XML
                // propagates to the caller.
                XElement _modelocaixa = XElement.Parse(JalviVan.Fit.Classe.Properties.Resources.configcaixapdv);
                XElement _modelolojapdv = XElement.Parse(JalviVan.Fit.Classe.Properties.Resources.configlojapdv);
                XElement _modelomodulos = XElement.Parse(JalviVan.Fit.Classe.Properties.Resources.modulospdv);

                contexto.config_limparDados(xLimparCadastro, xForcarRecebimento, xQtdDiasLimpezaMov, false, xExecutarSincronizacao, _modelocaixa, _modelolojapdv, _modelomodulos, ref xRetMovs, ref msg, ref numero);
                this.RetTexto = msg;
                if (numero == 0) { this.RetNumero = 1; }
                // IdConfig receives the procedure's result number, replacing any loaded
                // configuration id.
                this.IdConfig = numero.CInt();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
        }

        /// <summary>
        /// Forced cleanup variant that keeps xDias days of sales; the request is refused before any
        /// database call when the period is too short.
        /// </summary>
        public void Registro_ForcarLimpezaBancoDados(int xDias, out XElement xRetMovs)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            xRetMovs = null;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());
            contexto.CommandTimeout = 0;

            // Seven days is accepted and six is rejected; on rejection xRetMovs stays null.
            if(xDias < 7)
            {
                this.RetNumero = 1;
                this.RetTexto = "O Período mínimo de Backup de Vendas é de 07 Dias";
                return;
            }

            try
            {
                string msg; int? numero;
                msg = string.Empty; numero = null;
                XElement _modelocaixa = XElement.Parse(JalviVan.Fit.Classe.Properties.Resources.configcaixapdv);
                XElement _modelolojapdv = XElement.Parse(JalviVan.Fit.Classe.Properties.Resources.configlojapdv);
                XElement _modelomodulos = XElement.Parse(JalviVan.Fit.Classe.Properties.Resources.modulospdv);

                // Fixed flags: no register wipe, no forced receipt, no synchronization, and the
                // fourth flag set to true, which distinguishes this call from the regular cleanup.
                contexto.config_limparDados(false, false, xDias, true, false, _modelocaixa, _modelolojapdv, _modelomodulos, ref xRetMovs, ref msg, ref numero);
                this.RetTexto = msg;
                if (numero == 0) { this.RetNumero = 1; }
                this.IdConfig = numero.CInt();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
        }

        /// <summary>
        /// Runs config_limparDadosFit with no parameters and stores its result number in IdConfig.
        /// </summary>
        public void Registro_LimpezaBancoDadosFit()
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());
            contexto.CommandTimeout = 0;

            try
            {
                string msg; int? numero;
                msg = string.Empty; numero = null;
                contexto.config_limparDadosFit(ref msg, ref numero);
                this.RetTexto = msg;
                if (numero == 0) { this.RetNumero = 1; }
                this.IdConfig = numero.CInt();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
        }

        /// <summary>
        /// Asks sp_reenviarServidor to resend data from xDtInicio, passing a null date through
        /// unchanged. Non-SQL exceptions are also mapped to RetNumero 1.
        /// </summary>
        public void Registro_ReenviarServidor(DateTime? xDtInicio)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());
            contexto.CommandTimeout = 0;

            try
            {
                string msg; int? numero;

                msg = string.Empty; numero = null;
                contexto.sp_reenviarServidor(xDtInicio, ref msg, ref numero);

                this.RetTexto = msg;
                if (numero == 0) { this.RetNumero = 1; }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
            catch (System.Exception ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, true);
            }
        }

        /// <summary>
        /// Asks config_retornaBackupPendente whether a backup is pending for the named status
        /// database. The ref arguments are ordered number, message, flag, unlike the other
        /// procedures.
        /// </summary>
        public bool Registro_RetornarBackupPendenteStatus(string xDbNameStatus)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());
            contexto.CommandTimeout = 0;

            try
            {
                string msg; int? numero;
                msg = string.Empty; numero = null;
                // Starts as false so that a procedure that leaves the flag untouched still yields
                // a defined answer.
                bool? xBackupPendente = false;
                contexto.config_retornaBackupPendente(xDbNameStatus, ref numero, ref msg, ref xBackupPendente);

                this.RetTexto = msg;
                if (numero == 0)
                {
                    this.RetNumero = 1;
                }

                return xBackupPendente.ToBoolean();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                // A SQL failure also returns false, so callers must check RetNumero to tell "no
                // backup pending" from "query failed".
                return false;
            }
        }

        /// <summary>
        /// Records the backup location for the named status database via
        /// config_atualizarBackupPendente, reporting its message and flag the same way.
        /// </summary>
        public void Registro_AtualizarBackupPendenteStatus(string xDbNameStatus, string xLocalBackup)
        {
            this.RetNumero = 0;
            this.RetTexto = string.Empty;

            dbPDVDataContext contexto = new dbPDVDataContext(this.StringConexao.ToString());
            contexto.CommandTimeout = 0;

            try
            {
                string msg; int? numero;
                msg = string.Empty; numero = null;
                contexto.config_atualizarBackupPendente(xDbNameStatus, xLocalBackup, ref numero, ref msg);
                this.RetTexto = msg;
                if (numero == 0)
                {
                    this.RetNumero = 1;
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                this.RetNumero = 1;
                this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
            }
        }

    }
}
