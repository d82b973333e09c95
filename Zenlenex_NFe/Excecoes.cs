using System;

namespace Zenlenex_NFe.v400
{
    /// <summary>O XML não passou na validação do esquema (XSD) do processo.</summary>
    public class ValidacaoSchemaException : Exception
    {
        public ValidacaoSchemaException(string xMensagem) : base("Falha na validação do esquema: " + xMensagem)
        {
            MensagemFormatada = xMensagem;
        }

        /// <summary>Erros do esquema, um por linha.</summary>
        public string MensagemFormatada { get; }
    }

    /// <summary>O certificado digital informado não está instalado nem pôde ser lido.</summary>
    public class CertificadoNotFoundException : Exception
    {
        public CertificadoNotFoundException(string xMensagem) : base(xMensagem) { }
    }

    /// <summary>A SEFAZ rejeitou o pedido (cStat de rejeição).</summary>
    public class RejeicaoSefazException : Exception
    {
        public RejeicaoSefazException(string xCStat, string xMotivo) : base("Rejeição " + xCStat + ": " + xMotivo)
        {
            MsgRejeicao = xCStat + " - " + xMotivo;
        }

        public string MsgRejeicao { get; }
    }
}
