namespace Zenlenex_Enumerator.Enumerators.Configuracoes
{
    /// <summary>
    /// Códigos das configurações da loja (tbLojaConfigs.loj_cod).
    /// </summary>
    public enum Config
    {
        CasasDecimaisvalor = 101,
        CasasDecimaisQtde = 102,
        Modelo_Duplicata = 103,
        SefazQRCodeNFCe = 516,
        SefazConsultaChaveNFCe = 517,
        IdCodSegurancaConsumidor = 518,
        CodSegurancaConsumidor = 519
    }
}
