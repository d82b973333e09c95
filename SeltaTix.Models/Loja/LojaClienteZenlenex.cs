/*
 * Client store record with credentials, linked terminal ids, service state and timestamps; as an
 * ILoja it fits a Contrato's Lojas, and its lists stay null until assigned.
 */
using System;
using System.Collections.Generic;
using SeltaTix.Estrutura.Models.Models.Sincronizacao;
using SeltaTix.Models.Aplicacao;
using SeltaTix.Models.interfaces;

namespace SeltaTix.Models.Loja
{
	public class LojaClienteZenlenex : ILoja
	{
		public Guid? Id { get; set; }
		public string Documento { get; set; }
		public string RazaoSocial { get; set; }
		public List<Credencial> Credenciais { get; set; }
		public List<Guid> TerminaisVinculado { get; set; }
		public DateTime? DUpdate { get; set; }
		public DateTime? DInsert { get; set; }
		public ServicoLoja Servicos { get; set; }
	}
}
