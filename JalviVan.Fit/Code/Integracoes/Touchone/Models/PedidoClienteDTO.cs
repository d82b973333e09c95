/*
 * Customer data attached to an order: trade and legal names, email, phone, CPF/CNPJ, IE/RG and a
 * reference id.
 */
using System;
namespace JalviVan.Fit.Code.Integracoes.Touchone.Models
{
    public class PedidoClienteDTO
    {
        public string ReferenceId { get; set; }
        public string NomeFantasia { get; set; }
        public string RazaoSocial { get; set; }
        public string Email { get; set; }
        public string CpfCnpj { get; set; }
        public string IeRg { get; set; }
        /// <summary>
        /// Nullable, so a missing birth date stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? DataNascimento { get; set; }
        public string Telefone { get; set; }
    }
}
