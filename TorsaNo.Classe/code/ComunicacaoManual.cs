using TorleRix.Util;
using System;
using System.Threading;

namespace TorsaNo.Classe.code
{
    public abstract class ComunicacaoManual : ComunicacaoConcentrador
    {
        /// <summary>
        /// These buffers and reply flags are static, so every instance and every pump shares them.
        /// </summary>
        public static char[] RxBuf = new char[1000];
        public static int RxLen = 0;
        public static bool RetStatusEnvio = false;
        public static string RetTextoEnvio = string.Empty;
        public static string ComandoAbastecida = "(&A299)";

        /// <summary>
        /// Método que envia os comandos para o caixa
        /// </summary>
        /// <param name="xComando">Comando a ser enviado</param>
        /// <param name="xAguardaRetorno">Verifica se eo comando deve esperar o retorno da Bomba</param>
        /// <returns>Retorna o complemento do retorno do comando</returns>
        public abstract bool EnviarComando(string xComando, bool xAguardaRetorno = true);

        /// <summary>
        /// Retorna a String do Buffer
        /// </summary>
        /// <param name="RxBuf">Movimento de entrada</param>
        /// <param name="RxLen">Tamanho</param>
        /// <param name="xValido">Diz se o retorno é completo</param>
        /// <returns>Movimento de Entrada convertido</returns>
        public string RetString(char[] RxBuf, int RxLen, out bool xValido)
        {
            xValido = false;
            try
            {
                // The string is built from the first RxLen chars of the buffer only. It is created
                // before the terminator is written.
                string retorno = new string(RxBuf, 0, RxLen);
                // A reply counts as complete only when it is framed by '(' and ')'.
                if (RxLen > 0 && RxBuf[0] == '(' && RxBuf[RxLen - 1] == ')')
                {
                    xValido = true;
                    // If RxLen equals the buffer length, this write throws and the method returns
                    // an empty string.
                    RxBuf[RxLen] = '\0';
                }
                return retorno;
            }
            catch
            {
                return string.Empty;
            }
            
        }

        private bool portalivre = true;
        public bool PortaLivre
        {
            get { return portalivre; }
            set { portalivre = value; }
        }

        private readonly object travaPorta = new object();

        /// <summary>
        /// Takes the port when it is free, checking and setting PortaLivre in one step so two
        /// senders cannot both take it.
        /// </summary>
        protected bool ReservarPorta()
        {
            lock (travaPorta)
            {
                if (!PortaLivre)
                    return false;
                PortaLivre = false;
                return true;
            }
        }

        /// <summary>
        /// Consulta o Status do Bico
        /// </summary>
        /// <returns>Retorna status do Bico em string</returns>
        public override string AtualizarStatusCanais()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                if (!EnviarComando("(&S)"))
                    return string.Empty;
                // A send that timed out returns true with RetStatusEnvio still false.
                if (!RetStatusEnvio)
                {
                    RetNumero = 1;
                    RetTexto = "Comunicação com o Aparelho não Realizada";
                    return string.Empty;
                }
                return RetTextoEnvio;

            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(ConsultaStatus) : " + ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Consulta o Resultado da Abastecida
        /// </summary>
        /// <returns>Retorna Resultado da Abastecida em String</returns>
        public override string ConsultaAbastecimento()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                if (!EnviarComando(ComandoAbastecida))
                    return string.Empty;
                else
                    return RetTextoEnvio;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(ConsultaAbast) : " + ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Consulta Encerrante do Bico
        /// </summary>
        /// <param name="xBico">Bico</param>
        /// <returns>Lista dos Encerrantes Inicial e Final</returns>
        public override string ConsultaEncerrante(string xBico)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                // The nozzle must have at least two characters, otherwise Substring throws and the
                // error lands in RetTexto. The checksum covers the text without the parentheses.
                string binario = "&T" + xBico.Substring(0, 2) + "L";
                binario += retCheckSum(binario);
                if (!EnviarComando("(" + binario.Trim() + ")"))
                    return string.Empty;
                else
                    return RetTextoEnvio;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(ConsultaEncerantes) : " + ex.Message;
                return string.Empty;
            }
        }

       /// <summary>
        /// Envia a bomba o comando para "travar o bico"
       /// </summary>
        public override void EnviaProximoAbastecimento()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                // The command is sent without waiting for the pump's answer.
                EnviarComando("(&I)",false);
                
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(ProximoAbastecimento) : " + ex.Message;
            }
        }

        /// <summary>
        /// Envia o Comando Alterar Preco
        /// </summary>
        /// <param name="xBico">Bico a ser alterado</param>
        /// <param name="xPreco">Valor do Preco</param>
        /// <returns>Retorna true caso tenha alterado, ou false caso contratio</returns>
        public override bool EnviaAlteracaoPreco(string xBico, decimal xPreco)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            try
            {
                // Zero and negative prices are rejected before anything is sent.
                if (xPreco <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe um valor válido.";
                    return false;
                }

                string binario = "&U" + xBico.Substring(0, 2);
                binario += "0";
                // The price is formatted with casasdecimaisbomba decimals, and the comma is
                // removed so only digits remain, aligned to five characters. For example, 4.599
                // with two decimals under a comma culture becomes "4,60" and then "460" before
                // alignment.
                binario += Alinhamento.AlinhaDireita(xPreco.ToString("F" + casasdecimaisbomba.ToString()).Replace(",", ""), "0", 5);
                binario += retCheckSum(binario);

                if (!EnviarComando("(" + binario.Trim() + ")"))
                    return false;

                // This polls up to five times, sleeping before each check, so it waits at most
                // about 5 × tempocomando ms. Returning false after that means no answer arrived.
                for (int i = 0; i < 5; i++)
                {
                    Thread.Sleep(tempocomando);
                    if (RetStatusEnvio)
                    {
                        // The reply must echo the command letter and the nozzle right after '('.
                        // The match therefore only succeeds when xBico is exactly two characters.
                        if (RetTextoEnvio.Length > 3 && RetTextoEnvio.Substring(1,3) == "U" + xBico)
                            return true;
                        else 
                            return false;
                    }
                }

                return false;

                
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(EnviModoOperacao) : " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Envia o Comando para trocar o bicpo em PreSet
        /// </summary>
        /// <param name="xBico">Bico</param>
        /// <param name="xValor">Valor</param>
        /// <returns>Retorna true caso o Comando tenha alterado, caso contratio retorna falso</returns>
        public override bool EnviaPreSet(string xBico, decimal xValor)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            
            try
            {
                if (xValor <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe um valor valido.";
                    return false;
                }

                string binario = "&P" + xBico.Substring(0, 2);
                // The preset value is converted to a six-character field before the checksum is
                // appended.
                binario += Converte.CStringDecimalTam(xValor, 6);
               
                binario += retCheckSum(binario);

                if (!EnviarComando("(" + binario.Trim() + ")"))
                    return false;

                // Unlike the price command, this checks the status first and sleeps after, so a
                // reply already flagged is still read after one more wait.
                for (int i = 0; i < 5; i++)
                {
                    if (RetStatusEnvio)
                    {
                        Thread.Sleep(tempocomando);
                        if (RetTextoEnvio.Length > 3 && RetTextoEnvio.Substring(1, 3) == "P" + xBico)
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    Thread.Sleep(tempocomando);
                }

                return false;


            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(EnviModoOperacao) : " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Envica o Comando Alterar Modo de Operacao
        /// </summary>
        /// <param name="xBico">Bico</param>
        /// <param name="xModoOperacao">Modo de Operacao a ser alterado</param>
        /// <returns>Retorna true caso tenha alterado, ou false caso contratio</returns>
        public override bool EnviaModoOperacao(string xBico, string xModoOperacao)
        {
            RetNumero = 0;
            // RetTexto starts as a failure message and is replaced only on a confirmed echo. Any
            // false return therefore leaves an error text behind.
            RetTexto = "Erro ao Executar o Comando";

            try
            {
                string binario = "&M" + xBico.Substring(0, 2);
                // Only A, B and L are passed through; any other mode, including null, is sent as
                // B.
                switch (xModoOperacao)
                {
                    case "A":
                        binario += "A";
                        break;
                    case "B":
                        binario += "B";
                        break;
                    case "L":
                        binario += "L";
                        break;
                    default:
                        binario += "B";
                        break;
                }
                binario += retCheckSum(binario);
                if (!EnviarComando("(" + binario.Trim() + ")"))
                    return false;

                for (int i = 0; i < 5; i++)
                {
                    if (RetStatusEnvio)
                    {
                        Thread.Sleep(tempocomando);
                        // Success requires the echo "M" plus the nozzle. Any other reply returns
                        // false at once instead of polling again.
                        if (RetTextoEnvio.Length > 3 && RetTextoEnvio.Substring(1, 3) == "M" + xBico)
                        {
                            RetTexto = "Comando Enviado com Sucesso";
                            return true;
                        }
                        else
                            return false;
                    }
                    Thread.Sleep(tempocomando);
                }

                return false;


            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = "Erro(EnviModoOperacao) : " + ex.Message;
                return false;
            }
        }



    }
}
