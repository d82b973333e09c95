/*
 * Parses the pipe-separated reply text of the SAT into one object per command. The base
 * constructor splits the text, reads the session and operation code, and uses the thousands of the
 * operation code to decide whether an alert field sits at position 2 and pushes every later field
 * one place right. It then reads the operation message, SEFAZ code and SEFAZ message, and stores
 * in Dados where the command-specific fields begin. Each derived constructor runs after the base
 * one and reads its own fields as offsets from Dados through Texto, Numero and Base64.
 */
using System;
using System.Text;

namespace LorvaRix.Comunicacao.SAT.Retornos
{
    /// <summary>
    /// Campos comuns a todos os retornos do SAT. O retorno é um texto com campos separados por "|":
    /// numeroSessao|EEEEE|mensagem|cod|mensagemSEFAZ|... e, nos comandos de venda, cancelamento e
    /// associação de assinatura, numeroSessao|EEEEE|CCCC|mensagem|cod|mensagemSEFAZ|...
    /// </summary>
    public class PropriedadesPadrao
    {
        public string Comando { get; set; }
        public int Numero_Sessao { get; set; }
        public int Codigo_Operacao { get; set; }
        public int Codigo_Alerta { get; set; }
        public string Mensagem_Operacao { get; set; }
        public int Codigo_Sefaz { get; set; }
        public string Mensagem_Sefaz { get; set; }

        /// <summary>
        /// Campos do retorno
        /// </summary>
        protected string[] Campos;

        /// <summary>
        /// Posição do primeiro campo depois de mensagemSEFAZ
        /// </summary>
        protected int Dados;

        public PropriedadesPadrao(string xComando)
        {
            // Null becomes an empty string, so Split yields one empty field and every later read
            // falls back to empty text or zero.
            Comando = xComando ?? string.Empty;
            Campos = Comando.Split('|');

            // Example: "123|06000|0000|Emitido|0|ok|X" gives session 123, operation 6000, class 6,
            // p 3, message "Emitido", SEFAZ code 0 and Dados 6. "123|08000|Em operação|0|ok" gives
            // class 8, p 2 and Dados 5.
            Numero_Sessao = Numero(0);
            Codigo_Operacao = Numero(1);

            // The alert code is present only in the replies of the sale, cancellation and
            // signature commands, whose operation codes are 06xxx, 07xxx and 13xxx.
            int classe = Codigo_Operacao / 1000;
            // p is the position of the operation message: 2 without an alert field, 3 when the
            // alert field takes position 2.
            int p = 2;
            if (classe == 6 || classe == 7 || classe == 13)
            {
                Codigo_Alerta = Numero(2);
                p = 3;
            }

            Mensagem_Operacao = Texto(p);
            Codigo_Sefaz = Numero(p + 1);
            Mensagem_Sefaz = Texto(p + 2);
            // Derived classes read relative to this index, so changing the layout rule above
            // shifts all their fields.
            Dados = p + 3;
        }

        /// <summary>
        /// Positions past the end of the reply give an empty string instead of an index error.
        /// </summary>
        protected string Texto(int xPosicao)
        {
            return xPosicao < Campos.Length ? Campos[xPosicao] : string.Empty;
        }

        protected int Numero(int xPosicao)
        {
            int valor;
            // Trims and parses the field; a missing, empty or non-numeric field gives 0,
            // indistinguishable from a real 0. "06000" parses as 6000.
            return int.TryParse(Texto(xPosicao).Trim(), out valor) ? valor : 0;
        }

        protected string Base64(int xPosicao)
        {
            string texto = Texto(xPosicao);
            // An empty field gives an empty string; otherwise the base64 is decoded and read as
            // UTF-8, and invalid base64 makes Convert.FromBase64String throw FormatException out
            // of the constructor.
            return string.IsNullOrEmpty(texto) ? string.Empty : Encoding.UTF8.GetString(Convert.FromBase64String(texto));
        }
    }

    public class AtivarSAT : PropriedadesPadrao
    {
        public AtivarSAT(string xComando) : base(xComando) { }
    }

    public class EnviarDadosVenda : PropriedadesPadrao
    {
        /// <summary>
        /// CF-e-SAT autorizado, decodificado do base64
        /// </summary>
        public string Xml { get; set; }

        public EnviarDadosVenda(string xComando) : base(xComando)
        {
            // In the sale layout, with its alert field, this is position 6.
            Xml = Base64(Dados);
        }
    }

    public class CancelarUltimaVenda : PropriedadesPadrao
    {
        /// <summary>
        /// CF-e-SAT de cancelamento, decodificado do base64
        /// </summary>
        public string Xml { get; set; }

        /// <summary>
        /// Código de retorno do cancelamento (campo cod)
        /// </summary>
        public int Codigo_Cancelamento { get; set; }

        public CancelarUltimaVenda(string xComando) : base(xComando)
        {
            // The base parsed the cod field at p + 1 into Codigo_Sefaz.
            Codigo_Cancelamento = Codigo_Sefaz;
            Xml = Base64(Dados);
        }
    }

    public class ConsultarSAT : PropriedadesPadrao
    {
        public ConsultarSAT(string xComando) : base(xComando) { }
    }

    public class TesteFimAFim : PropriedadesPadrao
    {
        public string DataHoraEmissao { get; set; }
        public string NumDocFiscal { get; set; }
        public string ChaveAcessoConsulta { get; set; }

        /// <summary>
        /// Campos depois de mensagemSEFAZ: arquivoCFeBase64|timeStamp|numDocFiscal|chaveConsulta
        /// </summary>
        public TesteFimAFim(string xComando) : base(xComando)
        {
            // Position Dados holds the CF-e in base64 and is not read; the timestamp, document
            // number and query key follow it.
            DataHoraEmissao = Texto(Dados + 1);
            NumDocFiscal = Texto(Dados + 2);
            ChaveAcessoConsulta = Texto(Dados + 3);
        }
    }

    public class ConsultarStatusOperacional : PropriedadesPadrao
    {
        public string CRet_NumeroSerie { get; set; }
        public string CRet_TipoLan { get; set; }
        public string CRet_LanIP { get; set; }
        public string CRet_MAC { get; set; }
        public string CRet_Gateway { get; set; }
        public string CRet_DNS_1 { get; set; }
        public string CRet_DNS_2 { get; set; }
        public string CRet_Status_Lan { get; set; }
        public string CRet_Nivel_Bateria { get; set; }
        public string CRet_MT_Total { get; set; }
        public string CRet_MT_Usada { get; set; }
        public string CRet_Versao_Software_Basico { get; set; }
        public string CRet_Versao_Layout { get; set; }
        public string CRet_Ultimo_CFeSat { get; set; }
        public string CRet_Lista_Inicial { get; set; }
        public string CRet_Lista_Final { get; set; }
        public string CRet_DH_CFe { get; set; }
        public string CRet_DH_Ultima { get; set; }
        public string CRet_Cert_Emissao { get; set; }
        public string CRet_Vencimento { get; set; }

        /// <summary>
        /// Campos depois de mensagemSEFAZ: NSERIE|TIPO_LAN|LAN_IP|LAN_MAC|LAN_MASK|LAN_GW|LAN_DNS_1|LAN_DNS_2|
        /// STATUS_LAN|NIVEL_BATERIA|MT_TOTAL|MT_USADA|DH_ATUAL|VER_SB|VER_LAYOUT|ULTIMO_CF-e-SAT|LISTA_INICIAL|
        /// LISTA_FINAL|DH_CFe|DH_ULTIMA|CERT_EMISSAO|CERT_VENCIMENTO|ESTADO_OPERACAO
        /// </summary>
        public ConsultarStatusOperacional(string xComando) : base(xComando)
        {
            // Offsets follow the layout above; Dados + 4 (LAN_MASK), Dados + 12 (DH_ATUAL) and
            // Dados + 22 (ESTADO_OPERACAO) are not read, so offsets jump at those points.
            CRet_NumeroSerie = Texto(Dados);
            CRet_TipoLan = Texto(Dados + 1);
            CRet_LanIP = Texto(Dados + 2);
            CRet_MAC = Texto(Dados + 3);
            CRet_Gateway = Texto(Dados + 5);
            CRet_DNS_1 = Texto(Dados + 6);
            CRet_DNS_2 = Texto(Dados + 7);
            CRet_Status_Lan = Texto(Dados + 8);
            CRet_Nivel_Bateria = Texto(Dados + 9);
            CRet_MT_Total = Texto(Dados + 10);
            CRet_MT_Usada = Texto(Dados + 11);
            CRet_Versao_Software_Basico = Texto(Dados + 13);
            CRet_Versao_Layout = Texto(Dados + 14);
            CRet_Ultimo_CFeSat = Texto(Dados + 15);
            CRet_Lista_Inicial = Texto(Dados + 16);
            CRet_Lista_Final = Texto(Dados + 17);
            CRet_DH_CFe = Texto(Dados + 18);
            CRet_DH_Ultima = Texto(Dados + 19);
            CRet_Cert_Emissao = Texto(Dados + 20);
            CRet_Vencimento = Texto(Dados + 21);
        }
    }

    public class ConsultarNumeroSessao : PropriedadesPadrao
    {
        /// <summary>
        /// Indexed by the thousands of an operation code, from 0 to 18; positions without a command
        /// hold an empty string.
        /// </summary>
        private static readonly string[] Classes = { "", "", "", "", "AtivarSAT", "", "EnviarDadosVenda", "CancelarUltimaVenda", "ConsultarSAT",
            "TesteFimAFim", "ConsultarStatusOperacional", "ConsultarNumeroSessao", "ConfigurarInterfaceDeRede", "AssociarAssinatura",
            "AtualizarSoftwareSAT", "ExtrairLogs", "BloquearSAT", "DesbloquearSAT", "TrocarCodigoDeAtivacao" };

        /// <summary>
        /// Comando que a sessão consultada executou, conforme a faixa do seu código de operação
        /// </summary>
        public string RetornoClasse { get; set; }

        public ConsultarNumeroSessao(string xComando) : base(xComando)
        {
            // The base already applied its alert rule to this same code. Example: 6000 gives class
            // 6 and "EnviarDadosVenda"; 19000 or more gives an empty string.
            int classe = Codigo_Operacao / 1000;
            RetornoClasse = classe < Classes.Length ? Classes[classe] : string.Empty;
        }
    }

    public class ConfigurarInterfaceDeRede : PropriedadesPadrao
    {
        public ConfigurarInterfaceDeRede(string xComando) : base(xComando) { }
    }

    public class AssociarAssinatura : PropriedadesPadrao
    {
        public AssociarAssinatura(string xComando) : base(xComando) { }
    }

    public class AtualizarSoftwareSAT : PropriedadesPadrao
    {
        public AtualizarSoftwareSAT(string xComando) : base(xComando) { }
    }

    public class ExtrairLogs : PropriedadesPadrao
    {
        /// <summary>
        /// Arquivo de log, decodificado do base64
        /// </summary>
        public string Arquivo_Log { get; set; }

        public ExtrairLogs(string xComando) : base(xComando)
        {
            Arquivo_Log = Base64(Dados);
        }
    }

    public class BloquearSAT : PropriedadesPadrao
    {
        public BloquearSAT(string xComando) : base(xComando) { }
    }

    public class DesbloquearSAT : PropriedadesPadrao
    {
        public DesbloquearSAT(string xComando) : base(xComando) { }
    }

    public class TrocarCodigoDeAtivacao : PropriedadesPadrao
    {
        public TrocarCodigoDeAtivacao(string xComando) : base(xComando) { }
    }
}
