/*
 * Declares the native entry points of the PayGo library for platform invoke, each with the stdcall
 * convention and ANSI strings where text crosses the boundary. Strings are passed in, and results
 * come back through caller-supplied StringBuilder buffers, the PW_GetData array and the ref count.
 */
using System.Runtime.InteropServices;
using System.Text;
using static ValroLin.Fit.PayGo.CustomObjects;

namespace ValroLin.Fit.PayGo
{
    /// <summary>
    /// Calls into the PayGo library (PGWebLib), which is installed beside the application. Every
    /// function returns an E_PWRET code, 0 on success.
    /// </summary>
    public static class InteropPayGo
    {
        /// <summary>
        /// A file name without a path, resolved by the Windows DLL search when the first call is
        /// made; a missing file shows up only then, as a DllNotFoundException.
        /// </summary>
        private const string Biblioteca = "PGWebLib.dll";

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int PW_iInit(string pastaTrabalho);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iNewTransac(byte operacao);

        /// <summary>
        /// The identifier is ushort, matching E_PWINFO's underlying type, so
        /// (ushort)E_PWINFO.PWINFO_TOTAMNT passes 37.
        /// </summary>
        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int PW_iAddParam(ushort identificador, string valor);

        /// <summary>
        /// [In, Out] makes the marshaler copy the array to native memory and back, so the filled
        /// PW_GetData elements are visible after the call. quantidade is passed by reference so the
        /// library can write a count back.
        /// </summary>
        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iExecTransac([In, Out] PW_GetData[] dadosEsperados, ref short quantidade);

        /// <summary>
        /// Here the identifier and the result are short, not ushort. Every E_PWINFO value shown is
        /// at most 123, so the cast is exact. The buffer must hold at least tamanho characters, for
        /// example new StringBuilder(Constants.MAX_LEN_DADOS) with tamanho 1024.
        /// </summary>
        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern short PW_iGetResult(short identificador, StringBuilder valor, uint tamanho);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int PW_iConfirmation(uint status, string nsu, string codigoAutorizacao, string rede, string dataHora, string numeroControle);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iIdleProc();

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iPPAbort();

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int PW_iPPEventLoop(StringBuilder mensagem, uint tamanho);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iPPGetCard(ushort indice);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iPPGoOnChip(ushort indice);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iPPFinishChip(ushort indice);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iPPConfirmData(ushort indice);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iPPGetPIN(ushort indice);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iPPGetData(ushort indice);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int PW_iPPRemoveCard();

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int PW_iPPDisplay(string mensagem);
    }
}
