/*
 * Holds a product's tax settings and NCM data as two nested classes of clProduto, each reading and
 * writing one database table. Getters and setters both pass values through Converte helpers, and
 * the persistence methods read the private backing fields directly, so the database receives
 * whatever the setters last stored. Produto_Imposto saves or deletes through sp_tbProdutoImpostos,
 * loads one row by tax id while preferring the current regime, and builds a text SELECT for grid
 * listings; Produto_NCM only saves or deletes through sp_tbProdutoNcms. Each data method first
 * resets RetNumero to 0 and RetTexto to empty and stops unless Id_Master is positive. Errors
 * raised inside the database work are caught and reported as RetNumero 1 with a message in
 * RetTexto, so callers set StringConexao, Id_Master and the key fields, call a method, then check
 * RetNumero.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using TorleRix.Util;

namespace JalviVan.Fit.Classe.code
{
    public partial class clProduto
    {
        /// <summary>
        /// Propriedades da Classe clProduto_Imposto
        /// </summary>
        public partial class Produto_Imposto : clPropriedades
        {
            /// <summary>
            ///ibsMun_pAliqEfet - Alíquota efetiva
            /// </summary>
            public decimal? IbsMun_pAliqEfet
            {
                // Getter and setter both pass through Converte.CDecimalNullable with 4 as the
                // second argument, so the value is converted on the way in and again on the way
                // out; every decimal property of Produto_Imposto shown here follows this pattern.
                get { return Converte.CDecimalNullable(ibsMun_pAliqEfet, 4); }
                set { ibsMun_pAliqEfet = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            ///cbs_pCBS - pCBS
            /// </summary>
            public decimal? Cbs_pCBS
            {
                get { return Converte.CDecimalNullable(cbs_pCBS, 4); }
                set { cbs_pCBS = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            ///cbs_pDif - Percentual do diferimento
            /// </summary>
            public decimal? Cbs_pDif
            {
                get { return Converte.CDecimalNullable(cbs_pDif, 4); }
                set { cbs_pDif = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            ///cbs_pRedAliq - Percentual de redução de alíquota
            /// </summary>
            public decimal? Cbs_pRedAliq
            {
                get { return Converte.CDecimalNullable(cbs_pRedAliq, 4); }
                set { cbs_pRedAliq = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            ///cbs_pAliqEfet - Alíquota efetiva
            /// </summary>
            public decimal? Cbs_pAliqEfet
            {
                get { return Converte.CDecimalNullable(cbs_pAliqEfet, 4); }
                set { cbs_pAliqEfet = Converte.CDecimalNullable(value, 4); }
            }


            /// <summary>
            /// These properties follow the same pattern without a summary; each backing field is
            /// what Registro_Procedure passes to the procedure, and Registro_LocalizarID fills it
            /// through the property's setter.
            /// </summary>
            public decimal? IbsCbs_pAdRemCbsMono
            {
                get { return Converte.CDecimalNullable(ibsCbs_pAdRemCbsMono, 4); }
                set { ibsCbs_pAdRemCbsMono = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsCbs_pAdRemIbsMono
            {
                get { return Converte.CDecimalNullable(ibsCbs_pAdRemIbsMono, 4); }
                set { ibsCbs_pAdRemIbsMono = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsCbs_adRemIBSReten
            {
                get { return Converte.CDecimalNullable(ibsCbs_adRemIBSReten, 4); }
                set { ibsCbs_adRemIBSReten = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsCbs_adRemCBSReten
            {
                get { return Converte.CDecimalNullable(ibsCbs_adRemCBSReten, 4); }
                set { ibsCbs_adRemCBSReten = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsCbs_adRemIBSRet
            {
                get { return Converte.CDecimalNullable(ibsCbs_adRemIBSRet, 4); }
                set { ibsCbs_adRemIBSRet = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsCbs_adRemCBSRet
            {
                get { return Converte.CDecimalNullable(ibsCbs_adRemCBSRet, 4); }
                set { ibsCbs_adRemCBSRet = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsCbs_pMonoDifIBS
            {
                get { return Converte.CDecimalNullable(ibsCbs_pMonoDifIBS, 4); }
                set { ibsCbs_pMonoDifIBS = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsCbs_pMonoDifCBS
            {
                get { return Converte.CDecimalNullable(ibsCbs_pMonoDifCBS, 4); }
                set { ibsCbs_pMonoDifCBS = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsAv_pAliqMonoUF
            {
                get { return Converte.CDecimalNullable(ibsAv_pAliqMonoUF, 4); }
                set { ibsAv_pAliqMonoUF = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsAv_pAliqMonoMun
            {
                get { return Converte.CDecimalNullable(ibsAv_pAliqMonoMun, 4); }
                set { ibsAv_pAliqMonoMun = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsAv_pAliqMonoReten
            {
                get { return Converte.CDecimalNullable(ibsAv_pAliqMonoReten, 4); }
                set { ibsAv_pAliqMonoReten = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? CbsAv_pAliqMono
            {
                get { return Converte.CDecimalNullable(cbsAv_pAliqMono, 4); }
                set { cbsAv_pAliqMono = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? CbsAv_pAliqMonoReten
            {
                get { return Converte.CDecimalNullable(cbsAv_pAliqMonoReten, 4); }
                set { cbsAv_pAliqMonoReten = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// String properties go through Converte.CString with a size argument, 3 here and 10
            /// for the class code below, applied in both directions like the decimal ones.
            /// </summary>
            public string IbsCbs_CSTReg
            {
                get { return Converte.CString(ibsCbs_CSTReg, 3); }
                set { ibsCbs_CSTReg = Converte.CString(value, 3); }
            }

            public string IbsCbs_cClassTribReg
            {
                get { return Converte.CString(ibsCbs_cClassTribReg, 10); }
                set { ibsCbs_cClassTribReg = Converte.CString(value, 10); }
            }

            public decimal? IbsCbs_pAliqEfetRegIBSUF
            {
                get { return Converte.CDecimalNullable(ibsCbs_pAliqEfetRegIBSUF, 4); }
                set { ibsCbs_pAliqEfetRegIBSUF = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsCbs_pAliqEfetRegIBSMun
            {
                get { return Converte.CDecimalNullable(ibsCbs_pAliqEfetRegIBSMun, 4); }
                set { ibsCbs_pAliqEfetRegIBSMun = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? IbsCbs_pAliqEfetRegCBS
            {
                get { return Converte.CDecimalNullable(ibsCbs_pAliqEfetRegCBS, 4); }
                set { ibsCbs_pAliqEfetRegCBS = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// CAtivSN uses a size argument of 2; when the field is null or only whitespace,
            /// Registro_Procedure sends null instead of the string.
            /// </summary>
            public string CAtivSN
            {
                get { return Converte.CString(cAtivSN, 2); }
                set { cAtivSN = Converte.CString(value, 2); }
            }

            /// <summary>
            /// PIBSSN and PCBSSN follow the same decimal pattern with argument 4 and are sent right
            /// after CAtivSN in the procedure call.
            /// </summary>
            public decimal? PIBSSN
            {
                get { return Converte.CDecimalNullable(pIBSSN, 4); }
                set { pIBSSN = Converte.CDecimalNullable(value, 4); }
            }

            public decimal? PCBSSN
            {
                get { return Converte.CDecimalNullable(pCBSSN, 4); }
                set { pCBSSN = Converte.CDecimalNullable(value, 4); }
            }

            /// <summary>
            /// Registro
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                // Status is cleared first so that a result from an earlier call on the same object
                // never carries into this one.
                RetNumero = 0;
                RetTexto = String.Empty;
                // Without a positive Id_Master the call ends here with RetNumero 1, and the
                // database is never touched.
                if (Id_Master <= 0) { RetNumero = 1; RetTexto = "Informe o Usuário"; return; }
                // A new data context is built from StringConexao on every call; it is created
                // before the try block, so an error while constructing it is not caught by the
                // handlers below.
                linq.dbPDVDataContext bd = new linq.dbPDVDataContext(StringConexao.ToString());
                // The writer assigned as the log discards everything written to it, so the
                // generated SQL is not emitted anywhere.
                bd.Log = new DebugTextWriter();
                try
                {
                    // Retorno and RetornoId are ref arguments that the procedure fills with its
                    // message and the resulting id.
                    string Retorno = string.Empty;
                    int? RetornoId = null;
                    // Arguments are positional and must stay in the order the procedure declares.
                    // Most are raw backing fields, Icms_pFCP and Icms_pFCPST go through their
                    // properties, and a blank cAtivSN becomes null. xTipo carries 'S' from
                    // Registro_Salvar or 'D' from Registro_Deletar, and Id_Master and
                    // Id_LojaMaster come last before the two outputs.
                    bd.sp_tbProdutoImpostos(xTipo
                        , idimposto
                        , idregime
                        , descimposto
                        , cfop
                        , cbenef
                        , icms_cst
                        , icms_modbc
                        , icms_predbc
                        , icms_picms
                        , icms_modbcst
                        , icms_pmvavunidst
                        , icms_predbcst
                        , icms_picmsst
                        , icms_motdesicms
                        , icms_inddeduzdeson
                        , icms_pbcop
                        , icms_ufst
                        , icms_pcredsn
                        , icms_predsn
                        , Icms_pFCP
                        , Icms_pFCPST
                        , pRedBCEfet
                        , pIcmsEfet
                        , pis_cst
                        , pis_percvunidpis
                        , cofins_cst
                        , cofins_percvunidcofins
                        , ecf_aliq
                        , is_cst
                        , is_cClassTrib
                        , is_pIs
                        , is_pISEspec
                        , ibsCbs_cst
                        , ibsCbs_cClassTrib
                        , ibsUf_pIBSUF
                        , ibsUf_pDif
                        , ibsUf_pRedAliq
                        , ibsUf_pAliqEfet
                        , ibsMun_pIBSMun
                        , ibsMun_pDif
                        , ibsMun_pRedAliq
                        , ibsMun_pAliqEfet
                        , cbs_pCBS
                        , cbs_pDif
                        , cbs_pRedAliq
                        , cbs_pAliqEfet
                        , ibsCbs_pAdRemCbsMono
                        , ibsCbs_pAdRemIbsMono
                        , ibsCbs_adRemIBSReten
                        , ibsCbs_adRemCBSReten
                        , ibsCbs_adRemIBSRet
                        , ibsCbs_adRemCBSRet
                        , ibsCbs_pMonoDifIBS
                        , ibsCbs_pMonoDifCBS
                        , ibsCbs_CSTReg
                        , ibsCbs_cClassTribReg
                        , ibsCbs_pAliqEfetRegIBSUF
                        , ibsCbs_pAliqEfetRegIBSMun
                        , ibsCbs_pAliqEfetRegCBS
                        , string.IsNullOrWhiteSpace(cAtivSN) ? null : cAtivSN
                        , pIBSSN
                        , pCBSSN
                        , ibsAv_pAliqMonoUF
                        , ibsAv_pAliqMonoMun
                        , ibsAv_pAliqMonoReten
                        , cbsAv_pAliqMono
                        , cbsAv_pAliqMonoReten
                        , Id_Master
                        , Id_LojaMaster
                        , ref Retorno
                        , ref RetornoId);
                    // The procedure's message becomes RetTexto whether the call succeeded or
                    // failed.
                    this.RetTexto = Retorno;
                    // A returned id of 0 marks failure; a null id leaves RetNumero at 0.
                    if (RetornoId == 0) { this.RetNumero = 1; }
                    // IdImposto is overwritten with the converted returned id even on failure, so
                    // the id the object held before the call is replaced.
                    this.IdImposto = Converte.CInt(RetornoId);
                }
                catch (System.Data.SqlClient.SqlException E)
                {
                    // SQL errors keep their server error number when passed to
                    // ErrosXml.RetornaErro; any other exception is reported below with number 0.
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(E.Number, E.Message, true);
                }
                catch (Exception E)
                {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, E.Message, false);
                }
            }

            /// <summary>
            /// Salvar Registro
            /// </summary>
            public void Registro_Salvar()
            {
                // 'S' is passed as xTipo; afterwards IdImposto holds the id the procedure
                // returned, and RetNumero tells whether the call failed.
                this.Registro_Procedure('S');
            }

            /// <summary>
            /// Deletar Registro
            /// </summary>
            public void Registro_Deletar()
            {
                // Same call with 'D'; every field is still sent, and IdImposto is again replaced
                // by the returned id.
                this.Registro_Procedure('D');
            }

            /// <summary>
            /// Localizar Registro por ID
            /// </summary>
            public void Registro_LocalizarID()
            {
                // Same status reset and Id_Master guard as Registro_Procedure; idimposto and
                // idregime already set on the object are the lookup keys.
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0) { RetNumero = 1; RetTexto = "Informe o Usuário"; return; }
                linq.dbPDVDataContext bd = new linq.dbPDVDataContext(StringConexao.ToString());
                bd.Log = new DebugTextWriter();
                try
                {
                    // All rows with this idimposto are loaded into memory and then narrowed by
                    // regime below.
                    var Query = bd.tbProdutoImpostos.Where(tb => tb.pro_idImposto == this.idimposto).ToList();
                    if (Query == null)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    // The row for the current idregime is preferred; EncontradoPorRegime records
                    // whether such a row existed.
                    var Reg = Query.Where(x => x.pro_idRegime == this.idregime).FirstOrDefault();
                    var EncontradoPorRegime = (Reg != null);
                    // Fallback: with no row for the regime, the first row for the tax id is taken
                    // to supply only id and description. Example: idimposto 5 has rows for regimes
                    // 1 and 3 and idregime is 2, so the first of those rows fills IdImposto and
                    // DescImposto and nothing else.
                    if (!EncontradoPorRegime) Reg = Query.FirstOrDefault();
                    // Reg is null here only when no row carries this idimposto at all.
                    if (Reg == null)
                    {
                        this.RetNumero = 1;
                        this.RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    // Id and description are copied in both cases, the description with a size
                    // argument of 30.
                    this.IdImposto = Converte.CInt(Reg.pro_idImposto);
                    this.DescImposto = Converte.CString(Reg.pro_descImposto, 30);
                    // Only a regime match copies the remaining fields; after a fallback, IdRegime
                    // and every tax field keep whatever values the object held before the call,
                    // and RetNumero stays 0.
                    if (EncontradoPorRegime)
                    {
                        // These ICMS, PIS and COFINS columns are converted here through Converte,
                        // with sizes 2 or 3 for codes and argument 4 for percentages.
                        this.IdRegime = Converte.CInt(Reg.pro_idRegime);
                        this.Cfop = Converte.CInt(Reg.pro_Cfop);
                        this.CBebef = Converte.CString(Reg.pro_cBenef);
                        this.Icms_cst = Converte.CString(Reg.pro_icms_cst, 3);
                        this.Icms_modBc = Converte.CInt(Reg.pro_icms_modBc);
                        this.Icms_pRedBC = Converte.CDecimal(Reg.pro_icms_pRedBC, 4);
                        this.Icms_pIcms = Converte.CDecimal(Reg.pro_icms_pIcms, 4);
                        this.Icms_modBcSt = Converte.CInt(Reg.pro_icms_modBcSt);
                        this.Icms_pMvaVunidSt = Converte.CDecimal(Reg.pro_icms_pMvaVunidSt, 4);
                        this.Icms_pRedBcSt = Converte.CDecimal(Reg.pro_icms_pRedBcSt, 4);
                        this.Icms_pFCP = Converte.CDecimal(Reg.pro_icms_pFCP, 4);
                        this.Icms_pFCPST = Converte.CDecimal(Reg.pro_icms_pFCPST, 4);
                        this.Icms_pIcmsSt = Converte.CDecimal(Reg.pro_icms_pIcmsSt, 4);
                        this.Icms_motDesIcms = Converte.CInt(Reg.pro_icms_motDesIcms);
                        this.Icms_pBcOp = Converte.CDecimal(Reg.pro_icms_pBcOp, 4);
                        this.Icms_ufSt = Converte.CString(Reg.pro_icms_ufSt, 2);
                        this.Icms_pCredSn = Converte.CDecimal(Reg.pro_icms_pCredSn, 4);
                        this.Icms_pRedSn = Converte.CDecimal(Reg.pro_icms_pRedSn, 4);
                        this.Pis_cst = Converte.CString(Reg.pro_pis_cst, 2);
                        this.Pis_percVunidPis = Converte.CDecimal(Reg.pro_pis_percVunidPis, 4);
                        this.Cofins_cst = Converte.CString(Reg.pro_cofins_cst, 2);
                        this.Cofins_percVunidCofins = Converte.CDecimal(Reg.pro_cofins_percVunidCofins, 4);
                        this.Ecf_aliq = Converte.CDecimal(Reg.pro_ecf_aliq, 4);
                        this.Icms_indDeduzDeson = Converte.CInt(Reg.pro_icms_indDeduzDeson);
                        this.PRedBCEfet = Converte.CDecimal(Reg.pro_pRedBcEfet, 4);
                        this.PIcmsEfet = Converte.CDecimal(Reg.pro_pIcmsEfet, 4);
                        // From here on, columns are assigned directly to the properties; those
                        // defined in this file apply Converte in their setters, so their
                        // conversion still happens.
                        this.Is_cst = Reg.pro_is_cst;
                        this.Is_cClassTrib = Reg.pro_is_cClassTrib;
                        this.Is_pIs = Reg.pro_is_pIs;
                        this.Is_pISEspec = Reg.pro_is_pISEspec;
                        this.IbsCbs_cst = Reg.pro_ibsCbs_cst;
                        this.IbsCbs_cClassTrib = Reg.pro_ibsCbs_cClassTrib;
                        this.IbsUf_pIBSUF = Reg.pro_ibsUf_pIBSUF;
                        this.IbsUf_pDif = Reg.pro_ibsUf_pDif;
                        this.IbsUf_pRedAliq = Reg.pro_ibsUf_pRedAliq;
                        this.IbsUf_pAliqEfet = Reg.pro_ibsUf_pAliqEfet;
                        this.IbsMun_pIBSMun = Reg.pro_ibsMun_pIBSMun;
                        this.IbsMun_pDif = Reg.pro_ibsMun_pDif;
                        this.IbsMun_pRedAliq = Reg.pro_ibsMun_pRedAliq;
                        this.IbsMun_pAliqEfet = Reg.pro_ibsMun_pAliqEfet;
                        this.Cbs_pCBS = Reg.pro_cbs_pCBS;
                        this.Cbs_pDif = Reg.pro_cbs_pDif;
                        this.Cbs_pRedAliq = Reg.pro_cbs_pRedAliq;
                        this.Cbs_pAliqEfet = Reg.pro_cbs_pAliqEfet;
                        this.IbsCbs_pAdRemCbsMono = Reg.pro_ibsCbs_pAdRemCbsMono;
                        this.IbsCbs_pAdRemIbsMono = Reg.pro_ibsCbs_pAdRemIbsMono;
                        this.IbsCbs_adRemIBSReten = Reg.pro_ibsCbs_adRemIBSReten;
                        this.IbsCbs_adRemCBSReten = Reg.pro_ibsCbs_adRemCBSReten;
                        this.IbsCbs_adRemIBSRet = Reg.pro_ibsCbs_adRemIBSRet;
                        this.IbsCbs_adRemCBSRet = Reg.pro_ibsCbs_adRemCBSRet;
                        this.IbsCbs_pMonoDifIBS = Reg.pro_ibsCbs_pMonoDifIBS;
                        this.IbsCbs_pMonoDifCBS = Reg.pro_ibsCbs_pMonoDifCBS;
                        this.IbsAv_pAliqMonoUF = Reg.pro_ibsAv_pAliqMonoUF;
                        this.IbsAv_pAliqMonoMun = Reg.pro_ibsAv_pAliqMonoMun;
                        this.IbsAv_pAliqMonoReten = Reg.pro_ibsAv_pAliqMonoReten;
                        this.CbsAv_pAliqMono = Reg.pro_cbsAv_pAliqMono;
                        this.CbsAv_pAliqMonoReten = Reg.pro_cbsAv_pAliqMonoReten;
                        this.IbsCbs_CSTReg = Reg.pro_ibsCbs_CSTReg;
                        this.IbsCbs_cClassTribReg = Reg.pro_ibsCbs_cClassTribReg;
                        this.IbsCbs_pAliqEfetRegIBSUF = Reg.pro_ibsCbs_pAliqEfetRegIBSUF;
                        this.IbsCbs_pAliqEfetRegIBSMun = Reg.pro_ibsCbs_pAliqEfetRegIBSMun;
                        this.IbsCbs_pAliqEfetRegCBS = Reg.pro_ibsCbs_pAliqEfetRegCBS;
                        // CAtivSN can come back null or blank, and Registro_Procedure turns a
                        // blank value into null again when saving.
                        this.CAtivSN = Reg.pro_cAtivSN;
                        this.PIBSSN = Reg.pro_pIBSSN;
                        this.PCBSSN = Reg.pro_pCBSSN;
                    }
                }
                catch (System.Data.SqlClient.SqlException E)
                {
                    // Errors are reported as in Registro_Procedure; any properties assigned before
                    // the exception keep their new values.
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(E.Number, E.Message, true);
                }
                catch (Exception E)
                {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, E.Message, false);
                }
            }

            /// <summary>
            /// Consulta Registro no Banco e retorna DT (Para Grid)
            /// </summary>
            public System.Data.DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0, string xColunas = "")
            {
                // Returns null on every failure, so callers must check RetNumero or the null
                // result before binding a grid.
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0) { RetNumero = 1; RetTexto = "Informe o Usuário"; return null; }
                // A Conexao runs the text query; it is created before the try block so the finally
                // block can always close it.
                Conexao c = new Conexao();
                try
                {
                    // The connection string comes from the base class; AbreConexao's message is
                    // copied into RetTexto before its status is checked, so on success RetTexto
                    // holds that message until it is replaced below.
                    c.StringConexao = base.StringConexao;
                    c.AbreConexao(0);
                    this.RetTexto = c.RetTexto;
                    // A failed open returns null early, and the finally block still closes the
                    // connection.
                    if (c.RetNumero == 1) { RetNumero = 1; return null; }
                    string vSql = string.Empty;
                    vSql = " SELECT ";
                    // Zero or a negative count adds no TOP. Example: xTopRegistros 10, no columns,
                    // no filter and order "pro_descImposto" gives " SELECT TOP 10  *  FROM
                    // [tbProdutoImpostos]  ORDER BY pro_descImposto".
                    if (xTopRegistros > 0) { vSql = vSql + "TOP " + xTopRegistros.ToString() + " "; }
                    // xColunas is inserted as written, such as a comma-separated column list, and
                    // an empty string selects all columns; a null value throws and ends in the
                    // generic catch.
                    if (xColunas.Length > 0) { vSql = vSql + xColunas; } else { vSql = vSql + " * "; }
                    vSql = vSql + " FROM [tbProdutoImpostos] ";
                    // The first four characters of xWhere are dropped, so callers give the filter
                    // a four-character lead such as " AND": " AND pro_idRegime = 1" becomes "
                    // WHERE  pro_idRegime = 1". A non-empty filter shorter than four characters
                    // makes Substring throw, which is reported as an error.
                    if (xWhere.Length > 0) { xWhere = " WHERE " + xWhere.Substring(4); }
                    vSql = vSql + xWhere;
                    // The ORDER BY text is appended exactly as given.
                    if (xOrderby.Length > 0) { vSql = vSql + " ORDER BY " + xOrderby; }
                    // MDataTable's status is read from c.RetNumero and c.RetTexto on the next
                    // line.
                    System.Data.DataTable vRetorno = c.MDataTable(vSql);
                    if (c.RetNumero == 1) { this.RetTexto = c.RetTexto; this.RetNumero = c.RetNumero; return null; }
                    // The success message is set only here, after a table was produced.
                    this.RetTexto = "Busca Efetuada com Sucesso";
                    return vRetorno;
                }
                catch (System.Data.SqlClient.SqlException E)
                {
                    // Both handlers also return null, so a caller never gets a partial table.
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(E.Number, E.Message, true);
                    return null;
                }
                catch (Exception E)
                {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, E.Message, false);
                    return null;
                }
                finally
                {
                    // Runs after every return inside the try block, including the early one after
                    // a failed open.
                    c.FecharConexao();
                }
            }
            /// <summary>
            /// TextWriter customizado para debug do LINQ sem usar Console.Write
            /// </summary>
            private class DebugTextWriter : System.IO.TextWriter
            {
                /// <summary>
                /// Both Write overloads ignore their input, so anything the data context logs is
                /// dropped.
                /// </summary>
                public override void Write(char[] buffer, int index, int count) { }
                public override void Write(string value) { }
                /// <summary>
                /// TextWriter requires an Encoding; it has no effect here because nothing is
                /// written.
                /// </summary>
                public override System.Text.Encoding Encoding => System.Text.Encoding.Default;
            }
        }

        /// <summary>
        /// Propriedades da Classe clProduto_NCM
        /// </summary>
        public partial class Produto_NCM : clPropriedades
        {
            /// <summary>
            /// Backing fields read directly by Registro_Procedure; the properties below fill them
            /// through Converte.
            /// </summary>
            private int idncm;
            private string codigo;
            private string cest;
            private string descncm;
            private decimal? ptribfednac;
            private decimal? ptribfedimp;
            private decimal? ptribest;
            private decimal? ptribmun;
            private decimal? ptribmanual;
            private DateTime? dhreferencia;

            /// <summary>
            ///IdNcm
            /// </summary>
            public int IdNcm
            {
                // idncm is the key passed to sp_tbProdutoNcms and is replaced by the id the
                // procedure returns.
                get { return Converte.CInt(idncm); }
                set { idncm = Converte.CInt(value); }
            }

            /// <summary>
            ///Codigo
            /// </summary>
            public string Codigo
            {
                // The NCM code uses a size argument of 8, the CEST 7 and the description 60.
                get { return Converte.CString(codigo, 8); }
                set { codigo = Converte.CString(value, 8); }
            }

            /// <summary>
            ///Cest
            /// </summary>
            public string Cest
            {
                get { return Converte.CString(cest, 7); }
                set { cest = Converte.CString(value, 7); }
            }

            /// <summary>
            ///Descrição
            /// </summary>
            public string DescNcm
            {
                get { return Converte.CString(descncm, 60); }
                set { descncm = Converte.CString(value, 60); }
            }

            /// <summary>
            /// These percentages pass 3 as the Converte argument, not the 4 used throughout
            /// Produto_Imposto.
            /// </summary>
            public decimal? PTribFedNac
            {
                get { return Converte.CDecimalNullable(ptribfednac, 3); }
                set { ptribfednac = Converte.CDecimalNullable(value, 3); }
            }

            public decimal? PTribFedImp
            {
                get { return Converte.CDecimalNullable(ptribfedimp, 3); }
                set { ptribfedimp = Converte.CDecimalNullable(value, 3); }
            }

            public decimal? PTribEst
            {
                get { return Converte.CDecimalNullable(ptribest, 3); }
                set { ptribest = Converte.CDecimalNullable(value, 3); }
            }

            public decimal? PTribMun
            {
                get { return Converte.CDecimalNullable(ptribmun, 3); }
                set { ptribmun = Converte.CDecimalNullable(value, 3); }
            }

            public decimal? PTribManual
            {
                get { return Converte.CDecimalNullable(ptribmanual, 3); }
                set { ptribmanual = Converte.CDecimalNullable(value, 3); }
            }

            /// <summary>
            ///DhReferencia
            /// </summary>
            public DateTime? DhReferencia
            {
                // DhReferencia passes through Converte.CDateNullable both ways and reaches the
                // procedure as dhreferencia.
                get { return Converte.CDateNullable(dhreferencia); }
                set { dhreferencia = Converte.CDateNullable(value); }
            }

            /// <summary>
            /// Registro
            /// </summary>
            private void Registro_Procedure(char? xTipo)
            {
                // Same status reset and Id_Master guard as Produto_Imposto.Registro_Procedure.
                RetNumero = 0;
                RetTexto = String.Empty;
                if (Id_Master <= 0) { RetNumero = 1; RetTexto = "Informe o Usuário"; return; }
                // No log writer is attached here, unlike the tax class; the context is again
                // created outside the try block.
                linq.dbPDVDataContext bd = new linq.dbPDVDataContext(StringConexao.ToString());
                try
                {
                    string Retorno = string.Empty;
                    int? RetornoId = null;
                    // Positional order follows the procedure, with ptribmanual ahead of the other
                    // four percentages even though its field is declared after them.
                    bd.sp_tbProdutoNcms(xTipo
                        , idncm
                        , codigo
                        , cest
                        , descncm
                        , ptribmanual
                        , ptribfednac
                        , ptribfedimp
                        , ptribest
                        , ptribmun
                        , dhreferencia
                        , Id_Master
                        , Id_LojaMaster
                        , ref Retorno
                        , ref RetornoId);
                    // Result handling matches the tax class: the message is copied, a returned id
                    // of 0 sets RetNumero to 1, and a null id leaves it at 0.
                    this.RetTexto = Retorno;
                    if (RetornoId == 0) { this.RetNumero = 1; }
                    // IdNcm takes the returned id even on failure, replacing the one held before
                    // the call.
                    this.IdNcm = Converte.CInt(RetornoId);
                }
                catch (System.Data.SqlClient.SqlException E)
                {
                    // SQL errors keep their number for ErrosXml.RetornaErro; other exceptions use
                    // 0.
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(E.Number, E.Message, true);
                }
                catch (Exception E)
                {
                    this.RetNumero = 1;
                    this.RetTexto = ErrosXml.RetornaErro(0, E.Message, false);
                }
            }

            /// <summary>
            /// Salvar Registro
            /// </summary>
            public void Registro_Salvar()
            {
                // 'S' is passed as xTipo; afterwards IdNcm holds the id the procedure returned.
                this.Registro_Procedure('S');
            }

            /// <summary>
            /// Deletar Registro
            /// </summary>
            public void Registro_Deletar()
            {
                // 'D' is passed with every field still sent, and IdNcm is replaced by the returned
                // id.
                this.Registro_Procedure('D');
            }
        }
    }
}
