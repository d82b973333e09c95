/*
 * Saves a status change for a movement: MudarStatus copies the connection string, master and store
 * identifiers, movement id, status code, reference, file text and return values into a
 * Movimentacao_Status, then calls Registro_Salvar. The bool result with the out message tells the
 * caller whether the save worked.
 */
using TorleRix.Util;
using JalviVan.Fit.Classe.linq;
using System;
using static JalviVan.Fit.Classe.code.clMovimentacao;

namespace JalviVan.Fit.Classe.code
{
    /// <summary>
    /// <para>Controle de status das movimentações do SAT</para>
    /// </summary>
    public class clSat
    {
        /// <summary>
        /// Each member's numeric value is what gets stored, because MudarStatus casts it to int for
        /// TpStatus.
        /// </summary>
        public enum tpStatusSAT
        {
            Digitacao = 7010,
            Transmitindo = 7021,
            Comunicando = 7031,
            Autorizada = 7032,
            Rejeitada = 7033,
            Cancelando = 7040,
            Cancelada = 7041,
            Ignorado = 7042,
            ConsultaSessao = 7050,
            Inconsistencia = 7096,
            Reimprimindo = 7097,
            ErroProcesso = 7098,
            Erro = 7099
        }


        #region (Update status SAT)
        public static bool MudarStatus(tpStatusSAT tpStatus, string xStringConexao, int xId_Master, int xId_LojaMaster, Nullable<Guid> xIdMov, string xNRef, string xArq, int xRetNumero, string xRetTexto, out string xRet)
        {
            try
            {
                clMovimentacao.Movimentacao_Status cnn = new clMovimentacao.Movimentacao_Status();
                cnn.StringConexao = xStringConexao;
                cnn.Id_Master = xId_Master;
                cnn.Id_LojaMaster = xId_LojaMaster;
                cnn.IdMov = xIdMov;
                cnn.TpStatus = (int)tpStatus;
                cnn.NRef = xNRef;
                cnn.ArqXml = xArq;
                cnn.RetNumeroTb = xRetNumero;
                cnn.RetTextoTb = xRetTexto;
                cnn.Registro_Salvar();
                // A RetNumero of 1 after saving counts as failure, and its RetTexto is passed
                // back. Any other value counts as success.
                if (cnn.RetNumero == 1)
                {
                    xRet = cnn.RetTexto;
                    return false;
                }
                xRet = string.Empty;
                return true;

            }
            catch (Exception e)
            {
                // Any exception, including one thrown inside Registro_Salvar, is turned into false
                // with its message, so xRet is set on every path.
                xRet = e.Message;
                return false;
            }
        }
        #endregion

    }
}
