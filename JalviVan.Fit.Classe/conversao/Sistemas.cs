/*
 * Builds, for a given key, a three-column DataTable that lists target fields by name, type text
 * and a note on nullability and default. It also uses that list to re-case matching column names
 * in another DataTable. Registro_RetDataTable supplies the field lists: a switch over the key
 * fills one block of rows for the NCM, Imposto, Produto, Codigo, Preco or Cadastro group, and an
 * unknown key yields the bare columns with no rows. Registro_AlterColumnName calls it and walks
 * the returned rows, matching each Campo value against the caller's columns while ignoring case,
 * then rewrites each match to the listed spelling. Both methods are static, use no instance
 * properties and keep no state between calls.
 */
using System;
using System.Data;
using System.Linq;

namespace JalviVan.Fit.Classe.conversao
{
    /// <summary>
    /// Holds a set of string descriptor properties plus an int Id, alongside two static helpers
    /// that need no instance.
    /// </summary>
    public class Sistemas
    {
        #region Variaveis
        /// <summary>
        /// Auto-properties with no logic of their own; nothing in this class reads or writes them,
        /// so their meaning is set by whatever code fills them.
        /// </summary>
        public int Id { get; set; }
        public string Descricao { get; set; }
        public string Tipo { get; set; }
        public string Local { get; set; }
        /// <summary>
        /// StringConexao, Preparacao and Driver are kept as raw strings; nothing in this class
        /// parses or validates them.
        /// </summary>
        public string StringConexao { get; set; }
        public string Preparacao { get; set; }
        public string Driver { get; set; }
        /// <summary>
        /// Ncms through Cadastros have names that echo the switch sections below, but neither
        /// static method consults these properties; a section is chosen only by the key string
        /// passed in.
        /// </summary>
        public string Ncms { get; set; }
        public string Impostos { get; set; }
        public string Produtos { get; set; }
        public string Codigos { get; set; }
        public string Precos { get; set; }
        public string Cadastros { get; set; }
        #endregion

        /// <summary>
        /// Returns a fresh table on each call, so a caller may edit it without affecting later
        /// calls. Each row describes one field. The key is matched exactly and case-sensitively:
        /// "NCM" matches but "Ncm" falls to default. A null key also lands in default, because a C#
        /// switch on a null string matches no case label. Any exception inside returns null instead
        /// of throwing, so callers that dereference the result must allow for that.
        /// </summary>
        public static DataTable Registro_RetDataTable(string xTpSelect)
        {
            try
            {
                // A new table per call means no rows are shared between calls, including
                // concurrent ones.
                DataTable dtRegistros = new DataTable();
                // Column order matters: Registro_AlterColumnName reads the field name by index 0,
                // so Campo must stay the first column added. Tipo and Observação are free text
                // that nothing in this class parses.
                dtRegistros.Columns.Add("Campo", typeof(string));
                dtRegistros.Columns.Add("Tipo", typeof(string));
                dtRegistros.Columns.Add("Observação", typeof(string));
                
                // Each section answers to two keys, a table name such as "tbProdutoNcms" and a
                // short label such as "NCM". Stacked case labels share one block, and only that
                // block runs, up to its break.
                switch( xTpSelect )
                {
                    #region Ncm
                    case "tbProdutoNcms":
                    case "NCM":
                        {
                            // Same pattern in every section: one DataRow variable is reused, each
                            // NewRow gives a detached row with this table's schema, and a row
                            // appears in the result only once Rows.Add attaches it.
                            DataRow newRowNcm;
                            newRowNcm           = dtRegistros.NewRow();
                            // The NCM list has five fields: two decimal(15,3) fields, a
                            // 60-character description, the 8-character code and an int id.
                            newRowNcm["Campo"]  = "pro_pTribImp";
                            newRowNcm["Tipo"]   = "decimal(15,3)";
                            newRowNcm["Observação"]    = "NOT NULL";
                            dtRegistros.Rows.Add(newRowNcm);
                            
                            newRowNcm           = dtRegistros.NewRow();
                            newRowNcm["Campo"]  = "pro_pTribNac";
                            newRowNcm["Tipo"]   = "decimal(15,3)";
                            newRowNcm["Observação"]    = "NOT NULL";
                            dtRegistros.Rows.Add(newRowNcm);
                            
                            newRowNcm           = dtRegistros.NewRow();
                            newRowNcm["Campo"]  = "pro_descNcm";
                            newRowNcm["Tipo"]   = "nvarchar(60)";
                            newRowNcm["Observação"]    = "NOT NULL";
                            dtRegistros.Rows.Add(newRowNcm);
                            
                            newRowNcm           = dtRegistros.NewRow();
                            newRowNcm["Campo"]  = "pro_codigo";
                            newRowNcm["Tipo"]   = "nvarchar(8)";
                            newRowNcm["Observação"]    = "NOT NULL";
                            // pro_codigo is nvarchar(8) here and in the Produto list, so a value
                            // that fits one list also fits the other.
                            dtRegistros.Rows.Add(newRowNcm);                            
                            
                            newRowNcm           = dtRegistros.NewRow();
                            newRowNcm["Campo"]  = "pro_idNcm";
                            newRowNcm["Tipo"]   = "int";
                            // pro_idNcm is the only field in this list marked NULL; the other four
                            // are NOT NULL and carry no default in their note.
                            newRowNcm["Observação"]    = "NULL";
                            dtRegistros.Rows.Add(newRowNcm);                            
                            break;
                        }
                    #endregion

                    #region Impostos
                    // The Imposto list builds 21 rows. Most decimal(7, 4) fields note a default of
                    // 0, and the CST fields are short nvarchar strings with quoted defaults. Only
                    // pro_ecf_aliq and pro_idImposto are marked NULL.
                    case "tbProdutoImpostos":
                    case "Imposto":
                        {
                            DataRow newRowImposto;
                            newRowImposto           = dtRegistros.NewRow();
                            newRowImposto           = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_ecf_aliq";
                            newRowImposto["Tipo"]   = "decimal(7, 4)";
                            newRowImposto["Observação"]    = "NULL";                            
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_cofins_percVunidCofins";
                            newRowImposto["Tipo"]   = "decimal(7, 4)";
                            // Notes follow the form "NOT NULL - Padrão: value". In this list the
                            // quoted defaults such as '49' or 'SP' sit on nvarchar fields, and the
                            // bare numbers sit on int or decimal fields.
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_cofins_cst";
                            newRowImposto["Tipo"]   = "nvarchar(2)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: '49'";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_pis_percVunidPis";
                            newRowImposto["Tipo"]   = "decimal(7, 4)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_pis_cst";
                            newRowImposto["Tipo"]   = "nvarchar(2)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: '49'";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_pRedSn";
                            newRowImposto["Tipo"]   = "decimal(7, 4)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_pCredSn";
                            newRowImposto["Tipo"]   = "decimal(7, 4)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_ufSt";
                            newRowImposto["Tipo"]   = "nvarchar(2)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 'SP'";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_pBcOp";
                            newRowImposto["Tipo"]   = "decimal(7, 4)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_motDesIcms";
                            newRowImposto["Tipo"]   = "int";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_pIcmsSt";
                            newRowImposto["Tipo"]   = "decimal(7, 4)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_pRedBcSt";
                            newRowImposto["Tipo"]   = "decimal(7, 4)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_pMvaVunidSt";
                            // pro_icms_pMvaVunidSt is the only decimal(15, 4) in this list. The
                            // other decimal fields are decimal(7, 4): seven digits in all, four of
                            // them after the point, so the largest value is 999.9999.
                            newRowImposto["Tipo"]   = "decimal(15, 4)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_modBcSt";
                            newRowImposto["Tipo"]   = "int";
                            // modBcSt notes a default of 4 and modBc further down a default of 3,
                            // unlike motDesIcms, whose default is 0.
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 4";
                            dtRegistros.Rows.Add(newRowImposto);
                            
         
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_pIcms";
                            newRowImposto["Tipo"]   = "decimal(7, 4)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                         
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_pRedBc";
                            newRowImposto["Tipo"]   = "decimal(7, 4)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_modBc";
                            newRowImposto["Tipo"]   = "int";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 3";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_icms_cst";
                            newRowImposto["Tipo"]   = "nvarchar(3)";
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: '102'";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_Cfop";
                            newRowImposto["Tipo"]   = "int";
                            // pro_Cfop is typed int with a noted default of 5102, whereas the CST
                            // codes are nvarchar; an int column cannot keep leading zeros.
                            newRowImposto["Observação"]    = "NOT NULL - Padrão: 5102";
                            dtRegistros.Rows.Add(newRowImposto);                         
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_descImposto";
                            newRowImposto["Tipo"]   = "nvarchar(30)";
                            newRowImposto["Observação"]    = "NOT NULL";
                            dtRegistros.Rows.Add(newRowImposto);
                            
                            newRowImposto = dtRegistros.NewRow();
                            newRowImposto["Campo"]  = "pro_idImposto";
                            newRowImposto["Tipo"]   = "int";
                            // pro_idImposto also appears with the same spelling in the Produto
                            // list, so Registro_AlterColumnName gives this column the same casing
                            // whichever of the two keys is used.
                            newRowImposto["Observação"]    = "NULL - Padrão: NULL";
                            dtRegistros.Rows.Add(newRowImposto);
                            break;
                        }
                    #endregion
                    
                    #region Produto
                    // The Produto list holds ids, description texts, decimal value fields and int
                    // flags. It also carries pro_idImposto, pro_idNcm, pro_codigo and
                    // pro_descImposto, the same names used in the NCM and Imposto lists. The short
                    // label comes first here, but the order of stacked labels does not affect
                    // matching.
                    case "Produto":
                    case "tbProdutoDados":
                        {
                            DataRow newRowProduto;
                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_idProduto";
                            newRowProduto["Tipo"] = "int";
                            newRowProduto["Observação"] = "NULL";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_idImposto";
                            newRowProduto["Tipo"] = "int";
                            newRowProduto["Observação"] = "NULL";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_idPagamento";
                            newRowProduto["Tipo"] = "int";
                            // pro_idPagamento is marked NULL yet notes a default of 1; the note is
                            // plain text, and nothing in this class enforces it.
                            newRowProduto["Observação"] = "NULL - Padrão: 1";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_idNcm";
                            newRowProduto["Tipo"] = "int";
                            newRowProduto["Observação"] = "NULL";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_origem";
                            newRowProduto["Tipo"] = "int";
                            newRowProduto["Observação"] = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_descProduto";
                            // pro_descProduto allows 120 characters; the category, subcategory and
                            // brand texts allow 60 each, and pro_descMedida allows only 6 and may
                            // be null.
                            newRowProduto["Tipo"] = "nvarchar(120)";
                            newRowProduto["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_descCategoria";
                            newRowProduto["Tipo"] = "nvarchar(60)";
                            newRowProduto["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_descSubCategoria";
                            newRowProduto["Tipo"] = "nvarchar(60)";
                            newRowProduto["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_descMarca";
                            newRowProduto["Tipo"] = "nvarchar(60)";
                            newRowProduto["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_descMedida";
                            newRowProduto["Tipo"] = "nvarchar(6)";
                            newRowProduto["Observação"] = "NULL";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_descLocal";
                            newRowProduto["Tipo"] = "nvarchar(250)";
                            // pro_descLocal and pro_urlImpressora are NOT NULL, and their notes
                            // record an empty-string default instead of allowing null.
                            newRowProduto["Observação"] = "NOT NULL - Padrão: ''";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_urlImpressora";
                            newRowProduto["Tipo"] = "nvarchar(120)";
                            newRowProduto["Observação"] = "NOT NULL - Padrão: ''";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_vMinimo";
                            // decimal(21,10) keeps ten digits after the point and eleven before,
                            // so 12345678901.0123456789 fits. pro_vMinimo and pro_vCompra share
                            // this precision with pro_vPreco in the Preco list.
                            newRowProduto["Tipo"] = "decimal(21,10)";
                            newRowProduto["Observação"] = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_vCompra";
                            newRowProduto["Tipo"] = "decimal(21,10)";
                            newRowProduto["Observação"] = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowProduto);
                          
                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_tpBalanca";
                            newRowProduto["Tipo"] = "int";
                            newRowProduto["Observação"] = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowProduto);
                           
                            // pro_indStatus notes a default of 0, as cad_indStatus does in the
                            // Cadastro list.
                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_indStatus";
                            newRowProduto["Tipo"] = "int";
                            newRowProduto["Observação"] = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_codigo";
                            newRowProduto["Tipo"] = "nvarchar(8)";
                            // The note names this as the NCM code. It is NULL in this list but NOT
                            // NULL in the NCM list, with the same nvarchar(8) type in both.
                            newRowProduto["Observação"] = "NULL - Codigo do NCM";
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_descImposto";
                            newRowProduto["Tipo"] = "nvarchar(30)";
                            newRowProduto["Observação"] = "NOT NULL";  
                            dtRegistros.Rows.Add(newRowProduto);                          
                            
                            newRowProduto = dtRegistros.NewRow();
                            newRowProduto["Campo"] = "pro_tpBalanca";
                            newRowProduto["Tipo"] = "nvarchar(30)";
                            newRowProduto["Observação"] = "NOT NULL - 0 - Produto Unitário | 1 - Pesado na Venda | 3 - Produto Pesável | 4 - Produto Glaciado"; ;
                            dtRegistros.Rows.Add(newRowProduto);

                            newRowProduto           = dtRegistros.NewRow();
                            newRowProduto["Campo"]  = "pro_dVal";
                            newRowProduto["Tipo"]   = "int";
                            newRowProduto["Observação"]    = "NULL";
                            dtRegistros.Rows.Add(newRowProduto);
                   
                            break;
                        }
                    #endregion

                    #region Codigos
                    // The Codigo list has three fields. Only pro_idCodigo is marked NULL;
                    // pro_idProduto and the 30-character pro_codProduto are NOT NULL.
                    case "tbProdutoCodigos":
                    case "Codigo":
                        {         
                            DataRow newRowCodigo;
                            newRowCodigo = dtRegistros.NewRow();
                            newRowCodigo["Campo"] = "pro_idCodigo";
                            newRowCodigo["Tipo"] = "int";
                            newRowCodigo["Observação"] = "NULL";
                            dtRegistros.Rows.Add(newRowCodigo);

                            newRowCodigo = dtRegistros.NewRow();
                            newRowCodigo["Campo"] = "pro_idProduto";
                            newRowCodigo["Tipo"] = "int";
                            // pro_idProduto is NOT NULL here and in the Preco list, but NULL in
                            // the Produto list.
                            newRowCodigo["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCodigo);

                            newRowCodigo = dtRegistros.NewRow();
                            newRowCodigo["Campo"] = "pro_codProduto";
                            newRowCodigo["Tipo"] = "nvarchar(30)";
                            newRowCodigo["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCodigo);
                            break;
                        }
                    #endregion

                    #region Precos
                    // The Preco list has four fields. pro_idTabPreco notes a default of 1, and
                    // pro_vPreco is a decimal with 21 digits, ten after the point, like the
                    // Produto value fields.
                    case "tbProdutoPrecos":
                    case "Preco":
                        {
                            DataRow newRowPrecos;
                            newRowPrecos = dtRegistros.NewRow();
                            newRowPrecos["Campo"] = "pro_idPreco";
                            newRowPrecos["Tipo"] = "int";
                            newRowPrecos["Observação"] = "NULL";
                            dtRegistros.Rows.Add(newRowPrecos);

                            newRowPrecos = dtRegistros.NewRow();
                            newRowPrecos["Campo"] = "pro_idTabPreco";
                            newRowPrecos["Tipo"] = "int";
                            newRowPrecos["Observação"] = "NOT NULL - Padrão: 1";
                            dtRegistros.Rows.Add(newRowPrecos);

                            newRowPrecos = dtRegistros.NewRow();
                            newRowPrecos["Campo"] = "pro_idProduto";
                            newRowPrecos["Tipo"] = "int";
                            newRowPrecos["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowPrecos);

                            newRowPrecos = dtRegistros.NewRow();
                            newRowPrecos["Campo"] = "pro_vPreco";
                            newRowPrecos["Tipo"] = "decimal(21, 10)";
                            newRowPrecos["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowPrecos);
                            break;
                        }
                    #endregion

                    #region Cadastro

                    // The Cadastro list uses the cad_ prefix instead of pro_, so with this key
                    // Registro_AlterColumnName only re-cases columns matching these cad_ names. It
                    // builds 18 rows, and cad_idCadastro is the only one marked NULL.
                    case "tbCadastroDados":
                    case "Cadastro":
                        {
                            DataRow newRowCadastro;
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_idCadastro";
                            newRowCadastro["Tipo"] = "int";
                            newRowCadastro["Observação"] = "NULL";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_idPagamento";
                            newRowCadastro["Tipo"] = "int";
                            newRowCadastro["Observação"] = "NOT NULL - Padrão: 1";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_tpCadastro";
                            newRowCadastro["Tipo"] = "int";
                            // Among the int fields, cad_tpCadastro notes a default of 10 and
                            // cad_idPagamento a default of 1, cad_cMun and cad_indStatus note 0,
                            // and cad_indIEDest has no default in its note.
                            newRowCadastro["Observação"] = "NOT NULL - Padrão: 10";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_doc";
                            newRowCadastro["Tipo"] = "nvarchar(20)";
                            newRowCadastro["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_indIEDest";
                            newRowCadastro["Tipo"] = "int";
                            newRowCadastro["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_ie";
                            newRowCadastro["Tipo"] = "nvarchar(15)";
                            newRowCadastro["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_xNome";
                            newRowCadastro["Tipo"] = "nvarchar(60)";
                            newRowCadastro["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_cep";
                            newRowCadastro["Tipo"] = "nvarchar(8)";
                            newRowCadastro["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_xLgr";
                            newRowCadastro["Tipo"] = "nvarchar(60)";
                            newRowCadastro["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_nro";
                            newRowCadastro["Tipo"] = "nvarchar(60)";
                            newRowCadastro["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_xCpl";
                            newRowCadastro["Tipo"] = "nvarchar(60)";
                            // cad_xCpl, cad_xBairro, cad_tel and cad_infAdic note an empty-string
                            // default; the other NOT NULL text fields in this list have no default
                            // in their note.
                            newRowCadastro["Observação"] = "NOT NULL - Padrão: ''";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_xBairro";
                            newRowCadastro["Tipo"] = "nvarchar(60)";
                            newRowCadastro["Observação"] = "NOT NULL - Padrão ''";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_cMun";
                            newRowCadastro["Tipo"] = "int";
                            newRowCadastro["Observação"] = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_xMun";
                            newRowCadastro["Tipo"] = "nvarchar(60)";
                            newRowCadastro["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_uf";
                            newRowCadastro["Tipo"] = "nvarchar(2)";
                            newRowCadastro["Observação"] = "NOT NULL";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_tel";
                            newRowCadastro["Tipo"] = "nvarchar(30)";
                            newRowCadastro["Observação"] = "NOT NULL - Padrão ''";
                            dtRegistros.Rows.Add(newRowCadastro);
                         
                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_infAdic";
                            newRowCadastro["Tipo"] = "nvarchar(250)";
                            newRowCadastro["Observação"] = "NOT NULL - Padrão ''";
                            dtRegistros.Rows.Add(newRowCadastro);

                            newRowCadastro = dtRegistros.NewRow();
                            newRowCadastro["Campo"] = "cad_indStatus";
                            newRowCadastro["Tipo"] = "int";
                            newRowCadastro["Observação"] = "NOT NULL - Padrão: 0";
                            dtRegistros.Rows.Add(newRowCadastro);
                            break;
                        }
                    #endregion

                    // Any other key, including null or a different casing of a listed key, leaves
                    // the table with its three columns and no rows, so Registro_AlterColumnName
                    // renames nothing for it.
                    default: break;
                }

                // Reached for every key that does not throw; the table always has the three
                // columns, and it has rows only when a case matched.
                return dtRegistros;
            }
            catch (Exception ex)
            {
                // An exception raised while the table is built is not passed on; the caller gets
                // null instead of a partly filled table.
                return null;
            }
        }

        /// <summary>
        /// Re-cases column names in dt to match the Campo spelling for the key. Each column whose
        /// name equals a Campo value when both are upper-cased is renamed to that exact value; for
        /// example, a column "PRO_DESCNCM" under key "NCM" becomes "pro_descNcm". Columns with no
        /// match, and every column when the key is unknown, keep their names. dt is changed in
        /// place, and nothing is returned.
        /// </summary>
        public static void Registro_AlterColumnName(string xTpSelect, DataTable dt)
        {
            try
            {
                // The field list is rebuilt on every call, so this method always reflects the
                // current switch contents for the key.
                DataTable xdt = Registro_RetDataTable(xTpSelect);
                // For each field row, the column scan compares the upper-cased column name with
                // the upper-cased Campo text read from index 0. ToList copies the matches before
                // ForEach runs, so renaming does not disturb the enumeration of dt.Columns. The
                // anonymous delegate captures i, which still holds the current row index because
                // ForEach finishes before the loop advances.
                for (int i = 0; i < xdt.Rows.Count; i++)
                   dt.Columns.Cast<DataColumn>().Where(s => s.ColumnName.ToUpper().Equals(TorleRix.Util.Converte.CString(xdt.Rows[i][0]).ToUpper())).ToList().ForEach(delegate(DataColumn f)
                    {
                        // Writes the exact listed spelling. A column that is already spelled that
                        // way is assigned the same name again and stays as it was.
                        f.ColumnName = TorleRix.Util.Converte.CString(xdt.Rows[i][0]);
                    });

            }
            catch (Exception ex)
            {
                // Passes the exception on to the caller, so, unlike Registro_RetDataTable, this
                // method does not turn failures into a quiet result.
                throw ex;
            }
        }
    }
}
