/*
 * A contract whose Lojas list accepts any ILoja and starts empty, so stores can be added right
 * after construction.
 */
using SeltaTix.Models.Loja;
using SeltaTix.Models.interfaces;
using System.Collections.Generic;

namespace SeltaTix.Models.Contrato
{
	public class Contrato : IContrato<ILoja>
	{
		public Contrato()
		{
			Lojas = new List<ILoja>();
		}
		public List<ILoja> Lojas { get; set; }
	}
}
