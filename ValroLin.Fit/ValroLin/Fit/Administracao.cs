/*
 * Maps the communication type to the request and response folders used for file exchange, and
 * exposes fixed identification strings as constants.
 */
using ValroLin.Fit.Teste;

namespace ValroLin.Fit
{
    public class Administracao
    {
        internal static string PastaRequisicao(Transacoes.TpComunicacao xTpComunicacao)
        {
            // Only Linx uses the TEF_DIAL folder. Every other value, including any not listed,
            // falls through to the PAYGO folder.
            switch (xTpComunicacao)
            {
                case Transacoes.TpComunicacao.Linx:
                    return @"C:\TEF_DIAL\REQ";                
                case Transacoes.TpComunicacao.PayGo:
                case Transacoes.TpComunicacao.Arquivo:
                case Transacoes.TpComunicacao.SAFRAPAY_TEF:
                default:
                    return @"C:\PAYGO\REQ";
            }
        }

        internal static string PastaResposta(Transacoes.TpComunicacao xTpComunicacao)
        {
            // Follows the same mapping as PastaRequisicao, so a type's response folder sits beside
            // its request folder.
            switch (xTpComunicacao)
            {
                case Transacoes.TpComunicacao.Linx:
                    return @"C:\TEF_DIAL\RESP";                
                case Transacoes.TpComunicacao.PayGo:
                case Transacoes.TpComunicacao.Arquivo:
                case Transacoes.TpComunicacao.SAFRAPAY_TEF:
                default:
                    return @"C:\PAYGO\RESP";
            }
        }
        /// <summary>
        /// These fixed strings are returned unchanged on every call. No code here derives or alters
        /// them.
        /// </summary>
        internal static string VersaoInterface { get { return "212"; } }
        internal static string RegistroCertificacao { get { return "3817"; } }
        internal static string AutomacaoCertificada { get { return "ValroLin"; } }
        internal static string VersaoAutomacao { get { return "40000001"; } }
    }
}
