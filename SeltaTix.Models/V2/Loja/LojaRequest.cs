/*
 * V2 store request with the same two fields as LojaClienteRequest.
 */
namespace SeltaTix.Models.V2.Loja
{
	public class LojaRequest
	{
		public string Documento { get; set; }
		public string RazaoSocial { get; set; }
	}
}
