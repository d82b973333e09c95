/*
 * Represents one delivery record of an order, read from the vwPedidoEntregaDados view and created
 * through a stored procedure. Each method reports its outcome through the inherited RetNumero and
 * RetTexto instead of throwing for database errors, and RetNumero 1 means failure. Callers set
 * StringConexao before any call and read those two values afterwards. Registro_Consulta returns
 * raw rows as a DataTable, Registro_LocalizarID fills this object from the row matching IdPedido,
 * and Registro_Inserir adds a delivery row.
 */
using TelriZo.TerminalServer.Classe.linq;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace TelriZo.TerminalServer.Classe.code
{
    public class PedidoEntrega : TorleRix.Util.clPropriedades
    {
        /// <summary>
        /// Values follow declaration order from 0, and the integer status_entrega column is cast
        /// straight onto them, so a stored 3 reads as EM_ENTREGA and 5 as CANCELADO.
        /// </summary>
        public enum StatusPedido
        {
            PENDENTE,
            SEPARANDO,
            AGUARDANDO_COLETA,
            EM_ENTREGA,
            ENTREGUE,
            CANCELADO
        }

        private int idPedido;
        private string nomeCliente;
        private string docCliente;
        private decimal valorPedido;
        private string endereco;
        private int pedIdEntrega;
        private string pedIdReferencia;
        private StatusPedido? statusEntrega;
        private DateTime sys_dInsert;
        private int tpEntrega;

        public int IdPedido { get => TorleRix.Util.Converte.ToInt(idPedido); set => idPedido = TorleRix.Util.Converte.ToInt(value); }
        public string NomeCliente { get => nomeCliente.ToString(); set => nomeCliente = value.ToString(); }
        public string DocCliente { get => docCliente.ToString(); set => docCliente = value.ToString(); }
        public decimal ValorPedido { get => TorleRix.Util.Converte.ToDecimal(valorPedido, 4); set => valorPedido = TorleRix.Util.Converte.ToDecimal(value, 4); }
        public string Endereco { get => endereco.ToString(); set => endereco = value.ToString(); }
        public int PedIdEntrega { get => TorleRix.Util.Converte.ToInt(pedIdEntrega); set => pedIdEntrega = TorleRix.Util.Converte.ToInt(value); }
        public string PedIdReferencia { get => pedIdReferencia.ToString(); set => pedIdReferencia = value.ToString(); }
        public StatusPedido? StatusEntrega
        {
            get => statusEntrega;
            set
            {
                // The incoming value goes through an integer conversion and is wrapped in a new
                // nullable, so after any assignment the property holds a value rather than null.
                statusEntrega = new StatusPedido?((StatusPedido)TorleRix.Util.Converte.ToInt(value));
            }
        }
        public DateTime Sys_dInsert { get => DateTime.Parse(sys_dInsert.ToString()); set => sys_dInsert = DateTime.Parse(value.ToString()); }
        public int TpEntrega { get => TorleRix.Util.Converte.ToInt(tpEntrega); set => tpEntrega = TorleRix.Util.Converte.ToInt(value); }

        /// <summary>
        /// Builds a SELECT over vwPedidoEntregaDados from the given text pieces and returns the
        /// rows as a DataTable. It returns null with RetNumero 1 when opening the connection or
        /// running the query fails. An xTopRegistros of 0 or less means no TOP limit, and an empty
        /// xOrderby adds no ORDER BY.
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

                xSql += " * FROM [vwPedidoEntregaDados] ";

                if (xWhere.Length > 0)
                {
                    // xWhere must start with a four-character lead such as " AND", which
                    // Substring(4) drops before WHERE is added, so " AND x = 1" becomes " WHERE  x
                    // = 1".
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
                // On success RetTexto carries the executed SQL after the success message, so
                // callers can see the query that ran.
                base.RetTexto = "Busca Efetuada com Sucesso\n" + xSql;
                return tabela;
            }
            catch (System.Data.SqlClient.SqlException er)
            {
                base.RetNumero = 1; base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(er.Number, er.Message, true); return null;
            }
            finally
            {
                // Runs on every return path, including the early null returns, so the connection
                // is closed whether or not the query succeeded. Exceptions other than SqlException
                // still propagate after it.
                cn.FecharConexao();
            }
        }

        /// <summary>
        /// Looks up the view row whose ped_idPedido equals IdPedido, so IdPedido must be set first.
        /// A missing row sets RetNumero 1 and leaves the other properties unchanged.
        /// </summary>
        public void Registro_LocalizarID()
        {
            base.RetNumero = 0;
            base.RetTexto = string.Empty;
            TelriZo.TerminalServer.Classe.linq.dbsaurusDataContext db = new TelriZo.TerminalServer.Classe.linq.dbsaurusDataContext(base.StringConexao.ToString());
            try
            {
                var registro = db.vwPedidoEntregaDados.Where(tb => tb.ped_idPedido == this.IdPedido).FirstOrDefault();
                if (registro == null)
                {
                    base.RetNumero = 1;
                    base.RetTexto = "O Registro não existe ou foi deletado";
                    return;
                }

                NomeCliente = registro.nome_cliente;
                DocCliente = registro.documento_cliente;
                ValorPedido = registro.valor_pedido;
                Endereco = registro.endereco;
                PedIdEntrega = registro.ped_idEntrega;
                // Written to the field directly, so the property setter's ToString call is not
                // applied to this value.
                this.pedIdReferencia = registro.ped_idReferencia;
                StatusEntrega = (StatusPedido)registro.status_entrega;
                Sys_dInsert = registro.sys_dInsert;
            }
            catch (System.Data.SqlClient.SqlException er)
            {
                base.RetNumero = 1; base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(er.Number, er.Message, true);
            }
        }

        /// <summary>
        /// Calls sp_insertTbPedidoEntregas and treats a positive returned id as success. The
        /// procedure's message lands in RetTexto on every non-exception path. When the id is not
        /// positive the method returns false without changing RetNumero, so callers should rely on
        /// the returned bool.
        /// </summary>
        public bool Registro_Inserir(int xIdPedido, string xIdReferencia, int xIndStatus, int xTpEntrega)
        {
            string xerro = string.Empty;
            int? xidresul = null;
            try
            {
                var db = new dbsaurusDataContext(base.StringConexao.ToString());

                db.sp_insertTbPedidoEntregas(xIdPedido, xIdReferencia, xIndStatus, xTpEntrega, ref xerro, ref xidresul);

                base.RetTexto = xerro;
                // A null xidresul compares false here, so a procedure that returns no id counts as
                // failure.
                if (xidresul > 0)
                {
                    base.RetNumero = 0;
                    return true;
                }

                return false;
            }
            catch (SqlException er)
            {
                base.RetNumero = 1;
                base.RetTexto = TorleRix.Util.ErrosXml.RetornaErro(er.Number, er.Message, true);
                return false;
            }
        }
    }
}
