/*
 * Holds three kinds of store settings as nested record classes: the store's registration data, its
 * configuration values and its integration settings. Each class inherits the connection string,
 * Id_Master, Id_LojaMaster and RetNumero/RetTexto from clPropriedades. Writes go through one
 * stored procedure per table on a LINQ to SQL data context. Single-row reads copy a table row into
 * the properties, and the generic searches build a SELECT text and run it through Conexao. The two
 * configuration classes also cache a full list, so Registro_RetornaConfig can answer by code
 * without another query. Callers read the outcome from RetNumero (1 on failure) and RetTexto.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Data.Linq;
using TorleRix.Util;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code {
    public partial class clConfiguracao {
        /// <summary>
        /// Construtor:
        /// </summary>
        public clConfiguracao() { }

        /// <summary>
        /// Store registration record over tbLojaDados. Its fields are sent to sp_tbLojaDados and
        /// filled back by Registro_LocalizarID. IdLoja is both the lookup key and the place where
        /// the procedure's returned id lands.
        /// </summary>
        public class Loja_Dados : clPropriedades {
            #region Variavel
            /// <summary>
            /// A zero here has a special meaning in Registro_LocalizarID: it matches any row
            /// instead of looking for id 0.
            /// </summary>
            private Int32 idloja;
            private String doc;
            private String ie;
            private String xnome;
            private String fant;
            private String cep;
            private String xlgr;
            private String nro;
            private String xcpl;
            private String xbairro;
            private Int32 cmun;
            private String xmun;
            private String uf;
            private String fone;
            private String email;
            private String site;
            private Int32 crt;
            /// <summary>
            /// Unlike the other numeric fields this one is nullable, so a store without a regime
            /// reads back as null; Registro_Procedure also sends 0 as null, so 0 and null reach the
            /// database the same way.
            /// </summary>
            private Int32? tpRegimeIBSCBS;
            #endregion

            #region Get\Set           
            /// <summary>
            /// IdLoja : Identificador de LOJA |Obrigatorio |N[11,0] |
            /// </summary>
            public Int32 IdLoja {
                get { return Converte.CInt(this.idloja); }
                set { this.idloja = Converte.CInt(value); }
            }
            /// <summary>
            /// Documento : Documento da Loja |Obrigatorio |C[14,0] |
            /// </summary>
            public String Doc {
                // Each string property applies Converte.CString with the column size listed in its
                // summary, both when storing and when reading, so the field and the value read
                // back go through the same size argument.
                get { return Converte.CString(this.doc, 14); }
                set { this.doc = Converte.CString(value, 14); }
            }
            /// <summary>
            /// Ie : Inscrição Estadual |Obrigatorio |C[15,0] |
            /// </summary>
            public String Ie {
                get { return Converte.CString(this.ie, 15); }
                set { this.ie = Converte.CString(value, 15); }
            }
            /// <summary>
            /// XNome : Razao Social do Cliente |Obrigatorio |C[60,0] |
            /// </summary>
            public String XNome {
                get { return Converte.CString(this.xnome, 60); }
                set { this.xnome = Converte.CString(value, 60); }
            }
            /// <summary>
            /// Fant : Nome Fantasia da Empresa |Obrigatorio |C[60,0] |
            /// </summary>
            public String Fant {
                get { return Converte.CString(this.fant, 60); }
                set { this.fant = Converte.CString(value, 60); }
            }
            /// <summary>
            /// Cep : Cep do Endereço |Obrigatorio |C[8,0] |
            /// </summary>
            public String Cep {
                get { return Converte.CString(this.cep, 8); }
                set { this.cep = Converte.CString(value, 8); }
            }
            /// <summary>
            /// XLgr : Rua do Endereço |Obrigatorio |C[60,0] |
            /// </summary>
            public String XLgr {
                get { return Converte.CString(this.xlgr, 60); }
                set { this.xlgr = Converte.CString(value, 60); }
            }
            /// <summary>
            /// Nro : Numero do Endereço |Obrigatorio |C[60,0] |
            /// </summary>
            public String Nro {
                get { return Converte.CString(this.nro, 60); }
                set { this.nro = Converte.CString(value, 60); }
            }
            /// <summary>
            /// XCpl : Complemento do Endereço |Nulo |C[60,0] |
            /// </summary>
            public String XCpl {
                get { return Converte.CString(this.xcpl, 60); }
                set { this.xcpl = Converte.CString(value, 60); }
            }
            /// <summary>
            /// XBairro : Nome do Bairro do Endereço |Obrigatorio |C[60,0] |
            /// </summary>
            public String XBairro {
                get { return Converte.CString(this.xbairro, 60); }
                set { this.xbairro = Converte.CString(value, 60); }
            }
            /// <summary>
            /// CMun : Codigo IBGE da Cidade do Endereço |Obrigatorio |N[11,0] |
            /// </summary>
            public Int32 CMun {
                get { return Converte.CInt(this.cmun); }
                set { this.cmun = Converte.CInt(value); }
            }
            /// <summary>
            /// XMun : Nome da Cidade do Endereço |Obrigatorio |C[60,0] |
            /// </summary>
            public String XMun {
                get { return Converte.CString(this.xmun, 60); }
                set { this.xmun = Converte.CString(value, 60); }
            }
            /// <summary>
            /// Uf : Estado do Endereço |Obrigatorio |C[2,0] |
            /// </summary>
            public String Uf {
                // The state column takes two characters, so the size passed here is 2, as listed
                // in the summary.
                get { return Converte.CString(this.uf, 2); }
                set { this.uf = Converte.CString(value, 2); }
            }
            /// <summary>
            /// Fone : Numero do Telefone da Loja |Nulo |C[30,0] |
            /// </summary>
            public String Fone {
                get { return Converte.CString(this.fone, 30); }
                set { this.fone = Converte.CString(value, 30); }
            }
            /// <summary>
            /// Email : Email da Loja |Nulo |C[250,0] |
            /// </summary>
            public String Email {
                get { return Converte.CString(this.email, 250); }
                set { this.email = Converte.CString(value, 250); }
            }
            /// <summary>
            /// Site : Site da Loja |Nulo |C[250,0] |
            /// </summary>
            public String Site {
                get { return Converte.CString(this.site, 250); }
                set { this.site = Converte.CString(value, 250); }
            }
            /// <summary>
            /// Crt : Codigo Regime Tributario |Obrigatorio |N[11,0] |
            /// </summary>
            public Int32 Crt {
                get { return Converte.CInt(this.crt); }
                set { this.crt = Converte.CInt(value); }
            }
            /// <summary>
            /// TpRegimeIBSCBS : Código do regime tributário para CBS/IBS (RTC) |Nulo |N[11,0] |
            /// </summary>
            public Int32? TpRegimeIBSCBS {
                // Read and written without Converte so that a null coming from the table stays
                // null instead of being turned into a number.
                get { return this.tpRegimeIBSCBS; }
                set { this.tpRegimeIBSCBS = value; }
            }
            #endregion

            #region Funcoes Basicas
            /// <summary>
            /// Registro_Procedure: Metodo Procedure
            /// </summary>
            /// <param name="xTipo">xTipo: Tipo de retorno S(Salvar)|L(Localiza)|R(Relatorio)|A(Alteração)|D(Deletar)</param>
            private void Registro_Procedure(Char? xTipo) {
                // Results are cleared first so that a failure left by an earlier call on the same
                // object is not mistaken for this call's outcome.
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                // Every database path in this class requires a positive Id_Master, which is later
                // forwarded to the procedure with Id_LojaMaster; with 0 or a negative value
                // nothing is sent and the caller gets RetNumero 1.
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }
                dbPDVDataContext dbo = new dbPDVDataContext(StringConexao.ToString());
                try {

                    String _RetTexto = String.Empty;
                    // This output parameter carries back the number that ends up in IdLoja; a 0
                    // marks a refusal whose reason the procedure puts in _RetTexto.
                    Int32? _RetNumero = null;
                    Int32? lTpRegimeIBSCBS = this.tpRegimeIBSCBS;
                    // Example: a form that leaves the regime at 0 sends NULL, while 1 or 2 pass
                    // through unchanged; only the local copy is adjusted, so the field itself
                    // keeps the 0.
                    if (lTpRegimeIBSCBS == 0) lTpRegimeIBSCBS = null;
                    // The argument order follows the procedure's parameter list: the type letter,
                    // every column from idloja to crt, the adjusted regime, the user and store
                    // master ids, then the two output parameters. Adding a column means changing
                    // both this call and the procedure.
                    dbo.sp_tbLojaDados(xTipo, this.idloja, this.doc, this.ie, this.xnome, this.fant, this.cep,
                       this.xlgr, this.nro, this.xcpl, this.xbairro, this.cmun, this.xmun, this.uf, this.fone, this.email,
                       this.site, this.crt, lTpRegimeIBSCBS,
                       this.Id_Master, this.Id_LojaMaster, ref _RetTexto, ref _RetNumero);
                    // The procedure's message is kept even on success, so RetTexto can hold a
                    // confirmation text instead of being empty.
                    this.RetTexto = _RetTexto;
                    // Only an explicit 0 counts as failure; a null output leaves RetNumero at 0.
                    // Example: an output of 52 keeps RetNumero 0 and sets IdLoja to 52, while an
                    // output of 0 sets RetNumero 1.
                    if (_RetNumero == 0) this.RetNumero = 1;
                    this.IdLoja = Converte.CInt(_RetNumero);
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                } catch (Exception Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, Err_Exception.Message);
                }
            }

            /// <summary>
            /// Registro_Salvar: Metodo Salvar Registros
            /// </summary>
            public void Registro_Salvar() {
                // The letter is passed unchanged as the procedure's first argument; how each
                // letter is handled is decided inside sp_tbLojaDados.
                this.Registro_Procedure('S');
            }
            /// <summary>
            /// Registro_Atulizar: Metodo Atualizar Documento Loja
            /// </summary>
            public void Registro_AtulizarDoc() {
                // The same full set of fields is sent as for a save, so only the letter 'A' tells
                // the procedure this is the document update.
                this.Registro_Procedure('A');
            }
            /// <summary>
            /// Registro_Deletar: Metodo Deletar Registros
            /// </summary>
            public void Registro_Deletar() {
                // The current IdLoja goes out with all other fields and the letter 'D'; the result
                // is reported the same way as for a save.
                this.Registro_Procedure('D');
            }
            /// <summary>
            /// Registro_LocalizarID: Metodo Preencher Propriedades por ID
            /// </summary>
            public void Registro_LocalizarID() {
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }
                // A new data context is created for this call and used only for the LINQ read
                // below.
                dbPDVDataContext dbo = new dbPDVDataContext(StringConexao.ToString());
                try {
                    // When idloja is 0, the condition compares the column with itself and matches
                    // every row, so FirstOrDefault returns the first row the database yields; any
                    // other value finds only that store. Example: IdLoja 0 on a single-store
                    // database loads that store and replaces IdLoja with its id.
                    tbLojaDados tb = dbo.tbLojaDados.Where(x => x.loj_idLoja == (this.idloja == 0 ? x.loj_idLoja : this.idloja)).FirstOrDefault();
                    // When no row is found, RetNumero is 1, the standard not-found text is set and
                    // every property keeps its previous value.
                    if (tb == null) {
                        this.RetNumero = 1;
                        this.RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    // Values go through the properties, so the same Converte handling as a
                    // caller's assignment applies. IdLoja is replaced by the stored id even when
                    // the lookup ran with 0.
                    this.IdLoja = Converte.CInt(tb.loj_idLoja);
                    this.Doc = Converte.CString(tb.loj_doc, 14);
                    this.Ie = Converte.CString(tb.loj_ie, 15);
                    this.XNome = Converte.CString(tb.loj_xNome, 60);
                    this.Fant = Converte.CString(tb.loj_fant, 60);
                    this.Cep = Converte.CString(tb.loj_cep, 8);
                    this.XLgr = Converte.CString(tb.loj_xLgr, 60);
                    this.Nro = Converte.CString(tb.loj_nro, 60);
                    this.XCpl = Converte.CString(tb.loj_xCpl, 60);
                    this.XBairro = Converte.CString(tb.loj_xBairro, 60);
                    this.CMun = Converte.CInt(tb.loj_cMun);
                    this.XMun = Converte.CString(tb.loj_xMun, 60);
                    this.Uf = Converte.CString(tb.loj_uf, 2);
                    this.Fone = Converte.CString(tb.loj_fone, 30);
                    this.Email = Converte.CString(tb.loj_email, 250);
                    this.Site = Converte.CString(tb.loj_site, 250);
                    this.Crt = Converte.CInt(tb.loj_crt);
                    // Assigned without Converte so that a NULL column leaves the property null.
                    this.TpRegimeIBSCBS = tb.loj_tpRegimeIBSCBS;
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                } catch (Exception Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, Err_Exception.Message);
                }
            }
            /// <summary>
            /// Registro_Consulta: Efetua Busca Generica na Tabela [tbLojaDados]
            /// </summary>
            /// <param name="xWhere">xWhere:Informe Where para fazer a busca</param>
            /// <param name="xOrderby">xOrderby: Informe Order By para fazer a busca</param>
            /// /// <param name="xTopRegistros">xTopRegistros: Informe Quantas Linhas você quer na Busca</param>
            public DataTable Registro_Consulta(String xWhere = "", String xOrderby = "", Int32 xTopRegistros = 0) {
                // This generic read of tbLojaDados goes through Conexao rather than the data
                // context. It returns a DataTable, or null with RetNumero 1.
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return null;
                }

                Conexao oCon = new Conexao();
                try {
                    oCon.StringConexao = this.StringConexao;
                    // Conexao reports through its own RetNumero and RetTexto. Its text is copied
                    // before the check, so the reason for an open failure reaches the caller.
                    oCon.AbreConexao();
                    this.RetTexto = oCon.RetTexto;
                    if (oCon.RetNumero == 1) {
                        this.RetNumero = 1;
                        return null;
                    }

                    String xSelect = String.Empty;
                    xSelect = " SELECT ";
                    // Example: xTopRegistros 10 produces " SELECT TOP 10  * FROM [tbLojaDados] ";
                    // 0 or a negative value leaves out TOP and every matching row is returned.
                    if (xTopRegistros > 0) xSelect += "TOP " + xTopRegistros.ToString() + " ";
                    xSelect += " * FROM [tbLojaDados] ";
                    // xWhere is expected to start with a four-character connector such as " AND",
                    // which Substring(4) cuts off. For example, " AND loj_crt = 1" becomes " WHERE
                    // loj_crt = 1". A non-empty filter shorter than four characters makes
                    // Substring throw, and that ends in the general catch.
                    if (xWhere.Length > 0) xWhere = " WHERE " + xWhere.Substring(4);
                    xSelect += xWhere;
                    if (xOrderby.Length > 0) xSelect += " ORDER BY " + xOrderby;
                    // MDataTable also reports through oCon.RetNumero, which is what the following
                    // check reads to detect a failed query.
                    DataTable dtTable = oCon.MDataTable(xSelect);
                    if (oCon.RetNumero == 1) {
                        this.RetTexto = oCon.RetTexto;
                        this.RetNumero = oCon.RetNumero;
                        return null;
                    }
                    // On success the connection text is overwritten with a fixed message, so
                    // RetTexto is not empty after a successful search.
                    this.RetTexto = "Busca Efetuada com Sucesso";
                    return dtTable;
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                    return null;
                } catch (Exception Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, Err_Exception.Message);
                    return null;
                } finally {
                    // The finally block closes the connection on every exit, including the early
                    // returns after a failed open or query and the catches.
                    oCon.FecharConexao();
                }
            }
            #endregion
        }
        /// <summary>
        /// Store setting kept as a code/value pair in tbLojaConfigs and identified both by IdConfig
        /// and by the numeric Cod. The constants in clConfiguracao.DML.AppConfigGetEnums.EXEC_DC,
        /// such as 1206, are codes in this table.
        /// </summary>
        public class Loja_Configuracao : clPropriedades {
            #region Variavel
            private Int32 idconfig;
            private Int32 cod;
            private String descconfig;
            private String vconfig;
            #endregion

            #region Get\Set
            /// <summary>
            /// IdConfig : Identificador de Loja Configuracao |Obrigatorio |N[11,0] |
            /// </summary>
            public Int32 IdConfig {
                get { return Converte.CInt(this.idconfig); }
                set { this.idconfig = Converte.CInt(value); }
            }
            /// <summary>
            /// Cod : Codigo da Configuração |Obrigatorio |N[11,0] |
            /// </summary>
            public Int32 Cod {
                get { return Converte.CInt(this.cod); }
                set { this.cod = Converte.CInt(value); }
            }
            /// <summary>
            /// DescConfig : Descrição da configuração |Obrigatorio |C[60,0] |
            /// </summary>
            public String DescConfig {
                get { return Converte.CString(this.descconfig, 60); }
                set { this.descconfig = Converte.CString(value, 60); }
            }
            /// <summary>
            /// VConfig : Valores da configuração |Nulo |C[MAX] |
            /// </summary>
            public String VConfig {
                // The value column has no size limit, so Converte.CString is called without a
                // length.
                get { return Converte.CString(this.vconfig); }
                set { this.vconfig = Converte.CString(value); }
            }
            /// <summary>
            /// Lista de Configs
            /// </summary>
            public List<fn_tbConfigsResult> ListConfig { get; set; }
            #endregion

            #region Funcoes Basicas
            /// <summary>
            /// Registro_Procedure: Metodo Procedure
            /// </summary>
            /// <param name="xTipo">xTipo: Tipo de retorno S(Salvar)|L(Localiza)|R(Relatorio)|A(Alteração)|D(Deletar)</param>
            private void Registro_Procedure(Char? xTipo) {
                // Same reset and Id_Master rule as in Loja_Dados: results are cleared and a
                // non-positive user stops the call before any database work.
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }
                dbPDVDataContext dbo = new dbPDVDataContext(StringConexao.ToString());
                try {

                    String _RetTexto = String.Empty;
                    Int32? _RetNumero = null;
                    // Only the code, the value and the two master ids are sent to
                    // sp_tbLojaConfigs, together with the two output parameters.
                    dbo.sp_tbLojaConfigs(this.cod, this.vconfig,
                        this.Id_Master, this.Id_LojaMaster, ref _RetTexto, ref _RetNumero);
                    this.RetTexto = _RetTexto;
                    // As in Loja_Dados, an output of 0 marks failure and the output becomes
                    // IdConfig. Example: an output of 14 gives IdConfig 14 with RetNumero 0.
                    if (_RetNumero == 0) this.RetNumero = 1;
                    this.IdConfig = Converte.CInt(_RetNumero);
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                } catch (Exception Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, Err_Exception.Message);
                }
            }

            /// <summary>
            /// Registro_Salvar: Metodo Salvar Registros
            /// </summary>
            public void Registro_Salvar() {
                this.Registro_Procedure('S');
            }
            /// <summary>
            /// Registro_Deletar: Metodo Deletar Registros
            /// </summary>
            public void Registro_Deletar() {
                this.Registro_Procedure('D');
            }
            /// <summary>
            /// Registro_LocalizarID: Metodo Preencher Propriedades por ID
            /// </summary>
            public void Registro_LocalizarID() {
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }
                dbPDVDataContext dbo = new dbPDVDataContext(StringConexao.ToString());
                try {
                    // Looks up by the internal id; unlike IdLoja in Loja_Dados, an IdConfig of 0
                    // gets no special treatment and only matches a row whose id is 0.
                    tbLojaConfigs tb = dbo.tbLojaConfigs.Where(x => x.loj_idConfig == this.idconfig).FirstOrDefault();
                    if (tb == null) {
                        this.RetNumero = 1;
                        this.RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    // All four properties are refreshed from the row, so Cod and DescConfig follow
                    // the stored values and not whatever the caller had set.
                    this.IdConfig = Converte.CInt(tb.loj_idConfig);
                    this.Cod = Converte.CInt(tb.loj_cod);
                    this.DescConfig = Converte.CString(tb.loj_descConfig, 60);
                    this.VConfig = Converte.CString(tb.loj_vConfig);
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                } catch (Exception Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, Err_Exception.Message);
                }
            }
            /// <summary>
            /// Registro_Consulta: Efetua Busca Generica na Tabela [tbLojaConfigs]
            /// </summary>
            /// <param name="xWhere">xWhere:Informe Where para fazer a busca</param>
            /// <param name="xOrderby">xOrderby: Informe Order By para fazer a busca</param>
            /// /// <param name="xTopRegistros">xTopRegistros: Informe Quantas Linhas você quer na Busca</param>
            public DataTable Registro_Consulta(String xWhere = "", String xOrderby = "", Int32 xTopRegistros = 0) {
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return null;
                }

                Conexao oCon = new Conexao();
                try {
                    oCon.StringConexao = this.StringConexao;
                    oCon.AbreConexao();
                    // The open result is copied first, so a connection failure leaves its reason
                    // in RetTexto before the early return.
                    this.RetTexto = oCon.RetTexto;
                    if (oCon.RetNumero == 1) {
                        this.RetNumero = 1;
                        return null;
                    }

                    String xSelect = String.Empty;
                    xSelect = " SELECT ";
                    if (xTopRegistros > 0) xSelect += "TOP " + xTopRegistros.ToString() + " ";
                    // Same TOP, WHERE and ORDER BY rules as the Loja_Dados search, here reading
                    // tbLojaConfigs.
                    xSelect += " * FROM [tbLojaConfigs] ";
                    if (xWhere.Length > 0) xWhere = " WHERE " + xWhere.Substring(4);
                    xSelect += xWhere;
                    if (xOrderby.Length > 0) xSelect += " ORDER BY " + xOrderby;
                    DataTable dtTable = oCon.MDataTable(xSelect);
                    if (oCon.RetNumero == 1) {
                        this.RetTexto = oCon.RetTexto;
                        this.RetNumero = oCon.RetNumero;
                        return null;
                    }
                    this.RetTexto = "Busca Efetuada com Sucesso";
                    return dtTable;
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                    return null;
                } catch (Exception Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, Err_Exception.Message);
                    return null;
                } finally {
                    oCon.FecharConexao();
                }
            }
            /// <summary>
            /// Registro_LocalizarCod: Metodo Preencher Propriedades por Código
            /// </summary>
            public void Registro_LocalizarCod(Int32 xCodigo) {
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }
                // Codes are positive; a 0 or negative code stops before any database access, with
                // RetNumero 1 and a prompt for the code.
                if (xCodigo<= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Código";
                    return;
                }                
                dbPDVDataContext dbo = new dbPDVDataContext(StringConexao.ToString());
                try {
                    // Takes the first row carrying that code. Example: xCodigo 1207 fills the
                    // properties from the tbLojaConfigs row whose loj_cod is 1207, including its
                    // IdConfig.
                    tbLojaConfigs tb = dbo.tbLojaConfigs.Where(x => x.loj_cod == xCodigo).FirstOrDefault();
                    if (tb == null) {
                        this.RetNumero = 1;
                        this.RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    this.IdConfig = Converte.CInt(tb.loj_idConfig);
                    this.Cod = Converte.CInt(tb.loj_cod);
                    this.DescConfig = Converte.CString(tb.loj_descConfig, 60);
                    this.VConfig = Converte.CString(tb.loj_vConfig);
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                }
            }
            /// <summary>
            /// Registro_LocalizarConfigs: Localiza Todas as Configurações para carregar manager
            /// </summary>
            public void Registro_LocalizarConfigs() {
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }
                
                dbPDVDataContext dbo = new dbPDVDataContext(StringConexao.ToString());
                try {
                    // fn_tbConfigs is called with fixed arguments and its rows are sorted by cod
                    // in memory. The whole list is then read in one round trip.
                    var list = dbo.fn_tbConfigs(0, true, false).OrderBy(tb => tb.cod).ToList();

                    if (list == null) {
                        this.RetNumero = 1;
                        this.RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    // Storing the list is what lets Registro_RetornaConfig answer; on a SQL error
                    // ListConfig keeps its earlier content.
                    this.ListConfig = list;                    
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                }
            }
            /// <summary>
            /// Registro_RetornaConfig: Metodo Retorna o Valor Config
            /// </summary>
            /// <param name="xCodConfig"> Código da Config que retorna o Valor Cosultado na Lista de Configs</param>
            /// <returns></returns>
            public String Registro_RetornaConfig(Int32 xCodConfig) {
                // Only RetNumero is reset here; RetTexto keeps whatever the last database call
                // left in it.
                this.RetNumero = 0;
                try {
                    // Searches the cached list in memory, so no connection is opened. If
                    // Registro_LocalizarConfigs has not run, ListConfig is null and Where throws.
                    // The catch below then returns null with RetNumero 1.
                    var Config = this.ListConfig.Where(x=> x.cod == xCodConfig).FirstOrDefault();
                    // A missing code and a failure both give null with RetNumero 1, while a
                    // present code whose value is null gives null with RetNumero 0. Callers tell
                    // the cases apart by RetNumero. Example: Registro_RetornaConfig(1207) returns
                    // that row's vConfig.
                    if (Config == null) {
                        this.RetNumero = 1;
                        return null;
                    }
                    return Config.vConfig;
                } catch {
                    this.RetNumero = 1;
                    return null;
                } 
            }
            #endregion
        }
        /// <summary>
        /// Same shape as Loja_Configuracao, but over tbApiConfigs and the
        /// vwTelaConfiguracoesIntegracoes view. IdConfig maps to api_idApi, Cod to api_cod, and the
        /// cached list holds rows of the view.
        /// </summary>
        public class Loja_Integracao : clPropriedades {
            #region Variavel
            private Int32 idconfig;
            private Int32 cod;
            private String descconfig;
            private String vconfig;
            #endregion

            #region Get\Set
            /// <summary>
            /// IdConfig : Identificador de Loja Configuracao |Obrigatorio |N[11,0] |
            /// </summary>
            public Int32 IdConfig {
                get { return Converte.CInt(this.idconfig); }
                set { this.idconfig = Converte.CInt(value); }
            }
            /// <summary>
            /// Cod : Codigo da Configuração |Obrigatorio |N[11,0] |
            /// </summary>
            public Int32 Cod {
                get { return Converte.CInt(this.cod); }
                set { this.cod = Converte.CInt(value); }
            }
            /// <summary>
            /// DescConfig : Descrição da configuração |Obrigatorio |C[60,0] |
            /// </summary>
            public String DescConfig {
                get { return Converte.CString(this.descconfig, 60); }
                set { this.descconfig = Converte.CString(value, 60); }
            }
            /// <summary>
            /// VConfig : Valores da configuração |Nulo |C[MAX] |
            /// </summary>
            public String VConfig {
                get { return Converte.CString(this.vconfig); }
                set { this.vconfig = Converte.CString(value); }
            }
            /// <summary>
            /// Lista de Configs
            /// </summary>
            public List<vwTelaConfiguracoesIntegracoes> ListConfig { get; set; }
            #endregion

            #region Funcoes Basicas
            /// <summary>
            /// Registro_Procedure: Metodo Procedure
            /// </summary>
            /// <param name="xTipo">xTipo: Tipo de retorno S(Salvar)|L(Localiza)|R(Relatorio)|A(Alteração)|D(Deletar)</param>
            private void Registro_Procedure(Char? xTipo) {
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }
                dbPDVDataContext dbo = new dbPDVDataContext(StringConexao.ToString());
                try {

                    String _RetTexto = String.Empty;
                    Int32? _RetNumero = null;
                    // sp_tbApiConfigs receives the same reduced argument set as the store
                    // configuration procedure: the code, the value, the two master ids and the
                    // outputs.
                    dbo.sp_tbApiConfigs(this.cod, this.vconfig,
                        this.Id_Master, this.Id_LojaMaster, ref _RetTexto, ref _RetNumero);
                    this.RetTexto = _RetTexto;
                    // An output of 0 marks failure; any other value becomes IdConfig, which is
                    // api_idApi when read back.
                    if (_RetNumero == 0) this.RetNumero = 1;
                    this.IdConfig = Converte.CInt(_RetNumero);
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                } catch (Exception Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, Err_Exception.Message);
                }
            }

            /// <summary>
            /// Registro_Salvar: Metodo Salvar Registros
            /// </summary>
            public void Registro_Salvar() {
                this.Registro_Procedure('S');
            }
            /// <summary>
            /// Registro_Deletar: Metodo Deletar Registros
            /// </summary>
            public void Registro_Deletar() {
                this.Registro_Procedure('D');
            }
            /// <summary>
            /// Registro_LocalizarID: Metodo Preencher Propriedades por ID
            /// </summary>
            public void Registro_LocalizarID() {
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }
                dbPDVDataContext dbo = new dbPDVDataContext(StringConexao.ToString());
                try {
                    // IdConfig is compared with api_idApi, the id column of tbApiConfigs; a
                    // missing row gives the standard not-found result.
                    tbApiConfigs tb = dbo.tbApiConfigs.Where(x => x.api_idApi == this.idconfig).FirstOrDefault();
                    if (tb == null) {
                        this.RetNumero = 1;
                        this.RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    this.IdConfig = Converte.CInt(tb.api_idApi);
                    this.Cod = Converte.CInt(tb.api_cod);
                    this.DescConfig = Converte.CString(tb.api_descConfig, 60);
                    this.VConfig = Converte.CString(tb.api_vConfig);
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                } catch (Exception Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, Err_Exception.Message);
                }
            }
            /// <summary>
            /// Registro_Consulta: Efetua Busca Generica na Tabela [tbApiConfigs]
            /// </summary>
            /// <param name="xWhere">xWhere:Informe Where para fazer a busca</param>
            /// <param name="xOrderby">xOrderby: Informe Order By para fazer a busca</param>
            /// /// <param name="xTopRegistros">xTopRegistros: Informe Quantas Linhas você quer na Busca</param>
            public DataTable Registro_Consulta(String xWhere = "", String xOrderby = "", Int32 xTopRegistros = 0) {
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return null;
                }

                Conexao oCon = new Conexao();
                try {
                    oCon.StringConexao = this.StringConexao;
                    oCon.AbreConexao();
                    this.RetTexto = oCon.RetTexto;
                    if (oCon.RetNumero == 1) {
                        this.RetNumero = 1;
                        return null;
                    }

                    String xSelect = String.Empty;
                    xSelect = " SELECT ";
                    if (xTopRegistros > 0) xSelect += "TOP " + xTopRegistros.ToString() + " ";
                    // Same TOP, WHERE and ORDER BY rules as the other Registro_Consulta methods,
                    // here against tbApiConfigs.
                    xSelect += " * FROM [tbApiConfigs] ";
                    if (xWhere.Length > 0) xWhere = " WHERE " + xWhere.Substring(4);
                    xSelect += xWhere;
                    if (xOrderby.Length > 0) xSelect += " ORDER BY " + xOrderby;
                    DataTable dtTable = oCon.MDataTable(xSelect);
                    if (oCon.RetNumero == 1) {
                        this.RetTexto = oCon.RetTexto;
                        this.RetNumero = oCon.RetNumero;
                        return null;
                    }
                    this.RetTexto = "Busca Efetuada com Sucesso";
                    return dtTable;
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                    return null;
                } catch (Exception Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, Err_Exception.Message);
                    return null;
                } finally {
                    oCon.FecharConexao();
                }
            }
            /// <summary>
            /// Registro_ConsultaMontarTelaConfig: Efetua Busca Generica na VIEW [vwTelaConfiguracoesIntegracoes]
            /// </summary>
            /// <param name="xOrderby">xOrderby: Informe Order By para fazer a busca</param>
            /// <param name="xWhere">xWhere:Informe Where para fazer a busca</param>         
            public DataTable Registro_ConsultaMontarTelaConfig(String xOrderby, String xWhere = "") {
                // Reads the integration view used to build the settings screen. There is no row
                // limit here, and xOrderby has no default, though an empty string still omits
                // ORDER BY.
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return null;
                }

                Conexao oCon = new Conexao();
                try {
                    oCon.StringConexao = this.StringConexao;
                    oCon.AbreConexao();
                    this.RetTexto = oCon.RetTexto;
                    if (oCon.RetNumero == 1) {
                        this.RetNumero = 1;
                        return null;
                    }

                    String xSelect = String.Empty;
                    xSelect = " SELECT * FROM [vwTelaConfiguracoesIntegracoes] ";                   
                    // The leading four-character connector rule applies here too: " AND api_cod =
                    // 5" becomes " WHERE  api_cod = 5".
                    if (xWhere.Length > 0) xWhere = " WHERE " + xWhere.Substring(4);
                    xSelect += xWhere;
                    if (xOrderby.Length > 0) xSelect += " ORDER BY " + xOrderby;
                    DataTable dtTable = oCon.MDataTable(xSelect);
                    if (oCon.RetNumero == 1) {
                        this.RetTexto = oCon.RetTexto;
                        this.RetNumero = oCon.RetNumero;
                        return null;
                    }
                    // As in the table searches, success replaces the connection text with the
                    // fixed message; the finally block below closes the connection on every path.
                    this.RetTexto = "Busca Efetuada com Sucesso";
                    return dtTable;
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                    return null;
                } catch (Exception Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, Err_Exception.Message);
                    return null;
                } finally {
                    oCon.FecharConexao();
                }
            }
            /// <summary>
            /// Registro_LocalizarConfigs: Localiza Todas as Configurações para carregar manager
            /// </summary>
            public void Registro_LocalizarConfigs() {
                this.RetNumero = 0;
                this.RetTexto = String.Empty;
                if (this.Id_Master <= 0) {
                    this.RetNumero = 1;
                    this.RetTexto = "Informe o Usuário";
                    return;
                }

                dbPDVDataContext dbo = new dbPDVDataContext(StringConexao.ToString());
                try {
                    // Loads the entire view, ordered by api_cod, into memory in one query; every
                    // later Registro_RetornaConfig call is answered from this list.
                    var list = dbo.vwTelaConfiguracoesIntegracoes.OrderBy(tb => tb.api_cod).ToList();

                    if (list == null) {
                        this.RetNumero = 1;
                        this.RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    // Replaces any earlier list; on a SQL error the previous cache is left as it
                    // was.
                    this.ListConfig = list;
                } catch (SqlException Err_Exception) {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(Err_Exception.Number, Err_Exception.Message, true);
                }
            }
            /// <summary>
            /// Registro_RetornaConfig: Metodo Retorna o Valor Config
            /// </summary>
            /// <param name="xCodConfig"> Código da Config que retorna o Valor Cosultado na Lista de Configs</param>
            /// <returns></returns>
            public String Registro_RetornaConfig(Int32 xCodConfig) {
                this.RetNumero = 0;
                try {
                    // Matches on api_cod and returns the api_vConfig of the first matching row.
                    // With no list loaded, the exception ends in the catch, which gives null and
                    // RetNumero 1.
                    var Config = this.ListConfig.Where(x => x.api_cod == xCodConfig).FirstOrDefault();
                    if (Config == null) {
                        this.RetNumero = 1;
                        return null;
                    }
                    return Config.api_vConfig;
                } catch {
                    this.RetNumero = 1;
                    return null;
                }
            }
            #endregion
        }
    }
}
