using System.Runtime.InteropServices;
using System.Text;

namespace prjLibMELRADEX.Models
{
    /// <summary>
    /// Ação com que a aplicação retoma uma coleta do Scope (ScopeResumeParam); 0 continua
    /// </summary>
    public enum EACAO_APL
    {
        CANCELAR = 2
    }

    /// <summary>
    /// Configuração do PDV aplicada ao Scope a cada conexão
    /// </summary>
    public struct TIPO_CONFIGURACAO_PDV
    {
        public string empresa;
        public string filial;
        public string pdv;
        public bool exibirCabecalho;
        public bool ppAbertoPelaAplicacao;
        public bool transacaoRecorrencia;
        public bool usaSaldoVoucher;
        public int cancelaOperacaoPP;
        public int obtemServicos;
        public int impressoraCarbonada;
        public int senhaCriptografada;
        public int abrirDigitacaoPP;
        public int mascaraDados;
        public bool plataformaPromociaolCielo;
        public int codigoBandeira;
        public bool exibeMenuDinamico;
        public int armazenaDadosTransacao;
        public int coletaTelefonePP;
        public int codigoRedePBM;
        public int versaoPBM;
        public int versaoListaPBM;
        public DADOS_APLICACAO dadosAplicacao;
        public StringBuilder tipoTerminal;
        public bool limpaTela;
        public bool enviaAtributoAplic;
        public bool deveEnviarListaSKU;
        public TEF_EXTERNA tefExterna;
        public StringBuilder codigoMedicamento;

        public struct DADOS_APLICACAO
        {
            public StringBuilder tipoTerminal;
            public StringBuilder usuario;
        }

        public struct TEF_EXTERNA
        {
            public StringBuilder codigoRede;
            public StringBuilder codigoNSU;
            public StringBuilder codigoNSUHost;
            public StringBuilder PAN;
        }
    }
}

namespace prjLibMELRADEX.Models.StructsScope
{
    /// <summary>
    /// Textos da coleta em andamento (linhas 1 e 2 do display do operador)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct ParamColeta
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Op1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Op2;
    }

    /// <summary>
    /// Parâmetros de uma coleta, preenchidos por ScopeGetParam
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct StPARAM_COLETA
    {
        public ParamColeta ParamColeta;
    }

    /// <summary>
    /// Dados de uma transação consultada (ScopeConsultaTransacao)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct StDADOS_TRANSACAO
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
        public string NSU;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string Cartao;
    }
}
