/*
 * Manages advance payments attached to an order: the class holds one payment row, saves or cancels
 * it through the sp_tbPedidoPagamentos procedure, reloads it by id, queries tbPedidoPagamentos and
 * prints a receipt for it. Every operation reports through the inherited RetNumero and RetTexto,
 * with 1 meaning failure, and expects StringConexao to be set beforehand. Save and cancel both go
 * through Registro_Procedure, which writes the id the procedure returns back into the object. The
 * receipt printer first calls Registro_LocalizarID, so it prints the stored values rather than
 * whatever the caller set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace TelriZo.TerminalServer.Classe.code
{
    public class PedidoPagamento : TorleRix.Util.clPropriedades
    {
        /// <summary>
        /// Properties read and write these fields through Converte helpers: CString with limits of
        /// 60 or 120 and CDecimal with 2 decimal places, on both get and set. Registro_Procedure
        /// sends the raw fields instead.
        /// </summary>
        private int idpagamento;
        private int idpedido;
        private int idpag;
        private string descpag;
        private string xnome;
        private string uinsert;
        private string uupdate;
        private DateTime dinsert;
        private DateTime dupdate;
        private decimal vpag;
        private int indstatus;
        public int IdPagamento
        {
            get { return TorleRix.Util.Converte.CInt(this.idpagamento); }
            set { this.idpagamento = TorleRix.Util.Converte.CInt(value); }
        }
        public int IdPedido
        {
            get { return TorleRix.Util.Converte.CInt(this.idpedido); }
            set { this.idpedido = TorleRix.Util.Converte.CInt(value); }
        }
        public int IdPag
        {
            get { return TorleRix.Util.Converte.CInt(this.idpag); }
            set { this.idpag = TorleRix.Util.Converte.CInt(value); }
        }
        public string DescPag
        {
            get { return TorleRix.Util.Converte.CString(this.descpag, 60); }
            set { this.descpag = TorleRix.Util.Converte.CString(value, 60); }
        }
        public string XNome
        {
            get { return TorleRix.Util.Converte.CString(this.xnome, 60); }
            set { this.xnome = TorleRix.Util.Converte.CString(value, 60); }
        }
        public decimal VPag
        {
            get { return TorleRix.Util.Converte.CDecimal(this.vpag, 2); }
            set { this.vpag = TorleRix.Util.Converte.CDecimal(value, 2); }
        }
        public string UInsert
        {
            get { return TorleRix.Util.Converte.CString(this.uinsert, 120); }
            set { this.uinsert = TorleRix.Util.Converte.CString(value, 120); }
        }
        public string UUpdate
        {
            get { return TorleRix.Util.Converte.CString(this.uupdate, 120); }
            set { this.uupdate = TorleRix.Util.Converte.CString(value, 120); }
        }
        public DateTime DInsert
        {
            get { return TorleRix.Util.Converte.CDate(this.dinsert, false); }
            set { this.dinsert = TorleRix.Util.Converte.CDate(value, false); }
        }
        public DateTime DUpdate
        {
            get { return TorleRix.Util.Converte.CDate(this.dupdate, false); }
            set { this.dupdate = TorleRix.Util.Converte.CDate(value, false); }
        }
        public int IndStatus
        {
            get { return TorleRix.Util.Converte.CInt(this.indstatus); }
            set { this.indstatus = TorleRix.Util.Converte.CInt(value); }
        }

        /// <summary>
        /// Runs sp_tbPedidoPagamentos with the mode in xTipo ('S' from Registro_Salvar, 'D' from
        /// Registro_Cancelar) and the current fields; uupdate is sent as the user and uinsert is
        /// not sent. The procedure returns a message and an id through ref parameters. The message
        /// becomes RetTexto and the id replaces idpagamento, so saving a new payment with
        /// idpagamento 0 leaves the object holding the id the procedure returned.
        /// </summary>
        public void Registro_Procedure(char? xTipo)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;
            TelriZo.TerminalServer.Classe.linq.dbsaurusDataContext db = new TelriZo.TerminalServer.Classe.linq.dbsaurusDataContext(base.StringConexao.ToString());
            try
            {
                string xerro = string.Empty;
                int? idnovo = null;
                db.sp_tbPedidoPagamentos(xTipo
                    , this.idpagamento
                    , this.idpedido
                    , this.idpag
                    , this.descpag
                    , this.xnome
                    , this.vpag
                    , this.uupdate
                    , ref xerro
                    , ref idnovo);
                base.RetTexto = xerro;
                // A returned id of 0 marks failure, and a null id does not. Either way, the next
                // line still overwrites idpagamento with the converted result.
                if (idnovo == 0)
                {
                    base.RetNumero = 1;
                }
                this.idpagamento = TorleRix.Util.Converte.CInt(idnovo);
                
            }
            catch (System.Data.SqlClient.SqlException er)
            {
                base.RetNumero = 1; base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(er.Number, er.Message, true);
            }

        }

        /// <summary>
        /// Save and cancel differ only in the mode letter passed to the procedure. Both use the
        /// fields as they are currently set, so fill or load the object first.
        /// </summary>
        public void Registro_Salvar()
        {
            this.Registro_Procedure('S');
        }

        public void Registro_Cancelar()
        {
            this.Registro_Procedure('D');
        }

        /// <summary>
        /// Carregar a classe com base em seu id
        /// </summary>
        public void Registro_LocalizarID()
        {
            // Queries tbPedidoPagamentos by the idpagamento field, which must be set beforehand.
            // When nothing matches, RetNumero becomes 1 and the object keeps its previous values.
            base.RetNumero = 0;
            base.RetTexto = string.Empty;
            TelriZo.TerminalServer.Classe.linq.dbsaurusDataContext db = new TelriZo.TerminalServer.Classe.linq.dbsaurusDataContext(base.StringConexao.ToString());
            try
            {
                var registro = db.tbPedidoPagamentos.Where(tb => tb.ped_idPagamento == idpagamento).FirstOrDefault();
                if (registro == null)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }
                // Each column passes through Converte here and again in the property setter, with
                // the same length and decimal limits as the properties.
                this.IdPagamento = TorleRix.Util.Converte.CInt(registro.ped_idPagamento);
                this.IdPedido = TorleRix.Util.Converte.CInt(registro.ped_idPedido);
                this.IdPag = TorleRix.Util.Converte.CInt(registro.ped_idPag);
                this.DescPag = TorleRix.Util.Converte.CString(registro.ped_descPag, 60);
                this.XNome = TorleRix.Util.Converte.CString(registro.ped_xNome, 60);
                this.VPag = TorleRix.Util.Converte.CDecimal(registro.ped_vPag, 2);
                this.IndStatus = TorleRix.Util.Converte.CInt(registro.ped_indStatus);
                this.DInsert = TorleRix.Util.Converte.CDate(registro.sys_dInsert, false);
                this.DUpdate = TorleRix.Util.Converte.CDate(registro.sys_dUpdate, false);
                this.UInsert = TorleRix.Util.Converte.CString(registro.sys_uInsert, 120);
                this.UUpdate = TorleRix.Util.Converte.CString(registro.sys_uUpdate, 120);
            }
            catch (System.Data.SqlClient.SqlException er)
            {
                base.RetNumero = 1; base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(er.Number, er.Message, true);
            }
            catch (Exception ex)
            {
                // Non-SQL exceptions are reported too, through ErrosXml with code 0.
                base.RetNumero = 1; base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(0, ex.Message, false);
            }
        }

        /// <summary>
        /// Uses the same query builder as PedidoEntrega.Registro_Consulta but over
        /// tbPedidoPagamentos. xWhere must begin with four characters, which Substring(4) discards;
        /// an xTopRegistros above 0 adds TOP; and failure returns null with RetNumero 1. The
        /// connection is closed in finally on every path.
        /// </summary>
        public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;
            TorleRix.Util.Conexao cn = new TorleRix.Util.Conexao();
            try
            {
                cn.StringConexao = base.StringConexao;
                cn.AbreConexao(0);
                if (cn.RetNumero == 1)
                {
                    base.RetNumero = 1;
                    base.RetTexto = cn.RetTexto;
                    return null;
                }
                string xSql = string.Empty;
                xSql = " SELECT ";

                if (xTopRegistros > 0)
                {
                    xSql += "TOP " + xTopRegistros.ToString() + " ";
                }

                xSql += " * FROM [tbPedidoPagamentos] ";

                if (xWhere.Length > 0)
                {
                    xWhere = " WHERE " + xWhere.Substring(4); ;
                }

                xSql += xWhere;

                if (xOrderby.Length > 0)
                {
                    xSql += " ORDER BY " + xOrderby;
                }
                DataTable tabela = cn.MDataTable(xSql);
                if (cn.RetNumero == 1)
                {
                    base.RetNumero = 1;
                    base.RetTexto = cn.RetTexto;
                    return null;
                }
                // Unlike the delivery query, the success text here does not include the SQL.
                base.RetTexto = "Busca Efetuada com Sucesso";
                return tabela;
            }
            catch (System.Data.SqlClient.SqlException er)
            {
                base.RetNumero = 1; base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(er.Number, er.Message, true); return null;
            }
            finally
            {
                cn.FecharConexao();
            }

        }

        /// <summary>
        /// The filter and sort are plain delegates rather than expression trees, so LINQ to SQL
        /// cannot translate them. The whole tbPedidoPagamentos table is read and then filtered,
        /// ordered and cut in memory. A top of 0 returns every match, and both delegates must be
        /// non-null. RetNumero is only set on SqlException and is not reset on success.
        /// </summary>
        public List<TelriZo.TerminalServer.Classe.linq.tbPedidoPagamentos> Registro_Consulta(Func<TelriZo.TerminalServer.Classe.linq.tbPedidoPagamentos, bool> where, Func<TelriZo.TerminalServer.Classe.linq.tbPedidoPagamentos, object> orderBy, int top = 0)
        {
            try
            {
                var db = new TelriZo.TerminalServer.Classe.linq.dbsaurusDataContext(base.StringConexao);
                return top == 0 ? db.tbPedidoPagamentos.Where(where).OrderBy(orderBy).ToList() : db.tbPedidoPagamentos.Where(where).OrderBy(orderBy).Take(top).ToList();
            }
            catch (System.Data.SqlClient.SqlException er)
            {
                base.RetNumero = 1; base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(er.Number, er.Message, true); return null;
            }
        }

        /// <summary>
        /// Prints a receipt for the payment identified by IdPagamento on each printer configuration
        /// returned for xCaminhoImpressora. The payment is reloaded first, and order data (number,
        /// issue time, comanda) comes from a PedidoDados loaded with the same connection and master
        /// ids. If no configuration is returned, the loop does nothing and the method still reports
        /// success. Any exception stops the loop and returns false, although printers handled
        /// before it have already received their receipt.
        /// </summary>
        public bool Registro_ImprimirComprovante(string xCaminhoImpressora)
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;

            // IdPagamento 0 means no payment was chosen, so the method stops before a lookup that
            // could only fail.
            if (IdPagamento == 0)
            {
                base.RetNumero = 1;
                base.RetTexto = "Informe um Pagamento para a Impressão";
                return false;
            }

            this.Registro_LocalizarID();
            // A failed reload leaves RetNumero 1 and the RetTexto set by Registro_LocalizarID,
            // which the caller sees unchanged.
            if (base.RetNumero == 1) { return false; }
            try
            {
                foreach (DBTerminal.ConfigImpressora imp in DBTerminal.RetornaConfigImpressora(xCaminhoImpressora))
                {
                    // The receipt is plain text interleaved with formatting tags such as <centro>,
                    // <cond>, <n>, <expandido> and <grande>, ending with <guilhotina>.
                    // ImprimirPorta receives this text for each printer along with its type, path
                    // and copy count.
                    var xImpressao = new StringBuilder();
                    xImpressao.Append("<centro>");
                    if (!String.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgCabecalhoImpressao))
                    {
                        xImpressao.Append("<expandido>");
                        xImpressao.AppendLine(Configuracoes.CfgTerminal.CfgCabecalhoImpressao);
                        xImpressao.Append("</expandido>");
                        xImpressao.Append("<centro>");
                        xImpressao.Append("<cond>");
                        xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", imp.QtdColunas));
                    }

                    xImpressao.Append("<cond>");
                    PedidoDados pedidoDados = new PedidoDados();
                    pedidoDados.StringConexao = this.StringConexao;
                    pedidoDados.Id_LojaMaster = this.Id_LojaMaster;
                    pedidoDados.Id_Master = this.Id_Master;
                    pedidoDados.IdPedido = IdPedido;
                    pedidoDados.Registro_LocalizarID();
                    xImpressao.Append("<n>");
                    // The emission time is always 16 characters in this format. The order label is
                    // aligned within the remaining columns so that the time ends at the right
                    // edge; on a 48-column printer the label gets 32.
                    string xdtemi = TorleRix.Util.Converte.CDate(pedidoDados.DhEmi,false).ToString("dd/MM/yyyy HH:mm");                    
                    xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("Numero do Pedido: " + pedidoDados.IdPedido.ToString(), " ", imp.QtdColunas - xdtemi.Length)
                        + xdtemi);
                    xImpressao.Append("</n>");
                    xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", imp.QtdColunas));

                    // The comanda number is printed in large type only when the order has one.
                    if (pedidoDados.NroComanda.Length > 0)
                    {
                        xImpressao.Append("<expandido>");
                        xImpressao.AppendLine("<n>Comanda: " + pedidoDados.NroComanda + "</n>");
                        xImpressao.Append("</expandido>");
                        xImpressao.Append("<cond>");
                        xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", imp.QtdColunas));
                    }
                    xImpressao.Append("<grande>");
                    xImpressao.AppendLine("Pagamento Antecipado Nro " + this.IdPagamento.ToString());
                    xImpressao.Append("</grande>");
                    xImpressao.AppendLine();
                    xImpressao.Append("<expandido>");
                    // F2 always shows two decimal places, matching the two-place conversion of
                    // VPag.
                    xImpressao.AppendLine("R$ " + this.VPag.ToString("F2"));
                    xImpressao.Append("</expandido>");
                    xImpressao.Append("<cond>");
                    xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", imp.QtdColunas));

                    xImpressao.Append("<cond>");
                    xImpressao.Append("</n>");

                    xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("Data/Hora: " + this.DInsert.ToString("dd/MM/yyyy HH:mm"), " ", imp.QtdColunas));

                    xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("Usuario: " + this.UInsert, " ", imp.QtdColunas));

                    if (XNome.Length > 0)
                    {
                        xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("Cliente: " + this.XNome, " ", imp.QtdColunas));
                    }

                    xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaEsquerda("Forma de Pagamento: " + this.DescPag, " ", imp.QtdColunas));

                    xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", imp.QtdColunas));

                    // An IndStatus of 1 is treated as cancelled, and the receipt gets a banner
                    // with the user and time of the last update.
                    if (this.IndStatus == 1)
                    {
                        xImpressao.Append("<grande>");
                        xImpressao.AppendLine("***** CANCELADO *****");
                        xImpressao.Append("</grande>");
                        xImpressao.Append("<cond>");
                        xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("Usuario: " + this.UUpdate + " as " + this.DUpdate.ToString("dd/MM/yyyy HH:mm"), " ", imp.QtdColunas));

                        xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", imp.QtdColunas));
                    }
                    xImpressao.Append("<cond>");
                    xImpressao.Append("</n>");
                    xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaDireita("Data da Impressao: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), " ", imp.QtdColunas));

                    if (!String.IsNullOrWhiteSpace(Configuracoes.CfgTerminal.CfgRodapeImpressao))
                    {
                        xImpressao.AppendLine(TorleRix.Util.Alinhamento.AlinhaCentro("-", "-", imp.QtdColunas));
                        xImpressao.AppendLine(Configuracoes.CfgTerminal.CfgRodapeImpressao);
                    }

                    xImpressao.Append("</n>");
                    xImpressao.Append("<guilhotina>");
                    // Each ½ in the text is replaced with 1/2 before it is sent to the printer.
                    TorleRix.Util.Impressao.ImprimirPorta(imp.TpImpressora, xImpressao.ToString().Replace("½", "1/2"), imp.Caminho, imp.Vias);
                }
                base.RetTexto = "Impressão realizada com Sucesso";
                return true;
            }
            catch (Exception er)
            {
                base.RetNumero = 1;
                base.RetTexto = "Erro ao enviar o Comando de Impressão. Detalhe: " + er.Message;
                return false;
            }
        }
    }
}
