/*
 * Maps the registration tables (people and companies, their logins, per-screen permissions,
 * payment groups, cards and tax regimes) to nested classes that all derive from clPropriedades and
 * report through its RetNumero and RetTexto, where 0 means success and 1 failure with a readable
 * message. Writes go to stored procedures through a dbPDVDataContext, single-record lookups copy a
 * LINQ row into the instance's own properties, and list lookups return new instances. The
 * Registro_Consulta methods instead build a SELECT string and run it through Conexao, returning a
 * DataTable. Almost every instance method first requires Id_Master above zero and needs
 * StringConexao set beforehand, while the static helpers take the connection string as an argument
 * and return 0 or an empty string on any failure.
 */
namespace JalviVan.Fit.Classe.code
{
    using TorleRix.Util;
    using static TorleRix.Util.Criptografia;
    using JalviVan.Fit.Classe.linq;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Container only: it holds no state of its own, and each nested class is used on its own with
    /// its own connection settings inherited from clPropriedades.
    /// </summary>
    public class clCadastro
    {
        /// <summary>
        /// One row of tbCadastroDados (a person or company with document, address, contact and
        /// credit data) together with save, delete, lookup and query operations that read and write
        /// the private fields below.
        /// </summary>
        public class Cadastro_Dados : clPropriedades
        {
            /// <summary>
            /// Holds 0 until a lookup fills it or a save returns the new key from the stored
            /// procedure.
            /// </summary>
            private int idcadastro;
            /// <summary>
            /// Filled only by Registro_PreenchePropriedades from cad_idRegime; the description that
            /// goes with it is looked up separately into descregime.
            /// </summary>
            private int idregime;
            private string descregime;
            private int idpagamento;
            /// <summary>
            /// Compared against the tpCadastro enum values (10 to 50) declared at the end of this
            /// class.
            /// </summary>
            private int tpcadastro;
            private string doc;
            private int indiedest;
            private string ie;
            private string xnome;
            private string cep;
            private string xlgr;
            private string nro;
            private string xcpl;
            private string referencia;
            private string xbairro;
            private int cmun;
            private string xmun;
            private string uf;
            private string tel;
            private string email;
            private string infadic;
            private int indstatus;
            /// <summary>
            /// Nullable, so a record without a birth date keeps null instead of a placeholder date.
            /// </summary>
            private DateTime? dtnasc;
            private string numcartao;
            /// <summary>
            /// Null means no credit limit is set; in that case Registro_PreenchePropriedades skips
            /// the pending-balance query and SaldoAtual also stays null.
            /// </summary>
            private decimal? limiteCredito;
            /// <summary>
            /// Not a table column read directly: it is computed on load as the credit limit minus
            /// pending loyalty amounts and is not sent to the stored procedure on save.
            /// </summary>
            private decimal? saldoAtual;

            /// <summary>
            /// Every property here passes its value through a Converte helper on both get and set,
            /// so a value read back has gone through the same conversion as one stored; string
            /// properties pass the same length that the loaders use for the matching column.
            /// </summary>
            public int IdCadastro
            {
                get { return TorleRix.Util.Converte.CInt(this.idcadastro); }
                set { this.idcadastro = TorleRix.Util.Converte.CInt(value); }
            }

            public int IdRegime
            {
                get { return TorleRix.Util.Converte.CInt(this.idregime); }
                set { this.idregime = TorleRix.Util.Converte.CInt(value); }
            }

            /// <summary>
            /// Read-only in practice: it is filled from tbCadastroRegimes during a lookup and is
            /// passed to sp_tbCadastroDados on save.
            /// </summary>
            public string DescRegime
            {
                get { return TorleRix.Util.Converte.CString(this.descregime, 30); }
                set { this.descregime = TorleRix.Util.Converte.CString(value, 30); }
            }

            public int IdPagamento
            {
                get { return TorleRix.Util.Converte.CInt(this.idpagamento); }
                set { this.idpagamento = TorleRix.Util.Converte.CInt(value); }
            }

            public int TpCadastro
            {
                get { return TorleRix.Util.Converte.CInt(this.tpcadastro); }
                set { this.tpcadastro = TorleRix.Util.Converte.CInt(value); }
            }

            public string Doc
            {
                get { return TorleRix.Util.Converte.CString(this.doc, 20); }
                set { this.doc = TorleRix.Util.Converte.CString(value, 20); }
            }

            public int IndIEDest
            {
                get { return TorleRix.Util.Converte.CInt(this.indiedest); }
                set { this.indiedest = TorleRix.Util.Converte.CInt(value); }
            }

            public string Ie
            {
                get { return TorleRix.Util.Converte.CString(this.ie, 15); }
                set { this.ie = TorleRix.Util.Converte.CString(value, 15); }
            }

            public string XNome
            {
                get { return TorleRix.Util.Converte.CString(this.xnome, 60); }
                set { this.xnome = TorleRix.Util.Converte.CString(value, 60); }
            }

            public string Cep
            {
                get { return TorleRix.Util.Converte.CString(this.cep, 8); }
                set { this.cep = TorleRix.Util.Converte.CString(value, 8); }
            }

            public string XLgr
            {
                get { return TorleRix.Util.Converte.CString(this.xlgr, 60); }
                set { this.xlgr = TorleRix.Util.Converte.CString(value, 60); }
            }

            public string Nro
            {
                get { return TorleRix.Util.Converte.CString(this.nro, 60); }
                set { this.nro = TorleRix.Util.Converte.CString(value, 60); }
            }

            public string XCpl
            {
                get { return TorleRix.Util.Converte.CString(this.xcpl, 60); }
                set { this.xcpl = TorleRix.Util.Converte.CString(value, 60); }
            }

            /// <summary>
            /// 0xfa is 250, the same length used for InfAdic and when Registro_PreenchePropriedades
            /// copies cad_referencia.
            /// </summary>
            public string Referencia
            {
                get { return TorleRix.Util.Converte.CString(this.referencia, 0xfa); }
                set { this.referencia = TorleRix.Util.Converte.CString(value, 0xfa); }
            }

            public string XBairro
            {
                get { return TorleRix.Util.Converte.CString(this.xbairro, 60); }
                set { this.xbairro = TorleRix.Util.Converte.CString(value, 60); }
            }

            /// <summary>
            /// The getter wraps the stored int in a new int?, so it always returns a value and
            /// never null, even though the type is nullable.
            /// </summary>
            public int? CMun
            {
                get { return new int?(TorleRix.Util.Converte.CInt(this.cmun)); }
                set { this.cmun = TorleRix.Util.Converte.CInt(value); }
            }

            public string XMun
            {
                get { return TorleRix.Util.Converte.CString(this.xmun, 60); }
                set { this.xmun = TorleRix.Util.Converte.CString(value, 60); }
            }

            public string Uf
            {
                get { return TorleRix.Util.Converte.CString(this.uf, 2); }
                set { this.uf = TorleRix.Util.Converte.CString(value, 2); }
            }

            public string Tel
            {
                get { return TorleRix.Util.Converte.CString(this.tel, 30); }
                set { this.tel = TorleRix.Util.Converte.CString(value, 30); }
            }

            public string Email
            {
                // 0x3e8 is 1000, the length also used when copying cad_email from the database.
                get { return TorleRix.Util.Converte.CString(this.email, 0x3e8); }
                set { this.email = TorleRix.Util.Converte.CString(value, 0x3e8); }
            }

            public string InfAdic
            {
                get { return TorleRix.Util.Converte.CString(this.infadic, 0xfa); }
                set { this.infadic = TorleRix.Util.Converte.CString(value, 0xfa); }
            }

            public int IndStatus
            {
                get { return TorleRix.Util.Converte.CInt(this.indstatus); }
                set { this.indstatus = TorleRix.Util.Converte.CInt(value); }
            }

            public DateTime? DtNascimento
            {
                get { return TorleRix.Util.Converte.CDateNullable(this.dtnasc); }
                set { this.dtnasc = TorleRix.Util.Converte.CDateNullable(value); }
            }

            /// <summary>
            /// 0x13 is 19; the same length is used by Cadastro_Cartoes.NumCartao. Only the list
            /// lookup fills this property; the single-record loader does not set it.
            /// </summary>
            public string NumCartao
            {
                get { return TorleRix.Util.Converte.CString(this.numcartao, 0x13); }
                set { this.numcartao = TorleRix.Util.Converte.CString(value, 0x13); }
            }

            /// <summary>
            /// Decimal values are converted with 2 as the second argument on both get and set,
            /// matching the CDecimalNullable call used when loading cad_limiteCredito.
            /// </summary>
            public decimal? LimiteCredito
            {
                get { return TorleRix.Util.Converte.CDecimalNullable(this.limiteCredito, 2); }
                set { this.limiteCredito = TorleRix.Util.Converte.CDecimalNullable(value, 2); }
            }

            /// <summary>
            /// Setting this property by hand has no effect on the database; every load recomputes
            /// it.
            /// </summary>
            public decimal? SaldoAtual
            {
                get { return TorleRix.Util.Converte.CDecimalNullable(this.saldoAtual, 2); }
                set { this.saldoAtual = TorleRix.Util.Converte.CDecimalNullable(value, 2); }
            }

            public Cadastro_Dados()
            {
            }

            /// <summary>
            /// Sets only the key, document and name, enough to call Registro_LocalizarID or
            /// Registro_LocalizarDoc afterwards or to show the record in a list.
            /// </summary>
            public Cadastro_Dados(int xidcadastro, string xdoc, string xrazao)
            {
                this.IdCadastro = xidcadastro;
                this.Doc = xdoc;
                this.XNome = xrazao;
            }

            /// <summary>
            /// Shared by Registro_Salvar and Registro_Deletar: the character is passed as the first
            /// argument of sp_tbCadastroDados, which decides the action, and the procedure answers
            /// through two ref parameters, a message and a record id.
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                // Clearing the result first keeps a message from an earlier call on the same
                // instance from leaking into this one.
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                // Precondition shared by most methods: without a logged-in user id nothing reaches
                // the database and the caller gets RetNumero 1.
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    // The context lives only for this call; the using block disposes it on both
                    // the success and the exception paths.
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                    {
                        try
                        {
                            string retTexto = string.Empty;
                            int? xRetIdReg = null;
                            // Arguments go from the private fields, not the properties, and in the
                            // order the procedure declares; idregime and saldoAtual are not among
                            // them. Id_Master and Id_LojaMaster identify the current user and
                            // store for the procedure.
                            context.sp_tbCadastroDados(xTipo, new int?(this.idcadastro), new int?(this.idpagamento), this.descregime, new int?(this.tpcadastro), this.doc, new int?(this.indiedest), this.ie, this.xnome, this.cep, this.xlgr, this.nro, this.xcpl, this.referencia, this.xbairro, new int?(this.cmun), this.xmun, this.uf, this.tel, this.email, this.infadic, new int?(this.indstatus), this.dtnasc, this.limiteCredito, new int?(base.Id_Master), new int?(base.Id_LojaMaster), ref retTexto, ref xRetIdReg);
                            // The procedure's message is copied even on success, so RetTexto
                            // carries its text whatever the outcome.
                            base.RetTexto = retTexto;
                            // Only an id that came back as exactly 0 counts as failure; a null id
                            // leaves RetNumero at 0. For example, a save that returns 57 keeps
                            // RetNumero 0 and sets IdCadastro to 57.
                            if ((xRetIdReg.GetValueOrDefault() == 0) && xRetIdReg.HasValue)
                            {
                                base.RetNumero = 1;
                            }
                            // After a save this holds the key the procedure assigned, so a new
                            // record can be loaded or saved again without a fresh lookup.
                            this.IdCadastro = TorleRix.Util.Converte.CInt(xRetIdReg);
                        }
                        catch (SqlException exception)
                        {
                            // Database errors carry their SQL error number to ErrosXml.RetornaErro
                            // with true; other exceptions below go with number 0 and false.
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        }
                        catch (Exception exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        }
                    }
                }
            }

            /// <summary>
            /// 'S' is passed to sp_tbCadastroDados; with idcadastro as the key the procedure
            /// receives the full field set from this instance.
            /// </summary>
            public void Registro_Salvar()
            {
                this.Registro_Procedure(new char?('S'));
            }

            /// <summary>
            /// 'D' goes to the same procedure; only idcadastro needs to be set, though every field
            /// is still sent.
            /// </summary>
            public void Registro_Deletar()
            {
                this.Registro_Procedure(new char?('D'));
            }

            /// <summary>
            /// Loads the record whose key equals IdCadastro into this instance, replacing all its
            /// fields, or sets RetNumero 1 when no row matches.
            /// </summary>
            public void Registro_LocalizarID()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                    {
                        try
                        {
                            // FirstOrDefault returns null when no row has this key, which the next
                            // check turns into the not-found message rather than an exception.
                            tbCadastroDados xret = context.tbCadastroDados.Where<tbCadastroDados>(tb => tb.cad_idCadastro == this.idcadastro).FirstOrDefault<tbCadastroDados>();
                            if (xret == null)
                            {
                                base.RetNumero = 1;
                                base.RetTexto = "O Registro não existe ou foi deletado";
                            }
                            else
                            {
                                // Passing the open context lets the loader query the regime and
                                // pending balances on the same connection before the using block
                                // disposes it.
                                this.Registro_PreenchePropriedades(xret, context);
                            }
                        }
                        catch (SqlException exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        }
                        catch (Exception exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        }
                    }
                }
            }

            /// <summary>
            /// Same as Registro_LocalizarID but matches the document text exactly; when several
            /// rows share the document only the first one returned is loaded.
            /// </summary>
            public void Registro_LocalizarDoc()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                    {
                        try
                        {
                            // The comparison is on the stored doc field, so callers set Doc
                            // beforehand, with the same formatting the table uses.
                            tbCadastroDados xret = context.tbCadastroDados.Where<tbCadastroDados>(tb => tb.cad_doc == this.doc).FirstOrDefault<tbCadastroDados>();
                            if (xret == null)
                            {
                                base.RetNumero = 1;
                                base.RetTexto = "O Registro não existe ou foi deletado";
                            }
                            else
                            {
                                this.Registro_PreenchePropriedades(xret, context);
                            }
                        }
                        catch (SqlException exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        }
                        catch (Exception exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        }
                    }
                }
            }

            /// <summary>
            /// Searches through the table function fn_tbCadastroDados, which receives this
            /// instance's id, document, name, phone and email as filters, and returns new instances
            /// ordered by name; xIdNotIn removes one key from the result, and with the default 0
            /// only a row with key 0 would be removed. Returns null on failure with RetNumero 1.
            /// </summary>
            public List<Cadastro_Dados> Registro_LocalizarLista(int xIdNotIn = 0)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }
                using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                {
                    try
                    {
                        // The filter and ordering are part of the LINQ query, so they run on the
                        // function's result before ToList materializes it; the fourth filter
                        // argument is always passed as null.
                        List<Cadastro_Dados> list = (from tb in context.fn_tbCadastroDados(new int?(this.idcadastro), this.doc, this.xnome, null, this.tel, this.email)
                                                     where tb.cad_idCadastro != xIdNotIn
                                                     orderby tb.cad_xNome
                                                     select new Cadastro_Dados { 
                                                         // Only these columns are copied into each list item:
                                                         // IdRegime, DescRegime, Referencia, DtNascimento and
                                                         // SaldoAtual stay at their defaults, so load a
                                                         // single record by id when those are needed.
                                                         IdCadastro = tb.cad_idCadastro, 
                                                         IdPagamento = tb.cad_idPagamento, 
                                                         TpCadastro = tb.cad_tpCadastro, 
                                                         Doc = tb.cad_doc, 
                                                         IndIEDest = tb.cad_indIEDest, 
                                                         Ie = tb.cad_ie, 
                                                         Tel = tb.cad_tel, 
                                                         Email = tb.cad_email, 
                                                         XNome = tb.cad_xNome, 
                                                         Cep = tb.cad_cep, 
                                                         XLgr = tb.cad_xLgr, 
                                                         Nro = tb.cad_nro, 
                                                         XCpl = tb.cad_xCpl, 
                                                         XBairro = tb.cad_xBairro, 
                                                         CMun = tb.cad_cMun, 
                                                         XMun = tb.cad_xMun, 
                                                         Uf = tb.cad_uf, 
                                                         InfAdic = tb.cad_infAdic, 
                                                         NumCartao = tb.cad_numCartao, 
                                                         IndStatus = tb.cad_indStatus, 
                                                         LimiteCredito = Converte.ToDecimalNullable(tb.cad_limiteCredito, 2)
                                                     }).ToList<Cadastro_Dados>();
                        if (list == null)
                        {
                            throw new Exception("O Registro não existe ou foi deletado");
                        }
                        return list;
                    }
                    catch (SqlException exception)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        return null;
                    }
                    catch (Exception exception)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        return null;
                    }
                }
            }

            /// <summary>
            /// Builds a free SELECT on tbCadastroDados and returns it as a DataTable, or null with
            /// RetNumero 1. For example, xWhere " AND cad_uf = 'SP'", xOrderby "cad_xNome" and
            /// xTopRegistros 10 produce " SELECT TOP 10  * FROM [tbCadastroDados]  WHERE  cad_uf =
            /// 'SP' ORDER BY cad_xNome".
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0, string xColunas = " * ")
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }
                // The Conexao object is created outside the try so the finally block can always
                // call FecharConexao on it.
                Conexao conexao = new Conexao();
                try
                {
                    conexao.StringConexao = base.StringConexao;
                    // A failed open is reported through conexao.RetNumero rather than an
                    // exception, so its message is copied before the check.
                    conexao.AbreConexao(0);
                    base.RetTexto = conexao.RetTexto;
                    if (conexao.RetNumero == 1)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    string sql = string.Empty;
                    sql = " SELECT ";
                    // Zero or a negative count adds no TOP clause and returns every matching row.
                    if (xTopRegistros > 0)
                    {
                        sql = sql + "TOP " + xTopRegistros.ToString() + " ";
                    }
                    sql = sql + xColunas + " FROM [tbCadastroDados] ";
                    // The first four characters of xWhere are dropped before WHERE is added, so
                    // callers start the filter with a four-character joiner such as " AND"; a
                    // filter written without that prefix loses its first four characters.
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    sql = sql + xWhere;
                    if (xOrderby.Length > 0)
                    {
                        // xOrderby is appended as given, with no prefix removed, so it holds just
                        // the column list such as "cad_xNome DESC".
                        sql = sql + " ORDER BY " + xOrderby;
                    }
                    // MDataTable also reports errors through RetNumero, so the result is checked
                    // there before being returned.
                    DataTable table = conexao.MDataTable(sql);
                    if (conexao.RetNumero == 1)
                    {
                        base.RetTexto = conexao.RetTexto;
                        base.RetNumero = conexao.RetNumero;
                        return null;
                    }
                    // Overwrites the message copied from AbreConexao, so a successful call always
                    // ends with this text.
                    base.RetTexto = "Busca Efetuada com Sucesso";
                    return table;
                }
                catch (SqlException exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                    return null;
                }
                catch (Exception exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                    return null;
                }
                finally
                {
                    // Runs on every path, including the early returns inside the try, so the
                    // connection opened above is closed once the call ends.
                    conexao.FecharConexao();
                }
            }

            /// <summary>
            /// Follows the record's tbCadastroPagamentos relation to read cad_idTabPreco. Returns 0
            /// when the record does not exist and also when any exception occurs, so callers cannot
            /// tell a missing record from a failure.
            /// </summary>
            public static int Registro_LocalizarIdTabPreco(string xStringConexao, int xIdCadastro)
            {
                // Tracking is turned off because the query only reads values and never submits
                // changes.
                dbPDVDataContext context = new dbPDVDataContext(xStringConexao)
                {
                    ObjectTrackingEnabled = false
                };
                try
                {
                    // FirstOrDefault<int> yields 0 for an empty result, so an unknown xIdCadastro
                    // comes back as 0 without throwing.
                    return (from td in context.tbCadastroDados
                            where td.cad_idCadastro == xIdCadastro
                            select td.tbCadastroPagamentos.cad_idTabPreco).FirstOrDefault<int>();
                }
                catch
                {
                    return 0;
                }
            }

            /// <summary>
            /// Same pattern as Registro_LocalizarIdTabPreco but reads cad_idRegime directly from
            /// tbCadastroDados; 0 again covers both not found and failure.
            /// </summary>
            public static int Registro_LocalizarIdRegime(string xStringConexao, int xIdCadastro)
            {
                dbPDVDataContext context = new dbPDVDataContext(xStringConexao)
                {
                    ObjectTrackingEnabled = false
                };
                try
                {
                    return (from td in context.tbCadastroDados
                            where td.cad_idCadastro == xIdCadastro
                            select td.cad_idRegime).FirstOrDefault<int>();
                }
                catch
                {
                    return 0;
                }
            }

            /// <summary>
            /// Copies a database row into this instance and derives DescRegime and SaldoAtual from
            /// further queries on the given context. Used by both Registro_LocalizarID and
            /// Registro_LocalizarDoc, so a change here affects both lookups.
            /// </summary>
            private void Registro_PreenchePropriedades(tbCadastroDados r, dbPDVDataContext dbsaurus)
            {
                this.IdCadastro = TorleRix.Util.Converte.CInt(r.cad_idCadastro);
                this.IdPagamento = TorleRix.Util.Converte.CInt(r.cad_idPagamento);
                this.TpCadastro = TorleRix.Util.Converte.CInt(r.cad_tpCadastro);
                // Assigned without conversion because the column is read as an int and is used
                // as-is in the regime query below.
                this.IdRegime = r.cad_idRegime;
                // Cleared before the lookup so that a failed or empty regime query leaves an empty
                // description instead of one from a previous load.
                this.DescRegime = string.Empty;
                try
                {
                    // When no regime row matches, FirstOrDefault returns null and reading
                    // cad_descRegime throws; the empty catch below absorbs that, so DescRegime
                    // stays empty and the rest of the load continues.
                    tbCadastroRegimes regimes = (from tb in dbsaurus.tbCadastroRegimes
                                                 where tb.cad_idRegime == r.cad_idRegime
                                                 select tb).FirstOrDefault<tbCadastroRegimes>();
                    this.DescRegime = TorleRix.Util.Converte.CString(regimes.cad_descRegime, 30);
                }
                catch
                {
                }
                this.Doc = TorleRix.Util.Converte.CString(r.cad_doc, 20);
                this.IndIEDest = TorleRix.Util.Converte.CInt(r.cad_indIEDest);
                this.Ie = TorleRix.Util.Converte.CString(r.cad_ie, 15);
                this.XNome = TorleRix.Util.Converte.CString(r.cad_xNome, 60);
                this.Cep = TorleRix.Util.Converte.CString(r.cad_cep, 8);
                this.XLgr = TorleRix.Util.Converte.CString(r.cad_xLgr, 60);
                this.Nro = TorleRix.Util.Converte.CString(r.cad_nro, 60);
                this.XCpl = TorleRix.Util.Converte.CString(r.cad_xCpl, 60);
                this.Referencia = TorleRix.Util.Converte.CString(r.cad_referencia, 0xfa);
                this.XBairro = TorleRix.Util.Converte.CString(r.cad_xBairro, 60);
                // Wrapped in int? only to fit the nullable property; the getter wraps the value
                // again on read.
                this.CMun = new int?(TorleRix.Util.Converte.CInt(r.cad_cMun));
                this.XMun = TorleRix.Util.Converte.CString(r.cad_xMun, 60);
                this.Uf = TorleRix.Util.Converte.CString(r.cad_uf, 2);
                this.Tel = TorleRix.Util.Converte.CString(r.cad_tel, 30);
                this.Email = TorleRix.Util.Converte.CString(r.cad_email, 0x3e8);
                this.InfAdic = TorleRix.Util.Converte.CString(r.cad_infAdic, 0xfa);
                this.IndStatus = TorleRix.Util.Converte.CInt(r.cad_indStatus);
                // Stays null when cad_dtNasc is null instead of becoming a placeholder date.
                this.DtNascimento = TorleRix.Util.Converte.CDateNullable(r.cad_dtNasc);
                this.LimiteCredito = TorleRix.Util.Converte.CDecimalNullable(r.cad_limiteCredito, 2);
                // Starts as the full limit, so it stays equal to the limit when the pending query
                // cannot produce a value, and null when there is no limit.
                this.SaldoAtual = this.LimiteCredito;
                // The pending query runs only for records that have a credit limit; those without
                // one skip the extra database work.
                if (this.LimiteCredito.HasValue)
                {
                    decimal? xPendencia = this.Registro_RetornaPendenciaFidelidade(r.cad_idCadastro, dbsaurus);
                    if (xPendencia.HasValue)
                    {
                        // Example: a limit of 500.00 with 120.50 pending gives 379.50; pending
                        // above the limit yields a negative balance, since nothing clamps the
                        // result.
                        this.SaldoAtual = this.LimiteCredito - xPendencia;
                    }
                }
            }

            /// <summary>
            /// Adds the remaining open loyalty balances reported in XML by
            /// fc_retXMLFidelidadePendentes to the requested amounts of open rows in
            /// tbCadastroDadoTefs that the XML does not already cover. Returns null and writes a
            /// line to the "Financeiro" day log when anything throws, and 0 when there is nothing
            /// pending. When no context is given, a non-tracking one is built from StringConexao.
            /// </summary>
            public decimal? Registro_RetornaPendenciaFidelidade(int xIdCadastro, dbPDVDataContext dbsaurus = null)
            {
                try
                {
                    // Lets Registro_PreenchePropriedades reuse its open context while outside
                    // callers can omit it.
                    if (dbsaurus == null)
                    {
                        dbsaurus = new dbPDVDataContext(base.StringConexao);
                        dbsaurus.ObjectTrackingEnabled = false;
                    }
                    decimal xRestante = 0M;
                    List<Guid?> list = new List<Guid?>();
                    int? xidcadastro = new int?(xIdCadastro);
                    // The window runs from this fixed start date to fifty years after now, so the
                    // function is asked for every pending transaction of the record.
                    DateTime? xdtinicio = Converte.ToDate("2001-01-01 00:00:00", false);
                    DateTime now = DateTime.Now;
                    // The function returns an XElement root; the code expects a cad_transacoes
                    // child holding retFinDados elements with vRestante and IdMov attributes.
                    XElement element = dbsaurus.fc_retXMLFidelidadePendentes(xidcadastro, null, xdtinicio, new DateTime?(now.AddYears(50)));
                    // Without a cad_transacoes child both the remaining total and the id list stay
                    // empty, so only the TEF rows below contribute.
                    if (element.Elements("cad_transacoes").FirstOrDefault<XElement>() != null)
                    {
                        // Adds vRestante of every retFinDados element under the first
                        // cad_transacoes only; an element missing that attribute throws, which
                        // ends in the catch and a null result.
                        xRestante = element.Elements("cad_transacoes").FirstOrDefault<XElement>().Elements("retFinDados").Sum<XElement>(x => Converte.ToDecimal(x.Attribute("vRestante").Value, 2));
                        // These movement ids are excluded from the TEF sum below so that an amount
                        // already counted from the XML is not counted twice.
                        list = (from x in element.Elements("cad_transacoes").FirstOrDefault<XElement>().Elements("retFinDados")
                                select Converte.ToGuid(x.Attribute("IdMov").Value)).ToList<Guid?>();
                    }
                    // Only rows with cad_indStatus 0 for this record count, and ToList brings them
                    // into memory before summing. Example: XML entries 30.00 (IdMov A) and 20.00
                    // (IdMov B), plus TEF rows A at 30.00 and C at 15.00 with status 0, give 50.00
                    // + 15.00 = 65.00.
                    decimal xSolicitado = dbsaurus.tbCadastroDadoTefs.Where<tbCadastroDadoTefs>(x => x.cad_idCadastro == xIdCadastro && !list.Contains(x.cad_idMov) && x.cad_indStatus == 0).ToList<tbCadastroDadoTefs>().Sum<tbCadastroDadoTefs>(s => s.cad_vSolicitado);
                    return xRestante + xSolicitado;
                }
                catch (Exception exception)
                {
                    // The error is logged, not stored in RetTexto, and the method returns null,
                    // which the loader treats as "no pending value" and leaves SaldoAtual at the
                    // full limit.
                    TorleRix.Util.Log.SalvarLogDia("Financeiro", "Erro: " + exception.Message);
                }
                return null;
            }

            /// <summary>
            /// Reads cad_limiteCredito for any record id without loading it into this instance and
            /// without the Id_Master check the other lookups perform. It returns 0.00 both for a
            /// missing record and on error, so callers check RetNumero to tell those from a real
            /// zero limit.
            /// </summary>
            public decimal Registro_ObterLimiteCredito(int xIdCadastro)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao))
                    {
                        // A null limit column passes through Converte.CDecimal with 2 below and
                        // comes back in non-nullable form.
                        tbCadastroDados xret = context.tbCadastroDados.Where<tbCadastroDados>(tb => tb.cad_idCadastro == xIdCadastro).FirstOrDefault<tbCadastroDados>();
                        if (xret == null)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = "O Registro não existe ou foi deletado";
                            return 0.00M;
                        }
                        return Converte.CDecimal(xret.cad_limiteCredito, 2);
                    }
                }
                catch (SqlException exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                    return 0.00M;
                }
                catch (Exception exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                    return 0.00M;
                }
            }

            /// <summary>
            /// Values stored in cad_tpCadastro; they are numbered by tens and are not in
            /// declaration order, so compare by name or value, never by position.
            /// </summary>
            public enum tpCadastro
            {
                Cliente = 30,
                Fornecedor = 40,
                Funcionario = 10,
                Representante = 20,
                Transportadora = 50
            }

            /// <summary>
            /// Ativado is 0 and Desativado is 1 by enum default numbering; Registro_Logar compares
            /// cad_indStatus with Desativado converted to int.
            /// </summary>
            public enum tpStatus
            {
                Ativado,
                Desativado
            }
        }

        /// <summary>
        /// A login bound to a tbCadastroDados record through IdCadastro, with password check, save
        /// and delete through sp_tbCadastroLogins, and lookups that copy the joined name and
        /// document from fn_tbCadastroLogins.
        /// </summary>
        public class Cadastro_Login : clPropriedades
        {
            private int idlogin;
            private int idcadastro;
            /// <summary>
            /// Filled by the id and first-record lookups and used as a filter by
            /// Registro_LocalizarLista; Registro_Logar does not set it.
            /// </summary>
            private int tpcadastro;
            private string login;
            private string senha;
            private string lembrete;
            private string doc;
            private string xnome;

            public int IdLogin
            {
                get { return TorleRix.Util.Converte.CInt(this.idlogin); }
                set { this.idlogin = TorleRix.Util.Converte.CInt(value); }
            }

            public int IdCadastro
            {
                get { return TorleRix.Util.Converte.CInt(this.idcadastro); }
                set { this.idcadastro = TorleRix.Util.Converte.CInt(value); }
            }

            public int TpCadastro
            {
                get { return TorleRix.Util.Converte.CInt(this.tpcadastro); }
                set { this.tpcadastro = TorleRix.Util.Converte.CInt(value); }
            }

            public string Login
            {
                get { return TorleRix.Util.Converte.CString(this.login, 120); }
                set { this.login = TorleRix.Util.Converte.CString(value, 120); }
            }

            /// <summary>
            /// 0xfa0 is 4000; the stored value is what ValidarSenhaCriptografada compares against,
            /// so when MD5 is in use it holds the hash, not the typed password.
            /// </summary>
            public string Senha
            {
                get { return TorleRix.Util.Converte.CString(this.senha, 0xfa0); }
                set { this.senha = TorleRix.Util.Converte.CString(value, 0xfa0); }
            }

            public string Lembrete
            {
                get { return TorleRix.Util.Converte.CString(this.lembrete, 250); }
                set { this.lembrete = TorleRix.Util.Converte.CString(value, 250); }
            }

            public string Doc
            {
                get { return TorleRix.Util.Converte.CString(this.doc, 20); }
                set { this.doc = TorleRix.Util.Converte.CString(value, 20); }
            }

            public string XNome
            {
                get { return TorleRix.Util.Converte.CString(this.xnome, 60); }
                set { this.xnome = TorleRix.Util.Converte.CString(value, 60); }
            }

            /// <summary>
            /// Compares a typed password with the stored one: Nenhum compares them directly, MD5
            /// compares Md5Service.HashMD5 of the typed text with the stored value, and any other
            /// enum value falls back to the direct comparison. A null xSenha throws on Equals.
            /// </summary>
            public static bool ValidarSenhaCriptografada(JalviVan.Fit.Classe.code.Enum.TpCriptografia tpCriptografia, string xSenha, string xSenhaBD)
            {
                switch (tpCriptografia)
                {
                    case JalviVan.Fit.Classe.code.Enum.TpCriptografia.Nenhum:
                        return xSenha.Equals(xSenhaBD);

                    case JalviVan.Fit.Classe.code.Enum.TpCriptografia.MD5:
                        return Md5Service.HashMD5(xSenha).Equals(xSenhaBD);
                }
                // Reached only by TpCriptografia values other than the two cases above.
                return xSenha.Equals(xSenhaBD);
            }

            /// <summary>
            /// Validates Login and Senha already set on this instance against fn_tbCadastroLogins
            /// and, on success, fills this instance with the stored login data. With xIsBiometria
            /// only the login is needed and the password check is skipped. xIdLoja is not used in
            /// the body. Only SqlException is caught here; other exceptions reach the caller.
            /// </summary>
            public void Registro_Logar(int xIdLoja, bool xIsBiometria, JalviVan.Fit.Classe.code.Enum.TpCriptografia tpCriptografia)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                // Created without a using block, so it is not disposed when the method returns.
                dbPDVDataContext dbsaurus = new dbPDVDataContext(base.StringConexao.ToString());

                if (xIsBiometria)
                {
                    // For biometric login the login text is the only proof required; null or empty
                    // stops here and the refusal is written to the "Biometria" day log.
                    if (string.IsNullOrEmpty(this.login))
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "Biometria inválida";
                        TorleRix.Util.Log.SalvarLogDia("Biometria", base.RetTexto);
                        return;
                    }
                }
                else if ((this.login == string.Empty) || (this.senha == string.Empty))
                {
                    // The password form needs both fields; these are compared with string.Empty,
                    // so a null value does not trigger this message.
                    base.RetNumero = 1;
                    base.RetTexto = "Preencha todos os campos obrigatórios";
                    return;
                }

                try
                {
                    // Filters only by the login text; the other three parameters are null so the
                    // function applies no restriction for them.
                    IQueryable<fn_tbCadastroLoginsResult> source = from log in dbsaurus.fn_tbCadastroLogins(null, null, this.login, null)
                        select log;

                    // The same message covers an unknown user and a wrong password so the first
                    // check does not reveal which one failed.
                    if (!source.Any<fn_tbCadastroLoginsResult>())
                    {
                        base.RetNumero = 1;
                        base.RetTexto = "Usuário ou Senha estão inválidos";
                    }
                    else
                    {
                        // When several rows share the login, only the first returned is checked.
                        fn_tbCadastroLoginsResult loginResult = source.First<fn_tbCadastroLoginsResult>();
                        // The password is checked only when Senha is non-null and the login is not
                        // biometric; a null Senha on the password path skips the check and goes
                        // straight to the status test.
                        if ((this.senha != null) && !xIsBiometria && !ValidarSenhaCriptografada(tpCriptografia, this.senha, loginResult.cad_senha))
                        {
                            base.RetNumero = 1;
                            base.RetTexto = "Senha Inválida.";
                            // A stored reminder is appended to the error in quotes so the user
                            // sees a hint after a wrong password.
                            if (loginResult.cad_lembrete.Length > 0)
                            {
                                base.RetTexto = base.RetTexto + " Lembrete de Senha: \"" + loginResult.cad_lembrete + "\"";
                            }
                        }
                        else if (loginResult.cad_indStatus == Converte.CInt(Cadastro_Dados.tpStatus.Desativado))
                        {
                            // Runs only after the password check passes or is skipped, so a
                            // disabled user with a wrong password sees the password message first.
                            base.RetNumero = 1;
                            base.RetTexto = "Usuário desativado pelo Administrador do Sistema";
                        }
                        else
                        {
                            // On success the instance is overwritten with the stored values,
                            // including the stored password text, replacing what the caller typed.
                            this.IdLogin = TorleRix.Util.Converte.CInt(loginResult.cad_idLogin);
                            this.IdCadastro = TorleRix.Util.Converte.CInt(loginResult.cad_idCadastro);
                            // Passes 30 as the length here, while the property itself and the
                            // other lookups use 120.
                            this.Login = TorleRix.Util.Converte.CString(loginResult.cad_login, 30);
                            this.Senha = TorleRix.Util.Converte.CString(loginResult.cad_senha, 0xfa0);
                            this.Lembrete = TorleRix.Util.Converte.CString(loginResult.cad_lembrete, 250);
                            this.XNome = TorleRix.Util.Converte.CString(loginResult.cad_xNome, 60);
                            base.RetNumero = 0;
                            base.RetTexto = "Usuário validado com Sucesso";
                        }
                    }
                }
                catch (SqlException exception)
                {
                    base.RetNumero = 1;
                    // SQL error number 2 gets a fixed connection-lost message; any other number
                    // shows the raw exception text, without ErrosXml.RetornaErro.
                    if (exception.Number == 2)
                    {
                        base.RetTexto = "Sua conexão com o Servidor foi Perdida";
                    }
                    else
                    {
                        base.RetTexto = exception.Message;
                    }
                }
            }

            /// <summary>
            /// Same contract as the other Registro_Procedure methods: xTipo goes first to
            /// sp_tbCadastroLogins, a returned id of exactly 0 sets RetNumero 1, and the id ends up
            /// in IdLogin.
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                    {
                        try
                        {
                            string retTexto = string.Empty;
                            int? xRetIdReg = null;
                            // The login, password and reminder are sent as held in the private
                            // fields, so any hashing of the password happens before Senha is set
                            // or inside the procedure.
                            context.sp_tbCadastroLogins(xTipo, new int?(this.idlogin), new int?(this.idcadastro), this.login, this.senha, this.lembrete, new int?(base.Id_Master), new int?(base.Id_LojaMaster), ref retTexto, ref xRetIdReg);
                            base.RetTexto = retTexto;
                            // A null returned id leaves RetNumero at 0; only an explicit 0 is
                            // treated as failure.
                            if ((xRetIdReg.GetValueOrDefault() == 0) && xRetIdReg.HasValue)
                            {
                                base.RetNumero = 1;
                            }
                            this.IdLogin = TorleRix.Util.Converte.CInt(xRetIdReg);
                        }
                        catch (SqlException exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        }
                        catch (Exception exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        }
                    }
                }
            }

            public void Registro_Salvar()
            {
                this.Registro_Procedure(new char?('S'));
            }

            public void Registro_Deletar()
            {
                this.Registro_Procedure(new char?('D'));
            }

            /// <summary>
            /// Loads by IdLogin through fn_tbCadastroLogins rather than the table, so the document
            /// and name of the linked registration come along with the login fields.
            /// </summary>
            public void Registro_LocalizarID()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                    {
                        try
                        {
                            // Only the first parameter filters; the other three are null, so the
                            // result depends on the function matching the id.
                            fn_tbCadastroLoginsResult xret = (from tb in context.fn_tbCadastroLogins(new int?(this.idlogin), null, null, null)
                                select tb).FirstOrDefault<fn_tbCadastroLoginsResult>();
                            if (xret == null)
                            {
                                base.RetNumero = 1;
                                base.RetTexto = "O Registro não existe ou foi deletado";
                            }
                            else
                            {
                                this.IdLogin = TorleRix.Util.Converte.CInt(xret.cad_idLogin);
                                this.IdCadastro = TorleRix.Util.Converte.CInt(xret.cad_idCadastro);
                                this.TpCadastro = TorleRix.Util.Converte.CInt(xret.cad_tpCadastro);
                                this.Login = TorleRix.Util.Converte.CString(xret.cad_login, 120);
                                this.Senha = TorleRix.Util.Converte.CString(xret.cad_senha, 0xfa0);
                                this.Lembrete = TorleRix.Util.Converte.CString(xret.cad_lembrete, 250);
                                this.Doc = TorleRix.Util.Converte.CString(xret.cad_doc, 20);
                                this.XNome = TorleRix.Util.Converte.CString(xret.cad_xNome, 60);
                            }
                        }
                        catch (SqlException exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        }
                        catch (Exception exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        }
                    }
                }
            }

            /// <summary>
            /// Loads whatever row fn_tbCadastroLogins returns first with no filters; it skips the
            /// Id_Master check, so it can run before any user has logged in.
            /// </summary>
            public void Registro_LocalizarPrimeiro()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                {
                    try
                    {
                        // The function's output order decides which login is "first"; no orderby
                        // is applied here.
                        fn_tbCadastroLoginsResult xret = (from tb in context.fn_tbCadastroLogins(null, null, null, null)
                                                          select tb).FirstOrDefault<fn_tbCadastroLoginsResult>();
                        if (xret == null)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = "O Registro não existe ou foi deletado";
                        }
                        else
                        {
                            this.IdLogin = TorleRix.Util.Converte.CInt(xret.cad_idLogin);
                            this.IdCadastro = TorleRix.Util.Converte.CInt(xret.cad_idCadastro);
                            this.TpCadastro = TorleRix.Util.Converte.CInt(xret.cad_tpCadastro);
                            this.Login = TorleRix.Util.Converte.CString(xret.cad_login, 120);
                            this.Senha = TorleRix.Util.Converte.CString(xret.cad_senha, 0xfa0);
                            this.Lembrete = TorleRix.Util.Converte.CString(xret.cad_lembrete, 250);
                            this.Doc = TorleRix.Util.Converte.CString(xret.cad_doc, 20);
                            this.XNome = TorleRix.Util.Converte.CString(xret.cad_xNome, 60);
                        }
                    }
                    catch (SqlException exception)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                    }
                    catch (Exception exception)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                    }
                }
            }

            /// <summary>
            /// Same SELECT builder as Cadastro_Dados.Registro_Consulta but on tbCadastroLogins,
            /// with the same four-character removal from the start of xWhere.
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0, string xColunas = " * ")
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }
                Conexao conexao = new Conexao();
                try
                {
                    conexao.StringConexao = base.StringConexao;
                    conexao.AbreConexao(0);
                    base.RetTexto = conexao.RetTexto;
                    if (conexao.RetNumero == 1)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    string sql = string.Empty;
                    sql = " SELECT ";
                    if (xTopRegistros > 0)
                    {
                        sql = sql + "TOP " + xTopRegistros.ToString() + " ";
                    }
                    sql = sql + xColunas + " FROM [tbCadastroLogins] ";
                    if (xWhere.Length > 0)
                    {
                        // " AND cad_login = 'x'" becomes " WHERE  cad_login = 'x'"; the first four
                        // characters are dropped.
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    sql = sql + xWhere;
                    if (xOrderby.Length > 0)
                    {
                        sql = sql + " ORDER BY " + xOrderby;
                    }
                    DataTable table = conexao.MDataTable(sql);
                    if (conexao.RetNumero == 1)
                    {
                        base.RetTexto = conexao.RetTexto;
                        base.RetNumero = conexao.RetNumero;
                        return null;
                    }
                    base.RetTexto = "Busca Efetuada com Sucesso";
                    return table;
                }
                catch (SqlException exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                    return null;
                }
                catch (Exception exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                    return null;
                }
                finally
                {
                    conexao.FecharConexao();
                }
            }

            /// <summary>
            /// Joins tbCadastroLogins to tbCadastroDados on cad_idCadastro so the columns of both
            /// tables can be selected and filtered; with the default " * " every column of both is
            /// returned.
            /// </summary>
            public DataTable Registro_Consulta_Completa(string xWhere = "", string xOrderby = "", int xTopRegistros = 0, string xColunas = " * ")
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }
                Conexao conexao = new Conexao();
                try
                {
                    conexao.StringConexao = base.StringConexao;
                    conexao.AbreConexao(0);
                    base.RetTexto = conexao.RetTexto;
                    if (conexao.RetNumero == 1)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    string sql = string.Empty;
                    sql = " SELECT ";
                    if (xTopRegistros > 0)
                    {
                        sql = sql + "TOP " + xTopRegistros.ToString() + " ";
                    }
                    // Inner join, so logins without a matching registration row do not appear.
                    sql = sql + xColunas + " FROM [tbCadastroLogins] INNER JOIN [tbCadastroDados] on [tbCadastroDados].cad_idCadastro = [tbCadastroLogins].cad_idCadastro ";
                    if (xWhere.Length > 0)
                    {
                        // Unlike the other Registro_Consulta methods, nothing is removed from the
                        // start of xWhere here, so the caller passes the bare condition, for
                        // example "cad_uf = 'SP'".
                        xWhere = " WHERE " + xWhere;
                    }
                    sql = sql + xWhere;
                    if (xOrderby.Length > 0)
                    {
                        sql = sql + " ORDER BY " + xOrderby;
                    }
                    DataTable table = conexao.MDataTable(sql);
                    if (conexao.RetNumero == 1)
                    {
                        base.RetTexto = conexao.RetTexto;
                        base.RetNumero = conexao.RetNumero;
                        return null;
                    }
                    base.RetTexto = "Busca Efetuada com Sucesso";
                    return table;
                }
                catch (SqlException exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                    return null;
                }
                catch (Exception exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                    return null;
                }
                finally
                {
                    conexao.FecharConexao();
                }
            }

            /// <summary>
            /// Builds a login list from fn_tbCadastroLogins filtered by this instance's IdLogin,
            /// TpCadastro, Login and XNome, ordered by login and excluding xIdNotIn; returns null
            /// with RetNumero 1 on failure.
            /// </summary>
            public List<Cadastro_Login> Registro_LocalizarLista(int xIdNotIn = 0)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }
                using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                {
                    try
                    {
                        // Each item carries the stored password text and the linked document and
                        // name, with the same fields as Registro_LocalizarID fills.
                        List<Cadastro_Login> list = (from tb in context.fn_tbCadastroLogins(new int?(this.idlogin), new int?(this.tpcadastro), this.login, this.xnome)
                                                     where tb.cad_idLogin != xIdNotIn
                                                     orderby tb.cad_login
                                                     select new Cadastro_Login { IdLogin = tb.cad_idLogin, Login = tb.cad_login, Lembrete = tb.cad_lembrete, TpCadastro = tb.cad_tpCadastro, Senha = tb.cad_senha, IdCadastro = tb.cad_idCadastro, Doc = tb.cad_doc, XNome = tb.cad_xNome }).ToList<Cadastro_Login>();
                        if (list == null)
                        {
                            throw new Exception("O Registro não existe ou foi deletado");
                        }
                        return list;
                    }
                    catch (SqlException exception)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        return null;
                    }
                    catch (Exception exception)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        return null;
                    }
                }
            }

            /// <summary>
            /// Returns the login text of the first tbCadastroLogins row for a registration id, null
            /// when none exists (FirstOrDefault on strings), and an empty string on any exception.
            /// </summary>
            public static string Registro_LocalizarNomeUsuario(string xStringConexao, int xIdCadastro)
            {
                dbPDVDataContext context = new dbPDVDataContext(xStringConexao)
                {
                    ObjectTrackingEnabled = false
                };
                try
                {
                    // A registration with several logins yields whichever one the query returns
                    // first.
                    return (from td in context.tbCadastroLogins
                            where td.cad_idCadastro == xIdCadastro
                            select td.cad_login).FirstOrDefault<string>();
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// One permission row linking a login to a screen or option code with a text value, plus a
        /// check that asks the database what the current user may do on a given code.
        /// </summary>
        public class Cadastro_LoginPermissoes : clPropriedades
        {
            /// <summary>
            /// Códigos (cad_codOpcao) das telas que o menu libera: quatro dígitos, grupo e tela,
            /// como a 1004 (usuários); as permissões dentro de uma tela acrescentam dois dígitos,
            /// como a 200301 (editar etiquetas).
            /// </summary>
            public enum Telas
            {
                Tela_Produtos = 1001,
                Tela_Parceiros = 1002,
                Tela_Produtos_Impostos = 1003,
                Tela_Usuarios = 1004,
                Tela_FormaPagamento = 1005,
                Tela_NCM = 1006,
                CadLojaConfigs = 1007,
                Retirada_Documentos_Fiscais = 2001,
                Estorno_TEF = 2002,
                Impressao_Etiquetas = 2003,
                Tela_CentralVendas = 2004
            }

            /// <summary>
            /// 100701 is the CadLojaConfigs screen code 1007 followed by two more digits, following
            /// the pattern described for Telas.
            /// </summary>
            public enum SubTelasCadLojaConfigs
            {
                ExcluirDadosPDV = 100701
            }

            /// <summary>
            /// cad_idPermissao key, set from the id returned by sp_tbCadastroLoginPermissoes or by
            /// Registro_LocalizarID.
            /// </summary>
            private int idpermissao;
            private int idlogin;
            private int codopcao;
            private string vpermissao;

            public int IdPermissao
            {
                get { return TorleRix.Util.Converte.CInt(this.idpermissao); }
                set { this.idpermissao = TorleRix.Util.Converte.CInt(value); }
            }

            public int IdLogin
            {
                get { return TorleRix.Util.Converte.CInt(this.idlogin); }
                set { this.idlogin = TorleRix.Util.Converte.CInt(value); }
            }

            public int CodOpcao
            {
                get { return TorleRix.Util.Converte.CInt(this.codopcao); }
                set { this.codopcao = TorleRix.Util.Converte.CInt(value); }
            }

            /// <summary>
            /// Free text of up to the length 30 used on both get and set; Registro_Permissao may
            /// return such a text when the numeric permission is -1.
            /// </summary>
            public string VPermissao
            {
                get { return TorleRix.Util.Converte.CString(this.vpermissao, 30); }
                set { this.vpermissao = TorleRix.Util.Converte.CString(value, 30); }
            }

            /// <summary>
            /// Sends login, option code and value to sp_tbCadastroLoginPermissoes; xTipo is
            /// accepted, but the procedure call takes no action argument, so Registro_Salvar and
            /// Registro_Deletar reach the same call.
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                    {
                        try
                        {
                            string retTexto = string.Empty;
                            int? xRetIdReg = null;
                            // The procedure is keyed by login and option code here; idpermissao is
                            // not sent.
                            context.sp_tbCadastroLoginPermissoes(new int?(this.idlogin), new int?(this.codopcao), this.vpermissao, new int?(base.Id_Master), new int?(base.Id_LojaMaster), ref retTexto, ref xRetIdReg);
                            base.RetTexto = retTexto;
                            if ((xRetIdReg.GetValueOrDefault() == 0) && xRetIdReg.HasValue)
                            {
                                base.RetNumero = 1;
                            }
                            // The returned id becomes IdPermissao, so after a save this instance
                            // points at the stored row.
                            this.IdPermissao = TorleRix.Util.Converte.CInt(xRetIdReg);
                        }
                        catch (SqlException exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        }
                        catch (Exception exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        }
                    }
                }
            }

            public void Registro_Salvar()
            {
                this.Registro_Procedure(new char?('S'));
            }

            public void Registro_Deletar()
            {
                this.Registro_Procedure(new char?('D'));
            }

            /// <summary>
            /// Loads by IdPermissao directly from tbCadastroLoginPermissoes, replacing the four
            /// fields of this instance.
            /// </summary>
            public void Registro_LocalizarID()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                    {
                        try
                        {
                            tbCadastroLoginPermissoes xret = (from tb in context.tbCadastroLoginPermissoes
                                                              where tb.cad_idPermissao == this.idpermissao
                                                              select tb).FirstOrDefault<tbCadastroLoginPermissoes>();
                            if (xret == null)
                            {
                                base.RetNumero = 1;
                                base.RetTexto = "O Registro não existe ou foi deletado";
                            }
                            else
                            {
                                this.IdPermissao = TorleRix.Util.Converte.CInt(xret.cad_idPermissao);
                                this.IdLogin = TorleRix.Util.Converte.CInt(xret.cad_idLogin);
                                this.CodOpcao = TorleRix.Util.Converte.CInt(xret.cad_codOpcao);
                                this.VPermissao = TorleRix.Util.Converte.CString(xret.cad_vPermissao, 30);
                            }
                        }
                        catch (SqlException exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        }
                        catch (Exception exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        }
                    }
                }
            }

            /// <summary>
            /// SELECT builder over the view vwCadastroLoginPermissoes with all columns; xWhere
            /// loses its first four characters as in the other Registro_Consulta methods.
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }
                Conexao conexao = new Conexao();
                try
                {
                    conexao.StringConexao = base.StringConexao;
                    conexao.AbreConexao(0);
                    base.RetTexto = conexao.RetTexto;
                    if (conexao.RetNumero == 1)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    string sql = string.Empty;
                    sql = " SELECT ";
                    if (xTopRegistros > 0)
                    {
                        sql = sql + "TOP " + xTopRegistros.ToString() + " ";
                    }
                    // The column list is fixed to * here, since this overload has no xColunas
                    // parameter.
                    sql = sql + " * FROM [vwCadastroLoginPermissoes] ";
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    sql = sql + xWhere;
                    if (xOrderby.Length > 0)
                    {
                        sql = sql + " ORDER BY " + xOrderby;
                    }
                    DataTable table = conexao.MDataTable(sql);
                    if (conexao.RetNumero == 1)
                    {
                        base.RetTexto = conexao.RetTexto;
                        base.RetNumero = conexao.RetNumero;
                        return null;
                    }
                    base.RetTexto = "Busca Efetuada com Sucesso";
                    return table;
                }
                catch (SqlException exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                    return null;
                }
                catch (Exception exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                    return null;
                }
                finally
                {
                    conexao.FecharConexao();
                }
            }

            /// <summary>
            /// Asks config_retPermissao for the current user and store (Id_Master, Id_LojaMaster)
            /// on xCodOpcao and returns the answer as text; -1 means the permission holds a value,
            /// which is then read with config_retPermissaoValor. Only SqlException is caught.
            /// </summary>
            public string Registro_Permissao(int xCodOpcao)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return string.Empty;
                }
                using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                {
                    try
                    {
                        string xPermissao = string.Empty;
                        // Returns int?; its value decides whether a second call is needed.
                        int? xRetPermissao = context.config_retPermissao(new int?(base.Id_Master), new int?(base.Id_LojaMaster), new int?(xCodOpcao));
                        // A null result becomes 0 through GetValueOrDefault, so it never takes the
                        // value branch.
                        if (xRetPermissao.GetValueOrDefault() == -1)
                        {
                            xPermissao = context.config_retPermissaoValor(new int?(base.Id_Master), new int?(base.Id_LojaMaster), new int?(xCodOpcao));
                        }
                        else
                        {
                            // Numeric answers become their text, for example 1 becomes "1"; a null
                            // result becomes an empty string, because ToString on an empty
                            // nullable returns "".
                            xPermissao = xRetPermissao.ToString();
                        }
                        base.RetTexto = "Permissão Consultada com Sucesso";
                        return xPermissao;
                    }
                    catch (SqlException exception)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        return string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Payment group with an id and a description; lookup and query read tbCadastroPagamentos,
        /// which Cadastro_Dados also reaches through IdPagamento and the price-table helper.
        /// </summary>
        public class Cadastro_Pagamento : clPropriedades
        {
            private int idpagamento;
            private string descpagamento;

            public int IdPagamento
            {
                get { return TorleRix.Util.Converte.CInt(this.idpagamento); }
                set { this.idpagamento = TorleRix.Util.Converte.CInt(value); }
            }

            public string DescPagamento
            {
                get { return TorleRix.Util.Converte.CString(this.descpagamento, 30); }
                set { this.descpagamento = TorleRix.Util.Converte.CString(value, 30); }
            }

            private void Registro_Procedure(char? xTipo)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    new dbPDVDataContext(base.StringConexao.ToString());
                    try
                    {
                        string retTexto = string.Empty;
                        int? xRetIdReg = null;
                        base.RetTexto = retTexto;
                        if ((xRetIdReg.GetValueOrDefault() == 0) && xRetIdReg.HasValue)
                        {
                            base.RetNumero = 1;
                        }
                        this.IdPagamento = TorleRix.Util.Converte.CInt(xRetIdReg);
                    }
                    catch (SqlException exception)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                    }
                    catch (Exception exception)
                    {
                        base.RetNumero = 1;
                        base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                    }
                }
            }

            public void Registro_Salvar()
            {
                this.Registro_Procedure(new char?('S'));
            }

            public void Registro_Deletar()
            {
                this.Registro_Procedure(new char?('D'));
            }

            /// <summary>
            /// Loads IdPagamento and DescPagamento from tbCadastroPagamentos for the current
            /// IdPagamento, or reports not found.
            /// </summary>
            public void Registro_LocalizarID()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                    {
                        try
                        {
                            tbCadastroPagamentos xret = (from tb in context.tbCadastroPagamentos
                                                         where tb.cad_idPagamento == this.idpagamento
                                                         select tb).FirstOrDefault<tbCadastroPagamentos>();
                            if (xret == null)
                            {
                                base.RetNumero = 1;
                                base.RetTexto = "O Registro não existe ou foi deletado";
                            }
                            else
                            {
                                this.IdPagamento = TorleRix.Util.Converte.CInt(xret.cad_idPagamento);
                                this.DescPagamento = TorleRix.Util.Converte.CString(xret.cad_descPagamento, 30);
                            }
                        }
                        catch (SqlException exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        }
                        catch (Exception exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        }
                    }
                }
            }

            /// <summary>
            /// SELECT * builder over tbCadastroPagamentos, with the four-character removal from
            /// xWhere.
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }
                Conexao conexao = new Conexao();
                try
                {
                    conexao.StringConexao = base.StringConexao;
                    conexao.AbreConexao(0);
                    base.RetTexto = conexao.RetTexto;
                    if (conexao.RetNumero == 1)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    string sql = string.Empty;
                    sql = " SELECT ";
                    if (xTopRegistros > 0)
                    {
                        sql = sql + "TOP " + xTopRegistros.ToString() + " ";
                    }
                    sql = sql + " * FROM [tbCadastroPagamentos] ";
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    sql = sql + xWhere;
                    if (xOrderby.Length > 0)
                    {
                        sql = sql + " ORDER BY " + xOrderby;
                    }
                    DataTable table = conexao.MDataTable(sql);
                    if (conexao.RetNumero == 1)
                    {
                        base.RetTexto = conexao.RetTexto;
                        base.RetNumero = conexao.RetNumero;
                        return null;
                    }
                    base.RetTexto = "Busca Efetuada com Sucesso";
                    return table;
                }
                catch (SqlException exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                    return null;
                }
                catch (Exception exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                    return null;
                }
                finally
                {
                    conexao.FecharConexao();
                }
            }
        }

        /// <summary>
        /// A card tied to a registration by IdCadastro, with name, number, PIN, expiry and status;
        /// it offers lookup by id, lookup by card number and a free query, and no save.
        /// </summary>
        public class Cadastro_Cartoes : clPropriedades
        {
            private int idcartao;
            private int idcadastro;
            private string nomecartao;
            private string numcartao;
            private string senhacartao;
            private DateTime dvalidade;
            private int indstatus;

            public int IdCartao
            {
                get { return TorleRix.Util.Converte.CInt(this.idcartao); }
                set { this.idcartao = TorleRix.Util.Converte.CInt(value); }
            }

            public int IdCadastro
            {
                get { return TorleRix.Util.Converte.CInt(this.idcadastro); }
                set { this.idcadastro = TorleRix.Util.Converte.CInt(value); }
            }

            public string NomeCartao
            {
                get { return TorleRix.Util.Converte.CString(this.nomecartao, 40); }
                set { this.nomecartao = TorleRix.Util.Converte.CString(value, 40); }
            }

            public string NumCartao
            {
                get { return TorleRix.Util.Converte.CString(this.numcartao, 0x13); }
                set { this.numcartao = TorleRix.Util.Converte.CString(value, 0x13); }
            }

            public string SenhaCartao
            {
                get { return TorleRix.Util.Converte.CString(this.senhacartao, 10); }
                set { this.senhacartao = TorleRix.Util.Converte.CString(value, 10); }
            }

            /// <summary>
            /// Non-nullable date converted with false as the second argument on both get and set,
            /// as in the loaders.
            /// </summary>
            public DateTime DValidade
            {
                get { return TorleRix.Util.Converte.CDate(this.dvalidade, false); }
                set { this.dvalidade = TorleRix.Util.Converte.CDate(value, false); }
            }

            public int IndStatus
            {
                get { return TorleRix.Util.Converte.CInt(this.indstatus); }
                set { this.indstatus = TorleRix.Util.Converte.CInt(value); }
            }

            /// <summary>
            /// Loads all card fields for the current IdCartao or sets the not-found message.
            /// </summary>
            public void Registro_LocalizarID()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                    {
                        try
                        {
                            tbCadastroCartoes xret = (from tb in context.tbCadastroCartoes
                                                      where tb.cad_idCartao == this.idcartao
                                                      select tb).FirstOrDefault<tbCadastroCartoes>();
                            if (xret == null)
                            {
                                base.RetNumero = 1;
                                base.RetTexto = "O Registro não existe ou foi deletado";
                            }
                            else
                            {
                                this.IdCartao = TorleRix.Util.Converte.CInt(xret.cad_idCartao);
                                this.IdCadastro = TorleRix.Util.Converte.CInt(xret.cad_idCadastro);
                                this.NomeCartao = TorleRix.Util.Converte.CString(xret.cad_nomeCartao, 40);
                                this.NumCartao = TorleRix.Util.Converte.CString(xret.cad_numCartao, 0x13);
                                this.SenhaCartao = TorleRix.Util.Converte.CString(xret.cad_senhaCartao, 10);
                                this.DValidade = TorleRix.Util.Converte.CDate(xret.cad_dValidade, false);
                                this.IndStatus = TorleRix.Util.Converte.CInt(xret.cad_indStatus);
                            }
                        }
                        catch (SqlException exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        }
                        catch (Exception exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        }
                    }
                }
            }

            /// <summary>
            /// Finds a card by exact number, using numcartao as set beforehand; the first matching
            /// row fills every field, including the id.
            /// </summary>
            public void Registro_LocalizarCartao()
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                }
                else
                {
                    using (dbPDVDataContext context = new dbPDVDataContext(base.StringConexao.ToString()))
                    {
                        try
                        {
                            // Comparison with the private field, so the value is already in the
                            // form the NumCartao setter produced.
                            tbCadastroCartoes xret = (from tb in context.tbCadastroCartoes
                                                      where tb.cad_numCartao == this.numcartao
                                                      select tb).FirstOrDefault<tbCadastroCartoes>();
                            if (xret == null)
                            {
                                base.RetNumero = 1;
                                base.RetTexto = "O Registro não existe ou foi deletado";
                            }
                            else
                            {
                                this.IdCartao = TorleRix.Util.Converte.CInt(xret.cad_idCartao);
                                this.IdCadastro = TorleRix.Util.Converte.CInt(xret.cad_idCadastro);
                                this.NomeCartao = TorleRix.Util.Converte.CString(xret.cad_nomeCartao, 40);
                                this.NumCartao = TorleRix.Util.Converte.CString(xret.cad_numCartao, 0x13);
                                this.SenhaCartao = TorleRix.Util.Converte.CString(xret.cad_senhaCartao, 10);
                                this.DValidade = TorleRix.Util.Converte.CDate(xret.cad_dValidade, false);
                                this.IndStatus = TorleRix.Util.Converte.CInt(xret.cad_indStatus);
                            }
                        }
                        catch (SqlException exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                        }
                        catch (Exception exception)
                        {
                            base.RetNumero = 1;
                            base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                        }
                    }
                }
            }

            /// <summary>
            /// SELECT * builder over tbCadastroCartoes, with the same rules for xWhere, xOrderby
            /// and xTopRegistros as the other Registro_Consulta methods.
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }
                Conexao conexao = new Conexao();
                try
                {
                    conexao.StringConexao = base.StringConexao;
                    conexao.AbreConexao(0);
                    base.RetTexto = conexao.RetTexto;
                    if (conexao.RetNumero == 1)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    string sql = string.Empty;
                    sql = " SELECT ";
                    if (xTopRegistros > 0)
                    {
                        sql = sql + "TOP " + xTopRegistros.ToString() + " ";
                    }
                    sql = sql + " * FROM [tbCadastroCartoes] ";
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    sql = sql + xWhere;
                    if (xOrderby.Length > 0)
                    {
                        sql = sql + " ORDER BY " + xOrderby;
                    }
                    DataTable table = conexao.MDataTable(sql);
                    if (conexao.RetNumero == 1)
                    {
                        base.RetTexto = conexao.RetTexto;
                        base.RetNumero = conexao.RetNumero;
                        return null;
                    }
                    base.RetTexto = "Busca Efetuada com Sucesso";
                    return table;
                }
                catch (SqlException exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                    return null;
                }
                catch (Exception exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                    return null;
                }
                finally
                {
                    conexao.FecharConexao();
                }
            }
        }

        /// <summary>
        /// Tax regimes are only read here; Registro_PreenchePropriedades reads the same table for a
        /// single description.
        /// </summary>
        public class Cadastro_Regimes : clPropriedades
        {
            /// <summary>
            /// SELECT * over tbCadastroRegimes returned as a DataTable, with the first four
            /// characters of xWhere removed, for example " AND cad_idRegime = 1" becomes " WHERE
            /// cad_idRegime = 1".
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                base.RetNumero = 0;
                base.RetTexto = string.Empty;
                if (base.Id_Master <= 0)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "Informe o Usuário";
                    return null;
                }
                Conexao conexao = new Conexao();
                try
                {
                    conexao.StringConexao = base.StringConexao;
                    conexao.AbreConexao(0);
                    base.RetTexto = conexao.RetTexto;
                    if (conexao.RetNumero == 1)
                    {
                        base.RetNumero = 1;
                        return null;
                    }
                    string sql = string.Empty;
                    sql = " SELECT ";
                    if (xTopRegistros > 0)
                    {
                        sql = sql + "TOP " + xTopRegistros.ToString() + " ";
                    }
                    sql = sql + " * FROM [tbCadastroRegimes] ";
                    if (xWhere.Length > 0)
                    {
                        xWhere = " WHERE " + xWhere.Substring(4);
                    }
                    sql = sql + xWhere;
                    if (xOrderby.Length > 0)
                    {
                        sql = sql + " ORDER BY " + xOrderby;
                    }
                    DataTable table = conexao.MDataTable(sql);
                    if (conexao.RetNumero == 1)
                    {
                        base.RetTexto = conexao.RetTexto;
                        base.RetNumero = conexao.RetNumero;
                        return null;
                    }
                    base.RetTexto = "Busca Efetuada com Sucesso";
                    return table;
                }
                catch (SqlException exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(exception.Number, exception.Message, true);
                    return null;
                }
                catch (Exception exception)
                {
                    base.RetNumero = 1;
                    base.RetTexto = ErrosXml.RetornaErro(0, exception.Message, false);
                    return null;
                }
                finally
                {
                    conexao.FecharConexao();
                }
            }
        }
    }
}
