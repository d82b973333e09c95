/*
 * Loads and writes the movement records of the point of sale: the movement header, its cash
 * session, status history, recipient, items, invoice totals, invoice payments and invoice list,
 * plus the NF-e/NFC-e XML and event registrations. Most methods follow one pattern: they reset
 * RetNumero and RetTexto, open a dbPDVDataContext for that call alone, and copy the result into
 * properties or return it. Any exception becomes RetNumero 1 with a message from
 * ErrosXml.RetornaErro instead of escaping. Lookups read their key from a property such as IdMov
 * or IdSessao, so that property must be filled before the call. The stored-procedure writes made
 * here judge success by the id or XML they hand back, not by the procedure's return value.
 */
using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clMovimentacao
    {
        /// <summary>
        /// Tipo da movimentação (mov_tpMov)
        /// </summary>
        public enum Movimentacao_Tipo
        {
            Orcamento_PreVenda = 40,
            TrocaMercadoria = 80
        }

        /// <summary>
        /// Situação da movimentação (mov_indStatus): 2 autorizada, 3 cancelada.
        /// </summary>
        public enum Movimentacao_StatusTipo : byte
        {
            Manuseio = 1,
            Autorizado = 2,
            /// <summary>
            /// Registro_LocalizarPagProds leaves out items whose prod_indStatus equals this value.
            /// </summary>
            Cancelamento = 3,
            Inutilizado = 4
        }

        public partial class Movimentacao_Dados
        {
            /// <summary>
            /// Backing field of IdMov. Every assignment through the property passes the value
            /// through Converte.CGuid, while Registro_LocalizarID filters on this field directly.
            /// </summary>
            private Guid? idmov;

            public Guid? IdMov { get { return idmov; } set { idmov = Converte.CGuid(value); } }
            public Guid? IdSessao { get; set; }
            public int IdEmit { get; set; }
            public int IdTransp { get; set; }
            public int IdOperador { get; set; }
            public int TpMov { get; set; }
            public int NNf { get; set; }
            public DateTime DhEmi { get; set; }
            public string InfCpl { get; set; }
            public string InfAdFisco { get; set; }
            public int TpStatus { get; set; }
            public int IndStatus { get; set; }

            /// <summary>Chave de acesso (mov_id).</summary>
            public string Id { get; set; }

            public void Registro_LocalizarID()
            {
                // Goes through the shared lookup, so if several rows ever matched, the newest by
                // mov_dhEmi would win.
                Registro_Localizar(tb => tb.mov_idMov == this.idmov);
            }

            /// <summary>
            /// Localiza a movimentação de número xNNf, série xSerie e tipo xTpMov; sem ela, RetNumero 1
            /// e IdMov nulo.
            /// </summary>
            public void Registro_LocalizarMovAnterior(int xNNf, int xSerie, int xTpMov)
            {
                // Number, series and type together can match more than one movement; the shared
                // lookup keeps the one with the latest mov_dhEmi.
                Registro_Localizar(tb => tb.mov_nNf == xNNf && tb.mov_serie == xSerie && tb.mov_tpMov == xTpMov);
                // The shared lookup leaves properties untouched when nothing matches. IdMov is
                // cleared here so a caller does not act on an id left by an earlier lookup.
                if (RetNumero == 1)
                    IdMov = null;
            }

            /// <summary>
            /// The filter is an Expression so LINQ to SQL can put it in the SQL WHERE clause. A
            /// plain Func would bind to the in-memory Where and read the whole table.
            /// </summary>
            private void Registro_Localizar(System.Linq.Expressions.Expression<Func<tbMovDados, bool>> xFiltro)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        // The newest emission comes first, so FirstOrDefault keeps the latest
                        // match.
                        tbMovDados xret = db.tbMovDados.Where(xFiltro).OrderByDescending(tb => tb.mov_dhEmi).FirstOrDefault();
                        // Not found is reported as RetNumero 1, and every property keeps its
                        // earlier value.
                        if (xret == null)
                        {
                            RetNumero = 1;
                            RetTexto = "O Registro não existe ou foi deletado";
                            return;
                        }
                        // Assigned through the property, so the value passes through
                        // Converte.CGuid like any other assignment.
                        IdMov = xret.mov_idMov;
                        Id = xret.mov_id;
                        IdSessao = xret.mov_idSessao;
                        IdEmit = xret.mov_idEmit;
                        IdTransp = Converte.CInt(xret.mov_idTransp);
                        IdOperador = xret.mov_idOperador;
                        TpMov = xret.mov_tpMov;
                        NNf = xret.mov_nNf;
                        Serie = xret.mov_serie;
                        Versao = xret.mov_versao;
                        NroIdentificacao = xret.mov_nroIdentificacao;
                        DhEmi = xret.mov_dhEmi;
                        InfCpl = Converte.CString(xret.mov_infCpl);
                        InfAdFisco = Converte.CString(xret.mov_infAdFisco);
                        TpStatus = Converte.CInt(xret.mov_tpStatus);
                        IndStatus = Converte.CInt(xret.mov_indStatus);
                    }
                }
                catch (SqlException exc)
                {
                    // Database errors pass their SQL error number and true to
                    // ErrosXml.RetornaErro; other exceptions below pass 0 and false.
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(exc.Number, exc.Message, true);
                }
                catch (Exception exc)
                {
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message, false);
                }
            }

            public partial class Impressao
            {
                /// <summary>
                /// Layout do cupom mini: a largura e o que se imprime de cada parte.
                /// </summary>
                public enum ModeloImpressora
                {
                    /// <summary>
                    /// The number of each layout matters, because Retorna_ModeloImpressora also
                    /// accepts it written as text.
                    /// </summary>
                    Mini = 0,
                    Mini_UmaLinha = 1,
                    Mini_DuasLinhas = 2,
                    Mini_SemDet = 3,
                    Mini_SemEmitente = 4,
                    Mini_SemCliente = 5,
                    Mini_SemItens = 6,
                    Mini_Orcamento = 7
                }

                /// <summary>
                /// Converte a descrição do modelo (configuração da impressora) no layout; sem
                /// distinção de maiúsculas. Texto desconhecido ou vazio dá Mini.
                /// </summary>
                public static ModeloImpressora Retorna_ModeloImpressora(string xDescModelo)
                {
                    ModeloImpressora xModelo;
                    // Enum.TryParse with ignoreCase accepts a name in any case or a number written
                    // as text, and IsDefined then refuses numbers without a member. Example:
                    // "mini_semitens" gives Mini_SemItens, "3" gives Mini_SemDet, and "99" parses
                    // but is not defined, so it falls to Mini.
                    if (!string.IsNullOrWhiteSpace(xDescModelo) && System.Enum.TryParse(xDescModelo.Trim(), true, out xModelo) && System.Enum.IsDefined(typeof(ModeloImpressora), xModelo))
                        return xModelo;
                    // Null, blank or unknown text ends here.
                    return ModeloImpressora.Mini;
                }
            }
        }

        /// <summary>
        /// Sessão (abertura/fechamento) de um caixa.
        /// </summary>
        public partial class Movimentacao_Sessao : clPropriedades
        {
            public Guid? IdSessao { get; set; }
            public int IdCaixa { get; set; }

            public void Registro_LocalizarID()
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        // Only IdCaixa is copied from the session row.
                        tbMovSessoes xret = db.tbMovSessoes.FirstOrDefault(tb => tb.mov_idSessao == this.IdSessao);
                        if (xret == null)
                        {
                            // A missing session gives RetNumero 1, and IdCaixa keeps its earlier
                            // value.
                            RetNumero = 1;
                            RetTexto = "O Registro não existe ou foi deletado";
                            return;
                        }
                        IdCaixa = xret.mov_idCaixa;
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
            }
        }

        /// <summary>
        /// Status (histórico de envios) de uma movimentação: tbMovStatus, gravado por sp_tbMovStatus.
        /// </summary>
        public partial class Movimentacao_Status : clPropriedades
        {
            /// <summary>
            /// Como separar as pastas da cópia dos XMLs finalizados.
            /// </summary>
            public enum TpBackupVendas
            {
                /// <summary>
                /// Values rise with folder depth. Registro_Backup compares with &gt;=, so each
                /// level also adds the levels above it.
                /// </summary>
                Sem_Separacao = 0,
                Por_Ano = 1,
                Por_Mes = 2,
                Por_Dia = 3
            }

            public Guid? IdMov { get; set; }
            public int TpStatus { get; set; }
            public int IndStatus { get; set; }
            public string NRef { get; set; }
            public string ArqXml { get; set; }
            public int RetNumeroTb { get; set; }
            public string RetTextoTb { get; set; }
            public int IdUsuario { get; set; }

            /// <summary>Grava o status (sp_tbMovStatus, ação 'I').</summary>
            public void Registro_Salvar()
            {
                // 'I' is the action code sent to sp_tbMovStatus through the shared runner below.
                Registro_Executar('I');
            }

            /// <summary>Finaliza a movimentação emitida (sp_evMovStatus, ação 'F') e copia o XML para a pasta de backup.</summary>
            public void Registro_Finalizar(string xLocalBackup, TpBackupVendas xTipoBackup)
            {
                Registro_Evento('F', xLocalBackup, xTipoBackup);
            }

            /// <summary>Exclui a movimentação (sp_evMovStatus, ação 'D') e copia o XML para a pasta de backup.</summary>
            public void Registro_Deletar(string xLocalBackup, TpBackupVendas xTipoBackup)
            {
                Registro_Evento('D', xLocalBackup, xTipoBackup);
            }

            /// <summary>
            /// Shared body for sp_tbMovStatus actions. The procedure's message always lands in
            /// RetTexto, whether or not the call succeeds.
            /// </summary>
            private void Registro_Executar(char xAcao)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        string ret = string.Empty;
                        Guid? retId = null;
                        // A blank ArqXml is sent as null. Text that is not well-formed XML throws
                        // here, and the generic catch turns that into RetNumero 1 before the
                        // procedure runs.
                        XElement xml = string.IsNullOrWhiteSpace(ArqXml) ? null : XElement.Parse(ArqXml);
                        // A user id of 0 or less falls back to Id_Master.
                        db.sp_tbMovStatus(xAcao, IdMov, TpStatus, xml, NRef, RetNumeroTb, RetTextoTb, IdUsuario > 0 ? IdUsuario : Id_Master, Id_LojaMaster, ref ret, ref retId);
                        RetTexto = ret;
                        // Success is judged by the procedure handing back an id in retId. A null
                        // id is treated as failure, and the procedure's text stays in RetTexto.
                        if (retId == null)
                            RetNumero = 1;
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
            }

            /// <summary>
            /// Copia ArqXml para xLocalBackup (separado em ano, mês ou dia); sem local, nada é copiado.
            /// </summary>
            private string Registro_Backup(string xLocalBackup, TpBackupVendas xTipoBackup)
            {
                // With no destination folder or no XML, nothing is copied and an empty string is
                // returned without touching RetNumero.
                if (string.IsNullOrWhiteSpace(xLocalBackup) || string.IsNullOrWhiteSpace(ArqXml))
                    return string.Empty;
                try
                {
                    // The folder follows the clock at the moment of the copy, not the movement's
                    // emission date.
                    DateTime agora = DateTime.Now;
                    string pasta = xLocalBackup;
                    // Example with Por_Mes and base folder B: Por_Ano and Por_Mes both hold but
                    // Por_Dia does not, so the file goes to B, then the four-digit year, then the
                    // two-digit month.
                    if (xTipoBackup >= TpBackupVendas.Por_Ano) pasta = Path.Combine(pasta, agora.ToString("yyyy"));
                    if (xTipoBackup >= TpBackupVendas.Por_Mes) pasta = Path.Combine(pasta, agora.ToString("MM"));
                    if (xTipoBackup >= TpBackupVendas.Por_Dia) pasta = Path.Combine(pasta, agora.ToString("dd"));
                    // Creates every missing level and does nothing if the folder already exists.
                    Directory.CreateDirectory(pasta);
                    // The name gives one file per movement and status code, so WriteAllText
                    // replaces an earlier copy with the same name.
                    string arquivo = Path.Combine(pasta, IdMov + "-" + TpStatus + ".xml");
                    File.WriteAllText(arquivo, ArqXml);
                    return arquivo;
                }
                catch (Exception exc)
                {
                    // A copy failure sets RetNumero 1 and returns an empty path instead of
                    // throwing.
                    RetNumero = 1;
                    RetTexto = ErrosXml.RetornaErro(0, exc.Message, false);
                    return string.Empty;
                }
            }

            /// <summary>Localiza o último status de código TpStatus.</summary>
            public void Registro_LocalizarCod()
            {
                // Runs the same search with a list holding one code.
                Registro_LocalizarListCod(new List<int> { TpStatus });
            }

            /// <summary>
            /// Localiza o último status da movimentação entre os códigos informados.
            /// </summary>
            public void Registro_LocalizarListCod(List<int> xTpStatus)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        // Contains on the list becomes an SQL IN over the codes, so an empty list
                        // matches nothing and ends in RetNumero 1. Ordering by insert time returns
                        // the latest status among all the given codes.
                        tbMovStatus xret = db.tbMovStatus.Where(tb => tb.mov_idMov == this.IdMov && xTpStatus.Contains(tb.mov_tpStatus))
                                                         .OrderByDescending(tb => tb.sys_dInsert).FirstOrDefault();
                        if (xret == null)
                        {
                            RetNumero = 1;
                            RetTexto = "O Registro não existe ou foi deletado";
                            return;
                        }
                        // TpStatus is overwritten with the code of the row found, which tells the
                        // caller which of the listed codes came last.
                        TpStatus = xret.mov_tpStatus;
                        IndStatus = xret.mov_indStatus;
                        RetTextoTb = Converte.CString(xret.mov_retTexto);
                        // A row with no stored XML gives an empty string rather than null.
                        ArqXml = xret.mov_arqXml == null ? string.Empty : xret.mov_arqXml.ToString();
                        NRef = Converte.CString(xret.mov_nRef);
                        RetNumeroTb = Converte.CInt(xret.mov_retNumero);
                        IdUsuario = Converte.CInt(xret.mov_idUsuario);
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
            }
        }

        /// <summary>
        /// Destinatário da movimentação (tbMovDest).
        /// </summary>
        public partial class Movimentacao_Dest : clPropriedades
        {
            public Guid? IdMov { get; set; }
            public int? IdCadastro { get; set; }
            public string Doc { get; set; }
            public string XNome { get; set; }
            public string Cep { get; set; }
            public string XLgr { get; set; }
            public string Nro { get; set; }
            public string XCpl { get; set; }
            public string XBairro { get; set; }
            public string XMun { get; set; }
            public string Uf { get; set; }

            /// <summary>
            /// Carrega o destinatário; uma movimentação sem destinatário deixa os campos vazios.
            /// </summary>
            public void Registro_LocalizarMov()
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        // Only the first recipient row of the movement is read.
                        tbMovDest xret = db.tbMovDest.FirstOrDefault(tb => tb.dest_idMov == this.IdMov);
                        // A missing recipient row is not an error. RetNumero stays 0, IdCadastro
                        // and IndIEDest become 0, the text fields get Converte.CString of null,
                        // and IdRegime, CMun, CPais and DtNasc become null.
                        IdCadastro = xret == null ? 0 : xret.dest_idCadastro;
                        Doc = Converte.CString(xret?.dest_doc);
                        XNome = Converte.CString(xret?.dest_xNome);
                        Cep = Converte.CString(xret?.dest_cep);
                        XLgr = Converte.CString(xret?.dest_xLgr);
                        Nro = Converte.CString(xret?.dest_nro);
                        XCpl = Converte.CString(xret?.dest_xCpl);
                        XBairro = Converte.CString(xret?.dest_xBairro);
                        XMun = Converte.CString(xret?.dest_xMun);
                        Uf = Converte.CString(xret?.dest_uf);
                        IdRegime = xret?.dest_idRegime;
                        IndIEDest = xret == null ? 0 : xret.dest_indIEDest;
                        Ie = Converte.CString(xret?.dest_ie);
                        Fone = Converte.CString(xret?.dest_fone);
                        Email = Converte.CString(xret?.dest_email);
                        Referencia = Converte.CString(xret?.dest_referencia);
                        CMun = xret?.dest_cMun;
                        CPais = xret?.dest_cPais;
                        XPais = Converte.CString(xret?.dest_xPais);
                        DtNasc = xret?.dest_dtNasc;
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
            }
        }

        /// <summary>
        /// Itens da movimentação (vwMovProd).
        /// </summary>
        public partial class Movimentacao_Prod : clPropriedades
        {
            public Guid? IdMov { get; set; }

            /// <summary>
            /// Itens do cupom na ordem de nItem: os que estão nas faturas da movimentação com o
            /// indImposto informado (sem ele, os de todas as faturas). Retorna lista vazia quando
            /// falha (RetNumero 1).
            /// </summary>
            public List<vwMovProd> Registro_Consulta_ProdutosCupom(int? xIndImposto = null)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        // Only builds the query; it runs as a subquery inside the next statement,
                        // so items and invoices are read by one SQL query. With xIndImposto null,
                        // the condition drops out and every invoice of the movement counts.
                        IQueryable<Guid> itensFatura = from fp in db.tbMovFaturaProds
                                                       join f in db.tbMovFaturas on fp.fat_idFatura equals f.fat_idFatura
                                                       where f.fat_idMov == this.IdMov && (xIndImposto == null || f.fat_indImposto == xIndImposto)
                                                       select fp.fat_idProd;
                        // Filtering vwMovProd by membership, instead of joining, keeps an item
                        // linked to several invoices from being repeated.
                        return db.vwMovProd.Where(tb => tb.prod_idMov == this.IdMov && itensFatura.Contains(tb.prod_idProd))
                                           .OrderBy(tb => tb.prod_nItem).ToList();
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
                // Reached only after an error. An empty list alone does not mean failure;
                // RetNumero tells the two cases apart.
                return new List<vwMovProd>();
            }
        }

        /// <summary>
        /// Totais das faturas da movimentação (vwMovTotalFaturas).
        /// </summary>
        public class Movimentacao_TotalFatura : clPropriedades
        {
            public Guid? IdMov { get; set; }
            public int IndImposto { get; set; }
            public decimal VProd { get; set; }
            public decimal VIcmsSt { get; set; }
            public decimal VDesc { get; set; }
            public decimal VOutro { get; set; }
            public decimal VNf { get; set; }

            /// <summary>
            /// Soma as faturas da movimentação com o indImposto informado; RetNumero 1 quando não há fatura.
            /// </summary>
            public void Registro_LocalizarMov()
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        // Several rows can match one movement and indImposto; they are added up
                        // below.
                        List<vwMovTotalFaturas> lista = db.vwMovTotalFaturas.Where(tb => tb.tot_idMov == this.IdMov && tb.tot_indImpostoFat == this.IndImposto).ToList();
                        if (lista.Count == 0)
                        {
                            RetNumero = 1;
                            RetTexto = "O Registro não existe ou foi deletado";
                            return;
                        }
                        // Null columns count as zero. Example: rows with tot_vProd 10.00 and null
                        // give VProd 10.00.
                        VProd = lista.Sum(tb => tb.tot_vProd ?? 0);
                        VIcmsSt = lista.Sum(tb => tb.tot_vIcmsSt ?? 0);
                        VDesc = lista.Sum(tb => tb.tot_vDesc ?? 0);
                        VOutro = lista.Sum(tb => tb.tot_vOutro ?? 0);
                        VNf = lista.Sum(tb => tb.tot_vNF ?? 0);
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
            }
        }

        /// <summary>
        /// Pagamentos das faturas da movimentação.
        /// </summary>
        public partial class Movimentacao_Pagamento : clPropriedades
        {
            public Guid? IdFatura { get; set; }

            /// <summary>
            /// Pagamento de uma fatura (dbo.fn_tbMovFaturaPags).
            /// </summary>
            public class fn_tbMovFaturaPags
            {
                public Guid IdFaturaPag { get; set; }
                public Guid IdFatura { get; set; }
                public int IdPag { get; set; }
                public string DescPag { get; set; }
                public decimal VDesc { get; set; }
                public decimal VAcresc { get; set; }
                public decimal VPago { get; set; }
                public int QtdParcelas { get; set; }
                public int IndStatus { get; set; }
                public DateTime DInsert { get; set; }
            }

            /// <summary>
            /// Pagamentos da fatura (IdFatura) ou, com xIdMov, de todas as faturas do movimento.
            /// </summary>
            public List<fn_tbMovFaturaPags> Registro_LocalizarListFaturaPags(Guid? xIdMov = null)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        // When xIdMov is given, IdFatura is ignored and null goes in its place, so
                        // the function filters by movement only. ToList runs the function first,
                        // and the mapping to fn_tbMovFaturaPags is done in memory.
                        return db.fn_tbMovFaturaPags(xIdMov == null ? IdFatura : (Guid?)null, xIdMov, null).ToList().Select(tb => new fn_tbMovFaturaPags
                        {
                            IdFaturaPag = tb.fat_idFaturaPag,
                            IdFatura = tb.fat_idFatura,
                            IdPag = tb.fat_idPag,
                            DescPag = tb.fat_descPag,
                            VDesc = tb.fat_vDesc,
                            VAcresc = tb.fat_vAcresc,
                            VPago = tb.fat_vPago,
                            QtdParcelas = tb.fat_qtdParcelas,
                            IndStatus = tb.fat_indStatus,
                            DInsert = tb.sys_dInsert
                        }).ToList();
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
                // Error path. RetNumero 1 distinguishes it from an invoice with no payments.
                return new List<fn_tbMovFaturaPags>();
            }

            /// <summary>
            /// Faturas da movimentação (vwMovFaturas).
            /// </summary>
            public partial class Faturas : clPropriedades
            {
                /// <summary>
                /// Builds plain SQL text against vwMovFaturas through Conexao instead of the data
                /// context. The result is null when opening the connection or running the query
                /// fails.
                /// </summary>
                public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
                {
                    RetNumero = 0;
                    RetTexto = string.Empty;
                    Conexao conexao = new Conexao();
                    try
                    {
                        conexao.StringConexao = StringConexao;
                        conexao.AbreConexao(0);
                        // The connection message is copied to RetTexto even when opening succeeds.
                        RetTexto = conexao.RetTexto;
                        if (conexao.RetNumero == 1)
                        {
                            RetNumero = 1;
                            return null;
                        }
                        string sql = " SELECT ";
                        // TOP is added only for a positive count; 0 returns every row.
                        if (xTopRegistros > 0)
                            sql += "TOP " + xTopRegistros + " ";
                        sql += " * FROM [vwMovFaturas] ";
                        if (xWhere.Length > 0)
                            sql += " WHERE " + xWhere.Substring(4);
                        if (xOrderby.Length > 0)
                            sql += " ORDER BY " + xOrderby;
                        DataTable table = conexao.MDataTable(sql);
                        // Query errors are also reported through conexao.RetNumero, so they are
                        // checked here as well as in the catch.
                        if (conexao.RetNumero == 1)
                        {
                            RetNumero = 1;
                            RetTexto = conexao.RetTexto;
                            return null;
                        }
                        return table;
                    }
                    catch (Exception exc)
                    {
                        RetNumero = 1;
                        RetTexto = ErrosXml.RetornaErro(0, exc.Message, false);
                        return null;
                    }
                    finally
                    {
                        // Runs on every return path, including the early returns above.
                        conexao.FecharConexao();
                    }
                }
            }
        }

        /// <summary>
        /// Geração do XML da NF-e/NFC-e (if_ArqNFe) e registro das faixas inutilizadas e das
        /// notas canceladas que não existem na base.
        /// </summary>
        public class Movimentacao_NF : clPropriedades
        {
            /// <summary>Como a nota vai ao XML quanto à contingência (if_ArqNFe.indContingencia).</summary>
            public enum IndContingenciaEnum
            {
                /// <summary>
                /// Sent to if_ArqNFe as its int value.
                /// </summary>
                SemContingencia = 0,
                PrimeiraTransmissao = 1,
                TransmissaoBackground = 2
            }

            /// <summary>
            /// Passed to if_ArqNFe and to both event procedures.
            /// </summary>
            public int IdCaixa { get; set; }
            public Guid? IdMov { get; set; }
            /// <summary>
            /// NfIni and NfFim go to if_ArqNFe together with IdMov.
            /// </summary>
            public int? NfIni { get; set; }
            public int? NfFim { get; set; }
            /// <summary>Processo (autorização, cancelamento, inutilização...) do XML pedido.</summary>
            public int TpProcesso { get; set; }
            public int IdUsuario { get; set; }

            /// <summary>
            /// XML do processo montado pela base; xXmlParametrosConfiguracao traz o certificado,
            /// os esquemas e os endereços dos serviços. RetNumero 1 com o motivo quando a base recusa.
            /// </summary>
            public string Registro_ValidaGeraXmlNFe(IndContingenciaEnum xIndContingencia, string xJustificativa, out XElement xXmlParametrosConfiguracao)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                // An out parameter must be assigned on every path, including the catches, so it
                // starts as null.
                xXmlParametrosConfiguracao = null;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        XElement retXml = null;
                        string ret = string.Empty;
                        int? retId = null;
                        // The procedure fills both XML outputs and the message. The user id falls
                        // back to Id_Master when IdUsuario is not positive.
                        db.if_ArqNFe(IdMov, NfIni, NfFim, TpProcesso, (int)xIndContingencia, xJustificativa, IdUsuario > 0 ? IdUsuario : Id_Master, Id_LojaMaster, IdCaixa, ref retXml, ref xXmlParametrosConfiguracao, ref ret, ref retId);
                        RetTexto = ret;
                        // Success is judged by the invoice XML coming back. Its absence counts as
                        // failure even when ret is empty, and then a default message is used.
                        if (retXml == null)
                        {
                            RetNumero = 1;
                            RetTexto = string.IsNullOrEmpty(ret) ? "O XML da nota não foi gerado" : ret;
                            return string.Empty;
                        }
                        // Serialized without indentation or added whitespace.
                        return retXml.ToString(SaveOptions.DisableFormatting);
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
                return string.Empty;
            }

            /// <summary>Registra o retorno da inutilização de uma faixa (is_NFeInutilizarFaixa).</summary>
            public void Registro_InutilizarFaixa(int xRetNumeroEnvio, string xRetTextoEnvio, string xXmlEnvio, string xXmlSefaz)
            {
                // The status is chosen from the send result: 0 records the range as inutilizada
                // and anything else records an error, so failed attempts are stored too.
                int tpStatus = (int)(xRetNumeroEnvio == 0 ? clNFe.tpStatusNFCe.InutilizadaNFe : clNFe.tpStatusNFCe.ErroNFe);
                Registro_Executar((dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.is_NFeInutilizarFaixa(tpStatus, ParseXml(xXmlEnvio), ParseXml(xXmlSefaz), xRetTextoEnvio, xRetNumeroEnvio, IdUsuario > 0 ? IdUsuario : Id_Master, IdCaixa, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>Registra o cancelamento de uma nota que não existe na base (is_NFeCancelarNFInexistente).</summary>
            public void Registro_CancelarNaoExistente(int xRetNumeroEnvio, string xRetTextoEnvio, int xMod, int xNnf, int xSerie, string xXmlEnvio, string xXmlSefaz)
            {
                // Both XML texts are parsed inside the lambda, which runs within
                // Registro_Executar's try. Malformed XML therefore ends as RetNumero 1 instead of
                // an exception.
                Registro_Executar((dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.is_NFeCancelarNFInexistente(ParseXml(xXmlEnvio), ParseXml(xXmlSefaz), xMod, xNnf, xSerie, xRetTextoEnvio, xRetNumeroEnvio, IdUsuario > 0 ? IdUsuario : Id_Master, IdCaixa, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>
            /// A named delegate is needed because Func and Action cannot declare ref parameters.
            /// </summary>
            private delegate int Procedimento(dbPDVDataContext db, ref string ret, ref Guid? retId);

            /// <summary>
            /// Shared runner for the event procedures. As with sp_tbMovStatus, a null retId is
            /// treated as failure, and the procedure's text is kept in RetTexto.
            /// </summary>
            private void Registro_Executar(Procedimento xProcedimento)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                try
                {
                    using (dbPDVDataContext db = new dbPDVDataContext(StringConexao.ToString()))
                    {
                        string ret = string.Empty;
                        Guid? retId = null;
                        xProcedimento(db, ref ret, ref retId);
                        RetTexto = ret;
                        if (retId == null)
                            RetNumero = 1;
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
            }

            private static XElement ParseXml(string xXml)
            {
                // Blank text becomes null, and anything else must be well-formed XML.
                return string.IsNullOrWhiteSpace(xXml) ? null : XElement.Parse(xXml);
            }
        }
    }
}
