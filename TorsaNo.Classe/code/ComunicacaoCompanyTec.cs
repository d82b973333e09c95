/*
 * Drives a fuel concentrator through the native companytec.dll. Iniciar_Conexao opens a serial
 * port or a socket, depending on the configured name, and records the outcome in conexaoAtiva;
 * Fechar_Conexao later reads that flag to close the same kind of link. Each query and command
 * method follows the same steps: it resets the inherited RetNumero and RetTexto to 0 and empty,
 * waits tempocomando milliseconds, and calls one DLL export. When nomeLog is set, it also writes
 * an ENV line before the call and a RET line after it to a daily CSV log. Exceptions from the DLL
 * calls are caught and reported as RetNumero 1 with a message in RetTexto.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using TorleRix.Util;

namespace TorsaNo.Classe.code
{
    public class ComunicacaoCompanyTec : ComunicacaoConcentrador
    {
        #region Declaração Local

        /// <summary>
        /// Set only by Iniciar_Conexao from the open result, and cleared by Fechar_Conexao or a
        /// failed open. It also decides whether Fechar_Conexao calls a close function at all.
        /// </summary>
        private bool conexaoAtiva = false;
        /// <summary>
        /// Never reassigned after construction, so PortaCOM gives the same answer at open and at
        /// close time. This keeps the close call matched to the open call.
        /// </summary>
        private string nomePorta = "COM1";

        /// <summary>
        /// True when the name contains COM in any letter case, e.g. "COM1" or "com4"; any other
        /// name selects the socket functions. A null name makes ToUpper throw, which
        /// Iniciar_Conexao's inner catch reports as a connection error.
        /// </summary>
        private bool PortaCOM
        {
            get
            {
                if (nomePorta.ToUpper().Contains("COM"))
                    return true;
                else
                    return false;
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Only stores settings; no connection is made until Iniciar_Conexao runs.
        /// xCasasDecimaisBomba sets how many decimals EnviaAlteracaoPreco formats into a price.
        /// </summary>
        public ComunicacaoCompanyTec(int xTempoComando, int xTempoTimeout, string xNomePorta, string xNomeLog, int xCasasDecimaisBomba)
        {
            this.tempocomando = xTempoComando;
            this.tempotimeout = xTempoTimeout;
            this.nomePorta = xNomePorta;
            this.nomeLog = xNomeLog;
            this.casasdecimaisbomba = xCasasDecimaisBomba;
        }

        #endregion
	
        #region Companytec - Dll Import

	/// <summary>
	/// P/Invoke bindings. String arguments are marshalled as ANSI by default. Callers compare
	/// UInt32 results with 1 to decide success, and read IntPtr results as native ANSI strings
	/// through Marshal.PtrToStringAnsi.
	/// </summary>
	private static class Companytec_C
	{
		[DllImport("companytec.dll")]
		public static extern UInt32 C_OpenSerial(UInt32 np);   // ex:companytec.C_OpenSerial(0);
		[DllImport("companytec.dll")]
		public static extern UInt32 C_OpenSocket(String ip); // ex:companytec.C_OpenSocket("192.168.0.1");
		[DllImport("companytec.dll")]
		public static extern UInt32 C_CloseSerial(); // ex:companytec.C_CloseSerial();
		[DllImport("companytec.dll")]
		public static extern UInt32 C_CloseSocket(); // ex:companytec.C_CloseSocket();
		[DllImport("companytec.dll")]
		public static extern IntPtr C_GetSalePAF(); // ex:companytec.C_GetSalePAF();
		[DllImport("companytec.dll")]
		public static extern void C_NextSale(); // ex:companytec.C_NextSale();
		[DllImport("companytec.dll")]
		public static extern IntPtr C_readState(); // ex:companytec.C_readState();
		[DllImport("companytec.dll")]
		public static extern UInt32 C_AutoPump(String bico); // ex:companytec.C_AutoPump("1");
		[DllImport("companytec.dll")]
		public static extern UInt32 C_BlockPump(String bico); // ex:companytec.C_BlockPump("1");
		[DllImport("companytec.dll")]
		public static extern UInt32 C_FreePump(String bico);  //ex:companytec.C_FreePump("1");
		[DllImport("companytec.dll")]
		public static extern IntPtr C_StopPump(String bico); // ex:companytec.C_StopPump("1");
		[DllImport("companytec.dll")]
		public static extern UInt32 C_PresetPump(String bico, String cash); //ex:companytec.C_PresetPump ("1","000549");
		[DllImport("companytec.dll")]
		public static extern UInt32 C_SetPrice(String bico, String preco); // ex:companytec.C_SetPrice("1","3,439");
		[DllImport("companytec.dll")]
		public static extern UInt32 C_ReadTotalsCash(String bico); //ex:companytec.C_ReadTotalsCash ("1");
		[DllImport("companytec.dll")]
		public static extern IntPtr C_ReadTotalsVolume(String bico); // ex:companytec.C_ReadTotalsVolume("1");
		[DllImport("companytec.dll")]
		public static extern IntPtr C_Visualize();  // ex:companytec.C_Visualize ();
		[DllImport("companytec.dll")]
		public static extern IntPtr C_GetClock(); // ex:companytec.C_GetClock();
		[DllImport("companytec.dll")]
		public static extern UInt32 C_SetClock(String par);
		[DllImport("companytec.dll")]
		public static extern IntPtr C_SendReceiveText(String comando); // ex: companytec.C_SendReceiveText ("Teste (abc123)"); 
	}
	#endregion	
	
	#region Métodos

        /// <summary>
        /// Reports the flag kept by Iniciar_Conexao and Fechar_Conexao; it does not query the DLL.
        /// </summary>
        public override bool ConexaoAtiva()
        {
            return conexaoAtiva;
        }

        /// <summary>
        /// Returns the raw text from C_readState without parsing it. PtrToStringAnsi gives null for
        /// a zero pointer, and this method does not replace null or empty with "(0)" as the other
        /// queries do, so callers can receive null. On an exception it returns an empty string with
        /// RetNumero 1.
        /// </summary>
        public override string AtualizarStatusCanais()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            string retorno = string.Empty;

            try
            {
                System.Threading.Thread.Sleep(this.tempocomando);

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "ENV;RET_STATUS;");

                retorno = Marshal.PtrToStringAnsi(Companytec_C.C_readState());

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;" + retorno + ";");

                return retorno;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;ERROR_STATUS;" + ex.Message);

                RetNumero = 1;
                RetTexto = "Erro(ConsultaStatus) : " + ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the current sale record from C_GetSalePAF as text. A null or empty reply becomes
        /// "(0)", so the success path always yields a non-empty string, while an exception yields
        /// an empty string.
        /// </summary>
        public override string ConsultaAbastecimento()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            string retorno = string.Empty;

            try
            {
                System.Threading.Thread.Sleep(this.tempocomando);

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "ENV;RET_ABAST;");

                retorno = Marshal.PtrToStringAnsi(Companytec_C.C_GetSalePAF());

                if (string.IsNullOrEmpty(retorno))
                    retorno = "(0)";

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;" + retorno + ";");

                return retorno;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;ERROR_ABAST;" + ex.Message);

                RetNumero = 1;
                RetTexto = "Erro(ConsultaAbastecimento) : " + ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the volume totals text for one nozzle; xBico goes to the DLL unchanged (e.g.
        /// "1"). Null or empty replies become "(0)", as in ConsultaAbastecimento.
        /// </summary>
        public override string ConsultaEncerrante(string xBico)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            string retorno = string.Empty;

            try
            {
                System.Threading.Thread.Sleep(this.tempocomando);

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "ENV;RET_ABAST;");

                retorno = Marshal.PtrToStringAnsi(Companytec_C.C_ReadTotalsVolume(xBico));

                if (string.IsNullOrEmpty(retorno))
                    retorno = "(0)";

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;" + retorno + ";");

                return retorno;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;ERROR_ABAST;" + ex.Message);

                RetNumero = 1;
                RetTexto = "Erro(ConsultaAbastecimento) : " + ex.Message;
                return string.Empty;
            }
        }
        public override bool EnviaAlteracaoPreco(string xBico, decimal xPreco)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                System.Threading.Thread.Sleep(this.tempocomando);

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "ENV;ENV_PRECO;");

                // Formats the price with casasdecimaisbomba fixed decimals in the current culture,
                // then removes commas. With 3 decimals and a comma-decimal culture, 3.439 becomes
                // "3,439" and then "3439"; under a dot-decimal culture the dot stays, giving
                // "3.439".
                uint envio = Companytec_C.C_SetPrice(xBico, xPreco.ToString("F" + this.casasdecimaisbomba.ToString()).Replace(",", ""));

                if (envio == 1)
                {
                    RetNumero = 0;
                    RetTexto = "Preço Atualizado com Sucesso";

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;SUCCESS_PRECO;");
                }
                else
                {
                    RetNumero = 1;
                    RetTexto = "Falha ao atualizar o Preço";

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;ERROR_PRECO;");
                }

                return envio == 1;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;ERROR_PRECO;" + ex.Message);

                RetNumero = 1;
                RetTexto = "Erro(ConsultaAbastecimento) : " + ex.Message;
                return false;
            }
        }
        public override bool EnviaModoOperacao(string xBico, string xModoOperacao)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                System.Threading.Thread.Sleep(this.tempocomando);

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "ENV;ENV_OPERACAO_" + xModoOperacao + ";");

                uint envio = 0;

                // Case-sensitive mapping: "A" calls C_AutoPump and "L" calls C_FreePump. Any other
                // value calls C_BlockPump, including "a" and null, since a null string falls to
                // default. The method returns true only when the chosen call returns 1.
                switch (xModoOperacao)
                {
                    case "A":
                        envio = Companytec_C.C_AutoPump(xBico);
                        break;
                    case "L":
                        envio = Companytec_C.C_FreePump(xBico);
                        break;
                    default:
                        envio = Companytec_C.C_BlockPump(xBico);
                        break;
                }

                if (envio == 1)
                {
                    RetNumero = 0;
                    RetTexto = "Modo de Operação enviado com Sucesso";

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;SUCCESS_MODO;");
                }
                else
                {
                    RetNumero = 1;
                    RetTexto = "Falha ao enviar o Modo de Operação";

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;ERROR_MODO;");
                }

                return envio == 1;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;ERROR_MODO;" + ex.Message);

                RetNumero = 1;
                RetTexto = "Erro(ConsultaAbastecimento) : " + ex.Message;
                return false;
            }
        }
        public override bool EnviaPreSet(string xBico, decimal xValor)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                System.Threading.Thread.Sleep(this.tempocomando);

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "ENV;ENV_PRESET;");

                // Two fixed decimals, then commas removed: under a comma-decimal culture 5.49
                // gives "5,49" and then "549". AlinhaDireita then aligns that to width 6 with "0"
                // before it reaches C_PresetPump.
                string presetFormatado = xValor.ToString("F2").Replace(",", "");
                uint envio = Companytec_C.C_PresetPump(xBico, TorleRix.Util.Alinhamento.AlinhaDireita(presetFormatado, "0", 6));

                if (envio == 1)
                {
                    RetNumero = 0;
                    RetTexto = "Preço Atualizado com Sucesso";

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;SUCCESS_PRESET;");
                }
                else
                {
                    RetNumero = 1;
                    RetTexto = "Falha ao atualizar o Preço";

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;ERROR_PRESET;");
                }

                return envio == 1;
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;ERROR_PRESET;" + ex.Message);

                RetNumero = 1;
                RetTexto = "Erro(ConsultaAbastecimento) : " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// C_NextSale returns nothing, so SUCCESS_PROX_ABAST is logged whenever the call does not
        /// throw.
        /// </summary>
        public override void EnviaProximoAbastecimento()
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                System.Threading.Thread.Sleep(this.tempocomando);

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "ENV;PROX_ABAST;");

                Companytec_C.C_NextSale();

                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;SUCCESS_PROX_ABAST;");
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(nomeLog))
                    TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "RET;ERROR_PROX_ABAST;" + ex.Message);

                RetNumero = 1;
                RetTexto = "Erro(ConsultaAbastecimento) : " + ex.Message;
            }
        }

        #endregion
	
	#region Conxão com o Concentrador

        public override bool Iniciar_Conexao()
        {
            if (!string.IsNullOrEmpty(nomeLog))
                TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "INICIAL;;INICIANDO CONEXAO");

            try
            {
                RetNumero = 0;
                RetTexto = string.Empty;

                // Cleared before the attempt, so an attempt that fails or throws leaves the link
                // marked inactive.
                conexaoAtiva = false;

                try
                {
                    uint retornoConexao = 0;

                    if (PortaCOM)
                        retornoConexao = Companytec_C.C_OpenSerial((uint)Converte.CInt(nomePorta.Replace("COM", "")));
                    else
                        retornoConexao = Companytec_C.C_OpenSocket(nomePorta);

                    // Only a DLL result of exactly 1 counts as open. Any other value, 0 included,
                    // leaves conexaoAtiva false and sets RetNumero 1.
                    conexaoAtiva = retornoConexao == 1;

                    if (retornoConexao == 1)
                    {
                        RetNumero = 0;
                        RetTexto = "Conexão realizada com Sucesso";

                        if (!string.IsNullOrEmpty(nomeLog))
                            TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "INICIAL;;PORTA COMPANYTEC ABERTA COM SUCESSO");
                    }
                    else
                    {
                        RetNumero = 1;
                        RetTexto = "Erro de Conexão com o Concentrador";

                        if (!string.IsNullOrEmpty(nomeLog))
                            TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "INICIAL;;ERRO AO ABRIR PORTA COMPANYTEC");
                    }


                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = "Erro de Conexão com o Concentrador";

                    conexaoAtiva = false;

                    if (!string.IsNullOrEmpty(nomeLog))
                        TorleRix.Util.Log.SalvarLogDiaCSV(nomeLog, "INICIAL;;CATCH - NÃO FOI POSSIVEL CONECTAR COM O CONCENTRADOR: " + ex.Message);
                }


                // Returned after either outcome of the inner block; the open result itself is
                // carried by RetNumero, RetTexto and conexaoAtiva.
                return true;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Calls a close function only while conexaoAtiva is set, so a second call, or a call
        /// before a successful open, makes no DLL call. The flag is cleared either way.
        /// </summary>
        public override void Fechar_Conexao()
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            try
            {
                if (conexaoAtiva)
                {
                    if (PortaCOM)
                        Companytec_C.C_CloseSerial();
                    else
                        Companytec_C.C_CloseSocket();
                }

                conexaoAtiva = false;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ex.Message;
            }
        }

        #endregion
	
    }
}
