/*
 * Declares the native entry points of the Scope TEF library and a small wrapper for transaction
 * lookup. Session, pin pad, purchase, cancellation and parameter-collection calls map one to one
 * onto library exports. StringBuilder arguments give the native side a writable ANSI buffer, and
 * ref byte or ref struct arguments receive values back. Cl_dadosTr keeps the last transaction data
 * returned in its own field.
 */
using System.Runtime.InteropServices;
using System.Text;
using prjLibMELRADEX.Models.StructsScope;

namespace prjLibMELRADEX.Models
{
    /// <summary>
    /// Chamadas à DLL do Scope (TEF). A DLL e o servidor Scope não acompanham a biblioteca.
    /// </summary>
    public static class ScopeApi
    {
        private const string DLL = "ScopeApi.dll";

        [DllImport(DLL, CharSet = CharSet.Ansi)]
        public static extern int ScopeOpen(StringBuilder _Modo, string _Empresa, string _Filial, string _PDV);

        [DllImport(DLL)]
        public static extern int ScopeClose();

        [DllImport(DLL)]
        public static extern int ScopeSetAplColeta();

        [DllImport(DLL)]
        public static extern int ScopeConfigura(int _Id, int _Param);

        /// <summary>
        /// The three bytes are filled by the library, and the port byte has the type that
        /// ScopePPOpen takes.
        /// </summary>
        [DllImport(DLL)]
        public static extern int ScopeConsultaPP(ref byte _Configurado, ref byte _UsoExclusivoScope, ref byte _Porta);

        [DllImport(DLL)]
        public static extern int ScopePPOpen(byte _Porta);

        [DllImport(DLL, CharSet = CharSet.Ansi)]
        public static extern int ScopePPDisplayEx(StringBuilder _Mensagem);

        [DllImport(DLL, CharSet = CharSet.Ansi)]
        public static extern int ScopePPClose(string _Mensagem);

        [DllImport(DLL)]
        public static extern int ScopeAbreSessaoTEF();

        /// <summary>
        /// _DesfezTEF receives a flag back from the library.
        /// </summary>
        [DllImport(DLL)]
        public static extern int ScopeFechaSessaoTEF(int _Acao, ref byte _DesfezTEF);

        [DllImport(DLL, CharSet = CharSet.Ansi)]
        public static extern int ScopeCompraCartaoCredito(StringBuilder _Valor, StringBuilder _TxServico);

        [DllImport(DLL, CharSet = CharSet.Ansi)]
        public static extern int ScopeCompraCartaoDebito(StringBuilder _Valor);

        [DllImport(DLL, CharSet = CharSet.Ansi)]
        public static extern int ScopeCancelamento(StringBuilder _Valor, StringBuilder _TxServico);

        [DllImport(DLL)]
        public static extern int ScopeStatus();

        [DllImport(DLL)]
        public static extern int ScopeGetParam(int _TipoParam, ref StPARAM_COLETA _pParam);

        /// <summary>
        /// The buffer size is passed as a 16-bit signed value, so sizes above 32767 cannot be
        /// expressed.
        /// </summary>
        [DllImport(DLL, CharSet = CharSet.Ansi)]
        public static extern int ScopeResumeParam(int _CodTipoColeta, StringBuilder _Buffer, short _TamBuffer, EACAO_APL _Acao);

        /// <summary>
        /// Each receipt buffer has its own ushort size, and the reduced receipt's line count comes
        /// back through the ref byte.
        /// </summary>
        [DllImport(DLL, CharSet = CharSet.Ansi)]
        public static extern int ScopeGetCupomEx(ushort _TamCab, StringBuilder _Cabecalho, ushort _TamCpCliente, StringBuilder _CpCliente,
            ushort _TamCpLoja, StringBuilder _CpLoja, ushort _TamCpRed, StringBuilder _CpReduzido, ref byte _NumeroLinhasReduzido);

        [DllImport(DLL, CharSet = CharSet.Ansi)]
        public static extern int ScopeConsultaTransacao(StringBuilder _Controle, ref StDADOS_TRANSACAO _Dados);

        /// <summary>
        /// Consulta de uma transação pelo seu número de controle; os dados ficam em stDados
        /// </summary>
        public class Cl_dadosTr
        {
            /// <summary>
            /// A field rather than a property, so it can be passed by ref and filled in place by
            /// the native call.
            /// </summary>
            public StDADOS_TRANSACAO stDados;

            public int ScopeConsultaTransacao(StringBuilder _Controle)
            {
                // The library's status code is returned unchanged.
                return ScopeApi.ScopeConsultaTransacao(_Controle, ref stDados);
            }
        }
    }
}
