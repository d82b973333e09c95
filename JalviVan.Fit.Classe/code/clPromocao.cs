/*
 * Reads and writes promotion headers and promotion items, and lists the promotions in force,
 * against a SQL Server database. It reaches the database through a LINQ to SQL context and, for
 * grid queries, the Conexao helper. Each nested class keeps its values in properties and reports
 * the outcome through the inherited RetNumero and RetTexto. Every public method resets these to 0
 * and empty, stops with RetNumero 1 when Id_Master is not positive, and turns a SqlException or
 * any other exception into RetNumero 1 with text from ErrosXml. Writes go through stored
 * procedures selected by a one-letter action code, lookups copy a row back into the properties,
 * and grid queries build SQL text and return a DataTable. Callers set StringConexao, Id_Master and
 * the key or filter properties first, call a method, then check RetNumero before using the result.
 */
using TorleRix.Util;
using JalviVan.Fit.Classe.linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace JalviVan.Fit.Classe.code
{
    /// <summary>
    /// Has no fields or methods of its own; it only groups the three nested classes, which share
    /// the connection and result members of clPropriedades.
    /// </summary>
    public class clPromocao
    {
        /// <summary>
        /// One promotion header, keyed by IdPromocao, with its date range, hour window, weekday
        /// mask, minimum value, status and limit. Registro_Procedure sends the private fields
        /// rather than the properties, so values reach the procedure in the form the setters stored
        /// them.
        /// </summary>
        public class Promocao_Dados : clPropriedades
        {
            private Guid? idpromocao;
            private string descpromocao;
            private DateTime? dinicio;
            private DateTime? dfinal;
            private int hinicio;
            private int hfinal;
            /// <summary>
            /// Weekday bit mask, as decoded by Registro_ConsultaTela: 1 Sunday, 2 Monday, 4
            /// Tuesday, 8 Wednesday, 16 Thursday, 32 Friday, 64 Saturday. For example, 34 is 2 +
            /// 32, which means Monday and Friday.
            /// </summary>
            private int diassemana;
            private decimal? vminimo;
            /// <summary>
            /// Registro_ConsultaTela shows 0 as 'Ativo' and any other value as 'Inativo'.
            /// </summary>
            private int indstatus;
            private int limite;

            public Guid? IdPromocao
            {
                get { return Converte.CGuid(idpromocao); }
                set { idpromocao = Converte.CGuid(value); }
            }

            public string DescPromocao
            {
                get { return Converte.CString(descpromocao, 60); }
                set { descpromocao = Converte.CString(value, 60); }
            }

            public DateTime? DInicio
            {
                get { return Converte.CDateNullable(dinicio); }
                set { dinicio = Converte.CDateNullable(value); }
            }

            public DateTime? DFinal
            {
                get { return Converte.CDate(dfinal); }
                set { dfinal = Converte.CDate(value); }
            }

            public int HInicio
            {
                get { return Converte.CInt(hinicio); }
                set { hinicio = Converte.CInt(value); }
            }

            public int HFinal
            {
                get { return Converte.CInt(hfinal); }
                set { hfinal = Converte.CInt(value); }
            }

            public decimal? VMinimo
            {
                get { return Converte.CDecimalNullable(vminimo, 2); }
                set { vminimo = Converte.CDecimalNullable(value, 2); }
            }

            public int DiasSemana
            {
                get { return Converte.CInt(diassemana); }
                set { diassemana = Converte.CInt(value); }
            }

            public int IndStatus
            {
                get { return Converte.CInt(indstatus); }
                set { indstatus = Converte.CInt(value); }
            }

            public int Limite
            {
                get { return Converte.CInt(limite); }
                set { limite = Converte.CInt(value); }
            }


            /// <summary>
            /// Sends every field to sp_tbPromocaoDados together with the action code xTipo and the
            /// caller's Id_Master and Id_LojaMaster. It then reads the message and the promotion id
            /// that the procedure returns by reference. A null returned id marks failure with
            /// RetNumero 1, and RetTexto still holds the procedure's message. In every case the
            /// returned id, passed through Converte.CGuid, replaces IdPromocao.
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;

                // This check runs before the data context is created, so a missing user never
                // touches the database.
                if (this.Id_Master <= 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }

                dbPDVDataContext DB = new dbPDVDataContext(this.StringConexao.ToString());
                try
                {
                    string xRetTexto = string.Empty;
                    Guid? xidpromocao = null;

                    // Arguments are positional and must follow the generated method's parameter
                    // order; the two ref arguments receive the procedure's outputs.
                    DB.sp_tbPromocaoDados
                        (
                        xTipo,
                        idpromocao,
                        descpromocao,
                        dinicio,
                        dfinal,
                        hinicio,
                        hfinal,
                        diassemana,
                        vminimo,
                        indstatus,
                        limite,
                        this.Id_Master,
                        this.Id_LojaMaster,
                        ref xRetTexto,
                        ref xidpromocao
                        );
                    // RetTexto takes the procedure's message whether the call succeeded or failed.
                    this.RetTexto = xRetTexto;

                    if (xidpromocao == null)
                    { this.RetNumero = 1; }

                    this.IdPromocao = Converte.CGuid(xidpromocao);
                }
                catch (SqlException ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message); }
                catch (Exception ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false); }
            }

            /// <summary>
            /// Action code 'S' sends the current fields to be saved; afterwards read RetNumero,
            /// RetTexto and the IdPromocao the procedure returned.
            /// </summary>
            public void Registro_Salvar()
            {
                Registro_Procedure('S');
            }

            /// <summary>
            /// The same procedure call with action code 'D'; what the procedure does with the
            /// fields for that code is decided in the database.
            /// </summary>
            public void Registro_Desativar()
            {
                Registro_Procedure('D');
            }

            /// <summary>
            /// Finds the row whose pro_idPromocao equals the current idpromocao and copies every
            /// column back into the properties, so IdPromocao must be set before the call. When no
            /// row matches, RetNumero is 1 and the properties keep their earlier values.
            /// </summary>
            public void Registro_LocalizarID()
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;

                if (this.Id_Master <= 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }

                dbPDVDataContext DB = new dbPDVDataContext(this.StringConexao.ToString());
                try
                {
                    tbPromocaoDados _tbPromocaoDados = DB.tbPromocaoDados.Where(tb => tb.pro_idPromocao == this.idpromocao).FirstOrDefault();
                    if (_tbPromocaoDados == null)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }

                    // Each column goes through a Converte helper and then through the property
                    // setter, so it is stored the same way as a value assigned by the caller.
                    this.IdPromocao = Converte.CGuid(_tbPromocaoDados.pro_idPromocao);
                    this.DescPromocao = Converte.CString(_tbPromocaoDados.pro_descPromocao, 60);
                    this.DInicio = Converte.CDate(_tbPromocaoDados.pro_dInicio);
                    this.DFinal = Converte.CDate(_tbPromocaoDados.pro_dFinal);
                    this.HInicio = Converte.CInt(_tbPromocaoDados.pro_hInicio);
                    this.HFinal = Converte.CInt(_tbPromocaoDados.pro_hFinal);
                    this.VMinimo = Converte.CDecimal(_tbPromocaoDados.pro_vMinimo, 2);
                    this.DiasSemana = Converte.CInt(_tbPromocaoDados.pro_diasSemana);
                    this.IndStatus = Converte.CInt(_tbPromocaoDados.pro_indStatus);
                    this.Limite = Converte.CInt(_tbPromocaoDados.pro_limite);
                }
                catch (SqlException ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message); }
                catch (Exception ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false); }
            }

            /// <summary>
            /// Builds a SELECT over tbPromocaoDados for a screen grid, adding a readable status and
            /// a weekday text, and returns the rows as a DataTable. It returns null with RetNumero
            /// 1 when the connection or the query fails. xWhere and xOrderby are placed into the
            /// SQL text exactly as given.
            /// </summary>
            public DataTable Registro_ConsultaTela(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;

                if (this.Id_Master <= 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return null;
                }

                // conn is closed in the finally block, so every return below, including the early
                // return after a failed open, closes it.
                Conexao conn = new Conexao();
                try
                {
                    conn.StringConexao = this.StringConexao;
                    conn.AbreConexao();
                    // The open message is copied before the status check so that a failed open
                    // reports its reason.
                    this.RetTexto = conn.RetTexto;

                    if (conn.RetNumero == 1)
                    {
                        this.RetNumero = 1;
                        return null;
                    }

                    string _query = string.Empty;
                    _query = " SELECT ";

                    // A positive xTopRegistros limits the row count: with 10 the text becomes "
                    // SELECT TOP 10 " followed by the columns. A value of 0 or less returns every
                    // matching row.
                    if (xTopRegistros > 0)
                    { _query = _query + "TOP " + xTopRegistros.ToString() + " "; }

                    // pro_descStatus is 'Ativo' for status 0 and 'Inativo' otherwise.
                    // pro_descDiasSemana tests each weekday bit and joins the abbreviations, so a
                    // mask of 65 (1 + 64) yields 'Dom Sáb ' with a trailing space.
                    _query = _query + " pro_idPromocao, pro_descPromocao, pro_dInicio, pro_dFinal, pro_indStatus, CASE WHEN pro_indStatus = 0 THEN 'Ativo' ELSE 'Inativo' END pro_descStatus, (IIF(pro_diasSemana & 1 > 0,'Dom ','') + IIF(pro_diasSemana & 2 > 0,'Seg ','') + IIF(pro_diasSemana & 4 > 0,'Ter ','') + IIF(pro_diasSemana & 8 > 0,'Qua ','') + IIF(pro_diasSemana & 16 > 0,'Qui ','') + IIF(pro_diasSemana & 32 > 0,'Sex ','') + IIF(pro_diasSemana & 64 > 0,'Sáb ','')) pro_descDiasSemana FROM [tbPromocaoDados] ";

                    // The first four characters of xWhere are dropped before WHERE is added, so
                    // the filter must begin with a four-character connector. For example, " AND
                    // pro_indStatus = 0" becomes " WHERE  pro_indStatus = 0".
                    if (xWhere.Length > 0)
                    { xWhere = " WHERE " + xWhere.Substring(4); }

                    _query = _query + xWhere;

                    // xOrderby holds only the column list, because ORDER BY is added here.
                    if (xOrderby.Length > 0)
                    { _query = _query + " ORDER BY " + xOrderby; }


                    DataTable _dados = conn.MDataTable(_query);
                    // A failure inside MDataTable is read from conn.RetNumero, and its message
                    // replaces the one saved after opening.
                    if (conn.RetNumero == 1)
                    {
                        this.RetTexto = conn.RetTexto;
                        this.RetNumero = conn.RetNumero;
                        return null;
                    }

                    this.RetTexto = "Busca Efetuada com Sucesso";
                    return _dados;
                }
                catch (SqlException ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message); return null; }
                catch (Exception ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false); return null; }
                finally { conn.FecharConexao(); }
            }
        }

        /// <summary>
        /// One promotion item: a product, given by IdProduto and CodProduto, linked to a promotion
        /// and to one of its rules, plus type, quantity and value fields that are passed to
        /// sp_tbPromocaoItens. The class also reads a rule's value and the rule lists of a
        /// promotion.
        /// </summary>
        public class Promocao_Itens : clPropriedades
        {
            private Guid? idpromocaoitem;
            private Guid? idpromocaoregra;
            private Guid? idpromocao;
            private int idproduto;
            private int tppromocao;
            private decimal qpromocao;
            private decimal vpromocao;
            private string codProduto;

            public Guid? IdPromocaoItem
            {
                get { return idpromocaoitem; }
                set { idpromocaoitem = value; }
            }

            public Guid? IdPromocaoRegra
            {
                get { return idpromocaoregra; }
                set { idpromocaoregra = value; }
            }

            public Guid? IdPromocao
            {
                get { return idpromocao; }
                set { idpromocao = value; }
            }

            public int IdProduto
            {
                get { return idproduto; }
                set { idproduto = value; }
            }

            public int TpPromocao
            {
                get { return tppromocao; }
                set { tppromocao = value; }
            }

            public decimal QPromocao
            {
                get { return Converte.CDecimal(qpromocao, 4); }
                set { qpromocao = Converte.CDecimal(value, 4); }
            }

            public decimal VPromocao
            {
                get { return Converte.CDecimal(vpromocao, 10); }
                set { vpromocao = Converte.CDecimal(value, 10); }
            }

            public string CodProduto
            {
                get { return Converte.CString(codProduto); }
                set { codProduto = Converte.CString(value); }
            }

            /// <summary>
            /// Follows the header's procedure flow, but calls sp_tbPromocaoItens inside a using
            /// block, so the context is disposed on every exit. A null returned item id sets
            /// RetNumero 1. The returned id, passed through Converte.CGuid, replaces IdPromocaoItem
            /// even when the call fails.
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;

                if (this.Id_Master <= 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }

                using (dbPDVDataContext DB = new dbPDVDataContext(this.StringConexao.ToString()))
                {
                    try
                    {
                        string xRetTexto = string.Empty;
                        Guid? xidpromocaoitem = null;

                        DB.sp_tbPromocaoItens
                            (
                            xTipo,
                            idpromocaoitem,
                            idpromocaoregra,
                            idpromocao,
                            idproduto,
                            tppromocao,
                            qpromocao,
                            vpromocao,
                            codProduto,
                            this.Id_Master,
                            this.Id_LojaMaster,
                            ref xRetTexto,
                            ref xidpromocaoitem
                            );
                        this.RetTexto = xRetTexto;

                        if (xidpromocaoitem == null)
                        { this.RetNumero = 1; }

                        this.IdPromocaoItem = Converte.CGuid(xidpromocaoitem);
                    }
                    catch (SqlException ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message); }
                    catch (Exception ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false); }
                }
            }

            /// <summary>
            /// xValidaSKU only changes the action code from 'S' to 'K'; every other argument sent
            /// to the procedure is the same.
            /// </summary>
            public void Registro_Salvar(bool xValidaSKU = false)
            {
                if (xValidaSKU)
                { Registro_Procedure('K'); }
                else
                { Registro_Procedure('S'); }
            }

            /// <summary>
            /// Action code 'D' with the current fields; check RetNumero and RetTexto afterwards.
            /// </summary>
            public void Registro_Deletar()
            {
                Registro_Procedure('D');
            }

            /// <summary>
            /// Finds the item by the current idpromocaoitem. It copies back only the item id, the
            /// rule id and the product id, and leaves the other properties as they were.
            /// </summary>
            public void Registro_LocalizarID()
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;

                if (this.Id_Master <= 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }

                using (dbPDVDataContext DB = new dbPDVDataContext(this.StringConexao.ToString()))
                {
                    try
                    {
                        // The comparison uses the private field, which is what the IdPromocaoItem
                        // setter writes.
                        tbPromocaoItens _tbPromocaoItens = DB.tbPromocaoItens.Where(tb => tb.pro_idPromocaoItem == this.idpromocaoitem).FirstOrDefault();
                        if (_tbPromocaoItens == null)
                        {
                            this.RetNumero = 1;
                            this.RetTexto = "O Registro não existe ou foi deletado";
                            return;
                        }

                        this.IdPromocaoItem = Converte.CGuid(_tbPromocaoItens.pro_idPromocaoItem);
                        this.IdPromocaoRegra = Converte.CGuid(_tbPromocaoItens.pro_idPromocaoRegra);
                        this.IdProduto = Converte.CInt(_tbPromocaoItens.pro_idProduto);
                    }
                    catch (SqlException ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message); }
                    catch (Exception ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false); }
                }
            }

            /// <summary>
            /// Returns pro_vPromocao of the rule whose id equals IdPromocaoRegra. Because of the
            /// join to tbPromocaoDados, a rule with no matching promotion row gives no result. When
            /// nothing matches, FirstOrDefault returns 0, which is also the value returned on
            /// error, so only RetNumero separates a failure from a missing or zero value.
            /// </summary>
            public decimal Registro_LocalizarValorPromocao()
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;

                if (this.Id_Master <= 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return 0;
                }

                dbPDVDataContext DB = new dbPDVDataContext(this.StringConexao.ToString());
                try
                {
                    return
                        (
                        from tb in DB.tbPromocaoRegras
                        join tp in DB.tbPromocaoDados on tb.pro_idPromocao equals tp.pro_idPromocao
                        where tb.pro_idPromocaoRegra == this.IdPromocaoRegra
                        select tb.pro_vPromocao
                        ).FirstOrDefault();
                }
                catch (SqlException ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message); return 0; }
                catch (Exception ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false); return 0; }
            }

            /// <summary>
            /// Builds its SQL the same way as the header grid query, but selects every column of
            /// tbPromocaoItens. xWhere still loses its first four characters, and xOrderby follows
            /// ORDER BY.
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;

                if (this.Id_Master <= 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return null;
                }

                // conn is closed in the finally block on every path, including the early return
                // after a failed open.
                Conexao conn = new Conexao();
                try
                {
                    conn.StringConexao = this.StringConexao;
                    conn.AbreConexao();
                    this.RetTexto = conn.RetTexto;

                    if (conn.RetNumero == 1)
                    {
                        this.RetNumero = 1;
                        return null;
                    }

                    string _query = string.Empty;
                    _query = " SELECT ";

                    if (xTopRegistros > 0)
                    { _query = _query + "TOP " + xTopRegistros.ToString() + " "; }

                    _query = _query + " * FROM [tbPromocaoItens] ";

                    if (xWhere.Length > 0)
                    { xWhere = " WHERE " + xWhere.Substring(4); }

                    _query = _query + xWhere;

                    if (xOrderby.Length > 0)
                    { _query = _query + " ORDER BY " + xOrderby; }


                    DataTable _dados = conn.MDataTable(_query);
                    if (conn.RetNumero == 1)
                    {
                        this.RetTexto = conn.RetTexto;
                        this.RetNumero = conn.RetNumero;
                        return null;
                    }

                    this.RetTexto = "Busca Efetuada com Sucesso";
                    return _dados;
                }
                catch (SqlException ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message); return null; }
                catch (Exception ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false); return null; }
                finally { conn.FecharConexao(); }
            }

            /// <summary>
            /// Calls fn_tbPromocaoRegras with IdPromocao and TpPromocao, so both must be set first,
            /// and returns its rows sorted by prom_tpPromocao. ToList never gives null, so no
            /// matching rows produce an empty list with RetNumero 0.
            /// </summary>
            public List<fn_tbPromocaoRegrasResult> Registro_PesquisarRegras()
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;

                if (this.Id_Master <= 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return null;
                }

                using (dbPDVDataContext DB = new dbPDVDataContext(this.StringConexao.ToString()))
                {
                    try
                    {
                        List<fn_tbPromocaoRegrasResult> _query = DB.fn_tbPromocaoRegras(this.IdPromocao, this.TpPromocao).OrderBy(tb => tb.prom_tpPromocao).ToList();
                        if (_query == null)
                        {
                            this.RetNumero = 1;
                            this.RetTexto = "O Registro não existe ou foi deletado";
                            return null;
                        }

                        return _query;
                    }
                    catch (SqlException ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message); return null; }
                    catch (Exception ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false); return null; }
                }
            }


            /// <summary>
            /// Returns the rows of fn_tbPromocaoRegrasItens for the current IdPromocaoRegra. No
            /// ordering is applied here, and Select(tb =&gt; tb) passes each row through unchanged.
            /// No matching rows give an empty list with RetNumero 0.
            /// </summary>
            public List<fn_tbPromocaoRegrasItensResult> Registro_PesquisarRegrasItens()
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;

                if (this.Id_Master <= 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return null;
                }

                dbPDVDataContext DB = new dbPDVDataContext(this.StringConexao);
                try
                {
                    List<fn_tbPromocaoRegrasItensResult> _query =
                        DB.fn_tbPromocaoRegrasItens(this.IdPromocaoRegra).Select(tb => tb).ToList();

                    if (_query == null)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "O Registro não existe ou foi deletado";
                        return null;
                    }

                    return _query;
                }
                catch (SqlException ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message); return null; }
                catch (Exception ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false); return null; }
            }

        }

        /// <summary>
        /// One row of the list of promotions in force: product data plus the header and rule values
        /// of the promotion that applies to it. An instance also serves as the search filter,
        /// because its IdProduto, CodProduto and DescProduto are passed to fn_retPromocoesVigentes
        /// and the results come back as new instances.
        /// </summary>
        public class Promocoes_Vigentes : clPropriedades
        {
            private int idProduto;
            private string codProduto;
            private string descProduto;
            private decimal valorVendaProduto;

            private string descpromocao;
            private DateTime? dinicio;
            private DateTime? dfinal;
            private int hinicio;
            private int hfinal;
            private int diassemana;
            private decimal? vminimo;
            private int limite;

            private int tppromocao;
            private decimal qpromocao;
            private decimal vpromocao;

            public int IdProduto
            {
                get { return idProduto; }
                set { idProduto = value; }
            }

            public string CodProduto
            {
                get { return Converte.CString(codProduto, 30); }
                set { codProduto = Converte.CString(value, 30); }
            }

            public string DescProduto
            {
                get { return Converte.CString(descProduto, 120); }
                set { descProduto = Converte.CString(value, 120); }
            }

            public decimal ValorVendaProduto
            {
                get { return Converte.CDecimal(valorVendaProduto, 10); }
                set { valorVendaProduto = Converte.CDecimal(value, 10); }
            }

            public string DescPromocao
            {
                get { return Converte.CString(descpromocao, 60); }
                set { descpromocao = Converte.CString(value, 60); }
            }

            public DateTime? DInicio
            {
                get { return Converte.CDateNullable(dinicio); }
                set { dinicio = Converte.CDateNullable(value); }
            }

            public DateTime? DFinal
            {
                get { return Converte.CDate(dfinal); }
                set { dfinal = Converte.CDate(value); }
            }

            public int? HInicio
            {
                get { return Converte.CInt(hinicio); }
                set { hinicio = Converte.CInt(value); }
            }

            public int? HFinal
            {
                get { return Converte.CInt(hfinal); }
                set { hfinal = Converte.CInt(value); }
            }

            public decimal? VMinimo
            {
                get { return Converte.CDecimalNullable(vminimo, 2); }
                set { vminimo = Converte.CDecimalNullable(value, 2); }
            }

            public int DiasSemana
            {
                get { return Converte.CInt(diassemana); }
                set { diassemana = Converte.CInt(value); }
            }

            public int Limite
            {
                get { return Converte.CInt(limite); }
                set { limite = Converte.CInt(value); }
            }

            public int TpPromocao
            {
                get { return tppromocao; }
                set { tppromocao = value; }
            }

            public decimal QPromocao
            {
                get { return Converte.CDecimal(qpromocao, 4); }
                set { qpromocao = Converte.CDecimal(value, 4); }
            }

            public decimal VPromocao
            {
                get { return Converte.CDecimal(vpromocao, 10); }
                set { vpromocao = Converte.CDecimal(value, 10); }
            }

            /// <summary>
            /// Queries fn_retPromocoesVigentes with the product filters from this instance and the
            /// optional category, subcategory, location, price table and brand filters. The results
            /// are ordered by product description, and each row is mapped to a new
            /// Promocoes_Vigentes.
            /// </summary>
            public List<Promocoes_Vigentes> Registro_LocalizarPromocoesVigentes(int xIdTabPreco = 0, string xDesccategoria = null, string xDescsubcategoria = null, string xDesclocal = null, string xDescMarca = null)
            {
                this.RetNumero = 0;
                this.RetTexto = string.Empty;

                if (this.Id_Master <= 0)
                {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return null;
                }

                // The using block sits inside the try, so an exception thrown while the context is
                // created is caught and reported in the same way.
                try
                {
                    using (dbPDVDataContext DB = new dbPDVDataContext(this.StringConexao))
                    {
                        // Null numeric columns become 0, except a null pro_qPromocao, which
                        // becomes Int32.MaxValue (2147483647). pro_vMinimo has its null replaced
                        // by 0 before conversion to decimal, so a missing minimum arrives as 0.
                        // The date and hour columns pass through their setters unchanged by this
                        // code. The new objects do not receive this instance's StringConexao or
                        // Id_Master.
                        List<Promocoes_Vigentes> _query =
                        DB.fn_retPromocoesVigentes(this.IdProduto, this.CodProduto, this.DescProduto, xDesccategoria, xDescsubcategoria, xDesclocal, xIdTabPreco, xDescMarca)
                        .OrderBy(tb => tb.pro_descProduto)
                        .Select(tb =>
                        new Promocoes_Vigentes()
                        {
                            IdProduto = tb.pro_idProduto ?? 0,
                            CodProduto = tb.pro_codProduto,
                            DescProduto = tb.pro_descProduto,
                            ValorVendaProduto = tb.pro_vProd ?? 0,
                            DescPromocao = tb.pro_descPromocao,
                            DInicio = tb.pro_dInicio,
                            DFinal = tb.pro_dFinal,
                            HInicio = tb.pro_hInicio,
                            HFinal = tb.pro_hFinal,
                            DiasSemana = tb.pro_diasSemana ?? 0,
                            VMinimo = Convert.ToDecimal(tb.pro_vMinimo ?? 0),
                            TpPromocao = tb.pro_tpPromocao ?? 0,
                            QPromocao = tb.pro_qPromocao ?? Int32.MaxValue,
                            VPromocao = tb.pro_vPromocao ?? 0,
                            Limite = tb.pro_pro_limite ?? 0
                        }).ToList();

                        if (_query == null)
                        {
                            this.RetNumero = 1;
                            this.RetTexto = "Nenhuma promoção vigente retornada";
                            return null;
                        }

                        return _query;
                    }
                }
                catch (SqlException ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message); return null; }
                catch (Exception ex) { this.RetNumero = 1; this.RetTexto = ErrosXml.RetornaErro(0, ex.Message, false); return null; }
            }
        }
    }
}
