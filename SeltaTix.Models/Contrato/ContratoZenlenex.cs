/*
 * Same contract shape as Contrato but typed to LojaClienteZenlenex, with Lojas starting as an
 * empty list.
 */
using SeltaTix.Models.Loja;
using SeltaTix.Models.interfaces;
using System.Collections.Generic;

namespace SeltaTix.Models.Contrato
{
	public class ContratoZenlenex : IContrato<LojaClienteZenlenex>
	{
		public ContratoZenlenex()
		{
			Lojas = new List<LojaClienteZenlenex>();
		}
		public List<LojaClienteZenlenex> Lojas { get; set; }

	}
}
