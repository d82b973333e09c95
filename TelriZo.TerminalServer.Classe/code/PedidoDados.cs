/*
 * Keeps the header of an order opened on a tab or table: finding, creating, partially updating,
 * changing status and transferring orders through a LINQ to SQL data context, exporting an order
 * as XML, purging old orders, and running SQL queries that return DataTables. Operations report
 * through RetNumero (0 success, 1 failure) and RetTexto, inherited from clPropriedades, and turn a
 * SqlException into a message instead of throwing, so callers must read those after each call.
 * Registro_LocalizarPedido falls through to Registro_Salvar to create an order for a tab that has
 * none, and Registro_TransferirPedido uses PedidoItens.Registro_Duplicar to merge items. Text
 * queries go through Registro_ConsultaSql, which turns a filter opened by " AND" into a WHERE
 * clause, and then Registro_ExecutarSql. The nested Funcoes class builds microterminal, printing
 * and report entry points on these.
 */
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.code.Impressao;
using TelriZo.TerminalServer.Classe.linq;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using static TelriZo.TerminalServer.Classe.Models.TerminalEnuns;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Order header (tbPedidoDados). A property left null is not written by Registro_Salvar, so an
    /// object that carries only IdPedido and one field changes only that field.
    /// </summary>
    public class PedidoDados : clPropriedades
    {
        /// <summary>
        /// Zero means the order is not stored yet: Registro_Salvar inserts in that case and writes
        /// the new id back here.
        /// </summary>
        public int IdPedido { get; set; }

        /// <summary>
        /// Backing field kept apart so that Registro_Salvar can tell an unset tab (null) from an
        /// empty one, since the getter hides null behind an empty string.
        /// </summary>
        private string nrocomanda;
        public string NroComanda
        {
            get { return nrocomanda ?? string.Empty; }
            // Null passes through so the field stays unset; any other value is cut by
            // Converte.CString to 100 characters.
            set { nrocomanda = value == null ? null : Converte.CString(value, 100); }
        }

        /// <summary>
        /// The nullable properties follow the partial-update rule of Registro_Salvar: null leaves
        /// the stored column as it is.
        /// </summary>
        public int? NroMesa { get; set; }
        public int? NroClientes { get; set; }
        public string CodVendedor { get; set; }
        public string CodEntregador { get; set; }
        /// <summary>
        /// Status 0 and 2 are what the lookups in this class treat as an open order.
        /// </summary>
        public int? IndStatus { get; set; }
        public decimal? PercGarcon { get; set; }
        public decimal? VCouvert { get; set; }

        /// <summary>
        /// Same null-versus-empty split as nrocomanda, with the text cut to 4000 characters.
        /// </summary>
        private string infadic;
        public string InfAdic
        {
            get { return infadic ?? string.Empty; }
            set { infadic = value == null ? null : Converte.CString(value, 4000); }
        }

        /// <summary>
        /// Customer and delivery fields; Registro_Salvar cuts each to a fixed length when writing,
        /// Uf to 2 and the name to 60.
        /// </summary>
        public string DocCliente { get; set; }
        public string NomeCliente { get; set; }
        public string Tel { get; set; }
        public string Cep { get; set; }
        public string Xlgr { get; set; }
        public string Nro { get; set; }
        public string xCpl { get; set; }
        public string xBairro { get; set; }
        public string xMun { get; set; }
        public int? Cmun { get; set; }
        public string Uf { get; set; }
        public string Referencia { get; set; }
        public string Ie { get; set; }
        public int? IndIEDest { get; set; }
        /// <summary>
        /// Filled only by Registro_Carregar from sys_dInsert; Registro_Salvar never writes it.
        /// </summary>
        public DateTime? DhEmi { get; set; }

        /// <summary>
        /// Formats a tab as it is stored: the configured prefix followed by the number with at least
        /// three digits (prefix "C", "c7" gives "C007"). Without a prefix the text is only upper-cased.
        /// </summary>
        public static string Registro_RetornaFormatadaComanda(string xComanda)
        {
            // Null or empty input gives empty, which Registro_TransferirPedido rejects as an
            // invalid tab.
            if (string.IsNullOrEmpty(xComanda))
                return string.Empty;

            // The prefix is upper-cased so that it matches the input, also upper-cased below, when
            // clUtil.RemoverPrefixoComanda strips it.
            string xPrefixo = Converte.CString(Configuracoes.CfgTerminal.CfgPrefixo).ToUpper();
            if (string.IsNullOrEmpty(xPrefixo))
                return xComanda.ToUpper();

            // Anything that is not a whole non-negative number after the prefix, such as "CX1",
            // fails here and comes back only upper-cased.
            ulong xNumero;
            if (!ulong.TryParse(clUtil.RemoverPrefixoComanda(xComanda.ToUpper(), xPrefixo), out xNumero))
                return xComanda.ToUpper();

            // The "000" format pads to three digits but never truncates, and it drops extra
            // leading zeros: 7 gives "C007", 1234 gives "C1234", "C0007" gives "C007".
            return xPrefixo + xNumero.ToString("000");
        }

        /// <summary>
        /// Loads every property from the stored order whose id is IdPedido; when no row exists,
        /// RetNumero is 1 and the properties keep their values.
        /// </summary>
        public void Registro_LocalizarID()
        {
            // Results are reset first so that an error from an earlier call on the same object is
            // not reported again.
            RetNumero = 0;
            RetTexto = string.Empty;
            // Each method opens its own data context, so entities read here are not shared with
            // other calls.
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                var registro = db.tbPedidoDados.Where(tb => tb.ped_idPedido == this.IdPedido).FirstOrDefault();
                if (registro == null)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }
                Registro_Carregar(registro);
            }
            catch (SqlException er)
            {
                // SQL errors become a message through ErrosXml.RetornaErro instead of being
                // thrown; other exception types are not caught here.
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
            }
        }

        /// <summary>
        /// Copies every column into the properties, so a later Registro_Salvar on the same object
        /// writes each non-null column back with the value it had.
        /// </summary>
        private void Registro_Carregar(tbPedidoDados registro)
        {
            IdPedido = registro.ped_idPedido;
            NroComanda = registro.ped_nroComanda;
            NroMesa = registro.ped_nroMesa;
            NroClientes = registro.ped_nroClientes;
            PercGarcon = registro.ped_percGarcon;
            VCouvert = registro.ped_vCouvert;
            CodVendedor = registro.ped_codVendedor;
            CodEntregador = registro.ped_codEntregador;
            DocCliente = registro.ped_docCliente;
            NomeCliente = registro.ped_xNomeCliente;
            Tel = registro.ped_tel;
            Cep = registro.ped_cep;
            Xlgr = registro.ped_xLgr;
            Nro = registro.ped_nro;
            xCpl = registro.ped_xCpl;
            xBairro = registro.ped_xBairro;
            Cmun = registro.ped_cMun;
            xMun = registro.ped_xMun;
            Uf = registro.ped_uf;
            InfAdic = registro.ped_infAdic;
            IndStatus = registro.ped_indStatus;
            Referencia = registro.ped_referencia;
            Ie = registro.ped_ie;
            IndIEDest = registro.ped_indIEDest;
            DhEmi = registro.sys_dInsert;
        }

        /// <summary>
        /// Inserts the order when IdPedido is 0, otherwise writes the fields that are set onto the
        /// stored order. IdPedido holds the order's id afterwards.
        /// </summary>
        public void Registro_Salvar()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                tbPedidoDados registro;
                // Insert path: the order starts with status 0 and the given seller, and
                // sys_dInsert is stamped only here.
                if (IdPedido == 0)
                {
                    registro = new tbPedidoDados
                    {
                        ped_codVendedor = Converte.CString(CodVendedor, 30),
                        ped_indStatus = 0,
                        sys_dInsert = DateTime.Now
                    };
                    // InsertOnSubmit only queues the row; it is written, and its id generated, by
                    // SubmitChanges below.
                    db.tbPedidoDados.InsertOnSubmit(registro);
                }
                else
                {
                    registro = db.tbPedidoDados.Where(tb => tb.ped_idPedido == this.IdPedido).FirstOrDefault();
                    if (registro == null)
                    {
                        RetNumero = 1;
                        RetTexto = "O Registro não existe ou foi deletado";
                        return;
                    }
                    // On update the seller is written only when the stored order has none, so an
                    // update never replaces the seller who opened the order.
                    if (CodVendedor != null && string.IsNullOrEmpty(registro.ped_codVendedor)) registro.ped_codVendedor = Converte.CString(CodVendedor, 30);
                }

                // Each field below is written only when set; the two text fields that hide null
                // are read through their backing fields. Text is cut with Converte.CString, and
                // the CEP passes through Converte.CStringNumeros before being cut to 8 characters.
                if (nrocomanda != null) registro.ped_nroComanda = nrocomanda;
                if (NroMesa != null) registro.ped_nroMesa = NroMesa;
                if (NroClientes != null) registro.ped_nroClientes = NroClientes;
                if (PercGarcon != null) registro.ped_percGarcon = PercGarcon;
                if (VCouvert != null) registro.ped_vCouvert = VCouvert;
                if (CodEntregador != null) registro.ped_codEntregador = Converte.CString(CodEntregador, 30);
                if (DocCliente != null) registro.ped_docCliente = Converte.CString(DocCliente, 20);
                if (NomeCliente != null) registro.ped_xNomeCliente = Converte.CString(NomeCliente, 60);
                if (Tel != null) registro.ped_tel = Converte.CString(Tel, 30);
                if (Cep != null) registro.ped_cep = Converte.CString(Converte.CStringNumeros(Cep), 8);
                if (Xlgr != null) registro.ped_xLgr = Converte.CString(Xlgr, 60);
                if (Nro != null) registro.ped_nro = Converte.CString(Nro, 60);
                if (xCpl != null) registro.ped_xCpl = Converte.CString(xCpl, 60);
                if (xBairro != null) registro.ped_xBairro = Converte.CString(xBairro, 60);
                if (Cmun != null) registro.ped_cMun = Cmun;
                if (xMun != null) registro.ped_xMun = Converte.CString(xMun, 60);
                if (Uf != null) registro.ped_uf = Converte.CString(Uf, 2);
                if (infadic != null) registro.ped_infAdic = infadic;
                // A set IndStatus also applies on insert and overrides the 0 given above;
                // Registro_LocalizarPedido passes 0 explicitly.
                if (IndStatus != null) registro.ped_indStatus = IndStatus.Value;
                if (Referencia != null) registro.ped_referencia = Converte.CString(Referencia, 250);
                if (Ie != null) registro.ped_ie = Converte.CString(Ie, 15);
                if (IndIEDest != null) registro.ped_indIEDest = IndIEDest;
                // sys_dUpdate is stamped on every save, insert included, even when no field
                // changed.
                registro.sys_dUpdate = DateTime.Now;

                db.SubmitChanges();
                // The id is read back after SubmitChanges, so after an insert it is the id of the
                // new row.
                IdPedido = registro.ped_idPedido;
                RetTexto = "Registro salvo com sucesso";
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
            }
        }

        /// <summary>
        /// Sets the status of an order (by id, or by its open tab when the id is 0).
        /// </summary>
        public void Registro_Status(int xIdPedido, string xNroComanda, StatusComandaTp xStatus)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                // With an id, the order is taken whatever its status; with 0, the tab text is
                // matched exactly, without formatting, against orders with status 0 or 2.
                var registro = xIdPedido > 0
                    ? db.tbPedidoDados.Where(tb => tb.ped_idPedido == xIdPedido).FirstOrDefault()
                    : db.tbPedidoDados.Where(tb => tb.ped_nroComanda == xNroComanda && (tb.ped_indStatus == 0 || tb.ped_indStatus == 2)).FirstOrDefault();
                if (registro == null)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }
                // The enum's numeric value is stored as is in ped_indStatus.
                registro.ped_indStatus = (int)xStatus;
                registro.sys_dUpdate = DateTime.Now;
                db.SubmitChanges();
                // IdPedido is set so that, after a lookup by tab, the caller knows which order was
                // changed.
                IdPedido = registro.ped_idPedido;
                RetTexto = "Status alterado com sucesso";
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
            }
        }

        /// <summary>
        /// Finds the order by id, or the open order (status 0 or 2) of the tab. With xTipo 0 a tab
        /// that has no open order gets a new one; with xTipo 1 it is reported as not found.
        /// </summary>
        public void Registro_LocalizarPedido(int xIdPedido, string xNroComanda, string xUsuario, decimal xPGarcon, decimal xVCouvert, int xTipo)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                // When the tab has more than one open order, the one with the highest id is taken.
                var registro = xIdPedido > 0
                    ? db.tbPedidoDados.Where(tb => tb.ped_idPedido == xIdPedido).FirstOrDefault()
                    : db.tbPedidoDados.Where(tb => tb.ped_nroComanda == xNroComanda && (tb.ped_indStatus == 0 || tb.ped_indStatus == 2))
                                      .OrderByDescending(tb => tb.ped_idPedido).FirstOrDefault();
                if (registro != null)
                {
                    Registro_Carregar(registro);
                    RetTexto = "Pedido localizado";
                    return;
                }

                // No order is created when an id was given, when xTipo is 1, or when there is no
                // tab; the message names the id or the tab, e.g. tab "C007" with xTipo 1 gives
                // "Comanda C007 não localizada."
                if (xIdPedido > 0 || xTipo == 1 || string.IsNullOrEmpty(xNroComanda))
                {
                    RetNumero = 1;
                    RetTexto = xIdPedido > 0 ? "O Pedido não foi localizado." : "Comanda " + xNroComanda + " não localizada.";
                    return;
                }
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
                // The return keeps a failed lookup from falling through to the insert below.
                return;
            }

            // Only a tab with no open order and xTipo other than 1 reaches this point. The object
            // becomes a new order with the user as seller and the given waiter percentage and
            // cover charge. Other properties left set by earlier calls on the same object are
            // saved with it.
            IdPedido = 0;
            NroComanda = xNroComanda;
            CodVendedor = xUsuario;
            PercGarcon = xPGarcon;
            VCouvert = xVCouvert;
            IndStatus = 0;
            Registro_Salvar();
            // Registro_Salvar has already set RetNumero and RetTexto; only a success message is
            // replaced.
            if (RetNumero == 0)
                RetTexto = "Pedido inserido com Sucesso";
        }

        /// <summary>
        /// Moves an order to another tab. When the destination tab has an open order the items are
        /// copied into it and the origin is cancelled; otherwise the order takes the new tab.
        /// IdPedido is the destination order afterwards.
        /// </summary>
        public void Registro_TransferirPedido(int xIdPedidoOrigem, string xComandaDestino)
        {
            RetNumero = 0;
            RetTexto = string.Empty;

            // The destination is normalised as tabs are stored, so "c7" finds an open order stored
            // as "C007".
            string xComanda = Registro_RetornaFormatadaComanda(xComandaDestino);
            // The number left after the prefix must pass Converte.Between against the configured
            // minimum and maximum; with a range of 1 to 500, "C600" is rejected with "Comanda
            // Inválida (1-500)".
            if (string.IsNullOrEmpty(xComanda)
                || !Converte.Between(Converte.ToUlong(clUtil.RemoverPrefixoComanda(xComanda, Configuracoes.CfgTerminal.CfgPrefixo)), Configuracoes.CfgTerminal.CfgComandaMin, Configuracoes.CfgTerminal.CfgComandaMax))
            {
                RetNumero = 1;
                RetTexto = string.Concat("Comanda Inválida (", Configuracoes.CfgTerminal.CfgComandaMin.ToString(), "-", Configuracoes.CfgTerminal.CfgComandaMax.ToString(), ")");
                return;
            }

            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                var origem = db.tbPedidoDados.Where(tb => tb.ped_idPedido == xIdPedidoOrigem).FirstOrDefault();
                if (origem == null)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }

                // The origin itself is excluded, so moving an order to the tab it already has
                // renames it instead of merging it into itself.
                var destino = db.tbPedidoDados.Where(tb => tb.ped_nroComanda == xComanda && tb.ped_idPedido != xIdPedidoOrigem && (tb.ped_indStatus == 0 || tb.ped_indStatus == 2)).FirstOrDefault();
                // When no open order uses the destination tab, the origin simply takes the tab and
                // keeps its id.
                if (destino == null)
                {
                    origem.ped_nroComanda = xComanda;
                    origem.sys_dUpdate = DateTime.Now;
                    db.SubmitChanges();
                    IdPedido = origem.ped_idPedido;
                    RetTexto = "Pedido transferido com Sucesso";
                    return;
                }

                // Merge path: the origin's items are copied into the destination order under the
                // origin's seller, using the same connection string.
                var itens = new PedidoItens { StringConexao = StringConexao };
                itens.Registro_Duplicar(xIdPedidoOrigem, destino.ped_idPedido, origem.ped_codVendedor);
                // When the copy fails, the method returns before the origin is changed, so the
                // origin stays open.
                if (itens.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = itens.RetTexto;
                    return;
                }

                // The origin is cancelled only after the items are copied; IdPedido then points to
                // the destination so the caller continues on the merged order.
                origem.ped_indStatus = (int)StatusComandaTp.Cancelado;
                origem.sys_dUpdate = DateTime.Now;
                db.SubmitChanges();
                IdPedido = destino.ped_idPedido;
                RetTexto = "Pedido transferido com Sucesso";
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
            }
        }

        /// <summary>
        /// True while the order is open (status 0 or 2) and holds an item that is not cancelled.
        /// </summary>
        public bool Registro_PedidoConsumoCatraca(int xIdPedido)
        {
            var db = new dbsaurusDataContext(StringConexao);
            // Both conditions must hold: an order with status 0 or 2, and at least one item whose
            // status is not 3. This runs outside any try, so a SqlException reaches the caller and
            // RetNumero and RetTexto are not changed.
            return db.tbPedidoDados.Any(tb => tb.ped_idPedido == xIdPedido && (tb.ped_indStatus == 0 || tb.ped_indStatus == 2))
                && db.tbPedidoItens.Any(tb => tb.ped_idPedido == xIdPedido && tb.ped_indStatus != 3);
        }

        /// <summary>
        /// xTipo 1 deletes open orders with no items older than xMinutos; xTipo 0 deletes finished or
        /// cancelled orders older than xMinutos, with their items, options, payments and log.
        /// </summary>
        public void Registro_LimpezaAutomatica(int xMinutos, int xTipo)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                // The cut-off is relative to local time: xMinutos 60 removes matching orders
                // inserted more than an hour ago.
                var xLimite = DateTime.Now.AddMinutes(-xMinutos);
                int xQtd;
                if (xTipo == 1)
                {
                    // ExecuteCommand sends xLimite as the {0} parameter and returns the number of
                    // rows deleted.
                    xQtd = db.ExecuteCommand("DELETE pd FROM tbPedidoDados pd WHERE pd.ped_indStatus = 0 AND pd.sys_dInsert < {0} "
                                           + "AND NOT EXISTS (SELECT 1 FROM tbPedidoItens pdi WHERE pdi.ped_idPedido = pd.ped_idPedido)", xLimite);
                }
                else
                {
                    // The header rows are deleted last because each earlier DELETE finds its rows
                    // through them with this subquery. Deleting the headers first would leave
                    // options, items, payments, log and deliveries behind.
                    const string xPedidos = "SELECT ped_idPedido FROM tbPedidoDados WHERE ped_indStatus NOT IN (0,2) AND sys_dInsert < {0}";
                    db.ExecuteCommand("DELETE FROM tbPedidoItensOpcoes WHERE ped_idItem IN (SELECT ped_idItem FROM tbPedidoItens WHERE ped_idPedido IN (" + xPedidos + "))", xLimite);
                    db.ExecuteCommand("DELETE FROM tbPedidoItens WHERE ped_idPedido IN (" + xPedidos + ")", xLimite);
                    db.ExecuteCommand("DELETE FROM tbPedidoPagamentos WHERE ped_idPedido IN (" + xPedidos + ")", xLimite);
                    db.ExecuteCommand("DELETE FROM tbPedidoLog WHERE ped_idPedido IN (" + xPedidos + ")", xLimite);
                    db.ExecuteCommand("DELETE FROM tbPedidoEntregas WHERE ped_idPedido IN (" + xPedidos + ")", xLimite);
                    // Only this count is reported, so the message counts orders removed, not
                    // dependent rows.
                    xQtd = db.ExecuteCommand("DELETE FROM tbPedidoDados WHERE ped_indStatus NOT IN (0,2) AND sys_dInsert < {0}", xLimite);
                }
                RetTexto = xQtd.ToString() + " pedido(s) removido(s)";
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
            }
        }

        /// <summary>
        /// The order, its items and its active payments as XML for another terminal to import.
        /// indStatus="1" marks an order that was already sent (status 4).
        /// </summary>
        public XElement Registro_RetXmlImportacao(int xIdPedido)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                var pd = db.tbPedidoDados.Where(tb => tb.ped_idPedido == xIdPedido).FirstOrDefault();
                if (pd == null)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                    return null;
                }

                // Null columns give empty elements, since XElement ignores null content.
                var xRet = new XElement("pedido",
                    new XAttribute("indStatus", pd.ped_indStatus == 4 ? "1" : "0"),
                    new XElement("ped_idPedido", pd.ped_idPedido),
                    new XElement("ped_nroComanda", pd.ped_nroComanda),
                    new XElement("ped_nroMesa", pd.ped_nroMesa),
                    new XElement("ped_nroClientes", pd.ped_nroClientes),
                    new XElement("ped_percGarcon", pd.ped_percGarcon),
                    new XElement("ped_vCouvert", pd.ped_vCouvert),
                    new XElement("ped_codVendedor", pd.ped_codVendedor),
                    new XElement("ped_docCliente", pd.ped_docCliente),
                    new XElement("ped_xNomeCliente", pd.ped_xNomeCliente),
                    new XElement("ped_tel", pd.ped_tel),
                    new XElement("ped_cep", pd.ped_cep),
                    new XElement("ped_xLgr", pd.ped_xLgr),
                    new XElement("ped_nro", pd.ped_nro),
                    new XElement("ped_xCpl", pd.ped_xCpl),
                    new XElement("ped_xBairro", pd.ped_xBairro),
                    new XElement("ped_cMun", pd.ped_cMun),
                    new XElement("ped_xMun", pd.ped_xMun),
                    new XElement("ped_uf", pd.ped_uf),
                    new XElement("ped_infAdic", pd.ped_infAdic),
                    new XElement("ped_referencia", pd.ped_referencia),
                    new XElement("ped_ie", pd.ped_ie),
                    new XElement("ped_indIEDest", pd.ped_indIEDest),
                    new XElement("sys_dInsert", pd.sys_dInsert));
                // An order already at status 4 is still exported, with indStatus="1" and a message
                // for the importer; its status is not changed here.
                if (pd.ped_indStatus == 4)
                    xRet.Add(new XAttribute("retTexto", "Pedido já Importado Anteriormente"));

                var xItens = new XElement("itens");
                // Items come from vwPedidoItens, which also carries the options text; items with
                // status 3 are skipped, and the rest are ordered by item id.
                foreach (var item in db.vwPedidoItens.Where(tb => tb.ped_idPedido == xIdPedido && tb.ped_indStatus != 3).OrderBy(tb => tb.ped_idItem))
                {
                    xItens.Add(new XElement("item",
                        new XElement("ped_idItem", item.ped_idItem),
                        new XElement("ped_idProduto", item.ped_idProduto),
                        new XElement("ped_codProduto", item.ped_codProduto),
                        new XElement("ped_descProduto", item.ped_descProduto),
                        new XElement("ped_codVendedor", item.ped_codVendedor),
                        new XElement("ped_uCom", item.ped_uCom),
                        new XElement("ped_vOrig", item.ped_vOrig),
                        new XElement("ped_vUnCom", item.ped_vUnCom),
                        new XElement("ped_qCom", item.ped_qCom),
                        new XElement("ped_vProd", item.ped_vProd),
                        new XElement("ped_infAdic", item.ped_infAdic),
                        new XElement("ped_descOpcoes", item.ped_descOpcoes)));
                }
                xRet.Add(xItens);

                var xPagamentos = new XElement("pagamentos");
                // Only payments with status 0 are exported.
                foreach (var pag in db.tbPedidoPagamentos.Where(tb => tb.ped_idPedido == xIdPedido && tb.ped_indStatus == 0))
                {
                    xPagamentos.Add(new XElement("pagamento",
                        new XElement("ped_idPag", pag.ped_idPag),
                        new XElement("ped_descPag", pag.ped_descPag),
                        new XElement("ped_xNome", pag.ped_xNome),
                        new XElement("ped_vPag", pag.ped_vPag)));
                }
                xRet.Add(xPagamentos);

                RetTexto = "Pedido gerado com sucesso";
                return xRet;
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
                return null;
            }
        }

        /// <summary>
        /// Order summaries (vwPedidoDados). xWhere starts with " AND", as the other classes take it.
        /// </summary>
        public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
        {
            return Registro_ConsultaSql("[vwPedidoDados]", xWhere, xOrderby, xTopRegistros);
        }

        /// <summary>
        /// Order rows with every column (tbPedidoDados).
        /// </summary>
        public DataTable Registro_ConsultaTable(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
        {
            return Registro_ConsultaSql("[tbPedidoDados]", xWhere, xOrderby, xTopRegistros);
        }

        /// <summary>
        /// Customers known from earlier orders (vwPedidoClientes); each filter is used when given.
        /// </summary>
        public DataTable Registro_ConsultaClientes(string xDoc, string xNome, string xEndereco, string xTelefone, string xOrderby, int xTopRegistros)
        {
            // Values go in as SqlParameters with LIKE wildcards: the document matches as a prefix,
            // and the other filters match anywhere in the column.
            var parametros = new System.Collections.Generic.List<SqlParameter>();
            string xWhere = string.Empty;
            if (!string.IsNullOrEmpty(xDoc)) { xWhere += " AND cli_doc LIKE @doc"; parametros.Add(new SqlParameter("@doc", xDoc + "%")); }
            if (!string.IsNullOrEmpty(xNome)) { xWhere += " AND cli_xnome LIKE @nome"; parametros.Add(new SqlParameter("@nome", "%" + xNome + "%")); }
            if (!string.IsNullOrEmpty(xEndereco)) { xWhere += " AND cli_endereco LIKE @endereco"; parametros.Add(new SqlParameter("@endereco", "%" + xEndereco + "%")); }
            if (!string.IsNullOrEmpty(xTelefone)) { xWhere += " AND cli_telefone LIKE @telefone"; parametros.Add(new SqlParameter("@telefone", "%" + xTelefone + "%")); }
            return Registro_ConsultaSql("[vwPedidoClientes]", xWhere, xOrderby, xTopRegistros, parametros.ToArray());
        }

        /// <summary>
        /// The orders of a customer found by document, name or phone, newest first.
        /// </summary>
        public DataTable Registro_ConsultaHistoricoCliente(string xDoc, string xNome, string xTelefone)
        {
            var parametros = new System.Collections.Generic.List<SqlParameter>();
            string xFiltro = string.Empty;
            // Filters are joined with OR, so an order matching any given value is returned;
            // document and phone must match exactly, while the name may match anywhere.
            if (!string.IsNullOrEmpty(xDoc)) { xFiltro += " OR ped_docCliente = @doc"; parametros.Add(new SqlParameter("@doc", xDoc)); }
            if (!string.IsNullOrEmpty(xNome)) { xFiltro += " OR ped_xNomeCliente LIKE @nome"; parametros.Add(new SqlParameter("@nome", "%" + xNome + "%")); }
            if (!string.IsNullOrEmpty(xTelefone)) { xFiltro += " OR ped_tel = @telefone"; parametros.Add(new SqlParameter("@telefone", xTelefone)); }
            // When no value is given, nothing is queried and null is returned with RetNumero 1.
            if (xFiltro.Length == 0)
            {
                RetNumero = 1;
                RetTexto = "Informe o Documento, Nome ou Telefone do Cliente.";
                return null;
            }
            // Substring(4) drops the first " OR ", and the result is wrapped as " AND (...)" for
            // Registro_ConsultaSql. A document and a phone give WHERE (ped_docCliente = @doc OR
            // ped_tel = @telefone), limited to the 100 highest ids.
            return Registro_ConsultaSql("[vwPedidoDadosCompleto]", " AND (" + xFiltro.Substring(4) + ")", "ped_idPedido DESC", 100, parametros.ToArray());
        }

        private DataTable Registro_ConsultaSql(string xTabela, string xWhere, string xOrderby, int xTopRegistros, params SqlParameter[] xParametros)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            // TOP is added only for a positive count; ("[vwPedidoDados]", " AND ped_indStatus =
            // 0", "ped_idPedido", 10) gives SELECT TOP 10 * FROM [vwPedidoDados] WHERE
            // ped_indStatus = 0 ORDER BY ped_idPedido.
            string xSql = " SELECT " + (xTopRegistros > 0 ? "TOP " + xTopRegistros.ToString() + " " : "") + " * FROM " + xTabela;
            // The filter must open with a three-letter connector such as AND, because Trim then
            // Substring(3) drops it. Any other opening loses its first three characters, and a
            // non-blank filter shorter than three characters throws before the query runs.
            if (!string.IsNullOrWhiteSpace(xWhere))
                xSql += " WHERE " + xWhere.Trim().Substring(3);
            if (!string.IsNullOrEmpty(xOrderby))
                xSql += " ORDER BY " + xOrderby;
            return Registro_ExecutarSql(xSql, xParametros);
        }

        protected DataTable Registro_ExecutarSql(string xSql, params SqlParameter[] xParametros)
        {
            try
            {
                // Uses a plain ADO.NET connection instead of the data context; the adapter opens
                // and closes the connection around Fill.
                using (var cn = new SqlConnection(StringConexao))
                using (var cmd = new SqlCommand(xSql, cn))
                {
                    // An empty array is valid here, as the report queries pass no parameters.
                    cmd.Parameters.AddRange(xParametros);
                    var tabela = new DataTable();
                    new SqlDataAdapter(cmd).Fill(tabela);
                    RetTexto = "Busca Efetuada com Sucesso";
                    return tabela;
                }
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
                return null;
            }
            catch (Exception er)
            {
                RetNumero = 1; RetTexto = er.Message;
                return null;
            }
        }

        /// <summary>
        /// Entry points for the terminals built on the parent's lookups; like the parent, it needs
        /// StringConexao set and reports through RetNumero and RetTexto.
        /// </summary>
        public class Funcoes : PedidoDados
        {
            /// <summary>
            /// The open order of a tab read on a microterminal; a tab with none gets a new order.
            /// Returns the order id, or 0 with RetTexto on failure.
            /// </summary>
            public int Registro_TrataComanda(string xUsuario, string xComanda, decimal xPGarcon, decimal xVCouvert)
            {
                // xTipo 0 makes a tab with no open order get a new one; the tab is matched as
                // given, without formatting.
                Registro_LocalizarPedido(0, xComanda, xUsuario, xPGarcon, xVCouvert, 0);
                if (RetNumero == 1)
                    return 0;
                // On success the lookup or insert message is replaced by the tab label.
                RetTexto = "Comanda " + xComanda;
                return IdPedido;
            }

            /// <summary>
            /// Prints the order's receipt on each printer of xCaminhoImpressora ("path|columns|type|copies;...").
            /// </summary>
            public bool Registro_ImprimirPedido(int xIdPedido, string xCaminhoImpressora, bool xCobrarCouvertGarcon, string xTpImpressao, out string xRetTexto, out int xRetNumero)
            {
                xRetTexto = string.Empty;
                xRetNumero = 0;
                // The layout is chosen once and reused for every printer.
                IImpressao impressao = ImpressaoHelper.GetImpressao(xTpImpressao);
                // Each configured printer gets a layout built for its own column count. A layout
                // failure stops the loop, so printers earlier in the list have already printed and
                // later ones are skipped.
                foreach (DBTerminal.ConfigImpressora imp in DBTerminal.RetornaConfigImpressora(xCaminhoImpressora))
                {
                    string xLayout = new clImpressao().Registro_RetornarLayoutImpressaoPedido(impressao, xIdPedido, imp.QtdColunas, xCobrarCouvertGarcon, out xRetTexto, out xRetNumero);
                    if (xRetNumero == 1)
                        return false;
                    TorleRix.Util.Impressao.ImprimirPorta(imp.TpImpressora, xLayout, imp.Caminho, imp.Vias);
                }
                xRetTexto = "Impressão realizada com Sucesso";
                return true;
            }

            /// <summary>
            /// Data of the manager reports: 0 sellers, 1 sales, 2 items, 3 waiter fee (31 by seller),
            /// 4 cover charge (41 by seller), 5 full log, 6 important log. xWhere uses the aliases pd
            /// (orders) and pdi (items), xWhereLog the alias pl (log).
            /// </summary>
            public DataTable Registro_RelatorioDados(int xTpRelatorio, string xWhere, string xWhereLog)
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                // Every order report joins orders to items with LEFT JOIN and starts with WHERE 1
                // = 1, so xWhere can be appended as " AND ..." clauses; orders without items still
                // appear, with null item columns.
                const string xFrom = " FROM tbPedidoDados pd LEFT JOIN tbPedidoItens pdi ON pdi.ped_idPedido = pd.ped_idPedido WHERE 1 = 1 ";
                const string xPedido = "pd.ped_idPedido, pd.ped_nroComanda, pd.ped_nroMesa, pd.ped_nroClientes, pd.ped_codVendedor, pd.ped_percGarcon, pd.ped_vCouvert";
                string xSql;
                switch (xTpRelatorio)
                {
                    case 0:
                        // Case 0 gives one row per status and item seller; COUNT DISTINCT counts
                        // each order once even though the join repeats it for each item.
                        xSql = "SELECT pd.ped_indStatus, pdi.ped_codVendedor, COUNT(DISTINCT pd.ped_idPedido) ped_qPedido, SUM(pdi.ped_qCom) ped_qItemPedido, SUM(pdi.ped_vProd) ped_tPedido"
                             + xFrom + xWhere + " GROUP BY pd.ped_indStatus, pdi.ped_codVendedor ORDER BY pd.ped_indStatus, pdi.ped_codVendedor";
                        break;
                    case 1:
                        // Case 1 gives one row per order with its item total, or 0 when it has no
                        // items. The window functions then repeat, on every row, the number of
                        // orders (QTD) and the sum of their totals (TotalGERAL) for that status
                        // and order seller.
                        xSql = "SELECT pd.ped_indStatus, pd.ped_codVendedor, pd.ped_idPedido, pd.ped_nroComanda, pd.ped_nroClientes, pd.ped_docCliente, pd.ped_xNomeCliente, "
                             + "ISNULL(SUM(pdi.ped_vProd), 0) ped_tPedido, "
                             + "COUNT(*) OVER (PARTITION BY pd.ped_indStatus, pd.ped_codVendedor) QTD, "
                             + "SUM(ISNULL(SUM(pdi.ped_vProd), 0)) OVER (PARTITION BY pd.ped_indStatus, pd.ped_codVendedor) TotalGERAL"
                             + xFrom + xWhere + " GROUP BY pd.ped_indStatus, pd.ped_codVendedor, pd.ped_idPedido, pd.ped_nroComanda, pd.ped_nroClientes, pd.ped_docCliente, pd.ped_xNomeCliente"
                             + " ORDER BY pd.ped_indStatus, pd.ped_codVendedor, pd.ped_idPedido";
                        break;
                    case 2:
                        // Case 2 covers items only and groups by product and unit price, so a
                        // product sold at two prices gives two rows, ordered by quantity sold.
                        xSql = "SELECT pdi.ped_codProduto, pdi.ped_descProduto, pdi.ped_uCom, pdi.ped_vUnCom, SUM(pdi.ped_qCom) ped_qProd, SUM(pdi.ped_vProd) ped_tProd"
                             + xFrom + " AND pdi.ped_idItem IS NOT NULL " + xWhere + " GROUP BY pdi.ped_codProduto, pdi.ped_descProduto, pdi.ped_uCom, pdi.ped_vUnCom ORDER BY ped_qProd DESC";
                        break;
                    case 3:
                        // Case 3 covers orders with a waiter percentage; the fee is item total ×
                        // percentage / 100, so items of 80.00 at 10 give 8.00.
                        xSql = "SELECT " + xPedido + ", SUM(pdi.ped_vProd) ped_tPedido, SUM(pdi.ped_vProd) * pd.ped_percGarcon / 100 ped_vGarc"
                             + xFrom + " AND pd.ped_percGarcon > 0 " + xWhere + " GROUP BY " + xPedido + " ORDER BY pd.ped_codVendedor, pd.ped_idPedido";
                        break;
                    case 31:
                        // Case 31 sums by seller and percentage and counts only items with status
                        // 0; a seller with two different percentages gets two rows.
                        xSql = "SELECT pd.ped_codVendedor, pd.ped_percGarcon, SUM(pdi.ped_vProd) ped_tPedido, SUM(pdi.ped_vProd) * pd.ped_percGarcon / 100 ped_vGarc"
                             + xFrom + " AND pd.ped_percGarcon > 0 AND pdi.ped_indStatus = 0 " + xWhere + " GROUP BY pd.ped_codVendedor, pd.ped_percGarcon ORDER BY pd.ped_codVendedor";
                        break;
                    case 4:
                        // Case 4 uses DISTINCT to collapse the join's item rows to one row per
                        // order. The cover total is cover × customers, with a missing customer
                        // count taken as 1, so 5.00 for 4 customers gives 20.00.
                        xSql = "SELECT DISTINCT " + xPedido + ", pd.ped_vCouvert * ISNULL(pd.ped_nroClientes, 1) ped_vTCouvert"
                             + xFrom + " AND pd.ped_vCouvert > 0 " + xWhere + " ORDER BY pd.ped_codVendedor, pd.ped_idPedido";
                        break;
                    case 41:
                        // Case 41 makes the same per-order rows in a subquery before summing by
                        // seller, so an order with many items counts its cover once.
                        xSql = "SELECT x.ped_codVendedor, SUM(x.ped_nroClientes) ped_nroClientes, SUM(x.ped_vCouvert) ped_vCouvert, SUM(x.ped_vTCouvert) ped_vTCouvert FROM ("
                             + "SELECT DISTINCT pd.ped_idPedido, pd.ped_codVendedor, ISNULL(pd.ped_nroClientes, 1) ped_nroClientes, pd.ped_vCouvert, pd.ped_vCouvert * ISNULL(pd.ped_nroClientes, 1) ped_vTCouvert"
                             + xFrom + " AND pd.ped_vCouvert > 0 " + xWhere + ") x GROUP BY x.ped_codVendedor ORDER BY x.ped_codVendedor";
                        break;
                    case 5:
                    case 6:
                        // Cases 5 and 6 read only the log, filtered by xWhereLog, and ignore
                        // xWhere; case 6 keeps entries with ped_indImportancia of 6 or more.
                        xSql = "SELECT pl.sys_dInsert, pl.ped_usuario, pl.ped_descLog FROM tbPedidoLog pl WHERE 1 = 1 "
                             + (xTpRelatorio == 6 ? " AND pl.ped_indImportancia >= 6 " : "") + xWhereLog + " ORDER BY pl.sys_dInsert";
                        break;
                    default:
                        // An unknown report type gives an empty table, with RetNumero left at 0.
                        return new DataTable();
                }
                // Runs without parameters, since xWhere and xWhereLog arrive as SQL text.
                return Registro_ExecutarSql(xSql);
            }
        }
    }
}
