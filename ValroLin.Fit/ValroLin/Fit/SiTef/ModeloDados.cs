/*
 * Holds the option codes for card reading mode, payment plan and operator as static string fields.
 * Callers pass these codes as text, matching the "1" that frmTeste sets for Rede.
 */
namespace ValroLin.Fit.SiTef
{
    public static class ModeloLeituraCartao
    {
        public static string MagneticoChip = "1";
        public static string Digitado = "2";
    }

    public static class Plano
    {
        //Finaciamento
        public static string AVista = "1";
        public static string CompraSaque = "2";
        public static string PreDatado = "3";
        public static string ConsultaParcelas = "4";
        public static string CDC = "5";

        //Parcelamento
        public static string ParceladoEstabelecimento = "2";
        public static string ParceladoAdministradora = "3";
        public static string ConsultaParcelamento = "4";
    }

    public static class Operador
    {
        public static string Rede = "1";
        public static string Cielo = "2";
        public static string Outros = "3";
    }
}
