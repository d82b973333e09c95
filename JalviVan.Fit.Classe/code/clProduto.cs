/*
 * Looks up a product's unit price and reports the outcome through the inherited RetNumero and
 * RetTexto (0 for success, 1 for failure) rather than by throwing. The price comes from a chain of
 * fallbacks: an active promotion, then the requested price table, then the price table of a
 * payment setup linked to a configured cadastro record. Registro_ValorCouvert runs that lookup and
 * reduces the one-row result to a decimal. Nested classes hold product search rows, category grid
 * rows and per-product sales movements. Registro_ImprimirRelatorioVendas formats those movements
 * into a tagged text report that is printed or previewed.
 */
using JalviVan.Fit.Classe.linq;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace JalviVan.Fit.Classe.code
{
    public partial class clProduto
    {
        public partial class Produto_Dados : clPropriedades
        {
            /// <summary>
            /// On failure returns null with RetNumero = 1 and the reason in RetTexto. On success
            /// returns a table with one decimal column "Preco" and exactly one row.
            /// </summary>
            public DataTable Registro_ConsultarPrecoUnitarioProduto(string xCodigo, int idTabPreco)
            {
                int? produtoId;
                // Resets the status first so a message from an earlier call on the same instance
                // does not survive a successful lookup.
                RetNumero = 0;
                RetTexto = string.Empty;
                // A user id (Id_Master) must be positive. Zero or a negative value fails before
                // any database connection is opened.
                if (base.Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }
                try
                {
                    // The using block disposes the context on every path, including the early
                    // returns inside it.
                    using (dbPDVDataContext context = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        // fn_retIdProdutos resolves the code within the given price table.
                        // Projecting to int? makes FirstOrDefault return null instead of 0 when
                        // nothing matches. If several ids come back, only the first one in the
                        // order the function returns them is used.
                        produtoId = (
                            from p in context.fn_retIdProdutos(idTabPreco, xCodigo)
                            select p.idProduto).FirstOrDefault<int?>();
                        if (!produtoId.HasValue)
                        {
                            RetNumero = 1;
                            RetTexto = "Produto não encontrado ou em revisão de preço.";
                            return null;
                        }
                        // The promotion price is checked first, against the current local time.
                        // When it has a value, it takes priority over every table price below.
                        decimal? xPreco = context.fc_retPromocaoDePor(produtoId, new DateTime?(DateTime.Now));
                        if (!xPreco.HasValue)
                        {
                            // Second source: the price stored for this product in the price table
                            // the caller asked for.
                            xPreco = (
                                from preco1 in context.tbProdutoPrecos
                                where (preco1.pro_idProduto == produtoId) && (preco1.pro_idTabPreco == idTabPreco)
                                select (decimal?)preco1.pro_vPreco).FirstOrDefault<decimal?>();
                        }
                        if (!xPreco.HasValue)
                        {
                            // Third source: joins payment records to cadastro data and keeps the
                            // rows whose cadastro id equals the converted value of
                            // config_retLojaConfigPdv for the key passed here. For each kept row,
                            // it reads the product's price from that payment record's price table.
                            // Only the first joined row's result is taken, so if that table has no
                            // price the result stays null even when a later row's table has one.
                            xPreco = (
                                from x in (
                                    from pag in context.tbCadastroPagamentos
                                    join cad in context.tbCadastroDados
                                        on pag.cad_idPagamento equals cad.cad_idPagamento
                                    select new
                                    {
                                        pag = pag,
                                        cad = cad
                                    })
                                where x.cad.cad_idCadastro == Converte.ToInt(context.config_retLojaConfigPdv(326))
                                select (from preco2 in context.tbProdutoPrecos
                                        where (preco2.pro_idProduto == produtoId) && (preco2.pro_idTabPreco == x.pag.cad_idTabPreco)
                                        select (decimal?)preco2.pro_vPreco).FirstOrDefault<decimal?>()).FirstOrDefault<decimal?>();
                        }
                        // All three sources came back empty, so the lookup reports failure instead
                        // of a zero price.
                        if (!xPreco.HasValue)
                        {
                            RetNumero = 1;
                            RetTexto = "Valor do Produto não encontrado ou em revisão de preço.";
                            return null;
                        }
                        RetTexto = "Busca Efetuada com Sucesso";
                        RetNumero = 0;
                        // For example, a resolved price of 12.50 yields one row whose "Preco" cell
                        // is 12.50m.
                        DataTable dataTable = new DataTable();
                        dataTable.Columns.Add("Preco", typeof(decimal));
                        dataTable.Rows.Add(new object[] { xPreco.Value });
                        return dataTable;
                    }
                }
                catch (SqlException x)
                {
                    // Only SqlException is caught here; its number and message are turned into
                    // text by ErrosXml.RetornaErro. Any other exception type reaches the caller,
                    // and RetNumero/RetTexto keep the values set earlier in the call.
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(x.Number, x.Message, true);
                    return null;
                }
            }

            /// <summary>
            /// Returns the looked-up price as a decimal. When the lookup fails, the null is handed
            /// to Converte.CDecimal, so the result is whatever that helper gives for null.
            /// RetNumero/RetTexto still hold the failure reason for the caller to check.
            /// </summary>
            public decimal Registro_ValorCouvert(string xCodigo, int idTabPreco)
            {
                DataTable consultarPrecoUnitarioProduto = this.Registro_ConsultarPrecoUnitarioProduto(xCodigo, idTabPreco);
                // The null-conditional chain collapses a null table, or a table without rows, into
                // a null item array instead of throwing.
                object[] xItens = consultarPrecoUnitarioProduto != null ? consultarPrecoUnitarioProduto.AsEnumerable()?.FirstOrDefault()?.ItemArray : null;
                object xPreco = xItens != null ? xItens.FirstOrDefault<object>() : null;
                return Converte.CDecimal(xPreco, 10);
            }
            /// <summary>
            /// Row holder for product searches. String properties pass through Converte.CString
            /// with a per-field length argument, and decimal properties through Converte.CDecimal
            /// with 10, on both set and get. A value assigned directly to a backing field is
            /// therefore still passed through the same helper when read.
            /// </summary>
            public class ProdutoPesq
            {


                private int idproduto;

                private string codproduto;

                private string descproduto;

                private string desccategoria;

                private string descsubcategoria;

                private int indstatus;

                private string medida;

                private int tpbalanca;

                private int idtabpreco;

                private int idncm;

                private int idimposto;

                private decimal vcompra;

                private decimal vpreco;

                private decimal qsaldo;

                private string desclocal;

                private string setor;

                private string infadic;

                private string descMarca;

                private int? ordemCat;

                private int? ordemSub;


                public int IdProduto
                {
                    get
                    {
                        return Converte.CInt(this.idproduto);
                    }
                    set
                    {
                        this.idproduto = Converte.CInt(value);
                    }
                }

                /// <summary>
                /// Code goes through CString with length 30 on both set and get.
                /// </summary>
                public string CodProduto
                {
                    get
                    {
                        return Converte.CString(this.codproduto, 30);
                    }
                    set
                    {
                        this.codproduto = Converte.CString(value, 30);
                    }
                }

                public string DescProduto
                {
                    get
                    {
                        return Converte.CString(this.descproduto, 120);
                    }
                    set
                    {
                        this.descproduto = Converte.CString(value, 120);
                    }
                }

                public string DescCategoria
                {
                    get
                    {
                        return Converte.CString(this.desccategoria, 60);
                    }
                    set
                    {
                        this.desccategoria = Converte.CString(value, 60);
                    }
                }

                public string DescSubcategoria
                {
                    get
                    {
                        return Converte.CString(this.descsubcategoria, 60);
                    }
                    set
                    {
                        this.descsubcategoria = Converte.CString(value, 60);
                    }
                }

                public int IndStatus
                {
                    get
                    {
                        return Converte.CInt(this.indstatus);
                    }
                    set
                    {
                        this.indstatus = Converte.CInt(value);
                    }
                }

                /// <summary>
                /// UCom is stored in the field medida, with length 6.
                /// </summary>
                public string UCom
                {
                    get
                    {
                        return Converte.CString(this.medida, 6);
                    }
                    set
                    {
                        this.medida = Converte.CString(value, 6);
                    }
                }

                /// <summary>
                /// IndBal is stored in the field tpbalanca.
                /// </summary>
                public int IndBal
                {
                    get
                    {
                        return Converte.CInt(this.tpbalanca);
                    }
                    set
                    {
                        this.tpbalanca = Converte.CInt(value);
                    }
                }

                public int IdTabPreco
                {
                    get
                    {
                        return Converte.CInt(this.idtabpreco);
                    }
                    set
                    {
                        this.idtabpreco = Converte.CInt(value);
                    }
                }

                /// <summary>
                /// IdNcm and IdImpostos store and return the value unchanged, without the Converte
                /// helpers the other int properties use.
                /// </summary>
                public int IdNcm
                {
                    get
                    {
                        return this.idncm;
                    }
                    set
                    {
                        this.idncm = value;
                    }
                }

                public int IdImpostos
                {
                    get
                    {
                        return this.idimposto;
                    }
                    set
                    {
                        this.idimposto = value;
                    }
                }

                public decimal VCompra
                {
                    get
                    {
                        return Converte.CDecimal(this.vcompra, 10);
                    }
                    set
                    {
                        this.vcompra = Converte.CDecimal(value, 10);
                    }
                }

                public decimal QSaldo
                {
                    get
                    {
                        return Converte.CDecimal(this.qsaldo, 10);
                    }
                    set
                    {
                        this.qsaldo = Converte.CDecimal(value, 10);
                    }
                }

                /// <summary>
                /// VUnCom is stored in the field vpreco, which is the unit price shown in search
                /// results.
                /// </summary>
                public decimal VUnCom
                {
                    get
                    {
                        return Converte.CDecimal(this.vpreco, 10);
                    }
                    set
                    {
                        this.vpreco = Converte.CDecimal(value, 10);
                    }
                }

                public string DescLocal
                {
                    get
                    {
                        return Converte.CString(this.desclocal, 250);
                    }
                    set
                    {
                        this.desclocal = Converte.CString(value, 250);
                    }
                }

                public string DescSetor
                {
                    get
                    {
                        return Converte.CString(this.setor, 120);
                    }
                    set
                    {
                        this.setor = Converte.CString(value, 120);
                    }
                }

                public string InfAdic
                {
                    get
                    {
                        return Converte.CString(this.infadic, 1000);
                    }
                    set
                    {
                        this.infadic = Converte.CString(value, 1000);
                    }
                }

                /// <summary>
                /// OrdemCat and OrdemSub are nullable and bypass Converte, so null is kept as null.
                /// </summary>
                public int? OrdemCat
                {
                    get
                    {
                        return this.ordemCat;
                    }
                    set
                    {
                        this.ordemCat = value;
                    }
                }

                public int? OrdemSub
                {
                    get
                    {
                        return this.ordemSub;
                    }
                    set
                    {
                        this.ordemSub = value;
                    }
                }

                public string DescMarca
                {
                    get
                    {
                        return Converte.CString(this.descMarca, 1000);
                    }
                    set
                    {
                        this.descMarca = Converte.CString(value, 1000);
                    }
                }

                /// <summary>
                /// Tag is an untyped slot for the caller; nothing in this class reads it.
                /// </summary>
                public object Tag { get; set; }
                public ProdutoPesq()
                {
                }
            }

            /// <summary>
            /// Holds only the category and subcategory names and their nullable ordering values,
            /// without any product data.
            /// </summary>
            public class CategoriaGrade
            {
                public string DescCategoria
                {
                    get;
                    set;
                }

                public string DescSubcategoria
                {
                    get;
                    set;
                }

                public int? OrdemCat
                {
                    get;
                    set;
                }

                public int? OrdemSub
                {
                    get;
                    set;
                }

                public CategoriaGrade()
                {
                }
            }

            /// <summary>
            /// Every field is a string, including date, quantity and value. The report prints
            /// quantity and value as given and parses only DhEmi.
            /// </summary>
            public class ProdVendas
            {
                public string NNf
                {
                    get;
                    set;
                }

                /// <summary>
                /// The report parses this whole string as a date and also prints everything from
                /// index 10 on as the time. A value shorter than 10 characters makes Substring
                /// throw, and the report's catch turns that into RetNumero = 1.
                /// </summary>
                public string DhEmi
                {
                    get;
                    set;
                }

                public string Doc
                {
                    get;
                    set;
                }

                public string QCom
                {
                    get;
                    set;
                }

                public string VProd
                {
                    get;
                    set;
                }

                public ProdVendas()
                {
                }
            }

            /// <summary>
            /// Builds the report as text with &lt;expandido&gt;, &lt;/expandido&gt;, &lt;cond&gt;
            /// and &lt;guilhotina&gt; tags, which are passed to Impressao.ImprimirPorta along with
            /// the model. xVisualizar chooses a preview file instead of the port.
            /// </summary>
            public void Registro_ImprimirRelatorioVendas(string xModelo, int xQtdColunas, string xPorta, string xRazao, string xProduto, List<ProdVendas> xMovimentos, bool xVisualizar)
            {
                try
                {
                    // Success is set at the start; only the catch below changes it, so any
                    // exception during formatting or printing overrides it.
                    RetNumero = 0;
                    RetTexto = "Impressão realizada com Sucesso";
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.Append("<expandido>");
                    stringBuilder.AppendLine(Alinhamento.AlinhaCentro(xRazao, " ", xQtdColunas));
                    stringBuilder.Append("</expandido><cond>");
                    stringBuilder.AppendLine(Alinhamento.AlinhaCentro("RELATORIO DE MOVIMENTAÇÕES POR PRODUTO", "-", xQtdColunas));
                    stringBuilder.AppendLine(Alinhamento.AlinhaCentro(xProduto, " ", xQtdColunas));
                    stringBuilder.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xQtdColunas));
                    stringBuilder.AppendLine(Alinhamento.AlinhaEsquerda("DATA  | MOVIMENTAÇÃO  | CLIENTE          | QTD   | TOTAL", " ", xQtdColunas));
                    // MinValue guarantees that the first movement always prints a date header.
                    DateTime xDataCabecalho = DateTime.MinValue;
                    foreach (ProdVendas xMovimento in xMovimentos)
                    {
                        // A date header is printed only when the movement's date is later than the
                        // last header's date, so movements are expected in ascending date order.
                        // For dates A, A, B the output has headers A and B. An earlier date
                        // appearing after a later one gets no header.
                        if (Converte.CDate(xMovimento.DhEmi, false).Date > xDataCabecalho.Date)
                        {
                            xDataCabecalho = Converte.CDate(xMovimento.DhEmi, false);
                            stringBuilder.AppendLine(xDataCabecalho.Date.ToString("dd/MM/yyyy"));
                        }
                        // Quantity is right-aligned to 7 and value to 8, each after one space:
                        // 1+7+1+8 = 17 characters.
                        string xQtdValor = string.Concat(" ", Alinhamento.AlinhaDireita(xMovimento.QCom, " ", 7), " ", Alinhamento.AlinhaDireita(xMovimento.VProd, " ", 8));
                        // Takes DhEmi from index 10 onward, which for a "dd/MM/yyyy hh:mm" layout
                        // is the space and time, then appends the note number.
                        string xHoraNumero = string.Concat(xMovimento.DhEmi.Substring(10), "  ", xMovimento.NNf);
                        string xDoc = Alinhamento.AlinhaEsquerda(xMovimento.Doc, " ", 18);
                        // The document (aligned to 18) plus the 17-character quantity/value block
                        // is right-aligned into the columns left after the time/number prefix. For
                        // example, with 48 columns and a 12-character prefix, the 35-character
                        // block is placed in the remaining 36.
                        stringBuilder.AppendLine(string.Concat(xHoraNumero, Alinhamento.AlinhaDireita(string.Concat(xDoc, xQtdValor), " ", xQtdColunas - xHoraNumero.Length)));
                    }
                    stringBuilder.Append("<guilhotina>");
                    if (xVisualizar)
                    {
                        // Preview writes the text through the "GENERICO" model to
                        // visurelatorio.txt in Funcoes.CurrentDirectory. The next line opens that
                        // file with the program the system associates with .txt files.
                        Impressao.ImprimirPorta("GENERICO", stringBuilder.ToString(), Path.Combine(Funcoes.CurrentDirectory, "visurelatorio.txt"), 1);
                        Process.Start(Path.Combine(Funcoes.CurrentDirectory, "visurelatorio.txt"));
                    }
                    else
                    {
                        // Sends the text to the caller's printer model and port, with 1 as the
                        // last argument, the same value the preview call uses.
                        Impressao.ImprimirPorta(xModelo, stringBuilder.ToString(), xPorta, 1);
                    }
                }
                catch (Exception exception)
                {
                    // Any exception, from formatting, date parsing, printing or Process.Start, is
                    // reported through the status fields and not rethrown.
                    RetNumero = 1;
                    RetTexto = exception.Message;
                }
            }

            public Produto_Dados()
            {
            }
        }

        public partial class Produto_Codigo : clPropriedades
        {
            /// <summary>
            /// Backing fields for product codes; fatorvenda, precofixo and perctabela are nullable,
            /// so an unset value is distinguishable from zero.
            /// </summary>
            private int idcodigo;

            private int idproduto;

            private string codproduto;

            private decimal? fatorvenda;

            private decimal? precofixo;

            private decimal? perctabela;

        }
    }
}
