/*
 * Request body identifying a store by document and company name.
 */
namespace SeltaTix.Models.Loja
{
	public class LojaClienteRequest
	{
		public string Documento { get; set; }
		public string RazaoSocial { get; set; }
	}

}
