/*
 * V1 contract response listing its stores; Lojas is null until assigned.
 */
using SeltaTix.Models.V1.Loja;
using System.Collections.Generic;

namespace SeltaTix.Models.V1.Contrato
{
	public class ContratoResponse
	{
		public List<LojasResponse> Lojas { get; set; }
	}
}
