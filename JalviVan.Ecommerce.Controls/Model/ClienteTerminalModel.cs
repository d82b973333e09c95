/*
 * Copies the six text columns of one client row into read-only properties, reading DBNull as null.
 */
using System.Data;

namespace JalviVan.Ecommerce.Controls.Model
{
    public class ClienteTerminalModel
    {
        public ClienteTerminalModel(DataRow dr)
        {
            // Any failure here, such as a missing column or a null row, is swallowed. Properties
            // assigned before the failure keep their values, and the rest stay null.
            try
            {
                Doc = dr.Field<string>("cli_doc");
                Nome = dr.Field<string>("cli_xnome");
                MaisInfo = dr.Field<string>("cli_maisInfo");
                Endereco = dr.Field<string>("cli_endereco");
                EnderecoFormatado = dr.Field<string>("cli_enderecoFormatado");
                Telefone = dr.Field<string>("cli_telefone");
            }
            catch {; }
        }
        public string Doc { get; }
        public string Nome { get; }
        public string MaisInfo { get; }
        public string Endereco { get; }
        public string EnderecoFormatado { get; }
        public string Telefone { get; }
    }
}
