using System.Runtime.InteropServices;

namespace ValroLin.Fit.SiTef
{
    /// <summary>
    /// Calls into the SiTef client library (CliSiTef), which is installed beside the application.
    /// IniciaFuncaoSiTefInterativo and ContinuaFuncaoSiTefInterativo return 10000 while the
    /// exchange goes on, 0 when it ends well, and any other code on failure.
    /// </summary>
    internal static class InteropSiTef
    {
        private const string Biblioteca = "CliSiTef32I.dll";

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ConfiguraIntSiTefInterativoEx(string enderecoIP, string codigoLoja, string numeroTerminal, string reservado, string parametrosAdicionais);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int IniciaFuncaoSiTefInterativo(int funcao, string valor, string cupomFiscal, string dataFiscal, string horaFiscal, string operador, string parametrosAdicionais);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall)]
        public static extern int ContinuaFuncaoSiTefInterativo(ref int comando, ref int tipoCampo, ref int tamanhoMinimo, ref int tamanhoMaximo, byte[] buffer, ref int tamanhoBuffer, int continua);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern void FinalizaFuncaoSiTefInterativo(int confirma, string cupomFiscal, string dataFiscal, string horaFiscal, string parametrosAdicionais);

        [DllImport(Biblioteca, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int EscreveMensagemPermanentePinPad(string mensagem);
    }
}
