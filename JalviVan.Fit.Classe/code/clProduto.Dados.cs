/*
 * Reads, writes and queries product records. Registro_LocalizarID copies one row of vwProdutoDados
 * into the properties, and Registro_Salvar and Registro_Deletar send all of them back through
 * Registro_Procedure to sp_tbProdutoDados. The other methods do list saves, stock entries,
 * searches, grid and category queries, scale and price-checker exports, and mass maintenance. Each
 * database path first sets RetNumero to 0 and clears RetTexto, then stops with RetNumero 1 when
 * Id_Master is not positive. Failures come back as RetNumero 1 with the text in RetTexto rather
 * than as exceptions, so the caller checks RetNumero after each call. Raw SQL goes through
 * Registro_ConsultaSql, and typed views go through Registro_ConsultaView.
 */
using JalviVan.Fit.Classe.linq;
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clProduto
    {
        /// <summary>
        /// O cadastro do produto (tbProdutoDados, lido por vwProdutoDados com código, preço de venda,
        /// saldo e NCM), gravado e deletado por sp_tbProdutoDados, e as consultas das telas de
        /// produtos, das cargas de balança e dos buscadores de preço.
        /// </summary>
        public partial class Produto_Dados
        {
            #region Propriedades

            /// <summary>
            /// Each property here is a backing field with a getter and setter that both pass
            /// through Converte. A value is normalized once when stored and again when read, so
            /// code that writes a field directly, as Registro_LocalizarID does with idpagamento,
            /// still reads back normalized values through the property.
            /// </summary>
            private int idproduto;
            public int IdProduto
            {
                get { return Converte.CInt(idproduto); }
                set { idproduto = Converte.CInt(value); }
            }

            private int idimpostos;
            public int IdImpostos
            {
                get { return Converte.CInt(idimpostos); }
                set { idimpostos = Converte.CInt(value); }
            }

            // Lido com o registro e devolvido na gravação: nenhuma tela o altera.
            private int? idpagamento;

            private int idncm;
            public int IdNcm
            {
                get { return Converte.CInt(idncm); }
                set { idncm = Converte.CInt(value); }
            }

            private string codncm;
            public string CodNcm
            {
                get { return Converte.CString(codncm, 8); }
                set { codncm = Converte.CString(value, 8); }
            }

            private string descncm;
            public string DescNcm
            {
                get { return Converte.CString(descncm); }
                set { descncm = Converte.CString(value); }
            }

            private string codproduto;
            /// <summary>
            /// Null grava o produto sem mexer nos seus códigos.
            /// </summary>
            public string CodProduto
            {
                // Null skips Converte in both directions, so it stays null instead of becoming a
                // converted string and reaches sp_tbProdutoDados as null.
                get { return codproduto == null ? null : Converte.CString(codproduto, 30); }
                set { codproduto = value == null ? null : Converte.CString(value, 30); }
            }

            private int origem;
            public int Origem
            {
                get { return Converte.CInt(origem); }
                set { origem = Converte.CInt(value); }
            }

            private string descproduto;
            public string DescProduto
            {
                get { return Converte.CString(descproduto, 120); }
                set { descproduto = Converte.CString(value, 120); }
            }

            private string desccategoria;
            public string DescCategoria
            {
                get { return Converte.CString(desccategoria, 60); }
                set { desccategoria = Converte.CString(value, 60); }
            }

            private string descsubcategoria;
            public string DescSubCategoria
            {
                get { return Converte.CString(descsubcategoria, 60); }
                set { descsubcategoria = Converte.CString(value, 60); }
            }

            private string descmarca;
            public string DescMarca
            {
                get { return Converte.CString(descmarca, 60); }
                set { descmarca = Converte.CString(value, 60); }
            }

            private string descmedida;
            public string DescMedida
            {
                get { return Converte.CString(descmedida, 6); }
                set { descmedida = Converte.CString(value, 6); }
            }

            private string urlimpressora;
            public string UrlImpressora
            {
                get { return Converte.CString(urlimpressora, 120); }
                set { urlimpressora = Converte.CString(value, 120); }
            }

            private string desclocal;
            public string DescLocal
            {
                get { return Converte.CString(desclocal, 250); }
                set { desclocal = Converte.CString(value, 250); }
            }

            private decimal vcompra;
            public decimal VCompra
            {
                get { return Converte.CDecimal(vcompra, 10); }
                set { vcompra = Converte.CDecimal(value, 10); }
            }

            private decimal vvenda;
            public decimal VVenda
            {
                get { return Converte.CDecimal(vvenda, 10); }
                set { vvenda = Converte.CDecimal(value, 10); }
            }

            private decimal qsaldo;
            public decimal QSaldo
            {
                get { return Converte.CDecimal(qsaldo, 4); }
                set { qsaldo = Converte.CDecimal(value, 4); }
            }

            private int indstatus;
            /// <summary>
            /// 0 ativado, 1 inativado.
            /// </summary>
            public int IndStatus
            {
                get { return Converte.CInt(indstatus); }
                set { indstatus = Converte.CInt(value); }
            }

            private int tpbalanca;
            public int TpBalanca
            {
                get { return Converte.CInt(tpbalanca); }
                set { tpbalanca = Converte.CInt(value); }
            }

            private int dval;
            public int DVal
            {
                get { return Converte.CInt(dval); }
                set { dval = Converte.CInt(value); }
            }

            private string infadic;
            public string InfAdic
            {
                get { return Converte.CString(infadic, 250); }
                set { infadic = Converte.CString(value, 250); }
            }

            private string cprodanp;
            public string CProdANP
            {
                get { return Converte.CString(cprodanp, 9); }
                set { cprodanp = Converte.CString(value, 9); }
            }

            private string descanp;
            public string DescANP
            {
                get { return Converte.CString(descanp, 95); }
                set { descanp = Converte.CString(value, 95); }
            }

            /// <summary>
            /// PBio, IndImport, POrig and AdRem are plain nullable properties with no conversion,
            /// so a null read from the view goes back to the procedure as null.
            /// </summary>
            public decimal? PBio { get; set; }

            public int? IndImport { get; set; }

            private string cuforig;
            public string CUFOrig
            {
                get { return Converte.CString(cuforig, 2); }
                set { cuforig = Converte.CString(value, 2); }
            }

            public decimal? POrig { get; set; }

            public decimal? AdRem { get; set; }

            private decimal pglp;
            public decimal pGLP
            {
                get { return Converte.CDecimal(pglp, 4); }
                set { pglp = Converte.CDecimal(value, 4); }
            }

            private decimal pgnn;
            public decimal pGNn
            {
                get { return Converte.CDecimal(pgnn, 4); }
                set { pgnn = Converte.CDecimal(value, 4); }
            }

            private decimal pgni;
            public decimal pGNi
            {
                get { return Converte.CDecimal(pgni, 4); }
                set { pgni = Converte.CDecimal(value, 4); }
            }

            private string codif;
            public string CODIF
            {
                get { return Converte.CString(codif, 21); }
                set { codif = Converte.CString(value, 21); }
            }

            #endregion

            #region Metodos de Acesso a Tabela - SQL

            /// <summary>
            /// Executa a procedure que Insere/Altera (S) ou Deleta (D) o produto; o id gravado volta
            /// em IdProduto.
            /// </summary>
            void Registro_Procedure(char? xTipo)
            {
                // The status is reset before the user check so that an error left by an earlier
                // call on the same object does not survive into this one.
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }
                dbPDVDataContext dbContext = new dbPDVDataContext(StringConexao.ToString());
                try
                {
                    string ret = String.Empty;
                    int? cod = null;
                    // Arguments are positional and must follow the procedure's parameter order.
                    // The same full set is sent for 'S' and for 'D'. ret receives the procedure's
                    // message and cod the resulting id.
                    dbContext.sp_tbProdutoDados(xTipo, this.IdProduto, this.IdImpostos, this.idpagamento, this.IdNcm, this.CodNcm,
                        this.CodProduto, this.Origem, this.DescProduto, this.DescCategoria, this.DescSubCategoria, this.DescMarca,
                        this.DescMedida, this.UrlImpressora, this.DescLocal, this.VCompra, this.VVenda, this.IndStatus, this.TpBalanca,
                        this.DVal, this.InfAdic, this.CProdANP, this.DescANP, this.PBio, this.IndImport, this.CUFOrig, this.POrig,
                        this.AdRem, this.pGLP, this.pGNn, this.pGNi, this.CODIF, Id_Master, Id_LojaMaster, ref ret, ref cod);
                    RetTexto = ret;
                    // A cod of 0 is how the procedure reports a refusal. The reason is already in
                    // RetTexto from ret.
                    if (cod == 0)
                    {
                        RetNumero = 1;
                    }
                    // This is assigned whether or not the call succeeded. For example, saving a
                    // new product with IdProduto 0 that is stored as 1520 leaves IdProduto 1520. A
                    // refused save returns cod 0, so IdProduto becomes 0 and RetNumero 1.
                    IdProduto = Converte.CInt(cod);
                }
                catch (SqlException ex)
                {
                    // SQL errors pass their server error number and true to ErrosXml.RetornaErro.
                    // Other exceptions pass 0 and false.
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }

            public void Registro_Salvar()
            {
                // 'S' inserts or alters, depending on what sp_tbProdutoDados finds for IdProduto.
                Registro_Procedure('S');
            }

            public void Registro_Deletar()
            {
                // 'D' deletes. All properties are still sent, as for 'S'.
                Registro_Procedure('D');
            }

            /// <summary>
            /// Le o produto de IdProduto (com código, preço de venda, saldo e NCM) nas propriedades.
            /// </summary>
            public void Registro_LocalizarID()
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }
                using (var db = new dbPDVDataContext(StringConexao.ToString()))
                {
                    try
                    {
                        // This filters on the backing field, which holds the same value IdProduto
                        // returns.
                        vwProdutoDados tb = db.vwProdutoDados.Where(x => x.pro_idProduto == idproduto).FirstOrDefault();
                        if (tb == null)
                        {
                            RetNumero = 1;
                            // When no row is found, the properties keep whatever they held before
                            // the call.
                            RetTexto = "O Registro não existe ou foi deletado";
                            return;
                        }
                        IdProduto = tb.pro_idProduto;
                        IdImpostos = tb.pro_idImposto;
                        idpagamento = tb.pro_idPagamento;
                        IdNcm = tb.pro_idNcm;
                        CodNcm = tb.pro_codNcm;
                        DescNcm = tb.pro_descNcm;
                        CodProduto = Converte.CString(tb.pro_codProduto, 30);
                        Origem = tb.pro_origem;
                        DescProduto = tb.pro_descProduto;
                        DescCategoria = tb.pro_descCategoria;
                        DescSubCategoria = tb.pro_descSubCategoria;
                        DescMarca = tb.pro_descMarca;
                        DescMedida = tb.pro_descMedida;
                        UrlImpressora = tb.pro_urlImpressora;
                        DescLocal = tb.pro_descLocal;
                        VCompra = Converte.CDecimal(tb.pro_vCompra, 10);
                        // The sale price is read from the view's pro_vProd column.
                        VVenda = Converte.CDecimal(tb.pro_vProd, 10);
                        QSaldo = Converte.CDecimal(tb.pro_qSaldo, 4);
                        IndStatus = tb.pro_indStatus;
                        TpBalanca = Converte.CInt(tb.pro_tpBalanca);
                        DVal = Converte.CInt(tb.pro_dVal);
                        InfAdic = tb.pro_infAdic;
                        CProdANP = tb.pro_cProdANP;
                        DescANP = tb.pro_descANP;
                        PBio = tb.pro_combPBio;
                        // The view column is nullable, while Converte.CInt gives an int, so the
                        // value stored in IndImport is always the converted one.
                        IndImport = Converte.CInt(tb.pro_combIndImport);
                        CUFOrig = tb.pro_combCUFOrig;
                        POrig = tb.pro_combPOrig;
                        AdRem = tb.pro_combAdRem;
                        pGLP = Converte.CDecimal(tb.pro_pGLP, 4);
                        pGNn = Converte.CDecimal(tb.pro_pGNn, 4);
                        pGNi = Converte.CDecimal(tb.pro_pGNi, 4);
                        CODIF = tb.pro_CODIF;
                    }
                    catch (SqlException ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    }
                    catch (Exception ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    }
                }
            }

            /// <summary>
            /// Grava de uma vez os produtos de xXmlProdutos (elementos "produto" com descProd e cProd)
            /// com os valores comuns destas propriedades: imposto, NCM, categorias, marca, medida e
            /// preços.
            /// </summary>
            public void Registro_SalvarLista(XElement xXmlProdutos)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }
                dbPDVDataContext dbContext = new dbPDVDataContext(StringConexao.ToString());
                try
                {
                    string ret = String.Empty;
                    int? cod = null;
                    // One call saves the whole list. Every product in the XML gets the shared
                    // values from these properties. No id comes back, because many rows may be
                    // written.
                    dbContext.sp_tbProdutoDadosLista(xXmlProdutos, this.IdImpostos, this.CodNcm, this.DescCategoria, this.DescSubCategoria,
                        this.DescMarca, this.DescMedida, this.VCompra, this.VVenda, Id_Master, Id_LojaMaster, ref ret, ref cod);
                    RetTexto = ret;
                    // As in Registro_Procedure, cod 0 means the procedure refused, and RetTexto
                    // holds its reason.
                    if (cod == 0)
                    {
                        RetNumero = 1;
                    }
                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }

            /// <summary>
            /// Lança no estoque do produto a quantidade de QSaldo, no valor total xVlTotal.
            /// </summary>
            public void Registro_AlterarEstoque(decimal xVlTotal)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }
                dbPDVDataContext dbContext = new dbPDVDataContext(StringConexao.ToString());
                try
                {
                    string ret = String.Empty;
                    Guid? cod = null;
                    // This inserts one stock movement ('S') for IdProduto and CodProduto. QSaldo
                    // is the quantity, the description text is fixed, and the total value goes
                    // through Converte.CDecimal with 2.
                    dbContext.sp_tbMovProdEstoques('S', null, this.IdProduto, this.CodProduto, this.QSaldo, null, "Alteração de Estoque",
                        Converte.CDecimal(xVlTotal, 2), Id_Master, Id_LojaMaster, ref ret, ref cod);
                    RetTexto = ret;
                    // This procedure returns a Guid id, so failure here is a null cod rather than
                    // the 0 used by the integer procedures.
                    if (cod == null)
                    {
                        RetNumero = 1;
                    }
                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                }
            }

            /// <summary>
            /// Pesquisa por fn_ProdutoPesq com os filtros das propriedades (IdProduto quando maior que
            /// zero, código, descrição, categorias, local e marca) na tabela de preço xIdTabPreco (0: a
            /// do caixa).
            /// </summary>
            public List<ProdutoPesq> Registro_LocalizarPesqProd(int xIdTabPreco = 0)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }
                using (var db = new dbPDVDataContext(StringConexao.ToString()))
                {
                    try
                    {
                        // Empty text filters, IdProduto 0 and xIdTabPreco 0 are all sent as null
                        // so that fn_ProdutoPesq treats them as absent. For example, CodProduto ""
                        // and DescProduto "ARROZ" give a search by description only, in the
                        // caixa's price table.
                        var retorno = db.fn_ProdutoPesq(IdProduto > 0 ? IdProduto : (int?)null, Vazio(CodProduto), Vazio(DescProduto),
                                Vazio(DescCategoria), Vazio(DescSubCategoria), Vazio(DescLocal), xIdTabPreco > 0 ? xIdTabPreco : (int?)null, Vazio(DescMarca))
                            .Select(tb => new ProdutoPesq
                            {
                                IdProduto = tb.pro_idProduto,
                                CodProduto = tb.pro_codProduto,
                                DescProduto = tb.pro_descProduto,
                                DescCategoria = tb.pro_descCategoria,
                                DescSubcategoria = tb.pro_descSubCategoria,
                                IndStatus = tb.pro_indStatus,
                                UCom = tb.pro_uCom,
                                IndBal = tb.pro_indBal,
                                IdTabPreco = tb.pro_idTabPreco,
                                IdNcm = tb.pro_idNcm,
                                IdImpostos = tb.pro_idImposto,
                                VCompra = tb.pro_vCompra,
                                QSaldo = tb.pro_qSaldo,
                                VUnCom = tb.pro_vUnCom,
                                DescLocal = tb.pro_descLocal,
                                DescSetor = tb.pro_descSetor,
                                InfAdic = tb.pro_infAdic,
                                DescMarca = tb.pro_descMarca
                            }).ToList();
                        // The success text is set even when the list is empty. An empty result
                        // still has RetNumero 0.
                        RetTexto = "Busca Efetuada com Sucesso";
                        return retorno;
                    }
                    catch (SqlException ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                        return null;
                    }
                    catch (Exception ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                        return null;
                    }
                }
            }

            /// <summary>
            /// This turns both null and "" into null, so an unset property and a cleared text box
            /// filter the same way.
            /// </summary>
            static string Vazio(string xValor)
            {
                return string.IsNullOrEmpty(xValor) ? null : xValor;
            }

            /// <summary>
            /// As vendas do produto de IdProduto entre as datas, da mais recente para a mais antiga,
            /// no máximo xTopRegistros, com a quantidade em xCasasQtde casas.
            /// </summary>
            public List<ProdVendas> Registro_LocalizarUltimasVendas(int xCasasQtde, DateTime xDtInicial, DateTime xDtFinal, int xTopRegistros)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }
                using (var db = new dbPDVDataContext(StringConexao.ToString()))
                {
                    try
                    {
                        // xTopRegistros is passed into the function, so the limit is applied
                        // there. The sort runs in the query. ToList comes before Select so the "F"
                        // formats run in memory; with xCasasQtde 3, a pro_qCom of 2.5 becomes
                        // "2.500", and pro_vProd always gets two decimals.
                        var retorno = db.fn_tbProdutoDadosVendas(IdProduto, xDtInicial, xDtFinal, xTopRegistros)
                            .OrderByDescending(tb => tb.pro_dhEmiDate).ToList()
                            .Select(tb => new ProdVendas
                            {
                                NNf = tb.pro_nNf.ToString(),
                                DhEmi = tb.pro_dhEmi,
                                Doc = tb.pro_doc,
                                QCom = tb.pro_qCom.ToString("F" + xCasasQtde),
                                VProd = tb.pro_vProd.ToString("F2")
                            }).ToList();
                        RetTexto = "Busca Efetuada com Sucesso";
                        return retorno;
                    }
                    catch (SqlException ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                        return null;
                    }
                    catch (Exception ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                        return null;
                    }
                }
            }

            /// <summary>
            /// Consulta vwProdutoDados para as grades: xColunas (vazio: todas), xWhere com cada
            /// condição aberta por " AND"/" OR " como nas outras consultas.
            /// </summary>
            public DataTable Registro_Consulta(string xColunas = "", string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                // Substring(4) drops the first four characters of xWhere, which must be the
                // leading " AND" or " OR " connector. For example, " AND pro_indStatus = 0"
                // becomes " WHERE  pro_indStatus = 0". With xTopRegistros 50 the query starts
                // "SELECT TOP 50", and an empty xColunas selects " * ". Length is read before any
                // try, so the arguments must not be null.
                string sql = " SELECT " + (xTopRegistros > 0 ? "TOP " + xTopRegistros.ToString() + " " : "")
                    + (xColunas.Length > 0 ? xColunas : " * ") + " FROM [vwProdutoDados] "
                    + (xWhere.Length > 0 ? " WHERE " + xWhere.Substring(4) : "")
                    + (xOrderby.Length > 0 ? " ORDER BY " + xOrderby : "");
                return Registro_ConsultaSql(sql);
            }

            /// <summary>
            /// Categorias em uso nos produtos (pro_idCategoria, pro_descCategoria, tipo 0); na
            /// pesquisa vem também "Todas as Categorias" (id 0, tipo 1).
            /// </summary>
            public DataTable Registro_ConsultaCategoria(string xWhere, bool xPesquisa)
            {
                // ROW_NUMBER over the sorted descriptions numbers the grouped categories 1..n, so
                // pro_idCategoria is a position, not a stored id. It shifts when a category is
                // added. xWhere is appended after the first condition, so here it must start with
                // " AND " and is not trimmed. For example, "Bebidas" and "Limpeza" become ids 1
                // and 2, plus 0 "Todas as Categorias" with tipo 1 when xPesquisa is set.
                string sql = "SELECT ROW_NUMBER() OVER (ORDER BY pro_descCategoria) AS pro_idCategoria, pro_descCategoria, 0 AS tipo "
                    + "FROM tbProdutoDados WHERE ISNULL(pro_descCategoria, '') <> '' " + xWhere + " GROUP BY pro_descCategoria";
                if (xPesquisa)
                    sql += " UNION SELECT 0, 'Todas as Categorias', 1";
                return Registro_ConsultaSql(sql);
            }

            /// <summary>
            /// Subcategorias em uso nos produtos (pro_idSubCategoria, pro_descSubCategoria, tipo 0),
            /// filtradas por xWhere; na pesquisa vem também "Todas as Subcategorias" (id 0, tipo 1).
            /// </summary>
            public DataTable Registro_ConsultaSubcategoria(string xWhere, bool xPesquisa)
            {
                // This mirrors Registro_ConsultaCategoria over pro_descSubCategoria. Its ids are
                // likewise positions in the sorted list, and its xWhere must also begin with " AND
                // ".
                string sql = "SELECT ROW_NUMBER() OVER (ORDER BY pro_descSubCategoria) AS pro_idSubCategoria, pro_descSubCategoria, 0 AS tipo "
                    + "FROM tbProdutoDados WHERE ISNULL(pro_descSubCategoria, '') <> '' " + xWhere + " GROUP BY pro_descSubCategoria";
                if (xPesquisa)
                    sql += " UNION SELECT 0, 'Todas as Subcategorias', 1";
                return Registro_ConsultaSql(sql);
            }

            /// <summary>
            /// This runs text SQL through Conexao instead of the LINQ context. A failure to open
            /// (AbreConexao(0)) or a failure in MDataTable both return null with RetNumero 1. The
            /// finally block closes the connection on every return and exception.
            /// </summary>
            DataTable Registro_ConsultaSql(string xSql)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }
                Conexao MConexao = new Conexao();
                try
                {
                    MConexao.StringConexao = StringConexao;
                    MConexao.AbreConexao(0);
                    // The connection's message is copied even when opening works. On success it is
                    // later replaced by the success text.
                    RetTexto = MConexao.RetTexto;
                    if (MConexao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        return null;
                    }
                    // MDataTable reports errors through its own RetNumero, not by throwing, so
                    // this check is what catches a bad SELECT.
                    DataTable tabela = MConexao.MDataTable(xSql);
                    if (MConexao.RetNumero == 1)
                    {
                        RetTexto = MConexao.RetTexto;
                        RetNumero = MConexao.RetNumero;
                        return null;
                    }
                    RetTexto = "Busca Efetuada com Sucesso";
                    return tabela;
                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    return null;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return null;
                }
                finally { MConexao.FecharConexao(); }
            }

            /// <summary>
            /// Linhas da carga da balança Toledo (coluna Descricao, uma linha do arquivo cada).
            /// </summary>
            public DataTable Registro_ConsultaCargaBalancaToledo()
            {
                // Each export reads the whole view. Registro_ConsultaView turns the typed rows
                // into a DataTable.
                return Registro_ConsultaView(db => db.vwProdutoCargaBalancaToledo.ToList());
            }

            /// <summary>
            /// Linhas da carga da balança Filizola (coluna Descricao).
            /// </summary>
            public DataTable Registro_ConsultaCargaBalancaFilizola()
            {
                return Registro_ConsultaView(db => db.vwProdutoCargaBalancaFilizola.ToList());
            }

            /// <summary>
            /// Código, descrição e preço (pro_codProduto, pro_descProduto, pro_vUnCom) para os
            /// buscadores de preço Gertec.
            /// </summary>
            public DataTable Registro_ConsultaBuscarPrecoGertec()
            {
                return Registro_ConsultaView(db => db.vwProdutoGertecPreco.ToList());
            }

            /// <summary>
            /// Mesmas colunas do Gertec, para os arquivos dos buscadores Tanca e Sweda.
            /// </summary>
            public DataTable Registro_ConsultaBuscarPrecoTanca()
            {
                // Tanca and Sweda reuse the Gertec view, so a change to vwProdutoGertecPreco
                // changes every buscador file built from it.
                return Registro_ConsultaBuscarPrecoGertec();
            }

            /// <summary>
            /// Mesmas colunas do Gertec, para o arquivo do buscador Elgin.
            /// </summary>
            public DataTable Registro_ConsultaBuscarPrecoElgin()
            {
                // Elgin likewise shares the Gertec query and its columns.
                return Registro_ConsultaBuscarPrecoGertec();
            }

            /// <summary>
            /// xConsulta must materialize its rows, as the callers do with ToList.
            /// Converte.CDataTable runs before the using block disposes the context.
            /// </summary>
            DataTable Registro_ConsultaView<T>(Func<dbPDVDataContext, List<T>> xConsulta)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }
                using (var db = new dbPDVDataContext(StringConexao.ToString()))
                {
                    try
                    {
                        // The column layout of the DataTable comes from the view's row type T,
                        // which is how the balança and buscador exports get their column names.
                        DataTable tabela = Converte.CDataTable(xConsulta(db));
                        RetTexto = "Busca Efetuada com Sucesso";
                        return tabela;
                    }
                    catch (SqlException ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                        return null;
                    }
                    catch (Exception ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                        return null;
                    }
                }
            }

            /// <summary>
            /// Quantos produtos a manutenção em massa alcança: conta as linhas do SELECT montado pela
            /// tela (xComandoSql, um SELECT * com os joins, e xWhere com as condições). -1 com RetTexto se falhar.
            /// </summary>
            public int Registro_ExecutaComandoCount(string xComandoSql, string xWhere)
            {
                // Only the first "SELECT *" is replaced. Remove(xSelect, 8) cuts exactly those
                // eight characters, and Insert puts COUNT(*) in their place. For example, "SELECT
                // * FROM tbProdutoDados p JOIN ..." becomes "SELECT COUNT(*) FROM tbProdutoDados p
                // JOIN ...". Without a match, the command runs unchanged and its first cell is
                // read.
                int xSelect = xComandoSql.IndexOf("SELECT *");
                string xContagem = xSelect < 0 ? xComandoSql : xComandoSql.Remove(xSelect, 8).Insert(xSelect, "SELECT COUNT(*)");
                // The WHERE clause is built the same way as in Registro_Consulta, with the first
                // four characters of xWhere dropped.
                DataTable tabela = Registro_ConsultaSql(xContagem + (xWhere.Length > 0 ? " WHERE " + xWhere.Substring(4) : ""));
                // A failed query returns null, with its reason in RetTexto and RetNumero 1, and
                // gives -1. A result with no rows also gives -1, but leaves RetNumero 0.
                if (tabela == null || tabela.Rows.Count == 0)
                    return -1;
                // COUNT(*) gives a single cell, which is the number of products the update would
                // reach.
                return Converte.CInt(tabela.Rows[0][0]);
            }

            /// <summary>
            /// Executa a atualização em massa por sp_tbProdutoManutencao; xTpTable diz a tabela
            /// alterada (0 produtos, 1 preços, 2 códigos).
            /// </summary>
            public bool Registro_ExecutaComando(string xComandoSql, string xWhere, int xTpTable)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return false;
                }
                dbPDVDataContext dbContext = new dbPDVDataContext(StringConexao.ToString());
                try
                {
                    XElement retXml = null;
                    string ret = String.Empty;
                    int? cod = null;
                    // The WHERE is joined to the update command the same way as in
                    // Registro_ExecutaComandoCount. Counting and then executing with the same pair
                    // of strings therefore reaches the same rows.
                    dbContext.sp_tbProdutoManutencao(xTpTable, xComandoSql + (xWhere.Length > 0 ? " WHERE " + xWhere.Substring(4) : ""),
                        Id_Master, Id_LojaMaster, ref retXml, ref ret, ref cod);
                    RetTexto = ret;
                    // Only cod 0 is treated as failure. Any other value, including null, returns
                    // true.
                    if (cod == 0)
                    {
                        RetNumero = 1;
                        return false;
                    }
                    return true;
                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    return false;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return false;
                }
            }

            #endregion
        }
    }
}
