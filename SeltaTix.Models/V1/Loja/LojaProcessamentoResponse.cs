using System;

namespace SeltaTix.Models.V1.Loja
{
	/// <summary>
	/// Processing-control window for one store, identified by LojaId.
	/// </summary>
	public class LojaProcessamentoResponse
	{
		/// <summary>
		/// Data que inciou controle processamento
		/// </summary>
		public DateTime? DataInicio { get; set; }
		/// <summary>
		/// Tempo de espera
		/// </summary>
		public DateTime? DataExpiracao { get; set; }
		/// <summary>
		/// Whether this control entry is currently in effect.
		/// </summary>
		public bool Ativo { get; set; }

		public DateTime? DUpdate { get; set; }
		public DateTime? DInsert { get; set; }
		public Guid LojaId { get; set; }
	}
}
