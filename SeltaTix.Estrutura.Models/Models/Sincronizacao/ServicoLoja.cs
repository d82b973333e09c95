/*
 * Reports a store's client service: its status as enum and description, a message, and the time
 * the service last ran.
 */
using SeltaTix.Estrutura.Models.Enums;
using System;

namespace SeltaTix.Estrutura.Models.Models.Sincronizacao
{
    public class ServicoLoja
    {
        public ServicoCliente ServicoCliente { get; set; }
    }

    public class ServicoCliente
    {
        public TpStatusServicoLoja TpStatusServico { get; set; }
        public String DescricaoStatusServico { get; set; }
        public String MensagemServico { get; set; }
        public DateTime DataUltimaExecucaoServico { get; set; }
    }
}
