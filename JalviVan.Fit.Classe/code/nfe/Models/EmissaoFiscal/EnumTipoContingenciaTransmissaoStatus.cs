namespace JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal
{
    /// <summary>
    /// Only Transmissao is in use.
    /// </summary>
    public enum EnumTipoContingenciaTransmissaoStatus
    {
        Transmissao = 0, //Quando Servidor Responde.
        Consulta = 1 //Quando Servidor não responde, não implementado.
    }
}
