/*
 * Fills WPF ComboBoxes with option lists by binding each one to a DataView and choosing which
 * column is shown (DisplayMemberPath) and which is returned as SelectedValue (SelectedValuePath).
 * The lists come from three kinds of source: XML strings in Properties.Resources read into a
 * DataSet, rows built in code from literals or enum members, and database queries made through the
 * clProduto, clCadastro and clModificadores classes or through a TorleRix.Util.Conexao opened with
 * Configuracoes.StringConexao. The class keeps no state, so each call rebuilds its list from
 * scratch. Overloads that take an array either call the single-drop method once per ComboBox or
 * share one DataView among all of them. Most bodies run inside a try block whose catch leaves each
 * drop in whatever state it had reached when the failure happened.
 */
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Controls;

using static JalviVan.Fit.Classe.code.clCadastro;
using static JalviVan.Fit.Classe.code.clPagamento;

namespace JalviVan.Fit.Code
{
    /// <summary>
    /// All members are static; the only inputs shared between them are Configuracoes values
    /// (connection string, Id_Master, Id_Loja, Loja_UF), read at the moment each call runs.
    /// </summary>
    public class PreencheDrop
    {
        /// <summary>
        /// Calls the single-drop UF once per ComboBox, so each drop gets its own parsed table and
        /// view; a null array throws to the caller because this loop is outside any try.
        /// </summary>
        public static void UF(ComboBox[] xDrops, bool ex = true)
        {
            foreach (ComboBox item in xDrops)
            {
                UF(item, ex);
            }
        }
        /// <summary>
        /// Loads the uf XML resource, filters it, sorts it by descricao and binds it with descricao
        /// as both the shown text and the SelectedValue. Any exception, including a resource with
        /// no table (xTable is then null at the Select call), is swallowed and leaves the drop
        /// unchanged.
        /// </summary>
        public static void UF(ComboBox xDrop, bool ex = true)
        {
            try
            {
                DataSet xDS = new DataSet();
                // ReadXml parses the whole resource string, and only the first table it produces
                // is used.
                using (StringReader xSR = new StringReader(Properties.Resources.uf)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);
                // With ex true the filter is cod <> '999', dropping rows whose cod is '999'; with
                // ex false it becomes cod <> '', a comparison against an empty cod.
                // CopyToDataTable throws when no row survives, and the catch then leaves the drop
                // unbound.
                xTable = xTable.Select("cod <> '" + (ex ? "999" : "") + "'").CopyToDataTable();
                xTable.TableName = "tbUF";
                // Only the DefaultView is sorted, which orders what the drop shows without
                // reordering the rows in the table.
                xTable.DefaultView.Sort = "descricao";
                xDrop.DisplayMemberPath = "descricao";
                xDrop.SelectedValuePath = "descricao";
                xDrop.ItemsSource = xTable.DefaultView;
                // Text is set after ItemsSource, so the store UF from Configuracoes is applied to
                // a drop that already holds the loaded items.
                xDrop.Text = Configuracoes.Loja_UF;
            }
            catch { }
        }

        /// <summary>
        /// Same load, filter and sort as UF, but SelectedValuePath is cod, so SelectedValue returns
        /// the code column while the drop still shows descricao; this variant has no array
        /// overload.
        /// </summary>
        public static void UFCod(ComboBox xDrop, bool ex = true)
        {
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.uf)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);
                xTable = xTable.Select("cod <> '" + (ex ? "999" : "") + "'").CopyToDataTable();
                xTable.TableName = "tbUF";
                xDrop.DisplayMemberPath = "descricao";
                xDrop.SelectedValuePath = "cod";
                xTable.DefaultView.Sort = "descricao";
                xDrop.ItemsSource = xTable.DefaultView;
                xDrop.Text = Configuracoes.Loja_UF;
            }
            catch { }
        }
        /// <summary>
        /// Runs the single-drop CRT for each ComboBox in order, passing the same xNaoAplicavel flag
        /// to all of them.
        /// </summary>
        public static void CRT(ComboBox[] xDrops, bool xNaoAplicavel = true)
        {
            foreach (ComboBox item in xDrops)
            {
                CRT(item, xNaoAplicavel);
            }
        }
        /// <summary>
        /// Binds the first table of the crt resource in the order the resource lists its rows,
        /// showing descricao and returning valor.
        /// </summary>
        public static void CRT(ComboBox xDrop, bool xNaoAplicavel = true)
        {
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.crt)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);
                xTable.TableName = "tbCRT";
                xDrop.DisplayMemberPath = "descricao";
                xDrop.SelectedValuePath = "valor";
                xDrop.ItemsSource = xTable.DefaultView;

                // The row is removed after binding, and because DefaultView is a live view over
                // xTable, the drop loses that item as well. With xNaoAplicavel false the row
                // dropped is the resource's last one; on an empty table RemoveAt(-1) throws, and
                // the catch swallows it.
                if (!xNaoAplicavel)
                    xTable.Rows.RemoveAt(xTable.Rows.Count - 1);
            }
            catch { }
        }

        /// <summary>
        /// Built in code with an int valor, so SelectedValue is an int from 0 to 4. Row 0 with
        /// blank text comes first and gives the drop an explicit empty choice. No try block wraps
        /// this method.
        /// </summary>
        public static void TpRegimeIBSCBS(ComboBox xDrop)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("valor", typeof(int));
            dt.Columns.Add("descricao", typeof(string));
            dt.Rows.Add(0, ""); // vazio explícito
            dt.Rows.Add(1, "1 - Simples Nacional com regime regular do IBS/CBS");
            dt.Rows.Add(2, "2 - Regime normal com opção pendente pelo Simples, sem regime regular");
            dt.Rows.Add(3, "3 - Regime normal com opção pendente de excesso de sublimite");
            dt.Rows.Add(4, "4 - Regime normal com opção pendente e regime regular");

            xDrop.DisplayMemberPath = "descricao";
            xDrop.SelectedValuePath = "valor";
            xDrop.ItemsSource = dt.DefaultView;
        }

        /// <summary>
        /// Values are strings here, so SelectedValue keeps leading zeros such as "01", and the
        /// blank option returns "" rather than 0.
        /// </summary>
        public static void CAtivSN(ComboBox xDrop)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("valor", typeof(string));
            dt.Columns.Add("descricao", typeof(string));

            dt.Rows.Add("", ""); // opção vazia
            dt.Rows.Add("01", "01 - Revenda e mercadoria industrializada - Anexo I");
            dt.Rows.Add("02", "02 - Demais bens materiais, sem ICMS - Anexo I");
            dt.Rows.Add("03", "03 - Mercadoria industrializada na ZFM - Anexo II");
            dt.Rows.Add("04", "04 - Demais bens na ZFM, sem ICMS - Anexo II");
            dt.Rows.Add("90", "90 - Operações não tributáveis");

            xDrop.DisplayMemberPath = "descricao";
            xDrop.SelectedValuePath = "valor";
            xDrop.ItemsSource = dt.DefaultView;
        }

        /// <summary>
        /// Calls the single-drop IEDest for each ComboBox, so each one parses its own copy of the
        /// iedest resource.
        /// </summary>
        public static void IEDest(ComboBox[] xDrops)
        {
            foreach (ComboBox item in xDrops)
            {
                IEDest(item);
            }
        }
        /// <summary>
        /// Binds the first table of the iedest resource as it stands, unsorted, showing descricao
        /// and returning valor; a failure leaves the drop unchanged.
        /// </summary>
        public static void IEDest(ComboBox xDrop)
        {
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.iedest)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);
                xTable.TableName = "tbIeDest";
                xDrop.DisplayMemberPath = "descricao";
                xDrop.SelectedValuePath = "valor";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch { }
        }

        /// <summary>
        /// Calls the single-drop TpCadastro for each ComboBox in the array.
        /// </summary>
        public static void TpCadastro(ComboBox[] xDrops)
        {
            foreach (ComboBox item in xDrops)
            {
                TpCadastro(item);
            }
        }
        /// <summary>
        /// Binds the raw tpCadastro enum values with no paths set, so each item shows its member
        /// name and SelectedValue is the enum value itself.
        /// </summary>
        public static void TpCadastro(ComboBox xDrop)
        {
            xDrop.ItemsSource = Enum.GetValues(typeof(Cadastro_Dados.tpCadastro));
        }

        public static void TpStatus(ComboBox[] xDrops)
        {
            foreach (ComboBox item in xDrops)
            {
                TpStatus(item);
            }
        }
        /// <summary>
        /// Same pattern as TpCadastro, over Cadastro_Dados.tpStatus.
        /// </summary>
        public static void TpStatus(ComboBox xDrop)
        {
            xDrop.ItemsSource = Enum.GetValues(typeof(Cadastro_Dados.tpStatus));
        }

        /// <summary>
        /// Builds the payment-method list for one transaction type. The switch picks which tpMod
        /// members become rows, with valor holding the member and descricao a readable label, and
        /// the table is bound with those paths at the end. A null xTpTransacao matches no case and
        /// falls to default, which lists every tpMod.
        /// </summary>
        public static void TpModelo(ComboBox xDrop, Pagamento_Dados.tpTransacao? xTpTransacao)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("valor", typeof(int));
            dt.Columns.Add("descricao", typeof(string));
            DataRow dr;
            switch (xTpTransacao)
            {
                case Pagamento_Dados.tpTransacao.Pagamento_Manual:
                    // Pagamento_Manual lists every tpMod except the three in this array, walking
                    // the whole enum, so any member not named here is included.
                    Pagamento_Dados.tpMod[] xTpModsManual = { Pagamento_Dados.tpMod.Cartão_de_Débito__Manual, Pagamento_Dados.tpMod.Cartão_de_Crédito__Manual, Pagamento_Dados.tpMod.Boleto_Local };
                    foreach (var item in Enum.GetValues(typeof(Pagamento_Dados.tpMod)).Cast<Pagamento_Dados.tpMod>())
                    {
                        if (xTpModsManual.Contains(item) == false)
                        {
                            dr = dt.NewRow();
                            dr["valor"] = item;
                            // The labels are mapped the same way as in the default branch: "__"
                            // becomes " - " first, then any remaining "_" becomes a space.
                            dr["descricao"] = item.ToString().Replace("__", " - ").Replace("_", " ");
                            dt.Rows.Add(dr);
                        }
                    }
                    break;
                case Pagamento_Dados.tpTransacao.Financiado_Manual:
                case Pagamento_Dados.tpTransacao.Recebimento_de_Parcela:
                    // Financiado_Manual and Recebimento_de_Parcela share this fixed list of seven
                    // members, shown in the array's order rather than enum order; their labels
                    // only turn single underscores into spaces.
                    Pagamento_Dados.tpMod[] xTpModsParcela = { Pagamento_Dados.tpMod.Carteira, Pagamento_Dados.tpMod.Crédito_Loja, Pagamento_Dados.tpMod.Cheque_Pré, Pagamento_Dados.tpMod.Boleto_Registrado, Pagamento_Dados.tpMod.Boleto_Sem_Registro, Pagamento_Dados.tpMod.Depósito_em_Conta, Pagamento_Dados.tpMod.Débito_em_Conta };
                    foreach (Pagamento_Dados.tpMod item in xTpModsParcela)
                    {
                        dr = dt.NewRow();
                        dr["valor"] = item;
                        dr["descricao"] = item.ToString().Replace("_", " ");
                        dt.Rows.Add(dr);
                    }
                    break;
                // Cashback and Recarga both offer only tpMod.Cashback, under a label written here
                // instead of one derived from the enum name.
                case Pagamento_Dados.tpTransacao.Cashback:
                case Pagamento_Dados.tpTransacao.Recarga:
                    dr = dt.NewRow();
                    dr["valor"] = Pagamento_Dados.tpMod.Cashback;
                    dr["descricao"] = "Programa de Fidelidade";
                    dt.Rows.Add(dr);
                    break;
                // These three transaction types, and PIX_Dinamico further down, all map to the
                // single PIX_Dinâmico row with the same label.
                case Pagamento_Dados.tpTransacao.Cancelamento_de_Pagamento:
                case Pagamento_Dados.tpTransacao.Pagamento_Instantâneo:
                case Pagamento_Dados.tpTransacao.Devolução_Pix:
                    dr = dt.NewRow();
                    dr["valor"] = Pagamento_Dados.tpMod.PIX_Dinâmico;
                    dr["descricao"] = "Pagamento Instantâneo PIX";
                    dt.Rows.Add(dr);
                    break;
                case Pagamento_Dados.tpTransacao.Pagamento_Credito_Proprio:
                    dr = dt.NewRow();
                    dr["valor"] = Pagamento_Dados.tpMod.Cartão_de_Crédito_Próprio;
                    dr["descricao"] = "Cartão de Crédito Próprio";
                    dt.Rows.Add(dr);
                    break;
                // This QR-code transaction type gets only tpMod.Outros.
                case Pagamento_Dados.tpTransacao.Gerar_QrCode_PicPay:
                    dr = dt.NewRow();
                    dr["valor"] = Pagamento_Dados.tpMod.Outros;
                    dr["descricao"] = "Outros";
                    dt.Rows.Add(dr);
                    break;
                case Pagamento_Dados.tpTransacao.PIX_Dinamico:
                    dr = dt.NewRow();
                    dr["valor"] = Pagamento_Dados.tpMod.PIX_Dinâmico;
                    dr["descricao"] = "Pagamento Instantâneo PIX";
                    dt.Rows.Add(dr);
                    break;
                // Every other type, and null, lists all tpMod members in enum order. For example,
                // Cartão_de_Débito__Manual shows as "Cartão de Débito - Manual" because "__" is
                // replaced before "_"; in the reverse order the double underscore would become two
                // spaces.
                default:
                    foreach (Pagamento_Dados.tpMod item in Enum.GetValues(typeof(Pagamento_Dados.tpMod)).Cast<Pagamento_Dados.tpMod>())
                    {
                        dr = dt.NewRow();
                        dr["valor"] = item;
                        dr["descricao"] = item.ToString().Replace("__", " - ").Replace("_", " ");
                        dt.Rows.Add(dr);
                    }
                    break;
            }
            dt.TableName = "tbModelo";
            xDrop.DisplayMemberPath = "descricao";
            xDrop.SelectedValuePath = "valor";
            xDrop.ItemsSource = dt.DefaultView;
        }
        /// <summary>
        /// Fills each ComboBox with its own table built by the single-drop TpTransacao.
        /// </summary>
        public static void TpTransacao(ComboBox[] xDrops)
        {
            foreach (ComboBox item in xDrops)
            {
                TpTransacao(item);
            }
        }
        /// <summary>
        /// Lists every tpTransacao member in enum order, with underscores turned into spaces; valor
        /// holds the member in an int column, so SelectedValue is an int.
        /// </summary>
        public static void TpTransacao(ComboBox xDrop)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("valor", typeof(int));
            dt.Columns.Add("descricao", typeof(string));
            DataRow dr;
            foreach (Pagamento_Dados.tpTransacao item in Enum.GetValues(typeof(Pagamento_Dados.tpTransacao)).Cast<Pagamento_Dados.tpTransacao>())
            {
                dr = dt.NewRow();
                dr["valor"] = item;
                dr["descricao"] = item.ToString().Replace("_", " ");
                dt.Rows.Add(dr);
            }
            dt.TableName = "tpTransacao";
            xDrop.DisplayMemberPath = "descricao";
            xDrop.SelectedValuePath = "valor";
            xDrop.ItemsSource = dt.DefaultView;
        }
        /// <summary>
        /// Two fixed options with int values 0 and 1; the constructor names the table tbTpVenc.
        /// ModCalculoParc, TpJuros and TpICMS repeat the same two-row shape.
        /// </summary>
        public static void TpVenc(ComboBox xDrop)
        {
            DataTable dt = new DataTable("tbTpVenc");
            dt.Columns.Add("valor", typeof(int));
            dt.Columns.Add("descricao", typeof(string));
            DataRow dr;
            dr = dt.NewRow();
            dr["valor"] = 0;
            dr["descricao"] = "Intervalo de Dias";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["valor"] = 1;
            dr["descricao"] = "Dia Fixo";
            dt.Rows.Add(dr);
            xDrop.DisplayMemberPath = "descricao";
            xDrop.SelectedValuePath = "valor";
            xDrop.ItemsSource = dt.DefaultView;
        }
        /// <summary>
        /// Two fixed rows, and 0 and 1 are the only values this drop can return.
        /// </summary>
        public static void ModCalculoParc(ComboBox xDrop)
        {
            DataTable dt = new DataTable("tbModCalculoParc");
            dt.Columns.Add("valor", typeof(int));
            dt.Columns.Add("descricao", typeof(string));
            DataRow dr;
            dr = dt.NewRow();
            dr["valor"] = 0;
            dr["descricao"] = "A Partir da Data da Venda";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["valor"] = 1;
            dr["descricao"] = "A Partir da Data da Entrada";
            dt.Rows.Add(dr);
            xDrop.DisplayMemberPath = "descricao";
            xDrop.SelectedValuePath = "valor";
            xDrop.ItemsSource = dt.DefaultView;
        }
        /// <summary>
        /// Composto is listed first with value 0 and Simples second with value 1; SelectedValue is
        /// an int.
        /// </summary>
        public static void TpJuros(ComboBox xDrop)
        {
            DataTable dt = new DataTable("tbTpJuros");
            dt.Columns.Add("valor", typeof(int));
            dt.Columns.Add("descricao", typeof(string));
            DataRow dr;
            dr = dt.NewRow();
            dr["valor"] = 0;
            dr["descricao"] = "Composto";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["valor"] = 1;
            dr["descricao"] = "Simples";
            dt.Rows.Add(dr);
            xDrop.DisplayMemberPath = "descricao";
            xDrop.SelectedValuePath = "valor";
            xDrop.ItemsSource = dt.DefaultView;
        }
        /// <summary>
        /// Unlike the other two-row lists, values start at 1: 1 is Simples Nacional and 2 is Regime
        /// Normal, the same two values CST_ICMS tests in xSimplesNacional.
        /// </summary>
        public static void TpRegime(ComboBox xDrop)
        {
            DataTable dt = new DataTable("tbTpRegime");
            dt.Columns.Add("valor", typeof(int));
            dt.Columns.Add("descricao", typeof(string));
            DataRow dr;
            dr = dt.NewRow();
            dr["valor"] = 1;
            dr["descricao"] = "Simples Nacional";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["valor"] = 2;
            dr["descricao"] = "Regime Normal";
            dt.Rows.Add(dr);
            xDrop.DisplayMemberPath = "descricao";
            xDrop.SelectedValuePath = "valor";
            xDrop.ItemsSource = dt.DefaultView;
        }
        /// <summary>
        /// 0 is ICMS and 1 is ICMS ST, the same two values CST_ICMS tests in xST.
        /// </summary>
        public static void TpICMS(ComboBox xDrop)
        {
            DataTable dt = new DataTable("tbTpICMS");
            dt.Columns.Add("valor", typeof(int));
            dt.Columns.Add("descricao", typeof(string));
            DataRow dr;
            dr = dt.NewRow();
            dr["valor"] = 0;
            dr["descricao"] = "ICMS";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["valor"] = 1;
            dr["descricao"] = "ICMS ST";
            dt.Rows.Add(dr);
            xDrop.DisplayMemberPath = "descricao";
            xDrop.SelectedValuePath = "valor";
            xDrop.ItemsSource = dt.DefaultView;
        }
        /// <summary>
        /// Reads the cst_icms resource once, narrows it with a filter built from the regime and ST
        /// arguments, and binds the same sorted view to every drop in xDrops, so all of them show
        /// the same rows.
        /// </summary>
        public static void CST_ICMS(ComboBox[] xDrops, int xSimplesNacional, int xST)
        {
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.cst_icms)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);

                // Each clause is appended with a leading " AND " so clauses can be joined without
                // tracking which one came first; Substring(4) below strips the first " AND".
                string xWhere = string.Empty;
                // 19.05.2019 - Ajustado validação para verificar Simples Nacional e ST 0 - Nacional ou 1 - St
                if (xSimplesNacional == 1)
                {
                    // xSimplesNacional 1 keeps crt '1' rows and 2 keeps crt '3' rows; any other
                    // value adds no crt clause.
                    xWhere += " AND crt = '1' ";
                }
                else if (xSimplesNacional == 2)
                {
                    xWhere += " AND crt = '3' ";

                }
                // Escolhido ST = 0 Nacional
                if (xST == 0)
                {
                    // Rows with st '2' pass both the xST 0 and the xST 1 filter, so they appear in
                    // either list.
                    xWhere += " AND (st = '0' or st = '2') ";
                }
                // Escolhido ST = 1 Sub Tributária
                else if (xST == 1)
                {
                    xWhere += " AND (st = '1' or st = '2')";
                }

                // Example: xSimplesNacional 2 and xST 1 build " AND crt = '3'  AND (st = '1' or st
                // = '2')", and Substring(4) leaves " crt = '3'  AND (st = '1' or st = '2')". If
                // neither argument matches a branch, xWhere stays empty and Substring(4) throws;
                // if no row matches, CopyToDataTable throws. In both cases the catch leaves the
                // drops unchanged.
                DataRow[] xRows = xTable.Select(xWhere.Substring(4));
                xTable = xRows.CopyToDataTable();
                xTable.DefaultView.Sort = "descricao";
                foreach (ComboBox item in xDrops)
                {
                    item.DisplayMemberPath = "descricao";
                    item.SelectedValuePath = "valor";
                    item.ItemsSource = xTable.DefaultView;
                }

            }
            catch { }
        }
        /// <summary>
        /// Wraps the single drop in a one-item array and delegates to the array overload.
        /// </summary>
        public static void ModBCIcms(ComboBox xDrop)
        {
            ModBCIcms(new ComboBox[] { xDrop });
        }
        //13.03.2019 - #Tarefa 1699
        public static void ModBCIcms(ComboBox[] xDrops)
        {
            // Parses the modbc_icms resource once and binds the same unsorted view to every drop,
            // showing descricao and returning valor.
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.modbc_icms)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);
       
                foreach (ComboBox item in xDrops)
                {
                    item.DisplayMemberPath = "descricao";
                    item.SelectedValuePath = "valor";
                    item.ItemsSource = xTable.DefaultView;
                }

            }
            catch { }
        }
        /// <summary>
        /// Single-drop form of ModBCIcmsSt, delegating through a one-item array.
        /// </summary>
        public static void ModBCIcmsSt(ComboBox xDrop)
        {
            ModBCIcmsSt(new ComboBox[] { xDrop });
        }
        //13.03.2019 - #Tarefa 1699
        public static void ModBCIcmsSt(ComboBox[] xDrops)
        {
            // Same binding as ModBCIcms, but from the modbc_icmsst resource.
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.modbc_icmsst)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);

                foreach (ComboBox item in xDrops)
                {
                    item.DisplayMemberPath = "descricao";
                    item.SelectedValuePath = "valor";
                    item.ItemsSource = xTable.DefaultView;
                }

            }
            catch { }
        }
        /// <summary>
        /// Single-drop form, delegating to the array overload.
        /// </summary>
        public static void MotDesoneracaoIcms(ComboBox xDrop)
        {
            MotDesoneracaoIcms(new ComboBox[] { xDrop });
        }
        //13.03.2019 - #Tarefa 1699
        public static void MotDesoneracaoIcms(ComboBox[] xDrops)
        {
            // Binds the motdes_icms resource, unsorted, to all drops through one shared view.
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.motdes_icms)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);

                foreach (ComboBox item in xDrops)
                {
                    item.DisplayMemberPath = "descricao";
                    item.SelectedValuePath = "valor";
                    item.ItemsSource = xTable.DefaultView;
                }

            }
            catch { }
        }
        /// <summary>
        /// Single-drop form, delegating to the array overload.
        /// </summary>
        public static void IndDesoneracaoIcmsTotalNFe(ComboBox xDrop)
        {
            IndDesoneracaoIcmsTotalNFe(new ComboBox[] { xDrop });
        }
        //13.03.2019 - #Tarefa 1699
        public static void IndDesoneracaoIcmsTotalNFe(ComboBox[] xDrops)
        {
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.motdes_icms)) { xDS.ReadXml(xSR); }
                DataRow dr;
                // The two options are built in code. The column order is descricao then valor, and
                // the strings "0" and "1" assigned to valor are converted to int by the column
                // type, so SelectedValue is the int 0 or 1.
                DataTable xTable = new DataTable();
                xTable.Columns.Add("descricao", typeof(string));
                xTable.Columns.Add("valor", typeof(int));
                dr = xTable.NewRow();
                dr["descricao"] = "Não deduzir no total da NFe";
                dr["valor"] = "0";
                xTable.Rows.Add(dr);
                dr = xTable.NewRow();
                dr["descricao"] = "Deduzir no total da NFe";
                dr["valor"] = "1";
                xTable.Rows.Add(dr);

                foreach (ComboBox item in xDrops)
                {
                    item.DisplayMemberPath = "descricao";
                    item.SelectedValuePath = "valor";
                    item.ItemsSource = xTable.DefaultView;
                }

            }
            catch { }
        }
        /// <summary>
        /// Single-drop form, delegating to the array overload.
        /// </summary>
        public static void Cst_Cofins(ComboBox xDrop)
        {
            Cst_Cofins(new ComboBox[] { xDrop });
        }
        /// <summary>
        /// Binds the cst_cofins resource table, in resource order, to every drop through one shared
        /// view.
        /// </summary>
        public static void Cst_Cofins(ComboBox[] xDrops)
        {
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.cst_cofins)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);
                foreach (ComboBox item in xDrops)
                {
                    item.DisplayMemberPath = "descricao";
                    item.SelectedValuePath = "valor";
                    item.ItemsSource = xTable.DefaultView;
                }

            }
            catch { }
        }
        /// <summary>
        /// Single-drop form, delegating to the array overload.
        /// </summary>
        public static void Cst_Pis(ComboBox xDrop)
        {
            Cst_Pis(new ComboBox[] { xDrop });
        }
        /// <summary>
        /// Binds the cst_pis resource table, in resource order, to every drop through one shared
        /// view.
        /// </summary>
        public static void Cst_Pis(ComboBox[] xDrops)
        {
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.cst_pis)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);
                foreach (ComboBox item in xDrops)
                {
                    item.DisplayMemberPath = "descricao";
                    item.SelectedValuePath = "valor";
                    item.ItemsSource = xTable.DefaultView;
                }

            }
            catch { }
        }
        /// <summary>
        /// Single-drop form, delegating to the array overload.
        /// </summary>
        public static void NCM(ComboBox xDrop)
        {
            NCM(new ComboBox[] { xDrop });
        }
        /// <summary>
        /// Queries NCM rows through clProduto.Produto_NCM, using the master and store ids from
        /// Configuracoes, and binds one result to all drops. The select list joins code and
        /// description into a column still named pro_codigo, so the drop shows "code - description"
        /// while SelectedValue is pro_idNcm. ISNULL stops a missing description from turning the
        /// joined text into NULL.
        /// </summary>
        public static void NCM(ComboBox[] xDrops)
        {
            try
            {
                JalviVan.Fit.Classe.code.clProduto.Produto_NCM xProduto_NCM = new JalviVan.Fit.Classe.code.clProduto.Produto_NCM();
                xProduto_NCM.StringConexao = Configuracoes.StringConexao;
                xProduto_NCM.Id_Master = Configuracoes.Id_Master;
                xProduto_NCM.Id_LojaMaster = Configuracoes.Id_Loja;
                System.Data.DataTable xTable = xProduto_NCM.Registro_Consulta("", "pro_codigo", 0, "pro_idNcm, pro_codigo + ' - ' + ISNULL(pro_descNcm, '') AS pro_codigo");
                // RetNumero 1 returns before any drop is touched, leaving the current items in
                // place.
                if (xProduto_NCM.RetNumero == 1)
                {
                    return;
                }

                foreach (ComboBox item in xDrops)
                {
                    item.ItemsSource = null;
                    // tbProdutoNcms and pro_idNcm are the same table and column names that the
                    // Código NCM row in CamposManutencao carries in its Validacao text.
                    xTable.TableName = "tbProdutoNcms";
                    item.DisplayMemberPath = "pro_codigo";
                    item.SelectedValuePath = "pro_idNcm";
                    item.ItemsSource = xTable.DefaultView;
                }
            }
            catch (Exception ex)
            {
                // Errors are only written to the console; each drop keeps whatever state it had
                // reached before the failing step.
                Console.Write(ex.Message);
            }
        }
        /// <summary>
        /// Has only an array form: it reads the origem resource and binds one shared, unsorted view
        /// to every drop.
        /// </summary>
        public static void Origem(ComboBox[] xDrops)
        {
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.origem)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);
                foreach (ComboBox item in xDrops)
                {
                    item.DisplayMemberPath = "descricao";
                    item.SelectedValuePath = "valor";
                    item.ItemsSource = xTable.DefaultView;
                }

            }
            catch { }
        }
        /// <summary>
        /// Lists tax profiles through clProduto.Produto_Imposto. DISTINCT keeps one row per id and
        /// description pair, and the CASE turns a null or empty description into "Sem Descrição" so
        /// no entry shows as blank.
        /// </summary>
        public static void Impostos(ComboBox xDrop)
        {
            try
            {
                JalviVan.Fit.Classe.code.clProduto.Produto_Imposto xProduto_Imposto = new JalviVan.Fit.Classe.code.clProduto.Produto_Imposto();
                xProduto_Imposto.StringConexao = Configuracoes.StringConexao;
                xProduto_Imposto.Id_Master = Configuracoes.Id_Master;
                xProduto_Imposto.Id_LojaMaster = Configuracoes.Id_Loja;
                System.Data.DataTable xTable = xProduto_Imposto.Registro_Consulta("", "pro_descImposto desc", 0,
                    "DISTINCT pro_idImposto, CASE WHEN ISNULL(pro_descImposto, '') = '' THEN 'Sem Descrição' ELSE pro_descImposto END AS pro_descImposto ");
                // RetNumero 1 returns early and leaves the drop untouched.
                if (xProduto_Imposto.RetNumero == 1)
                {
                    return;
                }

                xDrop.ItemsSource = null;
                xTable.TableName = "tbProdutoImpostos";
                xDrop.DisplayMemberPath = "pro_descImposto";
                xDrop.SelectedValuePath = "pro_idImposto";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
        }
        /// <summary>
        /// Loads categories through Registro_ConsultaCategoria, passing xPesquisa through, and
        /// shows pro_descCategoria while returning pro_idCategoria.
        /// </summary>
        public static void Categoria(ComboBox xDrop, bool xPesquisa)
        {
            try
            {
                JalviVan.Fit.Classe.code.clProduto.Produto_Dados xProduto_Dados = new JalviVan.Fit.Classe.code.clProduto.Produto_Dados();
                xProduto_Dados.StringConexao = Configuracoes.StringConexao;
                xProduto_Dados.Id_Master = Configuracoes.Id_Master;
                xProduto_Dados.Id_LojaMaster = Configuracoes.Id_Loja;
                System.Data.DataTable xTable = xProduto_Dados.Registro_ConsultaCategoria("", xPesquisa);

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "pro_descCategoria";
                xDrop.SelectedValuePath = "pro_idCategoria";
                // ItemsSource was already cleared, so if the result has no tipo column and this
                // Sort throws, the catch leaves the drop empty rather than showing the old list.
                // In Marca the same sort places real rows (tipo 0) ahead of the added "all" row
                // (tipo 1).
                xTable.DefaultView.Sort = "tipo";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds the list of product fields a maintenance screen can target. Desc is shown, Value
        /// holds a table.column name returned as SelectedValue, and Validacao holds pipe-separated
        /// text whose first part is a type name: int, string, decimal or select.
        /// </summary>
        public static void CamposManutencao(ComboBox xDrop, bool xPermiteIdProduto)
        {
            try
            {
                DataTable xTable = new DataTable();
                xTable.Columns.Add("Desc", typeof(string));
                xTable.Columns.Add("Value", typeof(string));
                xTable.Columns.Add("Validacao", typeof(string));
                // "Selecione" comes first with an empty Value, so a drop left on it returns "".
                xTable.Rows.Add("Selecione", "", "|");
                xTable.Rows.Add("ID Imposto", "tbProdutoDados.pro_idImposto", "int|");
                // xPermiteIdProduto inserts five id and description rows right after ID Imposto;
                // without it only Selecione and ID Imposto come before the common rows.
                if (xPermiteIdProduto)
                {
                    xTable.Rows.Add("ID Produto", "tbProdutoDados.pro_idProduto", "int|");
                    xTable.Rows.Add("ID Pagamento", "tbProdutoDados.pro_idPagamento", "int|");
                    xTable.Rows.Add("ID NCM", "tbProdutoDados.pro_idNcm", "int|");
                    xTable.Rows.Add("ID Código", "tbProdutoCodigos.pro_idCodigo", "int|");
                    xTable.Rows.Add("Descrição", "tbProdutoDados.pro_descProduto", "string|");
                }
                // This row's Value is the same column as the ID NCM row's, so when both are
                // present, a SelectedValue of tbProdutoDados.pro_idNcm matches the ID NCM row
                // first.
                xTable.Rows.Add("Código NCM", "tbProdutoDados.pro_idNcm", "select|pro_idNcm|tbProdutoNcms|pro_codigo-8");
                xTable.Rows.Add("Origem", "tbProdutoDados.pro_origem", "string|");
                xTable.Rows.Add("Código", "tbProdutoCodigos.pro_codProduto", "string|");
                xTable.Rows.Add("Categoria", "tbProdutoDados.pro_descCategoria", "string|");
                xTable.Rows.Add("Subcategoria", "tbProdutoDados.pro_descSubCategoria", "string|");
                xTable.Rows.Add("Marca", "tbProdutoDados.pro_descMarca", "string|");
                xTable.Rows.Add("Medida", "tbProdutoDados.pro_descMedida", "string|toupper");
                xTable.Rows.Add("Localização", "tbProdutoDados.pro_descLocal", "string|");
                xTable.Rows.Add("URL Impressora", "tbProdutoDados.pro_urlImpressora", "string|");
                xTable.Rows.Add("Valor de Compra", "tbProdutoDados.pro_vCompra", "decimal|2");
                xTable.Rows.Add("Valor de Venda", "tbProdutoPrecos.pro_vPreco", "decimal|2");
                xTable.Rows.Add("Balança", "tbProdutoDados.pro_tpBalanca", "int|tpbal"); //H | Pesável Manual
                xTable.Rows.Add("Validade (Dias)", "tbProdutoDados.pro_dVal", "int|");
                xTable.Rows.Add("Código ANP", "tbProdutoDados.pro_cProdANP", "int|h/d");
                xTable.Rows.Add("% Mistura de GLP e GN", "tbProdutoDados.pro_pMixGN", "decimal|4");
                xTable.Rows.Add("CODIF", "tbProdutoDados.pro_CODIF", "string|");
                xTable.Rows.Add("Situação", "tbProdutoDados.pro_indStatus", "int|h/d");

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "Desc";
                xDrop.SelectedValuePath = "Value";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Comparison choices for a filter: values 0 to 5 are the six comparisons and 6 is the
        /// contains test; SelectedValue is an int.
        /// </summary>
        public static void Operacao(ComboBox xDrop)
        {
            try
            {
                DataTable xTable = new DataTable();
                xTable.Columns.Add("Desc", typeof(string));
                xTable.Columns.Add("Value", typeof(int));
                xTable.Rows.Add("for Igual a", 0); //where prod.pro_indStatus = 0
                xTable.Rows.Add("for Maior ou Igual a", 1); //where prod.pro_indStatus >= 0
                xTable.Rows.Add("for Menor ou Igual a", 2); //where prod.pro_indStatus <= 0
                xTable.Rows.Add("for Maior que", 3); //where prod.pro_indStatus > 0
                xTable.Rows.Add("for Menor que", 4); //where prod.pro_indStatus < 0
                xTable.Rows.Add("for Diferente de", 5); //where prod.pro_indStatus != 0
                //11.02.2019 - Inclusão da opção Contenha.
                xTable.Rows.Add("Contenha", 6); //where CHARINDEX('','') > 0

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "Desc";
                xDrop.SelectedValuePath = "Value";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Loads the subcategories of one category name. The name goes into SQL filter text, so
        /// each single quote is doubled (d'Água becomes 'd''Água'), and a null category is treated
        /// as an empty string. The filter text starts with " AND".
        /// </summary>
        public static void Subcategoria(ComboBox xDrop, string xCategoria, bool xPesquisa)
        {
            try
            {
                JalviVan.Fit.Classe.code.clProduto.Produto_Dados xProduto_Dados = new JalviVan.Fit.Classe.code.clProduto.Produto_Dados();
                xProduto_Dados.StringConexao = Configuracoes.StringConexao;
                xProduto_Dados.Id_Master = Configuracoes.Id_Master;
                xProduto_Dados.Id_LojaMaster = Configuracoes.Id_Loja;

                string filter = String.Empty;
                filter += " AND pro_descCategoria = '" + (xCategoria ?? "").Replace("'", "''") + "'";

                System.Data.DataTable xTable = xProduto_Dados.Registro_ConsultaSubcategoria(filter, xPesquisa);

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "pro_descSubCategoria";
                xDrop.SelectedValuePath = "pro_idSubCategoria";
                // As in Categoria, a missing tipo column makes this Sort throw after ItemsSource
                // was cleared, leaving the drop empty.
                xTable.DefaultView.Sort = "tipo";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Queries tbCadastroRegimes directly through TorleRix.Util.Conexao, with cad_idRegime as
        /// valor and cad_descRegime as descricao; every row carries tipo 0.
        /// </summary>
        public static void RegimeTributario(ComboBox xDrop)
        {
            try
            {
                TorleRix.Util.Conexao xConexao = new TorleRix.Util.Conexao();
                xConexao.StringConexao = Configuracoes.StringConexao;
                xConexao.AbreConexao(0);

                string xSelect = "SELECT cad_idRegime AS valor, cad_descRegime AS descricao, 0 as tipo FROM tbCadastroRegimes";
                DataTable xTable = xConexao.MDataTable(xSelect, true);

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "descricao";
                xDrop.SelectedValuePath = "valor";
                xTable.DefaultView.Sort = "tipo";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        /// <summary>
        /// valor comes from ROW_NUMBER over the brand text, so it is the brand's position in
        /// pro_descMarca order at query time, not a stored id; the same brand can get a different
        /// number once other brands are added.
        /// </summary>
        public static void Marca(ComboBox xDrop, bool xPesquisa)
        {
            try
            {
                TorleRix.Util.Conexao xConexao = new TorleRix.Util.Conexao();
                xConexao.StringConexao = Configuracoes.StringConexao;
                xConexao.AbreConexao(0);

                string xSelect = "SELECT ROW_NUMBER() OVER (ORDER BY pro_descMarca) AS valor, pro_descMarca AS descricao, 0 as tipo FROM tbProdutoDados GROUP BY pro_descMarca";
                // With xPesquisa the UNION adds a row with valor 0 and tipo 1. UNION also removes
                // duplicate rows, and sorting the view by tipo places the real brands (tipo 0)
                // before the added row.
                if (xPesquisa)
                    xSelect += " UNION SELECT 0, 'Todas as Marcas', 1";

                DataTable xTable = xConexao.MDataTable(xSelect, true);

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "descricao";
                xDrop.SelectedValuePath = "valor";
                xTable.DefaultView.Sort = "tipo";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Numbers the distinct non-empty printer URLs by how many products use each, most used
        /// first with ties broken by URL, so valor 1 is the most common one. The view is not
        /// sorted, so the drop keeps the row order the query returns; with xPesquisa the UNION adds
        /// valor 0 for all URLs.
        /// </summary>
        public static void UrlImpressora(ComboBox xDrop, bool xPesquisa)
        {
            try
            {
                TorleRix.Util.Conexao xConexao = new TorleRix.Util.Conexao();
                xConexao.StringConexao = Configuracoes.StringConexao;
                xConexao.AbreConexao(0);

                string xSelect = "SELECT ROW_NUMBER() OVER (ORDER BY COUNT(pro_urlImpressora) DESC, pro_urlImpressora) AS valor, pro_urlImpressora AS descricao FROM tbProdutoDados WHERE pro_urlImpressora IS NOT NULL AND pro_urlImpressora <> ''  GROUP BY pro_urlImpressora";
                if (xPesquisa)
                    xSelect += " UNION SELECT 0, 'Todas as Urls de Impressora'";

                DataTable xTable = xConexao.MDataTable(xSelect, xPesquisa);

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "descricao";
                xDrop.SelectedValuePath = "valor";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Uses the same numbering as UrlImpressora over pro_descMedida, but without a filter on
        /// empty or null values. COUNT(pro_descMedida) is 0 for a null group, so a null measure
        /// sorts last and gets the highest valor.
        /// </summary>
        public static void Medida(ComboBox xDrop, bool xPesquisa)
        {
            try
            {
                TorleRix.Util.Conexao xConexao = new TorleRix.Util.Conexao();
                xConexao.StringConexao = Configuracoes.StringConexao;
                xConexao.AbreConexao(0);

                string xSelect = "SELECT ROW_NUMBER() OVER (ORDER BY COUNT(pro_descMedida) DESC, pro_descMedida) AS valor, pro_descMedida AS descricao FROM tbProdutoDados GROUP BY pro_descMedida";
                if (xPesquisa)
                    xSelect += " UNION SELECT 0, 'Todas as Medidas'";

                DataTable xTable = xConexao.MDataTable(xSelect, xPesquisa);

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "descricao";
                xDrop.SelectedValuePath = "valor";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Lists only products with a non-empty pro_cProdANP, using the id as valor. LEN returns
        /// NULL for null values and ignores trailing spaces, so null and all-space codes are left
        /// out too. With xPesquisa a row with valor 0 and blank text is added.
        /// </summary>
        public static void Produto(ComboBox xDrop, bool xPesquisa)
        {
            try
            {
                TorleRix.Util.Conexao xConexao = new TorleRix.Util.Conexao();
                xConexao.StringConexao = Configuracoes.StringConexao;
                xConexao.AbreConexao(0);

                string xSelect = "SELECT pro_idProduto AS valor, pro_descProduto AS descricao FROM tbProdutoDados WHERE LEN(pro_cProdANP) > 0";
                if (xPesquisa)
                    xSelect += " UNION SELECT 0, ''";

                DataTable xTable = xConexao.MDataTable(xSelect, xPesquisa);

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "descricao";
                xDrop.SelectedValuePath = "valor";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        public static void Usuario(ComboBox xDrop)
        {
            try
            {
                JalviVan.Fit.Classe.code.clCadastro.Cadastro_Login xCadastro_Login = new JalviVan.Fit.Classe.code.clCadastro.Cadastro_Login();
                xCadastro_Login.StringConexao = Configuracoes.StringConexao;
                xCadastro_Login.Id_Master = Configuracoes.Id_Master;
                xCadastro_Login.Id_LojaMaster = Configuracoes.Id_Loja;
                System.Data.DataTable xTable = xCadastro_Login.Registro_Consulta("", "", 0, " cad_idLogin, cad_login ");
                xTable.Rows.Add(0, "Todos os Usuários");
                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "cad_login";
                xDrop.SelectedValuePath = "cad_idLogin";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        public static void TpMov(ComboBox xDrop, bool xTodos = true, int xPadrao = 0)
        {
            try
            {
                DataTable xTable = new DataTable("tbMovTp");
                xTable.Columns.Add("mov_tpMov", typeof(int));
                xTable.Columns.Add("mov_descTp", typeof(string));

                if (xTodos)
                    xTable.Rows.Add(0, "Todos os Modelos");
                xTable.Rows.Add(20, "NFC-e");
                xTable.Rows.Add(40, "Orçamento");
                 xTable.Rows.Add(70, "SAT CF-e");
                xTable.Rows.Add(80, "ECF");

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "mov_descTp";
                xDrop.SelectedValuePath = "mov_tpMov";
                xDrop.ItemsSource = xTable.DefaultView;
                xDrop.SelectedValue = xPadrao;
            }
            catch
            {
            }
        }
        /// <summary>
        /// No paths are set, so SelectedValue is the Rede enum value itself.
        /// </summary>
        public static void TpRedeTEF(ComboBox xDrop)
        {
            // Items are the TEF networks (ValroLin.Fit.Transacoes.Rede), shown by their names.
            xDrop.ItemsSource = Enum.GetValues(typeof(ValroLin.Fit.Transacoes.Rede));
        }
        public static void IndStatusMov(ComboBox xDrop)
        {
            try
            {
                DataTable xTable = new DataTable("tbIndStatus");
                xTable.Columns.Add("mov_indStatus", typeof(int));
                xTable.Columns.Add("mov_descStatus", typeof(string));

                xTable.Rows.Add(-1, "Todos");
                xTable.Rows.Add(0, "Em Aberto");
                xTable.Rows.Add(1, "Bloqueado");
                xTable.Rows.Add(2, "Emitido");
                xTable.Rows.Add(3, "Cancelado");

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "mov_descStatus";
                xDrop.SelectedValuePath = "mov_indStatus";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Lists only labels whose eti_script is non-empty; LEN excludes null, empty and all-space
        /// scripts. This is the one place that calls MDataTable with a single argument.
        /// </summary>
        public static void Etiqueta(ComboBox xDrop)
        {
            try
            {
                TorleRix.Util.Conexao xConexao = new TorleRix.Util.Conexao();
                xConexao.StringConexao = Configuracoes.StringConexao;
                xConexao.AbreConexao(0);

                string xSelect = "SELECT eti_idEtiqueta AS valor, eti_descEtiqueta AS descricao FROM tbEtiquetaDados WHERE LEN(eti_script) > 0";
                DataTable xTable = xConexao.MDataTable(xSelect);

                xDrop.ItemsSource = null;
                xDrop.DisplayMemberPath = "descricao";
                xDrop.SelectedValuePath = "valor";
                xDrop.ItemsSource = xTable.DefaultView;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Lists every TpBackupVendas member by its raw enum name, without the underscore
        /// replacement used for the payment enums; no try block wraps it.
        /// </summary>
        public static void TpBackupVendas(ComboBox xDrop)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("valor", typeof(int));
            dt.Columns.Add("descricao", typeof(string));
            DataRow dr;
            foreach (JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Status.TpBackupVendas item in Enum.GetValues(typeof(JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Status.TpBackupVendas)).Cast<JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Status.TpBackupVendas>())
            {
                dr = dt.NewRow();
                dr["valor"] = item;
                dr["descricao"] = item.ToString();
                dt.Rows.Add(dr);
            }
            dt.TableName = "tpBackup";
            xDrop.DisplayMemberPath = "descricao";
            xDrop.SelectedValuePath = "valor";
            xDrop.ItemsSource = dt.DefaultView;
        }
        /// <summary>
        /// Builds the modifier list for one product. Registro_Consulta gets a where text on
        /// xIdProduto, and its rows are copied into a two-column table. A non-empty xItem goes
        /// first with id 0, an empty xItem adds nothing, and a null xItem throws into the catch,
        /// which writes the message to the console.
        /// </summary>
        public static void Modificadores(ComboBox xDrops, int xIdProduto, string xItem)
        {
            try
            {
                JalviVan.Fit.Classe.code.clModificadores.Modificador_Produtos xModificador = new JalviVan.Fit.Classe.code.clModificadores.Modificador_Produtos();
                xModificador.StringConexao = Configuracoes.StringConexao;
                xModificador.Id_Master = Configuracoes.Id_Master;
                xModificador.Id_LojaMaster = Configuracoes.Id_Loja;
                string xWhere = "AND mod_idProduto = " + xIdProduto.ToString();
                System.Data.DataTable xTable = xModificador.Registro_Consulta(xWhere, "mod_descModificador", 0);
                System.Data.DataTable xTableModificadores = new DataTable();
                xTableModificadores.TableName = "Modificadores";
                xTableModificadores.Columns.Add("mod_idModificador", typeof(int));
                xTableModificadores.Columns.Add("mod_descModificador", typeof(string));
                if (xItem.Length > 0)
                {
                    xTableModificadores.Rows.Add(0, xItem);
                }
                // A null or empty result still binds the table, which then holds only the optional
                // xItem row.
                if (xTable != null && xTable.Rows.Count > 0)
                {
                    foreach (DataRow rowModificador in xTable.Rows)
                    {
                        // Only the id and description are copied, the id through Converte.ToInt,
                        // so any other columns in the result are not carried over.
                        xTableModificadores.Rows.Add(TorleRix.Util.Converte.ToInt(rowModificador["mod_idModificador"]), rowModificador["mod_descModificador"]);
                    }
                }
                xDrops.ItemsSource = null;
                xDrops.DisplayMemberPath = "mod_descModificador";
                xDrops.SelectedValuePath = "mod_idModificador";
                xDrops.ItemsSource = xTableModificadores.DefaultView;
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
        }
        /// <summary>
        /// Builds and binds the list the same way as the product overload, but over all modifiers
        /// from Modificador_Dados, using an empty where text.
        /// </summary>
        public static void Modificadores(ComboBox xDrops, string xItem)
        {
            try
            {
                JalviVan.Fit.Classe.code.clModificadores.Modificador_Dados xModificador = new JalviVan.Fit.Classe.code.clModificadores.Modificador_Dados();
                xModificador.StringConexao = Configuracoes.StringConexao;
                xModificador.Id_Master = Configuracoes.Id_Master;
                xModificador.Id_LojaMaster = Configuracoes.Id_Loja;
                string xWhere = String.Empty;
                System.Data.DataTable xTable = xModificador.Registro_Consulta(xWhere, "mod_descModificador", 0);
                System.Data.DataTable xTableModificadores = new DataTable();
                xTableModificadores.TableName = "Modificadores";
                xTableModificadores.Columns.Add("mod_idModificador", typeof(int));
                xTableModificadores.Columns.Add("mod_descModificador", typeof(string));
                if (xItem.Length > 0)
                {
                    xTableModificadores.Rows.Add(0, xItem);
                }
                if (xTable != null && xTable.Rows.Count > 0)
                {
                    foreach (DataRow rowModificador in xTable.Rows)
                    {
                        xTableModificadores.Rows.Add(TorleRix.Util.Converte.ToInt(rowModificador["mod_idModificador"]), rowModificador["mod_descModificador"]);
                    }
                }
                xDrops.ItemsSource = null;
                xDrops.DisplayMemberPath = "mod_descModificador";
                xDrops.SelectedValuePath = "mod_idModificador";
                xDrops.ItemsSource = xTableModificadores.DefaultView;
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
        }

        /// <summary>
        /// params lets callers pass drops one by one, and with none the loop binds nothing. A
        /// missing table returns explicitly before the sort, and all drops share the view sorted by
        /// descricao.
        /// </summary>
        public static void CST_IS(params ComboBox[] xDrops)
        {
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.cst_is)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);
                if (xTable == null) return;

                xTable.DefaultView.Sort = "descricao";
                foreach (ComboBox item in xDrops)
                {
                    item.DisplayMemberPath = "descricao";
                    item.SelectedValuePath = "valor";
                    item.ItemsSource = xTable.DefaultView;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same as CST_IS, over the cst_ibcbs resource.
        /// </summary>
        public static void CST_IBSCBS(params ComboBox[] xDrops)
        {
            try
            {
                DataSet xDS = new DataSet();
                using (StringReader xSR = new StringReader(Properties.Resources.cst_ibcbs)) { xDS.ReadXml(xSR); }
                DataTable xTable = (xDS.Tables.Count > 0 ? xDS.Tables[0] : null);
                if (xTable == null) return;

                xTable.DefaultView.Sort = "descricao";
                foreach (ComboBox item in xDrops)
                {
                    item.DisplayMemberPath = "descricao";
                    item.SelectedValuePath = "valor";
                    item.ItemsSource = xTable.DefaultView;
                }
            }
            catch { }
        }
    }
}
