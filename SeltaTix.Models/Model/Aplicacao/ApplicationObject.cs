/*
 * Wraps an IAplicacao and exposes its code; CodAplicacao reads through on every call, so Aplicacao
 * must be non-null or the read throws NullReferenceException.
 */
using SeltaTix.Models.Loja;
using SeltaTix.Models.interfaces;

namespace SeltaTix.Models.Model.Aplicacao
{
	public class ApplicationObject
	{
		public ApplicationObject(IAplicacao aplicacao)
		{
			this.Aplicacao = aplicacao;
		}
		public IAplicacao Aplicacao { get; set; }
		public int CodAplicacao
		{
			get
			{
				return Aplicacao.CodigoAplicacao;
			}
		}
	}
}
