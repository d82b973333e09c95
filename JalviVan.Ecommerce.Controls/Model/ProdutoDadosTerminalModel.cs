/*
 * Holds one product's catalogue data for the terminal. The object is filled from a data row,
 * filled from explicit values, or left empty. The row constructor converts columns with Converte,
 * passes the configured CasasValor with each of the three money columns, and swallows failures.
 * Every data property is read-only after construction; only Tag can be set later.
 */
using JalviVan.Ecommerce.Controls.Session;
using SeltaTix.Shared.Util;
using System.Data;

namespace JalviVan.Ecommerce.Controls.Model
{
    public class ProdutoDadosTerminalModel
    {
        public ProdutoDadosTerminalModel(DataRow dataRow)
        {
            // A null row leaves every property at its default, the same result as the
            // parameterless constructor.
            if (dataRow == null)
                return;
            // The first failing column ends the mapping and its exception is discarded, so later
            // properties keep their defaults. For instance, a bad pro_vMinimo leaves ValorDeCusto
            // at 0 and every later text property null.
            try
            {
                IdProduto = Converte.ToInt(dataRow["pro_idProduto"]);
                CodigoProduto = dataRow["pro_codProduto"].ToString();
                DescricaoProduto = dataRow["pro_descProduto"].ToString();
                UnidadeComercial = dataRow["pro_uCom"].ToString();
                ValorUnitario = Converte.ToDecimal(dataRow["pro_vUnCom"], clConfiguracoes.Configuracoes.CasasValor);
                DescricaoCategoria = dataRow["pro_descCategoria"].ToString();
                DescricaoSubCategoria = dataRow["pro_descSubCategoria"].ToString();
                ValorMinimoDeVenda = Converte.ToDecimal(dataRow["pro_vMinimo"], clConfiguracoes.Configuracoes.CasasValor);
                ValorDeCusto = Converte.ToDecimal(dataRow["pro_vCusto"], clConfiguracoes.Configuracoes.CasasValor);
                DescricaoSetor = dataRow["pro_descSetor"].ToString();
                DescricaoLocal = dataRow["pro_descLocal"].ToString();
                // The enum cast accepts any integer, so a pro_indBal value with no matching
                // TipoBalanca member is stored as it is, not rejected.
                TpBalanca = (TipoBalanca)Converte.ToInt(dataRow["pro_indBal"]);
                InformacaoAdicional = dataRow["pro_infAdic"].ToString();
                Marca = dataRow["pro_descMarca"].ToString();
            }
            catch {; }
        }

        public ProdutoDadosTerminalModel() { }

        /// <summary>
        /// Stores each argument as given, with no checks. valorDeCompra becomes ValorDeCusto, and
        /// the money values are not passed with CasasValor as they are in the row constructor.
        /// </summary>
        public ProdutoDadosTerminalModel(int idProduto, string codigoProduto, string descricaoProduto, string unidadeComercial, decimal valorUnitario, string descricaoCategoria, string descricaoSubCategoria, decimal valorMinimoDeVenda, decimal valorDeCompra, string descricaoSetor, string descricaoLocal, TipoBalanca tpBalanca, string informacaoAdicional, string descricaoMarca)
        {
            IdProduto = idProduto;
            CodigoProduto = codigoProduto;
            DescricaoProduto = descricaoProduto;
            UnidadeComercial = unidadeComercial;
            ValorUnitario = valorUnitario;
            DescricaoCategoria = descricaoCategoria;
            DescricaoSubCategoria = descricaoSubCategoria;
            ValorMinimoDeVenda = valorMinimoDeVenda;
            ValorDeCusto = valorDeCompra;
            DescricaoSetor = descricaoSetor;
            DescricaoLocal = descricaoLocal;
            TpBalanca = tpBalanca;
            InformacaoAdicional = informacaoAdicional;
            Marca = descricaoMarca;
        }

        public int IdProduto { get; }
        public string CodigoProduto { get; }
        public string DescricaoProduto { get; }
        public string UnidadeComercial { get; }
        public decimal ValorUnitario { get; }
        public string DescricaoCategoria { get; }
        public string DescricaoSubCategoria { get; }
        public decimal ValorMinimoDeVenda { get; }
        public decimal ValorDeCusto { get; }
        public string DescricaoSetor { get; }
        public string DescricaoLocal { get; }
        public TipoBalanca TpBalanca { get; }
        public string InformacaoAdicional { get; }
        public string Marca { get; }
        public object Tag { get; set; }
    }
}
