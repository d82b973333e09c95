/*
 * Sets up and drives a fuel station service around the shared static settings in clPosto. The
 * constructor fills those settings with defaults, CarregarXML overwrites them from an XML file,
 * and the start methods then read them. This means CarregarXML must run before the concentrator or
 * the send loop is started. Registro_ConfigurarConcentrador creates the concentrator and attaches
 * the handler that stores each received record. The other start methods open the concentrator
 * link, launch a five-second processing loop, or copy settings into clSincronizacao and start its
 * send loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using TorleRix.Util;
using TorsaNo.Classe;
namespace TorsaNo.Service.code
{
    public class Comunicacao : TorleRix.Util.clPropriedades
    {
        private string urlservice_padrao = "http://127.0.0.1:8844/posto/";
        private string portaserial_padrao = "COM1";
        private int baudrate_padrao = 9600;
        private string stringconexao_padrao = @"Data Source=(localdb)\MSSQLLOCALDAB;Integrated Security=true;Initial Catalog=dbtorsano;";
        private int tpComandoAbastecida_Padrao = 0;
        Thread ThreadRecebimentos;

        /// <summary>
        /// Defaults set here stay in effect for any field that CarregarXML cannot read.
        /// </summary>
        public Comunicacao()
        {
            clPosto.Concentrador = new ComunicacaoPosto();
            clPosto.UrlService = urlservice_padrao;
            clPosto.PortaSerial = portaserial_padrao;
            clPosto.BaudRate = baudrate_padrao;
            clPosto.StringConexao = stringconexao_padrao;
            clPosto.LogConcentrador = 0;
            clPosto.UrlWsLmc = string.Empty;
            clPosto.CasasDecimaisBomba = 2;
            clPosto.DominioLmc = string.Empty;
            clPosto.TpComandoAbastecida = tpComandoAbastecida_Padrao;
        }


        public void CarregarXML(string xArquivoXML)
        {
            try
            {
                // An empty path falls back to TorsaNoServer.xml in Funcoes.CurrentDirectory.
                if (string.IsNullOrEmpty(xArquivoXML))
                    xArquivoXML = Funcoes.CurrentDirectory + @"\TorsaNoServer.xml";

                // A missing file is created from the embedded resource and is then read like any
                // existing file, so a first run loads the template values.
                if (!File.Exists(xArquivoXML))
                {
                    FileStream xStream = File.Create(xArquivoXML);

                    var Assembly = System.Reflection.Assembly.GetExecutingAssembly();
                    var Resource = "TorsaNo.Service.arquivos.TorsaNoServer.xml";

                    Assembly.GetManifestResourceStream(Resource).CopyTo(xStream);
                    xStream.Close();
                }

                // Only the first row of the first table is read; further rows are ignored.
                var xDados = new System.Data.DataSet();
                xDados.ReadXml(xArquivoXML);

                // Each field has its own try with an empty catch, so a missing column or a failed
                // conversion keeps the value clPosto already had, and the remaining fields still
                // load.
                try { clPosto.UrlService = Converte.CString(xDados.Tables[0].Rows[0]["urlservices"]); } catch { }

                try { clPosto.TempoAtualizacao = Converte.CInt(xDados.Tables[0].Rows[0]["tempoatualizacao"]); } catch { }

                try { clPosto.UrlWsLmc = Converte.CString(xDados.Tables[0].Rows[0]["urllmc"]); } catch { }

                try { clPosto.CasasDecimaisBomba = Converte.CInt(xDados.Tables[0].Rows[0]["casasdecimaisbomba"]); } catch { }

                try { clPosto.DominioLmc = Converte.CString(xDados.Tables[0].Rows[0]["dominiolmc"]); } catch { }

                try { clPosto.BloqueioInicial = Converte.ToBoolean(Converte.CInt(xDados.Tables[0].Rows[0]["bloqueioinicial"])); } catch { }

                try { clPosto.StringConexao = Converte.CString(xDados.Tables[0].Rows[0]["stringconexao"]); } catch { }

                try { clPosto.TpComandoAbastecida = Converte.CInt(xDados.Tables[0].Rows[0]["tpcomandoabastecida"]); } catch { }

                try { clPosto.PortaSerial = Converte.CString(xDados.Tables[0].Rows[0]["serial"]); } catch { }

                try { clPosto.BaudRate = Converte.CInt(xDados.Tables[0].Rows[0]["baudrate"]); } catch { }

                try { clPosto.LogConcentrador = Converte.CInt(xDados.Tables[0].Rows[0]["logconcentrador"]); } catch { }

                try { clPosto.TimeoutComando = Converte.CInt(xDados.Tables[0].Rows[0]["timeout"]); } catch { }

                try { clPosto.TpComunicacao = Converte.CInt(xDados.Tables[0].Rows[0]["tpcomunicacao"]); } catch { }

                try { clPosto.SenhaConsumo = Converte.CGuid(xDados.Tables[0].Rows[0]["senhaconsumo"]); } catch { }

                try { clPosto.Chave = Converte.CGuid(xDados.Tables[0].Rows[0]["chave"]); } catch { }

                // Logging is on only when LogConcentrador is exactly 1; any other value, including
                // 2, turns it off.
                Log.HabilitarLog = clPosto.LogConcentrador == 1 ? true : false;

            }
            catch (Exception x)
            {
                // This is reached by failures outside the per-field blocks, such as creating the
                // file or ReadXml; every setting keeps its earlier value.
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, "CarregarXML" + x.Message, false);
            }
        }

        /// <summary>
        /// Deletes any existing file of that name in the temp folder first, so CreateNew does not
        /// fail. Returns the full path, or an empty string on any failure.
        /// </summary>
        public static string ExtrairResource(byte[] exeBytes, string arquivo)
        {
            try
            {
                String executavel = Path.Combine(Path.GetTempPath(), arquivo);
                if (File.Exists(executavel))
                    File.Delete(executavel);
                using (var s = new FileStream(executavel, System.IO.FileMode.CreateNew))
                {
                    s.Write(exeBytes, 0, exeBytes.Length);
                }
                return executavel;
            }
            catch { return string.Empty; }
        }

        public void Registro_ConfigurarConcentrador()
        {
            // Replaces the concentrator made in the constructor, so a handler attached to the
            // earlier object is not carried over.
            clPosto.Concentrador = new ComunicacaoPosto();
            clPosto.Concentrador.OnRetornoConcentrador += Concentrador_OnRetornoConcentrador;
        }

        /// <summary>
        /// Returns true only when the text is not blank and PostoOpAbast does not report RetNumero
        /// 1. Blank text, a reported error or an exception returns false, and the last two are
        /// logged.
        /// </summary>
        private bool Concentrador_OnRetornoConcentrador(string xArqRetorno)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(xArqRetorno))
                {
                    var xOpAbast = new BDPosto.PostoOpAbast();
                    xOpAbast.StringConexao = clPosto.StringConexao;
                    xOpAbast.ArqRetorno = xArqRetorno;
                    xOpAbast.Registro_Receber();
                    if (xOpAbast.RetNumero == 1)
                    {                        
                        Log.SalvarLogDia("Comunicação Concentrador", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + "(ERRO) RECEBER ABAST: " + xOpAbast.RetTexto);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                    return false;
            }
            catch (Exception x)
            {                
                Log.SalvarLogDia("Comunicação Concentrador", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + "(EXCEPTION) RECEBER ABAST: " + x.Message);
                return false;
            }
        }

        public void Registro_IniciarConcentrador()
        {
            // The initial value is always overwritten below. ToUpper makes the COM test
            // case-insensitive: TpComunicacao 0 with "com3" gives Serial, 0 with a name lacking
            // COM gives Rede, and any other TpComunicacao with "COM1" gives Serial_Companytec.
            var xTp = ComunicacaoPosto.TpComunicacao.Serial_Companytec;
            if (clPosto.TpComunicacao == 0)
                xTp = clPosto.PortaSerial.ToUpper().Contains("COM") ? ComunicacaoPosto.TpComunicacao.Serial : ComunicacaoPosto.TpComunicacao.Rede;
            else
                xTp = clPosto.PortaSerial.ToUpper().Contains("COM") ? ComunicacaoPosto.TpComunicacao.Serial_Companytec : ComunicacaoPosto.TpComunicacao.Rede_Companytec;

            clPosto.Concentrador.IniciarConexao(xTp);
            // The concentrator's result code and text are copied so the caller reads the outcome
            // from this object.
            RetNumero = clPosto.Concentrador.RetNumero;
            RetTexto = clPosto.Concentrador.RetTexto;
        }

        public void Registro_IniciarVerificacaoAbastecimento()
        {
            clPosto.Concentrador.IniciarVerificacaoAbastecimento();
        }

        public void Registro_ProcessarRecebimentos()
        {
            try
            {
                // Each call starts another processing loop; any exception while creating or
                // starting the thread is swallowed, leaving RetNumero unchanged.
                ThreadRecebimentos = new Thread(ProcessarRecebimentos);
                ThreadRecebimentos.Start();
            }
            catch { }
        }

        private void ProcessarRecebimentos()
        {
            Log.SalvarLogDia("ProcessamentoAbast", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + "INICIO DA THREAD DE PROCESSAMENTO DE ABASTECIMENTOS");

            try
            {
                // One PostoOpAbast is reused for every pass. The inner catch logs a failed pass
                // and the loop continues, and the five-second pause runs after failures too.
                var xOpAbast = new BDPosto.PostoOpAbast();
                xOpAbast.StringConexao = clPosto.StringConexao;
                while (true)
                {
                    try
                    {
                        xOpAbast.Registro_Processar();
                        Log.SalvarLogDia("ProcessamentoAbast", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + "RET PROCESSAMENTO: " + xOpAbast.RetTexto);
                    }
                    catch (Exception x)
                    {
                        Log.SalvarLogDia("ProcessamentoAbast", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + "(ERRO) CONSULTA THREAD: " + x.Message);
                    }
                    Thread.Sleep(5000);
                }
            }
            catch (Exception x)
            {
                // Reached only if the setup before the loop throws, since errors inside each pass
                // are caught inside the loop.
                Log.SalvarLogDia("ProcessamentoAbast", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + "(ERRO) THREAD FINALIZADA: " + x.Message);
            }
        }

        public void Registro_IniciarEnvioInformacoesRetaguarda()
        {
            // Values are copied at call time, so later changes to clPosto do not reach the send
            // loop unless this method runs again.
            TorsaNo.Classe.code.clSincronizacao.Chave = clPosto.Chave;
            TorsaNo.Classe.code.clSincronizacao.HabilitarLog = Converte.CBool(clPosto.LogConcentrador);
            TorsaNo.Classe.code.clSincronizacao.SenhaConsumo = clPosto.SenhaConsumo;
            // A blank URL or domain leaves clSincronizacao's own default in place.
            if (!string.IsNullOrEmpty(clPosto.UrlWsLmc))
                TorsaNo.Classe.code.clSincronizacao.WsEnvio = clPosto.UrlWsLmc;
            if (!string.IsNullOrEmpty(clPosto.DominioLmc))
                TorsaNo.Classe.code.clSincronizacao.DominioPadrao = clPosto.DominioLmc;
            TorsaNo.Classe.code.clSincronizacao.StringConexao = clPosto.StringConexao;
            // Each call starts another endless send loop.
            TorsaNo.Classe.code.clSincronizacao.Comunicacao.EnvioServidor();
        }
    }
}
