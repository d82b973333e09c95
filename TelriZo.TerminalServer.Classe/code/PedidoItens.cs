/*
 * Holds one order item's values as properties, and reads, writes and queries order items in SQL
 * Server through LINQ to SQL procedures and views and through SQL text run by Conexao. Most
 * methods first set the inherited RetNumero/RetTexto to 0 and empty, then set RetNumero to 1 with
 * a message on failure, so callers must check RetNumero after each call. Save and delete share one
 * private routine. On a save, that routine first checks the order's running total against a
 * consumption cap or the payments made, then passes every property to the item procedure and
 * stores the returned id in IdItem. The lookups copy a found row into the backing fields, and the
 * nested Funcoes class turns a typed or scanned product code into these properties and saves them.
 */
using static TelriZo.TerminalServer.Classe.code.Configuracoes;
using TelriZo.TerminalServer.Classe.linq;
using TorleRix.Util;

using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using TelriZo.TerminalServer.Classe;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// RetNumero, RetTexto and StringConexao come from clPropriedades. In this class RetNumero 0
    /// means success and 1 means failure, and RetTexto carries either the message or the
    /// procedure's text.
    /// </summary>
    public class PedidoItens : clPropriedades
    {

        /// <summary>
        /// Each setter below passes the incoming value through Converte with a length or
        /// decimal-place argument. The lookup methods assign the backing fields directly, so values
        /// read from the database skip those setters.
        /// </summary>
        private int iditem;
        public int IdItem
        {
            get { return iditem; }
            set { iditem = Converte.CInt(value); }
        }

        private int idpedido;
        public int IdPedido
        {
            get { return idpedido; }
            set { idpedido = Converte.CInt(value); }
        }

        private string codvendedor;
        public String CodVendedor
        {
            get { return codvendedor; }
            set { codvendedor = Converte.CString(value, 30); }
        }

        private string codproduto;
        public String CodProduto
        {
            get { return codproduto; }
            set { codproduto = Converte.CString(value, 30); }
        }

        /// <summary>
        /// When the stored unit is null or empty, the getter reports "UN". The save procedure
        /// therefore always receives a unit, even for items created without one.
        /// </summary>
        private string ucom;
        public String uCom
        {
            get { if (string.IsNullOrEmpty(ucom)) return "UN"; else return ucom; }
            set { ucom = Converte.CString(value, 30); }
        }

        /// <summary>
        /// Prices and totals use the terminal's CfgCasasValor decimal places. Quantity is fixed at
        /// four places, whatever CfgCasasQtde says.
        /// </summary>
        private decimal vuncom;
        public decimal VunCom
        {
            get { return vuncom; }
            set { vuncom = Converte.ToDecimal(value, CfgTerminal.CfgCasasValor); }
        }

        private decimal qcom;
        public decimal Qcom
        {
            get { return qcom; }
            set { qcom = Converte.ToDecimal(value, 4); }
        }

        private decimal vorig;
        public decimal Vorig
        {
            get { return vorig; }
            set { vorig = Converte.ToDecimal(value, CfgTerminal.CfgCasasValor); }
        }

        private decimal vprod;
        public decimal Vprod
        {
            get { return vprod; }
            set { vprod = Converte.ToDecimal(value, CfgTerminal.CfgCasasValor); }
        }

        private string infadic;
        public String InfAdic
        {
            get { return infadic; }
            set { infadic = Converte.CString(value, 250); }
        }

        private string descproduto;
        public String DescProduto
        {
            get { return descproduto; }
            set { descproduto = Converte.CString(value, 120); }
        }

        private string desccategoria;
        public String DescCategoria
        {
            get { return desccategoria; }
            set { desccategoria = Converte.CString(value, 30); }
        }

        private string descsubcategoria;
        public String DescSubCategoria
        {
            get { return descsubcategoria; }
            set { descsubcategoria = Converte.CString(value, 30); }
        }

        /// <summary>
        /// IdProduto has no conversion. Only Registro_TrataProduto fills it, and the lookup methods
        /// leave it as it was.
        /// </summary>
        public int IdProduto { get; set; }

        private string descsetor;
        public String DescSetor
        {
            get { return descsetor; }
            set { descsetor = Converte.CString(value, 2000); }
        }

        private int? indproc;
        public int? IndProc
        {
            get { return indproc; }
            set { indproc = Converte.CInt(value); }
        }

        private int? indstatus;
        public int? IndStatus
        {
            get { return indstatus; }
            set { indstatus = Converte.CInt(value); }
        }

        private string marketcnpj;
        public string MarketCNPJ
        {
            get { return marketcnpj; }
            set { marketcnpj = Converte.CString(value, 20); }
        }

        private int? markettp;
        public int? MarketTp
        {
            get { return markettp; }
            set { markettp = Converte.CInt(value); }
        }

        private string marketloja;
        public string MarketLoja
        {
            get { return marketloja; }
            set { marketloja = Converte.CString(value, 120); }
        }

        private string marketreferenciaid;
        public string MarketReferenciaId
        {
            get { return marketreferenciaid; }
            set { marketreferenciaid = Converte.CString(value, 250); }
        }

        /// <summary>
        /// Localizacao is passed to the save procedure as is. It is filled only from the product's
        /// pro_descLocal column when that column exists, otherwise it is set to empty.
        /// </summary>
        public string Localizacao { get; set; }

        /* ------------------------------------------------------------------------- */
        /* ------------------------------------------------------------------------- */

        #region "Rotinas MSSQL"
        /* ------------------------------------------------------------------------- */
        /* Método : Registro_Procedure
        /* ------------------------------------------------------------------------- */
        private void Registro_Procedure(char? xTipo)
        {
            // Shared by Registro_Salvar ('S') and Registro_Deletar ('D'). The consumption check
            // below runs only for 'S', and the stored procedure call runs for both types.
            RetNumero = 0;
            RetTexto = String.Empty;
            // A new data context is built per call from the inherited connection string, so no
            // tracked entities carry over between calls.
            var db = new dbsaurusDataContext(StringConexao.ToString());

            // The limit check compares the order's active items (ped_indStatus 0) plus this item's
            // Vprod against a ceiling. In Consumo mode the ceiling is ValorMaximoConsumo, and in
            // other modes it is the order's active payments.
            if (xTipo == 'S')
            {
                try
                {
                    // VALIDA CONSTROLE DE CONSUMO DO CHECKIN X COMANDA
                    if (CfgTerminal.ModeloTerminal == Models.TerminalEnuns.TpModeloTerminal.Consumo)
                    {
                        // A zero ValorMaximoConsumo turns the Consumo check off, and the item is
                        // saved without any limit.
                        if (CfgTerminal.ValorMaximoConsumo != 0)
                        {
                            List<vwPedidoItens> lvwPedidoItens;
                            decimal _vProdutos = 0.0m;
                            // The total counts only items with ped_indStatus 0 in the view. An
                            // empty list leaves _vProdutos at 0, so the first item of an order is
                            // compared against the full cap.
                            lvwPedidoItens = db.vwPedidoItens.Where(z => z.ped_idPedido == this.IdPedido && z.ped_indStatus == 0).ToList();

                            if (lvwPedidoItens != null && lvwPedidoItens.Count() > 0)
                                _vProdutos = Converte.ToDecimal(lvwPedidoItens.Sum(x => x.ped_vProd));

                            // When the total already reaches the cap, nothing more is accepted.
                            // The message shows zero as the available amount.
                            if (_vProdutos >= CfgTerminal.ValorMaximoConsumo)
                            {
                                RetNumero = 1;
                                RetTexto = String.Format("Valor de consumo excedido.\n Valor Disponivel R${0:f2}", 0);
                                return;
                            }
                            else if (_vProdutos + this.Vprod > CfgTerminal.ValorMaximoConsumo)
                            {
                                // Example: cap 100.00, current items 80.00, new item 30.00 gives
                                // 110.00, which is over 100.00. The save stops and reports R$20.00
                                // available. A new item of exactly 20.00 gives 100.00, which is
                                // not greater than the cap, so it passes.
                                RetNumero = 1;
                                RetTexto = String.Format("Valor de consumo excedido. Valor Disponivel R${0:f2}", (CfgTerminal.ValorMaximoConsumo - _vProdutos));
                                return;
                            }
                        }

                    }
                    else
                    {
                        List<tbPedidoPagamentos> ltbPedidoPagamentos;
                        decimal _vPagamento = 0.0m;
                        // Outside Consumo mode the ceiling is the sum of ped_vPag over the order's
                        // payments with ped_indStatus 0. An order with no such payment cannot
                        // receive items.
                        ltbPedidoPagamentos = db.tbPedidoPagamentos.Where(z => z.ped_idPedido == this.IdPedido && z.ped_indStatus == 0).ToList();
                        if (ltbPedidoPagamentos == null || ltbPedidoPagamentos.Count() == 0)
                        {
                            RetNumero = 1;
                            RetTexto = String.Format("Pagamento não encontrado.\n  Valor Disponivel R${0:f2}", 0);
                            return;
                        }
                        else
                            _vPagamento = ltbPedidoPagamentos.Sum(z => z.ped_vPag);

                        List<vwPedidoItens> lvwPedidoItens;
                        decimal _vProdutos = 0.0m;
                        lvwPedidoItens = db.vwPedidoItens.Where(z => z.ped_idPedido == this.IdPedido && z.ped_indStatus == 0).ToList();

                        if (lvwPedidoItens != null && lvwPedidoItens.Count() > 0)
                            _vProdutos = Converte.ToDecimal(lvwPedidoItens.Sum(x => x.ped_vProd));

                        // Same two-step rule as the Consumo branch, with the paid amount as the
                        // ceiling. Example: paid 50.00, items 45.00, new 10.00 is rejected with
                        // R$5.00 available.
                        if (_vProdutos >= _vPagamento)
                        {
                            RetNumero = 1;
                            RetTexto = String.Format("Valor de consumo excedido. Valor Disponivel R${0:f2}", 0);
                            return;
                        }
                        else if (_vProdutos + this.Vprod > _vPagamento)
                        {
                            RetNumero = 1;
                            RetTexto = String.Format("Valor de consumo excedido. Valor Disponivel R${0:f2}", (_vPagamento - _vProdutos));
                            return;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any error during the check is only logged to the day log. Execution then
                    // falls through, and the item is saved without the limit being applied.
                    Log.SalvarLogDia("-Terminal", "Erro ao verificar o valor máximo de consumo, Detalhes " + ex.Message);
                }
            }

            try
            {
                String _RetTexto = string.Empty;
                Int32? _RetNumero = null;

                // Every property is sent in this order, and the order must match the procedure's
                // parameter list. _RetTexto and _RetNumero come back as output parameters.
                db.sp_tbPedidoItens(
                    xTipo,
                    this.IdItem,
                    this.IdProduto,
                    this.IdPedido,
                    this.CodVendedor,
                    this.CodProduto,
                    this.uCom,
                    this.VunCom,
                    this.Qcom,
                    this.Vorig,
                    this.Vprod,
                    this.InfAdic,
                    this.DescProduto,
                    this.DescCategoria,
                    this.DescSubCategoria,
                    this.DescSetor,
                    this.IndProc,
                    this.IndStatus,
                    this.Localizacao,
                    this.MarketCNPJ,
                    this.MarketTp,
                    this.MarketLoja,
                    this.MarketReferenciaId,
                    ref _RetTexto,
                    ref _RetNumero);

                RetTexto = _RetTexto;
                // The procedure's numeric output is the item id. Zero is treated as failure, and
                // RetTexto then carries the procedure's message.
                if (_RetNumero == 0)
                    RetNumero = 1;

                // After a save IdItem holds the id the procedure returned.
                // Funcoes.Registro_TrataProduto relies on this, because it reads IdItem after
                // Registro_Salvar to build its receipt line.
                this.IdItem = Converte.CInt(_RetNumero);
            }
            catch (SqlException sql_ex)
            {
                // Database errors are mapped to a message through ErrosXml using the SQL error
                // number. Only SqlException is caught here, so other exceptions reach the caller.
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
            }
        }

        /* ------------------------------------------------------------------------- */
        /* Método : TransferirItem
        /* ------------------------------------------------------------------------- */
        public void Registro_TransferirItem(Int32 xIdItemOrigem, Decimal xQtde, String xComandaDestino)
        {
            // Moves a quantity of one item to another comanda through sp_tbPedidoItensDesvincular.
            // The destination must fall inside the terminal's comanda number range.
            RetNumero = 0;
            RetTexto = String.Empty;

            //FORMATA COMANDA RECEBIDA
            String _ComandaFormatada = PedidoDados.Registro_RetornaFormatadaComanda(xComandaDestino);

            // The formatted comanda has its prefix removed and is converted to ulong, then checked
            // against CfgComandaMin..CfgComandaMax. An empty formatted value skips the check. Any
            // exception while parsing is swallowed, and the transfer goes ahead.
            try
            {
                //REMOVE O PREFIXO E CONVERTE PARA ULONG
                if (!String.IsNullOrEmpty(_ComandaFormatada) &&
                    !Converte.Between(Converte.ToUlong(clUtil.RemoverPrefixoComanda(_ComandaFormatada, CfgTerminal.CfgPrefixo)), CfgTerminal.CfgComandaMin, CfgTerminal.CfgComandaMax))
                {
                    RetNumero = 1;
                    RetTexto = String.Concat("Comanda Inválida (", CfgTerminal.CfgComandaMin.ToString(), "-", CfgTerminal.CfgComandaMax.ToString(), ")");
                    return;
                }
            }
            catch { }

            // The second procedure argument is passed as null. The source item is identified only
            // by xIdItemOrigem and the quantity xQtde.
            var db = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                String _RetTexto = string.Empty;
                Int32? _RetNumero = null;

                db.sp_tbPedidoItensDesvincular(
                    xComandaDestino,
                    null,
                    xIdItemOrigem,
                    xQtde,
                    ref _RetTexto,
                    ref _RetNumero);
                RetTexto = _RetTexto;
                if (_RetNumero == 0)
                    RetNumero = 1;

                // IdPedido receives the procedure's numeric output, and 0 means failure. The
                // caller reads IdPedido afterwards to find the order the item ended up in.
                this.IdPedido = Converte.CInt(_RetNumero);
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
            }
        }

        /* ------------------------------------------------------------------------- */
        /* Método : Duplicar
        /* ------------------------------------------------------------------------- */
        public void Registro_Duplicar(Int32 xIdPedidoOrigem, Int32 xIdPedidoDestino, String xCodVendedor)
        {
            // Copies the items of order xIdPedidoOrigem into order xIdPedidoDestino under
            // xCodVendedor. Note that the procedure takes the destination first and the origin
            // second.
            RetNumero = 0;
            RetTexto = String.Empty;

            var db = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                String _RetTexto = string.Empty;
                Int32? _RetNumero = null;

                db.sp_tbPedidoItensDuplicar(
                    xIdPedidoDestino,
                    xIdPedidoOrigem,
                    xCodVendedor,
                    ref _RetTexto,
                    ref _RetNumero);

                RetTexto = _RetTexto;
                if (_RetNumero == 0)
                    RetNumero = 1;

                // As with the transfer, the numeric output lands in IdPedido, and zero sets
                // RetNumero to 1.
                this.IdPedido = Converte.CInt(_RetNumero);
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
            }
        }


        /* ------------------------------------------------------------------------- */
        /* Método : Salvar
        /* ------------------------------------------------------------------------- */
        public void Registro_Salvar()
        {
            // Goes through Registro_Procedure, so the save is blocked whenever the consumption or
            // payment ceiling would be passed.
            Registro_Procedure('S');
        }

        /* ------------------------------------------------------------------------- */
        /* Método : Deletar
        /* ------------------------------------------------------------------------- */
        public void Registro_Deletar()
        {
            // A delete skips the ceiling check entirely and sends all current properties to the
            // procedure with type 'D'. Set IdItem before calling.
            Registro_Procedure('D');
        }

        /* ------------------------------------------------------------------------- */
        /* Método : Localizar
        /* ------------------------------------------------------------------------- */
        public void Registro_LocalizarUltimoProdutoCep(Int32 xIdPedidoAtual, String xDoc, String xTel, String xCEP, String xBairro)
        {
            // Finds the most recent earlier sale of this product (the codproduto field must
            // already be set) to an order with the given CEP. It excludes the current order. xDoc
            // and xTel are accepted but do not take part in the query.
            RetNumero = 0;
            RetTexto = String.Empty;

            // Matches active items (ped_indStatus 0) in orders whose status is not 3. Rows are
            // ordered by the order's sys_dInsert, newest first, and FirstOrDefault keeps only the
            // latest.
            var db = new dbsaurusDataContext(this.StringConexao);
            try
            {
                tbPedidoItens ltbPedidoItens = null;

                //ORDENA PELO OS MAIORES NUMEROS (MAIORES HORAS INSERÇÃO OS - 23:59 ATÉ 00:00)
                ltbPedidoItens = (from tb in db.tbPedidoItens
                                  join tp in db.tbPedidoDados on tb.ped_idPedido equals tp.ped_idPedido
                                  where tb.ped_codProduto.Equals(codproduto)
                                     && tp.ped_cep.Equals(xCEP)
                                     && tp.ped_xBairro.Equals(xBairro)
                                     && tb.ped_indStatus == 0
                                     && tp.ped_indStatus != 3
                                     && tb.ped_idPedido != xIdPedidoAtual
                                  orderby tp.sys_dInsert descending

                                  select tb)
                                  .FirstOrDefault();

                //REBUSCA SEM O BAIRRO - NOVOS PEDIDOS ABERTOS COM BAIRRO DIFERENTE
                if (ltbPedidoItens == null)
                {
                    // The second pass drops the neighbourhood filter and keeps CEP and product. A
                    // match in a different bairro is found only when the stricter first query
                    // returned nothing.
                    ltbPedidoItens = (from tb in db.tbPedidoItens
                                      join tp in db.tbPedidoDados on tb.ped_idPedido equals tp.ped_idPedido
                                      where tb.ped_codProduto.Equals(codproduto)
                                         && tp.ped_cep.Equals(xCEP)
                                         && tb.ped_indStatus == 0
                                         && tp.ped_indStatus != 3
                                         && tb.ped_idPedido != xIdPedidoAtual
                                      orderby tp.sys_dInsert descending

                                      select tb)
                                      .FirstOrDefault();
                }

                // With no match in either pass, RetNumero is 1 and the object's fields are left
                // untouched.
                if (ltbPedidoItens == null)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }


                // The row is copied into the backing fields, so string lengths and decimal places
                // are not re-applied. IdProduto, Localizacao and the Market fields keep whatever
                // they held before.
                this.iditem = ltbPedidoItens.ped_idItem;
                this.idpedido = Converte.CInt(ltbPedidoItens.ped_idPedido);
                this.codvendedor = ltbPedidoItens.ped_codVendedor;
                this.codproduto = ltbPedidoItens.ped_codProduto;
                this.ucom = ltbPedidoItens.ped_uCom;
                this.vuncom = ltbPedidoItens.ped_vUnCom;
                this.qcom = ltbPedidoItens.ped_qCom;
                this.vorig = ltbPedidoItens.ped_vOrig;
                this.vprod = ltbPedidoItens.ped_vProd;
                this.infadic = ltbPedidoItens.ped_infAdic;
                this.descproduto = ltbPedidoItens.ped_descProduto;
                this.desccategoria = ltbPedidoItens.ped_descCategoria;
                this.descsubcategoria = ltbPedidoItens.ped_descSubCategoria;
                this.descsetor = ltbPedidoItens.ped_descSetor;
                this.indstatus = ltbPedidoItens.ped_indStatus;
                this.indproc = ltbPedidoItens.ped_indProc;
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
            }
        }



        /* ------------------------------------------------------------------------- */
        /* Método : Localizar
        /* ------------------------------------------------------------------------- */
        public void Registro_LocalizarProdutoPedido()
        {
            // Looks up the latest item of the current codproduto inside the current idpedido,
            // skipping items with ped_indStatus 3. Both fields must be set before the call.
            RetNumero = 0;
            RetTexto = String.Empty;

            var db = new dbsaurusDataContext(this.StringConexao);
            try
            {
                tbPedidoItens ltbPedidoItens = null;

                ltbPedidoItens = (from tb in db.tbPedidoItens
                                  where tb.ped_codProduto.Equals(codproduto)
                                     && tb.ped_idPedido == idpedido
                                     && tb.ped_indStatus != 3
                                  orderby tb.sys_dInsert descending

                                  select tb)
                                  .FirstOrDefault();

                if (ltbPedidoItens == null)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }


                // Same field copy as the CEP lookup. After this call idpedido and codproduto hold
                // the values stored in the found row.
                this.iditem = ltbPedidoItens.ped_idItem;
                this.idpedido = Converte.CInt(ltbPedidoItens.ped_idPedido);
                this.codvendedor = ltbPedidoItens.ped_codVendedor;
                this.codproduto = ltbPedidoItens.ped_codProduto;
                this.ucom = ltbPedidoItens.ped_uCom;
                this.vuncom = ltbPedidoItens.ped_vUnCom;
                this.qcom = ltbPedidoItens.ped_qCom;
                this.vorig = ltbPedidoItens.ped_vOrig;
                this.vprod = ltbPedidoItens.ped_vProd;
                this.infadic = ltbPedidoItens.ped_infAdic;
                this.descproduto = ltbPedidoItens.ped_descProduto;
                this.desccategoria = ltbPedidoItens.ped_descCategoria;
                this.descsubcategoria = ltbPedidoItens.ped_descSubCategoria;
                this.descsetor = ltbPedidoItens.ped_descSetor;
                this.indstatus = ltbPedidoItens.ped_indStatus;
                this.indproc = ltbPedidoItens.ped_indProc;
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
            }

        }

        /* ------------------------------------------------------------------------- */
        /* Método : Localizar
        /* ------------------------------------------------------------------------- */
        public void Registro_LocalizarID()
        {
            // Loads the item whose ped_idItem equals IdItem, with no status filter, so cancelled
            // or finished items are found too.
            RetNumero = 0;
            RetTexto = String.Empty;

            var db = new dbsaurusDataContext(this.StringConexao);
            try
            {
                tbPedidoItens ltbPedidoItens = null;

                ltbPedidoItens = (from tb in db.tbPedidoItens
                                  where tb.ped_idItem == IdItem

                                  select tb)
                                  .FirstOrDefault();

                if (ltbPedidoItens == null)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }


                // Copying directly into the fields keeps IdItem as it was. The other fields are
                // overwritten, and fields not listed keep their old values.
                this.iditem = ltbPedidoItens.ped_idItem;
                this.idpedido = Converte.CInt(ltbPedidoItens.ped_idPedido);
                this.codvendedor = ltbPedidoItens.ped_codVendedor;
                this.codproduto = ltbPedidoItens.ped_codProduto;
                this.ucom = ltbPedidoItens.ped_uCom;
                this.vuncom = ltbPedidoItens.ped_vUnCom;
                this.qcom = ltbPedidoItens.ped_qCom;
                this.vorig = ltbPedidoItens.ped_vOrig;
                this.vprod = ltbPedidoItens.ped_vProd;
                this.infadic = ltbPedidoItens.ped_infAdic;
                this.descproduto = ltbPedidoItens.ped_descProduto;
                this.desccategoria = ltbPedidoItens.ped_descCategoria;
                this.descsubcategoria = ltbPedidoItens.ped_descSubCategoria;
                this.descsetor = ltbPedidoItens.ped_descSetor;
                this.indstatus = ltbPedidoItens.ped_indStatus;
                this.indproc = ltbPedidoItens.ped_indProc;
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
            }

        }

        /// <summary>
        /// Runs the caller's SQL as given, against the client database
        /// (CfgTerminal.StringConexaoCliente) rather than the inherited connection string. It
        /// returns the rows, or null with RetNumero 1.
        /// </summary>
        public DataTable Registro_ConsultaPromocoesVigentes(String xSql)
        {
            RetNumero = 0;
            RetTexto = String.Empty;
            Conexao db = new TorleRix.Util.Conexao();
            try
            {
                db.StringConexao = CfgTerminal.StringConexaoCliente;
                // The connection is opened here and closed in the finally block, so it is released
                // on success, on an early return and on exceptions.
                db.AbreConexao(0);

                var dt = db.MDataTable(xSql);

                // Conexao reports query failures through its own RetNumero instead of throwing.
                // That flag is copied up so callers see a single error convention.
                if (db.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = db.RetTexto;
                    return null;
                }

                RetTexto = "Busca Efetuada com Sucesso";
                return dt;
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
                return null;
            }
            finally
            {
                db.FecharConexao();
            }
        }


        /* ------------------------------------------------------------------------- */
        /* Método : Consulta
        /* ------------------------------------------------------------------------- */
        public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
        {
            // Builds "SELECT [TOP n] * FROM [tbPedidoItens] [WHERE ...] [ORDER BY ...]". A TOP
            // clause is added only when xTopRegistros is positive.
            RetNumero = 0;
            RetTexto = String.Empty;
            Conexao db = new TorleRix.Util.Conexao();
            try
            {
                db.StringConexao = this.StringConexao;
                db.AbreConexao(0);

                string _Sel = string.Empty;
                _Sel = " SELECT ";
                if (xTopRegistros > 0)
                {
                    _Sel += "TOP " + xTopRegistros.ToString() + " ";
                }
                _Sel += " * FROM [tbPedidoItens] ";

                // The first four characters of xWhere are dropped, so callers pass a clause that
                // begins with a connector. Example: " AND ped_idPedido = 5" becomes " WHERE
                // ped_idPedido = 5". A clause without such a prefix loses its own first
                // characters.
                if (xWhere.Length > 0)
                    xWhere = " WHERE " + xWhere.Substring(4);

                _Sel += xWhere;

                if (xOrderby.Length > 0)
                    _Sel += " ORDER BY " + xOrderby;

                // The finished text goes straight to MDataTable. xWhere and xOrderby are inserted
                // verbatim, so callers must supply valid SQL fragments.
                var dt = db.MDataTable(_Sel);

                if (db.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = db.RetTexto;
                    return null;
                }

                RetTexto = "Busca Efetuada com Sucesso";
                return dt;
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
                return null;
            }
            finally
            {
                db.FecharConexao();
            }
        }

        /// <summary>
        /// Reads from vwPedidoItens. With a non-empty Group it returns one aggregated row per group
        /// instead of the raw rows.
        /// </summary>
        public DataTable Registro_ConsultaView(string xWhere = "", string xOrderby = "", int xTopRegistros = 0, String Group = "")
        {
            RetNumero = 0;
            RetTexto = String.Empty;
            Conexao db = new TorleRix.Util.Conexao();
            try
            {
                db.StringConexao = this.StringConexao;
                db.AbreConexao(0);

                string _Sel = string.Empty;
                _Sel = " SELECT ";
                if (xTopRegistros > 0)
                {
                    _Sel += "TOP " + xTopRegistros.ToString() + " ";
                }
                if (Group.Length > 0)//QUANDO TEM AGRUPAMENTO
                {
                    // In grouped mode ped_idItem holds the count of items and ped_qCom/ped_vProd
                    // hold sums. Every other selected column must appear in the Group list, or SQL
                    // Server rejects the query.
                    _Sel += " count(ped_idItem) ped_idItem, ped_idPedido,ped_codProduto, ped_codVendedor, ped_uCom, ped_vOrig,ped_vUnCom, sum(ped_qCom) ped_qCom, sum(ped_vProd) ped_vProd, ped_localizacao, ped_descProduto,ped_descSetor,ped_descOpcoes,ped_infAdic FROM [vwPedidoItens] ";
                }
                else
                {
                    _Sel += " * FROM [vwPedidoItens] ";
                }
                // Same four-character trim as Registro_Consulta. The clause is added before GROUP
                // BY so that it filters rows prior to aggregation.
                if (xWhere.Length > 0)
                    xWhere = " WHERE " + xWhere.Substring(4);

                _Sel += xWhere;

                // Clause order here is WHERE, then GROUP BY, then ORDER BY. In grouped mode
                // xOrderby may only name grouped or aggregated columns.
                if (Group.Length > 0)//QUANDO TEM AGRUPAMENTO
                    _Sel += " GROUP BY " + Group;

                if (xOrderby.Length > 0)
                    _Sel += " ORDER BY " + xOrderby;

                var dt = db.MDataTable(_Sel);

                if (db.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = db.RetTexto;
                    return null;
                }

                RetTexto = "Busca Efetuada com Sucesso";
                return dt;
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
                return null;
            }
            finally
            {
                db.FecharConexao();
            }
        }
        /* ------------------------------------------------------------------------- */
        /* Método : Consulta
        /* ------------------------------------------------------------------------- */
        public List<vwPedidoItens> Registro_ConsultaView(Func<vwPedidoItens, bool> where, Func<vwPedidoItens, object> orderby, int topRegistros = 0)
        {
            // The delegates are Func rather than Expression, so Where, OrderBy and Take run in
            // memory over the view's rows after they are read.
            RetNumero = 0;
            RetTexto = String.Empty;
            var db = new dbsaurusDataContext(this.StringConexao);
            try
            {
                // Take applies after sorting, so topRegistros returns the first n rows in the
                // orderby key's ascending order. A value of 0 or less returns everything.
                if (topRegistros > 0)
                    return db.vwPedidoItens.Where(where).OrderBy(orderby).Take(topRegistros).ToList();
                return db.vwPedidoItens.Where(where).OrderBy(orderby).ToList();
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
                return null;
            }
        }

        /* ------------------------------------------------------------------------- */
        /* Método : Consulta
        /* ------------------------------------------------------------------------- */
        public List<vwPedidoItens> Registro_ConsultaViewGroup(Func<vwPedidoItens, bool> where)
        {
            // Groups the filtered view rows in memory by order, product, unit, prices,
            // description, sector, options, extra info and location. The grouping produces one
            // summary row per distinct combination.
            RetNumero = 0;
            RetTexto = String.Empty;
            var db = new dbsaurusDataContext(this.StringConexao);
            try
            {
                // Each summary row reuses ped_idItem to hold the number of grouped rows that have
                // an id. Vendor codes are joined with ", ", and quantity and total are summed.
                // Example: two rows of one product with quantities 1 and 2 from vendors V1 and V2
                // give ped_idItem 2, ped_qCom 3 and ped_codVendedor "V1, V2".
                var data = db.vwPedidoItens.Where(where).ToList().GroupBy(n => new
                {
                    n.ped_idPedido,
                    n.ped_codProduto,
                    n.ped_uCom,
                    n.ped_vOrig,
                    n.ped_vUnCom,
                    n.ped_descProduto,
                    n.ped_descSetor,
                    n.ped_descOpcoes,
                    n.ped_infAdic,
                    n.ped_localizacao
                }).Select(g => new vwPedidoItens
                {
                    ped_idItem = g.Count(s => s.ped_idItem.HasValue),
                    ped_idPedido = g.Key.ped_idPedido,
                    ped_codProduto = g.Key.ped_codProduto,
                    ped_codVendedor = string.Join(", ", g.Select(x => x.ped_codVendedor)),
                    ped_uCom = g.Key.ped_uCom,
                    ped_vOrig = g.Key.ped_vOrig,
                    ped_vUnCom = g.Key.ped_vUnCom,
                    ped_qCom = g.Sum(s => s.ped_qCom),
                    ped_vProd = g.Sum(s => s.ped_vProd),
                    ped_localizacao = g.Key.ped_localizacao,
                    ped_descProduto = g.Key.ped_descProduto,
                    ped_descSetor = g.Key.ped_descSetor,
                    ped_descOpcoes = g.Key.ped_descOpcoes,
                    ped_infAdic = g.Key.ped_infAdic
                }).ToList();
                // Items that differ in any key field, such as a different ped_infAdic, stay in
                // separate summary rows.
                return data;
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
                return null;
            }
        }


        /// <summary>
        /// Sends a status, process indicator and optional quantity change for one item to
        /// sp_evPedidoItensStatus. Null arguments are passed through as NULL.
        /// </summary>
        public void Registro_Status(int xIdItem, int? xIndStatus, int? xIndProc, int? xIdPedido, int? xPermCancelamentoItem, decimal? xQCom)
        {
            RetNumero = 0;
            RetTexto = String.Empty;

            var db = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                String _RetTexto = string.Empty;
                Int32? _RetNumero = null;

                db.sp_evPedidoItensStatus(
                    xIdItem,
                    xIndStatus,
                    xIndProc,
                    xIdPedido,
                    xPermCancelamentoItem,
                    xQCom,
                    ref _RetTexto,
                    ref _RetNumero);

                RetTexto = _RetTexto;
                if (_RetNumero == 0)
                    RetNumero = 1;

                // IdItem takes the procedure's numeric output, and zero marks failure through
                // RetNumero.
                this.IdItem = Converte.ToInt(_RetNumero);
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
            }
        }



        /// <summary>
        /// Asks the database to advance item statuses automatically based on elapsed minutes.
        /// xAguardarPedido is sent as 1 or 0.
        /// </summary>
        public void Registro_StatusAutomatico(int xMinutos, bool xAguardarPedido)
        {
            RetNumero = 0;
            RetTexto = String.Empty;

            var db = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                String _RetTexto = string.Empty;
                Int32? _RetNumero = null;

                // A negative xMinutos leaves the procedure uncalled, and the method returns with
                // RetNumero 0 and an empty RetTexto.
                if (xMinutos > -1)
                {
                    db.sp_evPedidoItensStatusAutomatico(
                        xMinutos,
                        xAguardarPedido ? 1 : 0,
                        ref _RetTexto,
                        ref _RetNumero);

                    RetTexto = _RetTexto;
                    if (_RetNumero == 0)
                        RetNumero = 1;

                    this.IdItem = Converte.CInt(_RetNumero);
                }
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
            }
        }

        /* ------------------------------------------------------------------------- */
        /* Método : Consulta
        /* ------------------------------------------------------------------------- */
        public DataTable Registro_IndProcesso(int xIndProc, string xSetores, int xTopRegistros = 0)
        {
            // Lists items of the complete view for one process indicator, optionally limited to a
            // semicolon-separated list of sectors, ordered by item id. It runs on the local
            // database connection.
            RetNumero = 0;
            RetTexto = String.Empty;
            Conexao db =new TorleRix.Util.Conexao();

            try
            {
                db.StringConexao = CfgTerminal.StringConexaoLocal;
                db.AbreConexao();

                // Unlike the other DataTable queries, this one checks the open result before
                // building the SQL and returns null when the connection fails.
                if (db.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = db.RetTexto;
                    return null;
                }

                StringBuilder strSQL = new StringBuilder();

                strSQL.AppendLine(" SELECT ");
                if (xTopRegistros > 0)
                    strSQL.Append(String.Format("TOP {0} ", xTopRegistros));
                strSQL.Append(" * ");

                strSQL.AppendLine(" FROM [vwPedidoItensCompleto] ");
                // xIndProc is an int, so formatting it into the text cannot change the shape of
                // the query.
                strSQL.AppendLine(String.Format(" WHERE ped_indProc = {0}", xIndProc));

                // Empty entries are removed, so "COZINHA;;BAR;" yields two sectors. An empty or
                // all-separator string adds no sector filter at all.
                string[] _Setores = xSetores.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                if (_Setores.Length > 0)
                {
                    bool first = true;
                    foreach (var item in _Setores)
                    {
                        // Names are uppercased to match UPPER(ped_descsetor), and single quotes
                        // are doubled so that a name such as O'BAR stays inside its string
                        // literal.
                        string _Setor = item.ToUpper().Replace("'", "''");
                        if (first)
                        {
                            strSQL.AppendLine(" and ( ");
                            // The bracket sets admit letters, digits, backslash and pipe. The LIKE
                            // branch therefore matches the name only when one of those characters
                            // sits right before it and right after it.
                            strSQL.AppendLine("      UPPER(ped_descsetor) LIKE  '%[A-Za-z0-9\\|A-Za-z0-9\\|A-Za-z0-9\\|]" + _Setor + "[\\|A-Za-z0-9\\|A-Za-z0-9]%' ");
                            // The equality branch covers a ped_descSetor that is exactly the
                            // sector name, with no separators around it.
                            strSQL.AppendLine("      OR UPPER(ped_descSetor) ='" + _Setor + "' ");
                            first = false;
                        }
                        else
                        {
                            strSQL.AppendLine(" OR ");
                            strSQL.AppendLine("      UPPER(ped_descsetor) LIKE  '%[A-Za-z0-9\\|A-Za-z0-9\\|A-Za-z0-9\\|]" + _Setor + "[\\|A-Za-z0-9\\|A-Za-z0-9]%' ");
                            strSQL.AppendLine("      OR UPPER(ped_descSetor) ='" + _Setor + "' ");
                        }
                    }
                    // All sector tests sit inside one parenthesised OR group, so together they
                    // narrow the ped_indProc filter rather than widening it.
                    strSQL.AppendLine("      )");
                }


                // Oldest item ids come first. Callers that process the list in order therefore
                // handle items in the order they were inserted.
                strSQL.AppendLine("  ORDER BY ped_idItem asc ");

                var dt = db.MDataTable(strSQL.ToString());

                if (db.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = db.RetTexto;
                    return null;
                }

                RetTexto = "Busca Efetuada com Sucesso";
                return dt;
            }
            catch (Exception ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                return null;
            }
            finally
            {
                db.FecharConexao();
            }
        }

        /// <summary>
        /// Returns the pending-by-sector view sorted by sector, then order, then insert time. On a
        /// database error it returns an empty list instead of null.
        /// </summary>
        public List<vwPedidoItensPendentesSetor> Registro_ItensPendentesSetor()
        {
            var db = new dbsaurusDataContext(StringConexao.ToString());
            try
            {
                return db.vwPedidoItensPendentesSetor.OrderBy(z => z.ped_descsetor).ThenBy(z => z.ped_idPedido).ThenBy(z => z.sys_dInsert).ToList();
            }
            catch (SqlException sql_ex)
            {
                RetNumero = 1;
                RetTexto = ErrosXml.RetornaErro(sql_ex.Number, sql_ex.Message, true);
                return new List<vwPedidoItensPendentesSetor>();
            }
        }

        /// <summary>
        /// Returns the same pending-by-sector rows and ordering as Registro_ItensPendentesSetor,
        /// but as a DataTable read over the local connection.
        /// </summary>
        public DataTable Registro_PendentesImprimirSetor()
        {
            Conexao db = new TorleRix.Util.Conexao();
            db.StringConexao = CfgTerminal.StringConexaoLocal;

            try
            {
                db.AbreConexao();

                if (db.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = db.RetTexto;
                    return null;
                }

                StringBuilder strSQL = new StringBuilder();
                // The ORDER BY matches the LINQ version's OrderBy/ThenBy chain, so both methods
                // yield rows in the same sequence.
                strSQL.Append("SELECT * FROM vwPedidoItensPendentesSetor ORDER BY [ped_descsetor], [ped_idPedido], [sys_dInsert] ");
                return db.MDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // Any exception is caught here, and the message is prefixed with a fixed tag
                // instead of going through ErrosXml.
                RetNumero = 1;
                RetTexto = "TrataPendentesImpressao: " + ex.Message;
                return null;
            }
            finally
            {
                db.FecharConexao();
            }
        }

        #endregion
        /* ------------------------------------------------------------------------- */
        /* ------------------------------------------------------------------------- */

        public class Funcoes : PedidoItens
        {
            /* ------------------------------------------------------------------------- */
            /* Método : TrataProduto
            /* ------------------------------------------------------------------------- */
            public int Registro_TrataProduto(String xUsuario, string xCodigo, Int32 xIdPedido, String xVariavelSalaoSetor)
            {
                // Turns one entered or scanned code into a saved item of order xIdPedido. It
                // returns xIdPedido on success, or 0 with RetNumero 1 and a message. Accepted
                // forms include "code", "qty*code", "qtyXcode", "-qty*code", scale EAN-13 labels
                // and half-and-half codes joined with "#".
                RetNumero = 0;
                RetTexto = string.Empty;

                // The original text is kept because the "%" markers added for half-and-half items
                // decide the CodProduto written below, after the markers are stripped from
                // xCodigo.
                String _CodigoOriginal = xCodigo;

                //TRATA MEIO A MEIO (ITENS SEPARADOS POR #)
                if (xCodigo.IndexOf("#") >= 0)
                {
                    // A half-and-half entry needs at least two parts. Example: "10#" splits to one
                    // part and is rejected, and "10#20" continues.
                    string[] _Itens = xCodigo.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                    if (_Itens.Length <= 1)
                    {
                        RetNumero = 1;
                        RetTexto = "Informe os Itens para o Meio a Meio - " + xCodigo;
                        return 0;
                    }

                    int _Retorno = 0;
                    foreach (string _Item in _Itens)
                    {
                        // Each part calls this method again. The first part gets a "%%" prefix,
                        // because _Retorno is still 0, and later parts get "%". Example: "10#20"
                        // becomes calls with "%%10" and "%20", saved as CodProduto "##10" and
                        // "#20". The first failure stops the loop, and parts already saved stay
                        // saved.
                        _Retorno = Registro_TrataProduto(xUsuario, (_Retorno == 0 ? "%%" : "%") + _Item, xIdPedido, xVariavelSalaoSetor);
                        if (_Retorno == 0)
                            return _Retorno;
                    }
                    return _Retorno;
                }

                // The markers are removed before parsing so the product lookup sees only the plain
                // code and quantity.
                xCodigo = xCodigo.Replace("%","");

                try
                {
                    int _pos;
                    // "*" has priority. Only when it is absent is the first "X" or "x" taken as
                    // the quantity separator, so a code containing X with no "*" is split at that
                    // X.
                    _pos = xCodigo.IndexOf("*");
                    if (_pos < 0)
                    {
                        _pos = xCodigo.ToUpper().IndexOf("X");
                    }
                    string _Codigo = string.Empty;
                    Decimal _quantidade = 1;

                    if (_pos >= 0)
                    {
                        //MULTIPLICANDO
                        if (_pos > 0)
                        {
                            if (xCodigo.Substring(0, 1) == "-")
                            {
                                // A leading minus is dropped before parsing and applied
                                // afterwards. Example: "-2*123" has _pos 2, parses "2", and yields
                                // quantity -2 and code "123".
                                _quantidade = (Converte.ToDecimal(xCodigo.Substring(1, _pos-1), CfgTerminal.CfgCasasQtde) * (-1));
                            }
                            else
                            {
                                // Example: "3*123" has _pos 1, so the quantity is 3 and the code
                                // is "123". "*123" has _pos 0 and keeps the default quantity of 1.
                                _quantidade = (Converte.ToDecimal(xCodigo.Substring(0, _pos), CfgTerminal.CfgCasasQtde));
                            }
                        }
                        else
                        {
                            _quantidade = 1;
                        }
                            
                        if (xCodigo.Length < _pos + 1)
                        {
                            RetNumero = 1;
                            RetTexto = "O Produto informado não é valido.";
                            return 0;
                        }

                       // Everything after the separator is trimmed and used as the product code,
                       // so "2 x 123" looks up "123".
                       _Codigo = xCodigo.Substring(_pos + 1).Trim();
                       
                    }
                    else
                    {
                        _Codigo = xCodigo;
                    }


                    //BUSCA PRODUTO PELO CODIGO
                    bool _EAN = false;
                    Decimal EANpeso = 0;
                    // A null table means the lookup itself failed. An empty table means no product
                    // matched and may lead to the scale-label path below.
                    DataTable dtProduto = DBCliente.Registro_RetornaProduto(_Codigo, string.Empty, string.Empty, string.Empty, 0, "");

                    if (dtProduto == null)
                    {
                        RetNumero = 1;
                        RetTexto = "Produto Inválido";
                        return 0;
                    }
                    else if (dtProduto.Rows.Count <= 0)
                    {
                        // Scale labels are tried only for 13-character codes starting with "2",
                        // and a CfgCodBal of 13 switches this path off. Any other unknown code is
                        // rejected.
                        if (CfgTerminal.CfgCodBal != 13 && (_Codigo.Length == 13 && _Codigo.Substring(0, 1) == "2"))
                        {
                            //CODIGO EAN
                            if (!TorleRix.Util.Funcoes.ValidaGTIN(_Codigo))
                            {
                                RetNumero = 1;
                                RetTexto = "EAN Inválido."; return 0;
                            }
                            // A CfgCodBal of zero or less is replaced by 4 and written back to the
                            // terminal configuration, so the change persists for later calls.
                            if (CfgTerminal.CfgCodBal <= 0)
                            {
                                CfgTerminal.CfgCodBal = 4; // PADRAO DE FABRICA ANTES DA ALTERAÇÃO DO ZCAIXA
                            }
                            // With CfgCodBal 4, characters 1–4 hold the product code and
                            // characters 5–11 the weight or value. The first digit and the last
                            // (check) digit are excluded. Example: characters 1–4 "0123" and 5–11
                            // "0001500" give product "123" and EANpeso 1500.
                            EANpeso = Converte.ToInt(_Codigo.Substring(CfgTerminal.CfgCodBal + 1, _Codigo.Length - (CfgTerminal.CfgCodBal + 2)));
                            // Converting through int drops leading zeros, so "0123" is looked up
                            // as "123".
                            _Codigo = Converte.CInt(_Codigo.Substring(1, CfgTerminal.CfgCodBal)).ToString();
                            _EAN = true;
                            dtProduto = DBCliente.Registro_RetornaProduto(_Codigo, string.Empty, string.Empty, string.Empty, 0, "");
                            if (dtProduto == null)
                            {
                                RetNumero = 1;
                                RetTexto = "Produto Inválido";
                                return 0;
                            }
                        }
                        else
                        {
                            RetNumero = 1;
                            RetTexto = "Produto Inválido";
                            return 0;
                        }
                    }

                    // pro_indBal selects scale handling. A value of 1 requires an explicit
                    // quantity for manual entry, and a value of 2 reads the label digits as the
                    // quantity itself.
                    int _IndBal = Converte.ToInt(dtProduto.Rows[0]["pro_indBal"]);

                    //INFORMA QUANTIDADE QUANDO NÃO FOR INFORMADO VIA (exemplo *1234567 / Xy1234567 ou %codigo *1234567)
                    //**EAN NÃO INFORMA A QUANTIDADE**
                    if (!_EAN && _IndBal == 1 && !xCodigo.Contains("*") && !xCodigo.ToUpper().Contains("X"))
                    {
                        RetNumero = 1;
                        RetTexto = "Informe a QTDE";
                        return 0;
                    }

                    // IdItem is reset to 0 before saving, so the procedure receives 0 as the item
                    // id, and the field is then replaced with the id it returns.
                    IdItem = 0;
                    IdPedido = xIdPedido;
                    CodVendedor = xUsuario;

                    //VERIFICA SE CODIGO ENVIADO É O EAN OU E % 
                    if (_CodigoOriginal.IndexOf("%") >= 0)
                    {
                        //TRATAR MEIO A MEIO
                        CodProduto = _CodigoOriginal.Replace("%", "#");
                    }
                    else
                        CodProduto = Converte.ParseString(dtProduto.Rows[0]["pro_codProduto"], 60);
                    
                    // The catalogue price is used both as the unit price and as the original
                    // price. Later steps may replace it when a value label carries the price.
                    VunCom = Converte.ToDecimal(dtProduto.Rows[0]["pro_vUnCom"], CfgTerminal.CfgCasasValor);
                    Vorig = Converte.ToDecimal(dtProduto.Rows[0]["pro_vUnCom"], CfgTerminal.CfgCasasValor);
                    uCom = dtProduto.Rows[0]["pro_uCom"].ToString();

                    if (!_EAN)
                    {
                        Qcom = _quantidade;
                    }
                    else
                    {
                        // Value-type labels carry a price in cents. With no catalogue price, the
                        // label value becomes the unit price for one unit. Otherwise the quantity
                        // is derived as the label value divided by the unit price.
                        if (CfgTerminal.CfgTpEtiquetaBalancaValor)
                        {
                            //ETIQUETA DE PESO X ETIQUETA DE VALOR DE VENDA X QUANTIDADE INFORMADA
                            //VALOR DA ETIQUETA PASSA A SER O PRECO UNITARIO DA ETIQUETA
                            if (VunCom == 0)
                            {
                                Qcom = 1;
                                Vorig = Converte.ToDecimal(EANpeso, CfgTerminal.CfgCasasValor) / 100;
                                VunCom = Converte.ToDecimal(EANpeso, CfgTerminal.CfgCasasValor) / 100;
                            }
                            else
                            {
                                // Example: EANpeso 1500 is 15.00, and with VunCom 10.00 the
                                // quantity becomes 1.5000. With VunCom 3.00 it becomes 5.0000.
                                Qcom = Converte.ToDecimal((Converte.ToDecimal(EANpeso, CfgTerminal.CfgCasasQtde) / 100 / VunCom), 4);
                            }

                        }
                        else // ETIQUETA TIPO KILO X VALOR
                        {
                            //KG S/COM SEPARADOR DE CASA DECIMAL - QTDE COM 3 CASAS
                            if (_IndBal == 2)
                            {
                                // Example: EANpeso 1500 with pro_indBal 2 gives quantity 1500,
                                // while other scale products give 1500 / 1000 = 1.5.
                                Qcom = Converte.ToDecimal(EANpeso, CfgTerminal.CfgCasasQtde);
                            }
                            else
                            {
                                Qcom = Converte.ToDecimal(EANpeso, CfgTerminal.CfgCasasQtde) / 1000;
                            }
                            Vprod = Converte.ToDecimal(VunCom * Qcom, CfgTerminal.CfgCasasValor);
                        }
                    }


                    // The total is recomputed from unit price and quantity and rounded to two
                    // places, whichever branch ran above. Example: 10.00 × 1.5 = 15.00, and 3.33 ×
                    // 1.5 = 4.995, which rounds to 5.00 under the default banker's rounding.
                    Vprod = Math.Round(VunCom * Qcom, 2);

                    //CONFFIGURAÇÃO DO SISTEMA NOVO ETIQUETA VALOR E NÃO É ETIQUETA VALOR
                    if (CfgTerminal.CfgTpEtiquetaBalancaValor && _EAN && Converte.ToDecimal(EANpeso, CfgTerminal.CfgCasasValor) > 0)
                    {
                        // For value labels with a positive label amount, the label itself sets the
                        // line total (EANpeso / 100). This keeps the charged amount equal to the
                        // printed label even when the derived quantity was rounded.
                        Vprod = Converte.ToDecimal(EANpeso, CfgTerminal.CfgCasasValor) / 100;
                    }

                    // Product tables without a pro_descLocal column give an empty location instead
                    // of an error.
                    Localizacao = string.Empty;
                    if (dtProduto.Columns.Contains("pro_descLocal"))
                    {
                        Localizacao = Converte.ParseString(dtProduto.Rows[0]["pro_descLocal"], 100);
                    }
                    //INFORMAÇÃO ADICIONAL
                    InfAdic = string.Empty;

                    //DESCRIÇÃO/CATEGORIA/SETOR
                    DescProduto = Converte.CString(dtProduto.Rows[0]["pro_descProduto"], 60);
                    // The 60-character limit here is then re-applied by the property setters,
                    // which keep 30 characters for category and subcategory and 120 for the
                    // description.
                    DescCategoria = Converte.CString(dtProduto.Rows[0]["pro_descCategoria"], 60);
                    DescSubCategoria = Converte.CString(dtProduto.Rows[0]["pro_descSubcategoria"], 60);
                    IdProduto = Converte.ToInt(dtProduto.Rows[0]["pro_idProduto"]);
                    String DescricaoResumida = Converte.CString(dtProduto.Rows[0]["pro_descProduto"], 60);
                    String _Setor = Converte.CString(dtProduto.Rows[0]["pro_descSetor"], 2000);
                    // The "@salao" placeholder in the product's sector list is replaced with the
                    // caller's value, so one product can be routed to different sectors per dining
                    // area.
                    _Setor = _Setor.Replace("@salao", xVariavelSalaoSetor);
                    DescSetor = _Setor;

                    //SETA STATUS E INDPROC 0
                    IndStatus = 0;
                    // Each new item starts with status 0 and process 0. Status 0 is what the
                    // ceiling check and the CEP lookup count as active.
                    IndProc = 0;

                    //GRAVA 
                    this.Registro_Salvar();
                    // A failed save, including a ceiling rejection, returns 0. RetTexto then
                    // carries the rejection or procedure message.
                    if (RetNumero == 1)
                    {
                        return 0;
                    }

                    //ESPELHA QUANTIDADE E VALOR TOTAL INCLUIDO
                    if (IdItem > 0)
                    {
                        // After a successful save RetTexto is overwritten with a receipt-style
                        // line. Quantity-1 items show a 40-column description, and others show the
                        // quantity first and a 30-column description.
                        int length = 30;

                        //QUANDO RODAR TRATAPRODUTO QUANTIDADE VAI FICAR POR 1 O PADRAO PARA SE RETIRAR OS ESPAÇOS ESTAVA 40
                        if (Qcom == 1)
                        {
                            length = 40;
                            if (DescricaoResumida.Length < 40)
                            {
                                length = DescricaoResumida.Length;
                            }
                            // Example: a description of "REFRIGERANTE" at 5.00 becomes the name
                            // padded to 40 characters followed by " R$ 5.00".
                            RetTexto = DescricaoResumida.Substring(0, length).PadRight(40, ' ') + " R$ " + Converte.CDecimal(Vprod, 2).ToString("0.00");
                        }
                        else
                        {
                            if (DescricaoResumida.Length < 30)
                            {
                                length = DescricaoResumida.Length;
                            }
                            // Example: quantity 1.5 at 15.00 gives "1.500" padded to 7 characters,
                            // then " x ", the description padded to 30, and " R$ 15.00".
                            // Descriptions longer than 30 characters are cut.
                            RetTexto = Converte.CDecimal(Qcom, 4).ToString("0.000").PadRight(7, ' ') + " x " + DescricaoResumida.Substring(0, length).PadRight(30, ' ') + " R$ " + Converte.CDecimal(Vprod, 2).ToString("0.00");
                        }
                    }

                    // The order id is returned only after RetNumero has stayed 0 through the save.
                    return xIdPedido;
                
                }
                catch (Exception ex)
                {
                    // Every exception, including a lookup row that is missing or malformed, ends
                    // here as RetNumero 1 with the exception message.
                    RetNumero = 1;
                    RetTexto = "TrataProduto : " + ex.Message;
                    return 0;
                }
            }
        }
    }
}
