/*
 * Maps product-code rows and product tax settings to in-memory objects, through two classes nested
 * in clProduto. Produto_Codigo holds one product-code record (code id, product id, code text, sale
 * factor, fixed price, table percentage). It saves and deletes that record through one
 * stored-procedure call, finds it by id or by code text, lists rows through raw SQL, and asks
 * database functions to check an EAN and to return the last internal code. Every database method
 * first clears RetNumero and RetTexto and stops when Id_Master is not positive. Failures are
 * reported by setting RetNumero to 1 and a message in RetTexto instead of throwing, so callers
 * check RetNumero after each call. Produto_Imposto holds tax fields whose properties normalise
 * values on both read and write.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using TorleRix.Util;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clProduto
    {
        public partial class Produto_Codigo : clPropriedades
        {
            #region Propriedades

            /// <summary>
            /// IdCodigo [Primary_Key]
            /// </summary>
            public int IdCodigo
            {
                // Both accessors pass through Converte.CInt. IdCodigo is the key
                // Registro_LocalizarID searches by, and Registro_Procedure overwrites it with the
                // code the stored procedure returns.
                get { return Converte.CInt(idcodigo); }
                set { idcodigo = Converte.CInt(value); }
            }

            /// <summary>
            /// IdProduto [Primary_Key]
            /// </summary>
            public int IdProduto
            {
                // Copied from the matched row by both lookup methods and sent to the stored
                // procedure unchanged.
                get { return Converte.CInt(idproduto); }
                set { idproduto = Converte.CInt(value); }
            }

            /// <summary>
            /// CodProduto [null] Size=30
            /// </summary>
            public string CodProduto
            {
                // Normalised with Converte.CString and 30, the column size noted above, on both
                // read and write. Registro_LocalizarCod searches by the backing field, so set this
                // property before calling it.
                get { return Converte.CString(codproduto, 30); }
                set { codproduto = Converte.CString(value, 30); }
            }

            /// <summary>
            /// FatorVenda [null] 
            /// </summary>
            public decimal? FatorVenda
            {
                // The getter returns the stored field as is. The setter keeps null as null and
                // passes any other value through Converte.CDecimal with 10, so an unset factor
                // stays distinguishable from zero.
                get { return fatorvenda; }
                set { fatorvenda = value == null ? (decimal?)null : Converte.CDecimal(value.Value, 10); }
            }

            /// <summary>
            /// PrecoFixo [null] 
            /// </summary>
            public decimal? PrecoFixo
            {
                // Follows the same rule as FatorVenda: null is kept, and other values go through
                // Converte.CDecimal with 10.
                get { return precofixo; }
                set { precofixo = value == null ? (decimal?)null : Converte.CDecimal(value.Value, 10); }
            }

            /// <summary>
            /// PercTabela [null] 
            /// </summary>
            public decimal? PercTabela
            {
                // Follows the same rule as FatorVenda: null is kept, and other values go through
                // Converte.CDecimal with 10.
                get { return perctabela; }
                set { perctabela = value == null ? (decimal?)null : Converte.CDecimal(value.Value, 10); }
            }

            #endregion

            #region Metodos de Acesso a Tabela - SQL

            /// <summary>
            /// Método que executo a Procedure para Inserir/Alterar/Deletar o registro
            /// </summary>
            /// <param name="xTipo">Informe se é Inserir/Alterar/Deletar o registro
            /// <para> funcao = [ S= Salvar, D= Deletar ]</para>
            /// </param>
            void Registro_Procedure(char? xTipo)
            {
                // The status is reset first, so a message from an earlier call never survives a
                // successful one.
                RetNumero = 0;
                RetTexto = String.Empty;
                // Without a positive Id_Master the method returns before any database work, with
                // RetNumero = 1 and a fixed message.
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }
                // Executando o comando SQL no banco de dados
                dbPDVDataContext dbContext = new dbPDVDataContext(StringConexao.ToString());
                // The backing fields go to the procedure directly, so it receives the values as
                // the setters stored them. Id_Master and Id_LojaMaster come from the inherited
                // state. ret and cod are output parameters the procedure fills.
                try
                {
                    string ret = String.Empty;
                    int? cod = null;
                    dbContext.sp_tbProdutoCodigos
                            (
                            xTipo,
                            this.idcodigo,
                            this.idproduto,
                            this.codproduto,
                            this.fatorvenda,
                            this.precofixo,
                            this.perctabela,
                            Id_Master,
                            Id_LojaMaster,
                            ref ret,
                            ref cod
                             );
                    // The procedure's message is copied on success and on error alike, so RetTexto
                    // can be non-empty even when RetNumero stays 0.
                    RetTexto = ret;
                    // An output code of 0 is the procedure's error signal. RetNumero becomes 1,
                    // but RetTexto keeps the procedure's own message.
                    if (cod == 0)
                    {
                        RetNumero = 1; // Erro
                    }
                    // IdCodigo is always overwritten with the converted output code. After a save
                    // it carries the id the procedure reports, which also happens on the error
                    // path where cod is 0.
                    IdCodigo = Converte.CInt(cod);
                }
                catch (SqlException ex)
                {
                    // SQL errors are passed to ErrosXml.RetornaErro with their error number and
                    // true. Other exceptions, in the next catch, pass 0 and false.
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
            /// Método que Inserir/Alterar na base de dados, um registro de acordo com dados informados nas propriedades desta classe.<para></para> 
            /// </summary>
            public void Registro_Salvar()
            {
                // Sends 'S' together with every current field value. Per the summary, the same
                // call covers both insert and update.
                Registro_Procedure('S');
            }

            /// <summary>
            /// Método que Deletar na base de dados, um registro.<para></para> 
            /// </summary>
            public void Registro_Deletar()
            {
                // Sends 'D' through the same procedure call. All current field values are still
                // passed along with it.
                Registro_Procedure('D');
            }

            /// <summary>
            /// Método que le um registro do BD, e atribui as propriedades desta classe.
            /// </summary>
            public void Registro_LocalizarID()
            {
                // The status is reset and Id_Master is guarded exactly as in Registro_Procedure.
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return;
                }
                // Executando o comando SQL no banco de dados
                dbPDVDataContext dbContext = new dbPDVDataContext(StringConexao.ToString());
                try
                {
                    // The lookup matches on the backing field idcodigo, so IdCodigo must be set
                    // first. FirstOrDefault yields null when no row matches.
                    tbProdutoCodigos tb = dbContext.tbProdutoCodigos.Where(x => x.pro_idCodigo == idcodigo).FirstOrDefault();
                    if (tb == null)
                    {
                        RetNumero = 1;
                        RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    // Values are copied through the property setters, so the same normalisation
                    // applies as when a caller assigns them. The nullable decimals stay null when
                    // the column is null.
                    IdCodigo = Converte.CInt(tb.pro_idCodigo);
                    IdProduto = Converte.CInt(tb.pro_idProduto);
                    CodProduto = Converte.CString(tb.pro_codProduto, 30);
                    FatorVenda = tb.pro_fatorVenda;
                    PrecoFixo = tb.pro_precoFixo;
                    PercTabela = tb.pro_percTabela;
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
            /// Método que le um registro do BD, e atribui as propriedades desta classe.
            /// </summary>
            public void Registro_LocalizarCod(bool xSomenteProdAtivo = false)
            {
                // This lookup places its data context in a using block, so the context is disposed
                // on every return path, including the not-found return inside the try.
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
                    tbProdutoCodigos tb = null;
                    try
                    {
                        // When true, only codes whose product has a tbProdutoDados row with
                        // pro_indStatus equal to 0 are considered. A code linked to a product with
                        // any other status is reported as not found.
                        if (xSomenteProdAtivo)
                        {
                            tb = (from pc in db.tbProdutoCodigos
                                  join pd in db.tbProdutoDados
                                  on pc.pro_idProduto equals pd.pro_idProduto
                                  where pc.pro_codProduto == codproduto && pd.pro_indStatus == 0
                                  select pc).FirstOrDefault();
                        }
                        else
                        {
                            // Without the status filter, the first row whose code text equals
                            // codproduto is taken. If several rows share the code, the query has
                            // no ordering, so which one is returned is not fixed.
                            tb = db.tbProdutoCodigos.Where(x => x.pro_codProduto == codproduto).FirstOrDefault();
                        }
                        if (tb == null)
                        {
                            RetNumero = 1;
                            RetTexto = "O Registro não existe ou foi deletado";
                            return;
                        }
                        // The match is copied through the setters as in Registro_LocalizarID, so
                        // IdCodigo now identifies the row that was found.
                        IdCodigo = Converte.CInt(tb.pro_idCodigo);
                        IdProduto = Converte.CInt(tb.pro_idProduto);
                        CodProduto = Converte.CString(tb.pro_codProduto, 30);
                        FatorVenda = tb.pro_fatorVenda;
                        PrecoFixo = tb.pro_precoFixo;
                        PercTabela = tb.pro_percTabela;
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
            /// Returns the integer that the database function fn_vEAN gives for the EAN after all
            /// spaces are removed. It returns 0 when the Id_Master guard fails or any error occurs,
            /// with RetNumero set to 1 in those cases.
            /// </summary>
            public int Registro_ValidarEan(string xEan)
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return 0;
                }
                // Tratar Ean
                xEan = xEan.Replace(" ", "");
                // Executando o comando SQL no banco de dados
                using (var db = new dbPDVDataContext(StringConexao.ToString()))
                {
                    try
                    {
                        // By this point every space has been removed from xEan, so an input of
                        // "789 123" reaches the function as "789123".
                        int? ret = db.fn_vEAN(xEan);
                        // If the function returns null, reading Value throws
                        // InvalidOperationException. The general catch below turns that into
                        // RetNumero = 1 and a return of 0.
                        return ret.Value;
                    }
                    catch (SqlException ex)
                    {
                        // A 0 from an error path is only told apart from a real 0 result by
                        // RetNumero, so callers must check it.
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Método que monta um Datatable de acordo com as Propriedades desta classe e parametros e filtros passados como parametros.
            /// </summary>
            /// <param name="xWhere">SQL : Where Example [and tabela.nome = nome] </param>
            /// <param name="xOrderby">SQL : Order by Example [tabela.nome] </param>
            /// <param name="xTopRegistros">SQL : Top 50 </param>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                // Builds a SELECT over tbProdutoCodigos from the three arguments and runs it
                // through a Conexao object instead of the data context. It returns null on any
                // failure.
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return null;
                }
                // Busca conexao no BD atraves de dados informados
                Conexao MConexao = new Conexao();
                // The finally block closes the connection on every exit, including the early
                // returns inside the try.
                try
                {
                    // The connection must be opened before MDataTable is called. Its status is
                    // copied right away so a failed open is reported with Conexao's own message.
                    MConexao.StringConexao = StringConexao;
                    MConexao.AbreConexao(0);
                    RetTexto = MConexao.RetTexto;
                    if (MConexao.RetNumero == 1)
                    {
                        RetNumero = 1;
                        return null;
                    }
                    string sql = string.Empty;
                    // Montando SQL
                    sql = " SELECT ";
                    // With xTopRegistros = 50 the text so far becomes " SELECT TOP 50 ". Zero or a
                    // negative value leaves the row count unlimited.
                    if (xTopRegistros > 0)
                    {
                        sql += "TOP " + xTopRegistros.ToString() + " ";
                    }
                    sql += " * FROM [tbProdutoCodigos] ";
                    // The first four characters of xWhere are replaced with " WHERE ", so callers
                    // pass a clause starting with "and ". For example, "and tabela.nome = nome"
                    // becomes " WHERE tabela.nome = nome". A non-empty clause shorter than four
                    // characters makes Substring throw, which the general catch reports as
                    // RetNumero = 1.
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    sql += xWhere;
                    // xOrderby is appended after " ORDER BY " exactly as given, for example
                    // "tabela.nome".
                    if (xOrderby.Length > 0)
                    {
                        sql += " ORDER BY " + xOrderby;
                    }
                    // MDataTable reports errors through its own RetNumero, so that is checked
                    // right after the query instead of relying on an exception.
                    DataTable tabela = MConexao.MDataTable(sql);
                    if (MConexao.RetNumero == 1)
                    {
                        RetTexto = MConexao.RetTexto;
                        RetNumero = MConexao.RetNumero;
                        return null;
                    }
                    // A success message is set only here, after the table has been read.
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
            /// Returns the text from the database function fn_retUltimoCodigoInterno. It returns an
            /// empty string when the guard fails, when the function returns null, or when an error
            /// occurs, with RetNumero = 1 in every such case.
            /// </summary>
            public string Registro_LocalizarUltimoCodigoInterno()
            {
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0)
                {
                    RetNumero = 1;
                    RetTexto = "Informe o Usuário";
                    return string.Empty;
                }
                // Executando o comando SQL no banco de dados
                dbPDVDataContext dbContext = new dbPDVDataContext(StringConexao.ToString());
                try
                {
                    // A null result is handled as "not found" with the same message the record
                    // lookups use, and it is not reported as an exception.
                    string cod = dbContext.fn_retUltimoCodigoInterno();
                    if (cod == null)
                    {
                        RetNumero = 1;
                        RetTexto = "O Registro não existe ou foi deletado";
                        return string.Empty;
                    }
                    return cod;
                }
                catch (SqlException ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                    return string.Empty;
                }
            }

            #endregion
        }

        public partial class Produto_Imposto : clPropriedades
        {
            #region Variaveis Locais

            /// <summary>
            /// These are the backing fields of Produto_Imposto. The non-nullable numeric fields
            /// start at 0 and the strings start at null until assigned.
            /// </summary>
            private int idimposto;
            private int idregime;
            private string descimposto;
            private int cfop;
            private string cbenef;
            private string icms_cst;
            private int icms_modbc;
            private decimal icms_predbc;
            private decimal icms_pfcp;
            private decimal icms_pfcpst;
            private decimal icms_picms;
            private int icms_modbcst;
            private decimal icms_pmvavunidst;
            private decimal icms_predbcst;
            private decimal icms_picmsst;
            private int icms_motdesicms;
            private decimal icms_pbcop;
            private string icms_ufst;
            private decimal icms_pcredsn;
            private decimal icms_predsn;
            private string pis_cst;
            private decimal pis_percvunidpis;
            private string cofins_cst;
            private decimal cofins_percvunidcofins;
            private decimal ecf_aliq;
            private int icms_inddeduzdeson;
            private decimal pRedBCEfet;
            private decimal pIcmsEfet;
            private string is_cst;
            private string is_cClassTrib;
            /// <summary>
            /// From here on, most decimal fields are nullable, so an unset value stays null instead
            /// of collapsing to 0.
            /// </summary>
            private decimal? is_pIs;
            private decimal? is_pISEspec;
            private string ibsCbs_cst;
            private string ibsCbs_cClassTrib;
            private decimal? ibsUf_pIBSUF;
            private decimal? ibsUf_pDif;
            private decimal? ibsUf_pRedAliq;
            private decimal? ibsUf_pAliqEfet;
            private decimal? ibsMun_pIBSMun;
            private decimal? ibsMun_pDif;
            private decimal? ibsMun_pRedAliq;
            private decimal? ibsMun_pAliqEfet;
            private decimal? cbs_pCBS;
            private decimal? cbs_pDif;
            private decimal? cbs_pRedAliq;
            private decimal? cbs_pAliqEfet;
            private decimal? ibsCbs_pAdRemCbsMono;
            private decimal? ibsCbs_pAdRemIbsMono;
            private decimal? ibsCbs_adRemIBSReten;
            private decimal? ibsCbs_adRemCBSReten;
            private decimal? ibsCbs_adRemIBSRet;
            private decimal? ibsCbs_adRemCBSRet;
            private decimal? ibsCbs_pMonoDifIBS;
            private decimal? ibsCbs_pMonoDifCBS;
            private decimal? ibsAv_pAliqMonoUF;
            private decimal? ibsAv_pAliqMonoMun;
            private decimal? ibsAv_pAliqMonoReten;
            private decimal? cbsAv_pAliqMono;
            private decimal? cbsAv_pAliqMonoReten;
            private string ibsCbs_CSTReg;
            private string ibsCbs_cClassTribReg;
            private decimal? ibsCbs_pAliqEfetRegIBSUF;
            private decimal? ibsCbs_pAliqEfetRegIBSMun;
            private decimal? ibsCbs_pAliqEfetRegCBS;
            private string cAtivSN;
            private decimal? pIBSSN;
            private decimal? pCBSSN;
            #endregion

            #region Propriedades

            /// <summary>
            /// IdImposto [Primary_Key]
            /// </summary>
            public int IdImposto
            {
                // Integer properties in this class pass through Converte.CInt on both get and set,
                // as in Produto_Codigo.
                get { return Converte.CInt(idimposto); }
                set { idimposto = Converte.CInt(value); }
            }

            /// <summary>
            /// IdRegime 
            /// </summary>
            public int IdRegime
            {
                get { return Converte.CInt(idregime); }
                set { idregime = Converte.CInt(value); }
            }

            /// <summary>
            /// DescImposto  
            /// </summary>
            public string DescImposto
            {
                // Stored and returned without any conversion, unlike the size-limited string
                // properties below.
                get { return descimposto; }
                set { descimposto = value; }
            }

            /// <summary>
            /// Cfop 
            /// </summary>
            public int Cfop
            {
                // Converted with Converte.CInt on both get and set, like the other integer
                // properties.
                get { return Converte.CInt(cfop); }
                set { cfop = Converte.CInt(value); }
            }

            /// <summary>
            /// CBebef 
            /// </summary>
            public string CBebef
            {
                // Backed by the field cbenef and, like DescImposto, passed through unchanged with
                // no size applied.
                get { return cbenef; }
                set { cbenef = value; }
            }

            /// <summary>
            /// Icms_cst [] Size=3
            /// </summary>
            public string Icms_cst
            {
                // Normalised with Converte.CString and 3, the size noted above, on both read and
                // write, so even a value stored before normalisation is returned normalised.
                get { return Converte.CString(icms_cst, 3); }
                set { icms_cst = Converte.CString(value, 3); }
            }

            /// <summary>
            /// Icms_modBc 
            /// </summary>
            public int Icms_modBc
            {
                get { return Converte.CInt(icms_modbc); }
                set { icms_modbc = Converte.CInt(value); }
            }

            /// <summary>
            /// Icms_pRedBC 
            /// </summary>
            public decimal Icms_pRedBC
            {
                // The non-nullable decimal properties pass through Converte.CDecimal with 4 on get
                // and set. This differs from Produto_Codigo, which uses 10 for its decimals.
                get { return Converte.CDecimal(icms_predbc, 4); }
                set { icms_predbc = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Icms_pFCP 
            /// </summary>
            public decimal Icms_pFCP
            {
                get { return Converte.CDecimal(icms_pfcp, 4); }
                set { icms_pfcp = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Icms_pFCPST 
            /// </summary>
            public decimal Icms_pFCPST
            {
                get { return Converte.CDecimal(icms_pfcpst, 4); }
                set { icms_pfcpst = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Icms_pIcms 
            /// </summary>
            public decimal Icms_pIcms
            {
                get { return Converte.CDecimal(icms_picms, 4); }
                set { icms_picms = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Icms_modBcSt 
            /// </summary>
            public int Icms_modBcSt
            {
                get { return Converte.CInt(icms_modbcst); }
                set { icms_modbcst = Converte.CInt(value); }
            }

            /// <summary>
            /// Icms_pMvaVunidSt 
            /// </summary>
            public decimal Icms_pMvaVunidSt
            {
                get { return Converte.CDecimal(icms_pmvavunidst, 4); }
                set { icms_pmvavunidst = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Icms_pRedBcSt 
            /// </summary>
            public decimal Icms_pRedBcSt
            {
                get { return Converte.CDecimal(icms_predbcst, 4); }
                set { icms_predbcst = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Icms_pIcmsSt 
            /// </summary>
            public decimal Icms_pIcmsSt
            {
                get { return Converte.CDecimal(icms_picmsst, 4); }
                set { icms_picmsst = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Icms_motDesIcms 
            /// </summary>
            public int Icms_motDesIcms
            {
                get { return Converte.CInt(icms_motdesicms); }
                set { icms_motdesicms = Converte.CInt(value); }
            }

            /// <summary>
            /// Icms_pBcOp 
            /// </summary>
            public decimal Icms_pBcOp
            {
                get { return Converte.CDecimal(icms_pbcop, 4); }
                set { icms_pbcop = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Icms_ufSt [] Size=2
            /// </summary>
            public string Icms_ufSt
            {
                // Uses Converte.CString with 2 on both get and set, matching the size noted above.
                get { return Converte.CString(icms_ufst, 2); }
                set { icms_ufst = Converte.CString(value, 2); }
            }

            /// <summary>
            /// Icms_pCredSn 
            /// </summary>
            public decimal Icms_pCredSn
            {
                get { return Converte.CDecimal(icms_pcredsn, 4); }
                set { icms_pcredsn = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Icms_pRedSn 
            /// </summary>
            public decimal Icms_pRedSn
            {
                get { return Converte.CDecimal(icms_predsn, 4); }
                set { icms_predsn = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Pis_cst [] Size=2
            /// </summary>
            public string Pis_cst
            {
                // Converted with Converte.CString and 2 on both read and write, like Cofins_cst
                // below.
                get { return Converte.CString(pis_cst, 2); }
                set { pis_cst = Converte.CString(value, 2); }
            }

            /// <summary>
            /// Pis_percVunidPis 
            /// </summary>
            public decimal Pis_percVunidPis
            {
                get { return Converte.CDecimal(pis_percvunidpis, 4); }
                set { pis_percvunidpis = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Cofins_cst [] Size=2
            /// </summary>
            public string Cofins_cst
            {
                get { return Converte.CString(cofins_cst, 2); }
                set { cofins_cst = Converte.CString(value, 2); }
            }

            /// <summary>
            /// Cofins_percVunidCofins 
            /// </summary>
            public decimal Cofins_percVunidCofins
            {
                get { return Converte.CDecimal(cofins_percvunidcofins, 4); }
                set { cofins_percvunidcofins = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Ecf_aliq 
            /// </summary>
            public decimal Ecf_aliq
            {
                get { return Converte.CDecimal(ecf_aliq, 4); }
                set { ecf_aliq = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Icms_indDeduzDeson 
            /// </summary>
            public int Icms_indDeduzDeson
            {
                get { return Converte.CInt(icms_inddeduzdeson); }
                set { icms_inddeduzdeson = Converte.CInt(value); }
            }

            /// <summary>
            /// pRedBCEfet 
            /// </summary>
            public decimal PRedBCEfet
            {
                // Uses Converte.CDecimal with 4, like the other non-nullable decimals, even though
                // its backing field shares the property name apart from case.
                get { return Converte.CDecimal(pRedBCEfet, 4); }
                set { pRedBCEfet = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// pIcmsEfet 
            /// </summary>
            public decimal PIcmsEfet
            {
                get { return Converte.CDecimal(pIcmsEfet, 4); }
                set { pIcmsEfet = Converte.CDecimal(value, 4); }
            }

            /// <summary>
            /// Is_cst [] Size=3
            /// </summary>
            public string Is_cst
            {
                get { return Converte.CString(is_cst, 3); }
                set { is_cst = Converte.CString(value, 3); }
            }

            /// <summary>
            /// Is_cClassTrib [] Size=10
            /// </summary>
            public string Is_cClassTrib
            {
                get { return Converte.CString(is_cClassTrib, 10); }
                set { is_cClassTrib = Converte.CString(value, 10); }
            }

            /// <summary>
            /// Is_pIs [null]
            /// </summary>
            public decimal? Is_pIs
            {
                // The nullable properties go through Converte.CDecimalNullable with 4 on both read
                // and write, so a null field comes back as whatever that helper returns for null.
                get { return Converte.CDecimalNullable(is_pIs, 4); }
                set { is_pIs = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// Is_pISEspec [null]
            /// </summary>
            public decimal? Is_pISEspec
            {
                get { return Converte.CDecimalNullable(is_pISEspec, 4); }
                set { is_pISEspec = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// IbsCbs_cst [] Size=3
            /// </summary>
            public string IbsCbs_cst
            {
                get { return Converte.CString(ibsCbs_cst, 3); }
                set { ibsCbs_cst = Converte.CString(value, 3); }
            }

            /// <summary>
            /// IbsCbs_cClassTrib [] Size=10
            /// </summary>
            public string IbsCbs_cClassTrib
            {
                get { return Converte.CString(ibsCbs_cClassTrib, 10); }
                set { ibsCbs_cClassTrib = Converte.CString(value, 10); }
            }

            /// <summary>
            /// IbsUf_pIBSUF [null]
            /// </summary>
            public decimal? IbsUf_pIBSUF
            {
                // The IBS state rate fields keep the same nullable rule as Is_pIs.
                get { return Converte.CDecimalNullable(ibsUf_pIBSUF, 4); }
                set { ibsUf_pIBSUF = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// IbsUf_pDif [null]
            /// </summary>
            public decimal? IbsUf_pDif
            {
                get { return Converte.CDecimalNullable(ibsUf_pDif, 4); }
                set { ibsUf_pDif = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// IbsUf_pRedAliq [null]
            /// </summary>
            public decimal? IbsUf_pRedAliq
            {
                get { return Converte.CDecimalNullable(ibsUf_pRedAliq, 4); }
                set { ibsUf_pRedAliq = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// IbsUf_pAliqEfet [null]
            /// </summary>
            public decimal? IbsUf_pAliqEfet
            {
                get { return Converte.CDecimalNullable(ibsUf_pAliqEfet, 4); }
                set { ibsUf_pAliqEfet = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// IbsMun_pIBSMun [null]
            /// </summary>
            public decimal? IbsMun_pIBSMun
            {
                get { return Converte.CDecimalNullable(ibsMun_pIBSMun, 4); }
                set { ibsMun_pIBSMun = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// IbsMun_pDif [null]
            /// </summary>
            public decimal? IbsMun_pDif
            {
                get { return Converte.CDecimalNullable(ibsMun_pDif, 4); }
                set { ibsMun_pDif = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// IbsMun_pRedAliq [null]
            /// </summary>
            public decimal? IbsMun_pRedAliq
            {
                // This is the last IBS municipal field here. It follows the same nullable
                // conversion with 4 as the other IbsMun properties.
                get { return Converte.CDecimalNullable(ibsMun_pRedAliq, 4); }
                set { ibsMun_pRedAliq = Converte.CDecimalNullable(value, 4); }
            }
            #endregion
        }
    }
}
