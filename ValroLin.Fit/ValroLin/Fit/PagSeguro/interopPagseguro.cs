/*
 * Declares the managed side of a native card-payment library: TpRetorno names its integer status
 * codes, result mirrors the transaction-result block, and the DllImport methods expose entry
 * points of libtefseguro.dll and PPPagSeguro.dll. TpRetorno gives 0 as Autorizada and a negative
 * value for each listed failure, grouped as -1001 to -1020, -2001 to -2038 with gaps, and -3000.
 * SimplePaymentTransaction, CancelTransaction and GetLastApprovedTransactionStatus report their
 * outcome through an IntPtr that a caller reads back with the result layout.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValroLin.Fit.PagSeguro
{
    /// <summary>
    /// ValroLin.Fit.PayGo also declares a type named Enums, so a file importing both namespaces
    /// must say which one it means, as ComunicacaoPadrao does with a using static for the PayGo
    /// one.
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// Casting an int returned by a native call to TpRetorno names a member only for these
        /// exact values; any other code stays an unnamed number, and the DescriptionAttribute text
        /// comes only through reflection, not from ToString.
        /// </summary>
        public enum TpRetorno
        {
            [DescriptionAttribute("Transação autorizada")]
            Autorizada = 0,
            [DescriptionAttribute("Mensagem gerada maior que buffer dimensionado")]
            Suporte = -1001,
            [DescriptionAttribute("Parâmetro de aplicação inválido")]
            ParametroInvalido = -1002,
            [DescriptionAttribute("Terminal não está pronto para transacionar")]
            TerminalIndisponivel = -1003,
            [DescriptionAttribute("Transação negada pelo Host")]
            TransacaoNegadaHost = -1004,
            [DescriptionAttribute("Buffer de resposta da transação inválido ao obter as informações de resultado da transação")]
            BufferTransacaoInvalido = -1005,
            /// <summary>
            /// -1006 to -1009 each report one required input that was null: value, total, sale code
            /// or result.
            /// </summary>
            [DescriptionAttribute("Parâmetro de valor da transação não pode ser nulo")]
            ValorTransacaoNulo = -1006,
            [DescriptionAttribute("Parâmetro de valor total da transação não pode ser nulo")]
            ValorTotalTransacaoNulo = -1007,
            [DescriptionAttribute("Parâmetro de código de venda não pode ser nulo")]
            CodigoVendaNulo = -1008,
            [DescriptionAttribute("Parâmetro de resultado da transação não pode ser nulo")]
            ResultadoTransacaoNulo = -1009,
            [DescriptionAttribute("Driver de conexão não encontrado")]
            DriverConexaoNaoEncontrado = -1010,
            [DescriptionAttribute("Erro ao utilizar driver não encontrado")]
            DriverNaoEncontrado = -1011,
            [DescriptionAttribute("Formato do valor da venda invalido")]
            FormatoValorVendaInvalido = -1012,
            /// <summary>
            /// Matches the 10-byte userreference limit given for SimplePaymentTransaction.
            /// </summary>
            [DescriptionAttribute("Comprimento do REF superior a 10 dígitos")]
            ReferenceMaior10 = -1013,
            [DescriptionAttribute("Buffer de recepção corrompido")]
            BufferRecepcaoCorrompido = -1014,
            /// <summary>
            /// This code, VersaoMaior10 and DefinirNomeAplicacao concern the application name and
            /// version, the two inputs of SetVersionName: a name over 25 characters, a version over
            /// 10, or no name set.
            /// </summary>
            [DescriptionAttribute("Nome da aplicação maior que 25 caracteres")]
            NomeRecepcaoMaior25 = -1015,
            [DescriptionAttribute("Versão da aplicação maior que 10 caracteres")]
            VersaoMaior10 = -1016,
            [DescriptionAttribute("Necessário definir nome da aplicação")]
            DefinirNomeAplicacao = -1017,
            [DescriptionAttribute("Não existe dados da última transação")]
            DadosUltimaTransacaoNaoExiste = -1018,
            [DescriptionAttribute("Erro de comunicação com terminal (resposta inesperada)")]
            ErroComunicacaoTerminal = -1019,
            [DescriptionAttribute("Transação Bluetooth não permitida quando o terminal está em modo compartilhado")]
            TransacaoBluetoothNaoPermitida = -1020,
            [DescriptionAttribute("Porta COM informada não encontrada")]
            PortaNaoEncontrada = -2001,
            [DescriptionAttribute("Não foi possível obter configurações da porta COM informada")]
            NaoObterConfigPortaCom = -2002,
            [DescriptionAttribute("Não foi possível configurar a porta COM informada")]
            NaoConfigPortaCom = -2003,
            [DescriptionAttribute("Timeout de comunicação Bluetooth")]
            TimeOutComunicacao = -2004,
            [DescriptionAttribute("Não foi possível enviar dados pela porta COM informada")]
            EnvioDadosPortaCom = -2005,
            [DescriptionAttribute("Adaptador Null")]
            AdaptadorNull = -2022,
            [DescriptionAttribute("Erro em DeviceToUse")]
            ErroDeviceToUse = -2023,
            [DescriptionAttribute("Erro no serviço RfcommSocket")]
            ErroRfcommSocket = -2024,
            [DescriptionAttribute("Close exception")]
            CloseException = -2026,
            [DescriptionAttribute("Não foi possível estabelecer conexão Bluetooth")]
            SemConexaoBluetooth = -2027,
            [DescriptionAttribute("Não foi possível abrir socket ou stream")]
            AbrirSocketOuStream = -2028,
            [DescriptionAttribute("Socket null")]
            SocketNull = -2029,
            [DescriptionAttribute("Exception no buffer de saída")]
            ExceptionBufferSaida = -2030,
            [DescriptionAttribute("Exception no buffer de entrada")]
            ExceptionBufferEntrada = -2031,
            [DescriptionAttribute("Exception ao fechar socket")]
            ExceptionFecharSocket = -2032,
            [DescriptionAttribute("Read timeout")]
            ReadTimeOut = -2033,
            [DescriptionAttribute("Exception ao enviar buffer")]
            ExceptionEnviarBuffer = -2036,
            [DescriptionAttribute("Exception ao limpar buffer de envio")]
            ExceptionLimparBufferEnvio = -2037,
            [DescriptionAttribute("Exception buffer de envio nulo")]
            ExceptionBufferEnvioNulo = -2038,
            /// <summary>
            /// -3000 stands outside both groups and reports a failure in the integration layer with
            /// the library.
            /// </summary>
            [DescriptionAttribute("Erro na camada de integração com a biblioteca")]
            ErroCamadaIntegracao = -3000
        }
    }
    /// <summary>
    /// Every import uses Cdecl, which must match how each native export was built; on 32-bit a
    /// mismatch unbalances the stack. Each DLL is located on the first call to one of its imports,
    /// so a missing file surfaces only then, as DllNotFoundException.
    /// </summary>
    public class InteropPagSeguro
    {
        /// <summary>
        /// A struct is laid out sequentially by default, and with no CharSet given each ByValTStr
        /// field becomes an inline ANSI character array of SizeConst bytes, holding at most
        /// SizeConst minus one characters before a terminator. Field order and sizes must match the
        /// native block exactly, or every later field is read from the wrong offset.
        /// </summary>
        public struct result
        {
            /// <summary>
            /// This field alone makes the struct exceed 64 KB, so memory passed as a result pointer
            /// and read back with PtrToStructure must span Marshal.SizeOf(typeof(result)) bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65543)]
            public string rawBuffer;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string message;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string transactionCode;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string date;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string time;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string hostNsu;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string cardBrand;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string bin;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public string holder;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string userReference;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 66)]
            public string terminalSerialNumber;
        }

        #region Uso Pagseguro

        /// <summary>
        /// These three imports are private and target libtefseguro.dll; each returns only an int,
        /// with amounts passed as byte arrays whose encoding the caller decides.
        /// </summary>
        [DllImport("libtefseguro.dll", EntryPoint = "TEFSEG_PaymentCredit", CallingConvention = CallingConvention.Cdecl)]
        private static extern int TEFSEG_PaymentCredit(byte[] amount);

        [DllImport("libtefseguro.dll", EntryPoint = "TEFSEG_PaymentDebit", CallingConvention = CallingConvention.Cdecl)]
        private static extern int TEFSEG_PaymentDebit(byte[] amount);

        /// <summary>
        /// Unlike SimplePaymentTransaction, this call takes no result pointer, so the int return is
        /// the only outcome this signature brings back.
        /// </summary>
        [DllImport("libtefseguro.dll", EntryPoint = "TEFSEG_PaymentTransaction", CallingConvention = CallingConvention.Cdecl)]
        private static extern int TEFSEG_PaymentTransaction(byte[] comport, int transtype, byte[] amount, byte[] totalamount, int parctype, int installments);

        /// <summary>
        /// A byte[] argument is pinned and passed as a pointer to its first byte with no length, so
        /// where the value ends is known only from the native side's own rules; the caller builds
        /// the array and its encoding.
        /// </summary>
        [DllImport("PPPagSeguro.dll", EntryPoint = "InitBTConnection", CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitBTConnection(byte[] comport);
        #endregion

        #region Uso Solução
        [DllImport("PPPagSeguro.dll", EntryPoint = "SetVersionName", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetVersionName(byte[] appName, byte[] version);

        /// <summary>
        /// This call and the two below write through the result pointer, so that memory must stay
        /// allocated until the caller has read it back and freed it.
        /// </summary>
        [DllImport("PPPagSeguro.dll", EntryPoint = "CancelTransaction", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CancelTransaction(IntPtr transactionResult);

        /// <param name="paymentMethod">	Forma de pagamento	1 – CARTÃO
        /// 2 – CARTÃO DE DÉBITO
        /// 3 – CARTÃO VOUCHER
        /// 6 – CARTEIRAS DIGITAIS, 
        /// 9 – PAGAMENTO DE RECARGA
        /// 10 – TICKET RESTAURANTE
        /// 15 – PIX</param>
        /// <param name="installmenttype">	1 – À VISTA
        /// 2 – PARCELADO LOJA 
        /// 3 – PARCELADO EMISSOR.</param>
        /// <param name="installments">	Número máximo de parcelas	Int	4 Bytes	Sim	1 a 99
        /// amount	Valor da venda	String	12 Bytes	Sim	Conforme EMV 1 a 999999999999(9999990000)
        /// userreference	Identificador do pedido	String	10 Bytes	Sim	ASCII (33 a 127)
        /// Parâmetros de Saída		Tamanho	Conforme o EMV 1 a 999999999999(9999990000)
        /// transctionresult	Ponteiro para a estrutura que representa os dados do resultado da transação.	Ponteiro de estrutura</param>
        [DllImport("PPPagSeguro.dll", EntryPoint = "SimplePaymentTransaction", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SimplePaymentTransaction(int paymentMethod, int installmenttype, int installments, byte[] amount, byte[] userreference, IntPtr transactionResult);

        /// <summary>
        /// Campo	Descrição	Formato	 Tamanho	Obrigatório	          Domínio
        /// Parâmetros de Saída	 Tamanho	
        /// transactionResult	Ponteiro para a estrutura que representa os dados do resultado da transação.	Ponteiro de estrutura	 Conforme o SOLBT
        /// A menos que o retorno seja RET_OK, somente os campos code e message na estrutura de resultado da transação terão conteúdo.
        /// </summary>
        [DllImport("PPPagSeguro.dll", EntryPoint = "GetLastApprovedTransactionStatus", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLastApprovedTransactionStatus(IntPtr transactionResult);
        #endregion

        
    }
}
