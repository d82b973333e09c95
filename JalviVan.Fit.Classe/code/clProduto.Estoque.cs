using JalviVan.Fit.Classe.linq;
using TorleRix.Util;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clProduto
    {
        public partial class Produto_Dados
        {
            /// <summary>
            /// Saldo de estoque do produto (pelo id ou pelo código) nas lojas, como a função
            /// fc_retXMLProdutoEstoques do banco o devolve: linhas &lt;EstoqueLoja&gt; com idLoja,
            /// fant, pro_codProduto e qSaldo; nulo com RetNumero 1 quando falha.
            /// </summary>
            public XElement Registro_RetornarEstoqueProduto(int xIdProduto, string xCodProduto)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        XElement xRetorno = context.fc_retXMLProdutoEstoques(xIdProduto, xCodProduto).Select(tb => tb.retProdutoEstoque).FirstOrDefault();
                        RetTexto = "Busca Efetuada com Sucesso";
                        return xRetorno;
                    }
                }
                catch (SqlException exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message, false);
                }
                return null;
            }
        }
    }
}
