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
            /// Saldo de estoque do produto (pelo id ou, sem id, pelo código): a soma dos
            /// lançamentos ativos de tbMovProdEstoques, entradas (tpOp 0) somando e saídas
            /// subtraindo. Devolve &lt;Estoque&gt; com IdProduto, CodProduto e QtdeEstoque; nulo com
            /// RetNumero 1 quando falha.
            /// </summary>
            public XElement Registro_RetornarEstoqueProduto(int xIdProduto, string xCodProduto)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        string codigo = Converte.CString(xCodProduto);
                        var lancamentos = context.tbMovProdEstoques.Where(tb => tb.prod_indStatus == 0
                                                && (xIdProduto > 0 ? tb.prod_idProduto == xIdProduto : tb.prod_cProd == codigo))
                                                .Select(tb => new { tb.prod_idProduto, tb.prod_cProd, tb.prod_tpOp, tb.prod_qCom }).ToList();
                        decimal saldo = lancamentos.Sum(tb => tb.prod_tpOp == 0 ? tb.prod_qCom : -tb.prod_qCom);
                        RetTexto = "Busca Efetuada com Sucesso";
                        return new XElement("Estoque",
                            new XElement("IdProduto", xIdProduto > 0 ? xIdProduto : lancamentos.Select(tb => tb.prod_idProduto).FirstOrDefault()),
                            new XElement("CodProduto", codigo.Length > 0 ? codigo : lancamentos.Select(tb => tb.prod_cProd).FirstOrDefault() ?? string.Empty),
                            new XElement("QtdeEstoque", saldo));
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
