/*
 * Reads and writes the options chosen for an order item in tbPedidoItensOpcoes, one row per chosen
 * option, linked to the item by ped_idItem. Each public method first clears RetNumero and RetTexto
 * from clPropriedades. It then sets RetNumero to 1 with a message when a row is missing or SQL
 * Server raises an error; other exception types are not caught here. Single-row work and the two
 * lookups by item go through the LINQ to SQL context, while Registro_Consulta builds a SQL string
 * and runs it over a Conexao. Registro_Deletar finds its row by IdOpcao alone, so IdOpcao must be
 * set before calling it.
 */
using TorleRix.Util;
using TelriZo.TerminalServer.Classe.linq;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Options (accompaniments) chosen for an order item (tbPedidoItensOpcoes).
    /// </summary>
    public class PedidoItensOpcoes : clPropriedades
    {
        /// <summary>
        /// Key of the row. The value 0 marks a new option for Registro_Salvar; the lookup and
        /// delete methods match it against ped_idOpcao.
        /// </summary>
        public int IdOpcao { get; set; }
        /// <summary>
        /// The order item the option belongs to. It is written only when a new row is inserted; an
        /// update leaves the stored ped_idItem as it was.
        /// </summary>
        public int IdItem { get; set; }

        private string descopcao;
        public string DescOpcao
        {
            // Returns an empty string instead of null, so callers and Registro_Salvar never handle
            // a null description.
            get { return descopcao ?? string.Empty; }
            set { descopcao = Converte.CString(value, 60); }
        }

        public void Registro_LocalizarID()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                var registro = db.tbPedidoItensOpcoes.Where(tb => tb.ped_idOpcao == this.IdOpcao).FirstOrDefault();
                // When no row matches, IdItem and DescOpcao keep whatever they held before the
                // call.
                if (registro == null)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }
                IdItem = registro.ped_idItem;
                DescOpcao = registro.ped_descOpcao;
            }
            catch (SqlException er)
            {
                // ErrosXml turns the SQL Server error number and message into RetTexto; RetNumero
                // 1 is the failure flag every method here uses.
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
            }
        }

        /// <summary>
        /// Inserts the option when IdOpcao is 0, otherwise renames it. IdOpcao holds its id afterwards.
        /// </summary>
        public void Registro_Salvar()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                // A nonzero IdOpcao with no matching row also ends up as an insert, so an option
                // that was deleted is recreated under a new id rather than reported missing.
                var registro = IdOpcao == 0 ? null : db.tbPedidoItensOpcoes.Where(tb => tb.ped_idOpcao == this.IdOpcao).FirstOrDefault();
                if (registro == null)
                {
                    registro = new tbPedidoItensOpcoes { ped_idItem = IdItem, sys_dInsert = DateTime.Now };
                    db.tbPedidoItensOpcoes.InsertOnSubmit(registro);
                }
                registro.ped_descOpcao = DescOpcao;
                db.SubmitChanges();
                // Read only after SubmitChanges, because an inserted row gets its id when the
                // insert runs.
                IdOpcao = registro.ped_idOpcao;
                RetTexto = "Registro salvo com sucesso";
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
            }
        }

        public void Registro_Deletar()
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                var registro = db.tbPedidoItensOpcoes.Where(tb => tb.ped_idOpcao == this.IdOpcao).FirstOrDefault();
                if (registro == null)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }
                db.tbPedidoItensOpcoes.DeleteOnSubmit(registro);
                // DeleteOnSubmit only marks the row; nothing is removed until SubmitChanges runs.
                db.SubmitChanges();
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true);
            }
        }

        /// <summary>
        /// Rows of tbPedidoItensOpcoes; xWhere starts with " AND".
        /// </summary>
        public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            Conexao cn = new Conexao();
            try
            {
                cn.StringConexao = StringConexao;
                cn.AbreConexao(0);
                if (cn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = cn.RetTexto;
                    return null;
                }
                // With xTopRegistros 10 this gives " SELECT TOP 10  * FROM [tbPedidoItensOpcoes]
                // "; a value of 0 or less leaves TOP out, so every matching row is returned.
                string xSql = " SELECT " + (xTopRegistros > 0 ? "TOP " + xTopRegistros.ToString() + " " : "") + " * FROM [tbPedidoItensOpcoes] ";
                // Substring(4) drops the first four characters, so " AND ped_idItem = 5" becomes "
                // WHERE  ped_idItem = 5".
                if (xWhere.Length > 0)
                    xSql += " WHERE " + xWhere.Substring(4);
                if (xOrderby.Length > 0)
                    xSql += " ORDER BY " + xOrderby;
                DataTable tabela = cn.MDataTable(xSql);
                if (cn.RetNumero == 1)
                {
                    RetNumero = 1;
                    RetTexto = cn.RetTexto;
                    return null;
                }
                RetTexto = "Busca Efetuada com Sucesso";
                return tabela;
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true); return null;
            }
            finally
            {
                // Runs on every path, including the early returns after a failed open or a failed
                // query.
                cn.FecharConexao();
            }
        }

        /// <summary>
        /// The options offered for an item (dbo.fc_retPedidoItensOpcoes) as idOpcao, descOpcao, valorVenda.
        /// </summary>
        public DataTable Registro_ConsultaView(int xIdItem)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            var tabela = new DataTable();
            tabela.Columns.Add("idOpcao", typeof(int));
            tabela.Columns.Add("descOpcao", typeof(string));
            tabela.Columns.Add("valorVenda", typeof(decimal));
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                // Each null idOpcao or valorVenda becomes DBNull.Value, so the typed int and
                // decimal columns accept the row.
                foreach (var opcao in db.fc_retPedidoItensOpcoes(xIdItem))
                    tabela.Rows.Add(opcao.idOpcao.HasValue ? (object)opcao.idOpcao.Value : DBNull.Value, opcao.descOpcao, opcao.valorVenda.HasValue ? (object)opcao.valorVenda.Value : DBNull.Value);
                RetTexto = "Busca Efetuada com Sucesso";
                return tabela;
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true); return null;
            }
        }

        /// <summary>
        /// The descriptions chosen for the item joined by ';', the separator the sector tickets split
        /// accompaniments on. Null on failure.
        /// </summary>
        public string Registro_ConsultaOpcoesSelecionadas(int xIdItem)
        {
            RetNumero = 0;
            RetTexto = string.Empty;
            var db = new dbsaurusDataContext(StringConexao);
            try
            {
                // Ordering by ped_idOpcao makes the same selections always join in the same order.
                // An item without options yields an empty list and so an empty string, which is
                // distinct from the null returned on failure.
                var lista = db.tbPedidoItensOpcoes.Where(tb => tb.ped_idItem == xIdItem).OrderBy(tb => tb.ped_idOpcao).Select(tb => tb.ped_descOpcao).ToList();
                return string.Join(";", lista);
            }
            catch (SqlException er)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(er.Number, er.Message, true); return null;
            }
        }
    }
}
