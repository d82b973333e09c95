/*
 * Validates frames received from the concentrator. Fueling records are checked by length and
 * checksum and stored without parentheses. Status frames become a list of 32 per-nozzle states.
 * Both validators log failures to the "Comunicação Concentrador" daily log and return false
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using TorleRix.Util;
using System.Runtime.CompilerServices;

namespace TorsaNo.Classe
{
    public class RetornoComunicacao
    {

        #region "Abastecimento"

        public class Abastecimento : RetornoComunicacao
        {
            public string ArqRetorno { get; set; }
            /// <summary>
            /// Returns true and fills ArqRetorno only when the framed record has an accepted length
            /// and passes CheckSum.
            /// </summary>
            public bool ValidaAbastecimento(string xArquivo)
            {
                // Drops anything after the last ')'. With no ')' at all, LastIndexOf gives -1, so
                // the text becomes empty and fails the length check.
                xArquivo = xArquivo.Substring(0, xArquivo.LastIndexOf(')') + 1);

                // Only framed lengths of 123, 52 or 75 characters are accepted, parentheses
                // included. "(0)", three characters, means no fueling record and is rejected
                // without being logged.
                if (xArquivo.Length != 123 && xArquivo.Length != 52 && xArquivo.Length != 75)
                {
                    if (xArquivo != "(0)") //Nenhum abastecimento realizado
                        Log.SalvarLogDia("Comunicação Concentrador", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - ABAST RESPOSTA INVÁLIDA - " + xArquivo);
                    return false;
                }
                try
                {
                    // The checksum covers the whole framed text, parentheses included.
                    if (!code.ComunicacaoConcentrador.CheckSum(xArquivo.Substring(0, xArquivo.Length)))
                    {
                        Log.SalvarLogDia("Comunicação Concentrador", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - ABAST CHECSUM INVÁLIDO");
                        return false;
                    }
                    // Every parenthesis is removed, not only the outer pair.
                    this.ArqRetorno = xArquivo.Replace("(", "").Replace(")", "");
                    return true;
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("Comunicação Concentrador", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - (ERRO) VÁLIDA ABAST: " + ex.Message);
                    return false;
                }
            }
        }

        #endregion

        #region "Status"

        /// <summary>
        /// Obtem o Status dos Canais
        /// </summary>
        public class Status : RetornoComunicacao
        {
            /// <summary>
            /// Enumerador do Status do bico
            /// </summary>
            public enum TpStatus
            {
                /// <summary>
                /// Values 0 to 6 in declaration order, with NaoIdentificado fixed at 9.
                /// </summary>
                Liberado,
                Bloqueado,
                Abastecendo,
                Concluido,
                Aguardando,
                Falha,
                Pronta,
                NaoIdentificado = 9
            }

            /// <summary>
            /// Verifica os Bicos ativos
            /// </summary>
            /// <param name="xArquivo">Arquivo </param>
            /// <param name="xLstBicos">retorno de parametro da lista de bicos</param>
            /// <returns>bool</returns>
            public bool ValidaBicosAtivo(string xArquivo, out List<StatusBicos> xLstBicos)
            {
                // On any failure the out list stays null, and the caller keeps its previous nozzle
                // list.
                xLstBicos = null;
                List<StatusBicos> ltsBicos = new List<StatusBicos>();

                // At least 51 characters are required, although only the first 34 are read below.
                if (xArquivo.Length < 51)
                {
                    Log.SalvarLogDia("Comunicação Concentrador", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - BICOS RESPOSTA INVÁLIDA");
                    return false;
                }
                try
                {
                    TpStatus tpSta;

                    int i = 0;
                    // Index 0 is "(" and index 1 the S, so characters 2 to 33 are the 32 nozzle
                    // states. NumSeq runs from 1 to 32. Example: "(SLB…" gives nozzle 1 Liberado
                    // and nozzle 2 Bloqueado. The text is uppercased first, so lowercase letters
                    // match too.
                    foreach (char x in xArquivo.ToUpper().Substring(2, 32).ToCharArray())
                    {
                        i += 1;
                        switch (x)
                        {
                            case 'L':
                                tpSta = TpStatus.Liberado;
                                break;
                            case 'B':
                                tpSta = TpStatus.Bloqueado;
                                break;
                            case 'C':
                                tpSta = TpStatus.Concluido;
                                break;
                            case 'A':
                                tpSta = TpStatus.Abastecendo;
                                break;
                            case 'E':
                                tpSta = TpStatus.Aguardando;
                                break;
                            case 'F':
                                tpSta = TpStatus.Falha;
                                break;
                            case 'P':
                                tpSta = TpStatus.Pronta;
                                break;
                            default:
                                // An unknown letter is still added, so a successful parse always
                                // yields 32 entries.
                                tpSta = TpStatus.NaoIdentificado;
                                break;
                        }
                        ltsBicos.Add(new StatusBicos(i, tpSta));
                    }
                    xLstBicos = ltsBicos;
                    return true;
                }
                catch (Exception ex)
                {
                    Log.SalvarLogDia("Comunicação Concentrador", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - (ERRO) STATUS: " + ex.Message);
                    return false;
                }
            }
            /// <summary>
            ///  Classe do Status do bico
            /// </summary>
            public class StatusBicos
            {
                /// <summary>
                /// Construtor da classe para definição do NumSeq e Status
                /// </summary>
                /// <param name="xNumSeq">Sequencial do Bico</param>
                /// <param name="xStatus">Status</param>
                public StatusBicos(int xNumSeq, TpStatus xStatus)
                {
                    // NumSeq is the 1-based position in the status frame. EnviaModoOperacao turns
                    // it into a channel code.
                    this.NumSeq = xNumSeq;
                    this.Status = xStatus;
                }

                /// <summary>
                /// Sequencial do bico
                /// </summary>
                public int NumSeq { get; set; }

                /// <summary>
                /// Status
                /// </summary>
                public TpStatus Status { get; set; }
            }
        }

        #endregion

    }
}
