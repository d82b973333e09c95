namespace JalviVan.Fit.Classe.code.nfe.Models.EmissaoFiscal
{
    public enum EnumTransmissaoStatus
    {
        /// <summary>
        /// The trailing notes tell why each state is set.
        /// </summary>
        Pendente = 0, //Enviado para o servidor.
        Rejeitado = 1,
        Autorizado = 2,
        Cancelado = 3,
        ContingenciaApi = 4,
        Abortado = 5, //Quando ocorrer tentativa de envio do lote e o servidor estiver desligado.
        Bloqueado = 6 //Usado para não permitir emissões em serviço com bloqueio de emissão.
    }
}
