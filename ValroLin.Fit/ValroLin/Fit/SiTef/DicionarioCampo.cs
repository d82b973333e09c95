/*
 * Names the numeric SiTef field codes as string constants, so code can write
 * DicionarioCampo.EndToEndId instead of the literal "4249". As const, the values are compiled into
 * each caller. The card number has two codes, NumeroCartao1 and NumeroCartao2.
 */
namespace ValroLin.Fit.SiTef
{
    public class DicionarioCampo
    {
        public const string DataTransacao = "105";
        public const string Valor = "591";
        public const string Operadora = "590";
        public const string Financiamento = "100";
        public const string ReciboCliente = "121";
        public const string ReciboEstabelecimento = "122";
        public const string NSUSitef = "133";
        public const string NSUHost = "134";
        public const string CodigoAutorizacao = "135";
        public const string NumeroCartao1 = "136";
        public const string Bandeira = "156";
        public const string CodigoRede = "158";
        public const string QuantidadeTransacoesPendentes = "210";
        public const string NumeroCartao2 = "1190";
        public const string EndToEndId = "4249";
    }
}
