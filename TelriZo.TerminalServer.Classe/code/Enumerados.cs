namespace TelriZo.TerminalServer.Classe.code
{
    public static class Enumerados
    {
        /// <summary>
        /// Order status as stored in ped_indStatus: the values the open-order lists filter on.
        /// </summary>
        public enum IndPedido
        {
            Em_Aberto = 0,
            Aguard_Processamento = 1,
            Em_Analise = 2
        }
    }
}
