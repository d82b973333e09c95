/*
 * V1 store response: identity, document, company name, credentials, linked terminal ids,
 * timestamps and service state, nested from LojasResponse through ServicoLojaResponse to
 * ServicoClienteResponse. DescricaoStatusServico is a stored string, not computed from
 * TpStatusServico.
 */
using SeltaTix.Estrutura.Models.Enums;
using SeltaTix.Models.V1.Credencial;
using SeltaTix.Models.V1.Pedido;
using System;
using System.Collections.Generic;

namespace SeltaTix.Models.V1.Loja
{
	public class LojasResponse
	{
		public Guid? id { get; set; }
		public string Documento { get; set; }
		public string RazaoSocial { get; set; }
		public List<CredencialResponse> Credenciais { get; set; }
		public List<Guid> TerminaisVinculado { get; set; }
		public DateTime? DUpdate { get; set; }
		public DateTime? DInsert { get; set; }
		public ServicoLojaResponse Servicos { get; set; }
	}

	public class ServicoLojaResponse
	{
		public ServicoClienteResponse ServicoCliente { get; set; }
	}
	public class ServicoClienteResponse
	{
		public TpStatusServicoLoja TpStatusServico { get; set; }
		public string DescricaoStatusServico { get; set; }
		public string MensagemServico { get; set; }
		/// <summary>
		/// Non-nullable, so an unset value reads as DateTime.MinValue.
		/// </summary>
		public DateTime DataUltimaExecucaoServico { get; set; }
	}
}
