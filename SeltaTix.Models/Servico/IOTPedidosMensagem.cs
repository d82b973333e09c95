/*
 * Pairs an order status with a list of order strings; the constructor starts the list empty.
 */
using SeltaTix.Estrutura.Models.Enums;
using System.Collections.Generic;

namespace SeltaTix.Models.Servico
{
	public class IOTPedidosMensagem
	{
		public IOTPedidosMensagem()
		{
			Pedidos = new List<string>();
		}
		public StatusPedidoEnum TpStatus { get; set; }
		public List<string> Pedidos { get; set; }

	}
}
