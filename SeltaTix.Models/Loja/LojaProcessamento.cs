using SeltaTix.Models.interfaces;
using System;

namespace SeltaTix.Models.Loja
{
	/// <summary>
	/// Processing-control window for one store, identified by LojaId.
	/// </summary>
	public class LojaProcessamento : ILojaProcessamento
	{
		/// <summary>
		/// Data que inciou controle processamento
		/// </summary>
		public DateTime? DataInicio { get; set; }
		/// <summary>
		/// Tempo de espera
		/// </summary>
		public DateTime? DataExpiracao { get; set; }
		public bool Ativo { get; set; }

		public DateTime? DUpdate { get; set; }
		public DateTime? DInsert { get; set; }
		public Guid LojaId { get; set; }

	}
}
