/*
 * Routes client-database reads to one of two nested backends, chosen on every call from the
 * configured client connection string: DBSQL when its upper-case form contains LOCALDB or SQL,
 * DBOledb otherwise. Each backend method opens a fresh connection, fills a configured SQL template
 * by replacing @-placeholders with values whose single quotes EscapaSql doubles, runs it and
 * closes the connection in finally. A failure flagged as RetNumero == 1 on the connection object,
 * or any caught exception, becomes a null result, except in the delivery-person lookups, which
 * throw. Saving favourites exists only on the SQL backend and writes an XML list into one fixed
 * tbCaixaMaster row.
 */
using System;
using System.Data;
using System.Text;
using TorleRix.Util;

namespace TelriZo.TerminalServer.Classe.code {
	public class DBCliente : Propriedades {
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Brien
		/// becomes O''Brien; null stays null, and string.Replace with a null new value deletes the
		/// placeholder from the template instead of filling it.
		/// </summary>
		private static string EscapaSql(string xValor) {
			return xValor == null ? null : xValor.Replace("'", "''");
		}

		//[Usuarios]
		public static DataTable Registro_RetornaUsuarios(int xCodigo = 0, string xUsuario = "", string xSenha = "", string xNome = "") {
			// Any occurrence of SQL counts, so a connection string whose provider name contains
			// SQL also selects DBSQL; a null connection string throws here, outside any backend
			// catch.
			if (Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("LOCALDB") || Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("SQL")) {
				return DBSQL.Registro_RetornaUsuarios(xCodigo, xUsuario, xSenha, xNome);
			}
			return DBOledb.Registro_RetornaUsuarios(xCodigo, xUsuario, xSenha, xNome);
		}

		//[Clientes]
		public static DataTable Registro_RetornaCliente(string xDoc = "", string xNome = "", string xEndereco = "", string xTelefone = "") {
			if (Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("LOCALDB") || Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("SQL")) {
				return DBSQL.Registro_RetornaCliente(xDoc, xNome, xEndereco, xTelefone);
			}
			return DBOledb.Registro_RetornaCliente(xDoc, xNome, xEndereco, xTelefone);
		}

		//[Favoritos] — persiste em tbCaixaMaster (cai_cod = 172), coluna cai_vConfig
		public static bool Registro_SalvarFavoritos(string xCodigos) {
			// With a connection string that does not select DBSQL, the call returns false without
			// touching the database.
			if (!(Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("LOCALDB") || Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("SQL"))) {
				return false;
			}
			return DBSQL.Registro_SalvarFavoritos(xCodigos);
		}

		//[Produtos]
		public static DataTable Registro_RetornaProduto(string xCodigo = "", string xDescricao = "", string xCategoria = "", string xSubcategoria = "", int xIdTabPreco = 0, string xMarca = "") {
			// Null marca is replaced because both backends call ToUpper on it inside their try,
			// where null would end as a null result.
			if (object.ReferenceEquals(xMarca, null)) {
				xMarca = "";
			}
			if (Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("LOCALDB") || Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("SQL")) {
				return DBSQL.Registro_RetornaProduto(xCodigo, xDescricao, xCategoria, xSubcategoria, xIdTabPreco, xMarca);
			}
			// The OLE DB backend takes no price-table argument, so xIdTabPreco is dropped on this
			// path.
			return DBOledb.Registro_RetornaProduto(xCodigo, xDescricao, xCategoria, xSubcategoria, xMarca);
		}

		public static DataTable Registro_RetornaProdutoEstoque(string xCodigo) {
			if (Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("LOCALDB") || Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("SQL")) {
				// Only the code matters; both backend versions replace only @cod, so the empty
				// filler arguments have no effect.
				return DBSQL.Registro_RetornaProdutoEstoque(xCodigo, "", "", "", 0, "");
			}
			return DBOledb.Registro_RetornaProdutoEstoque(xCodigo, "", "", "", "");
		}

		//[DADOS MASTERS]
		#region => Cliente <=
		public static DataTable Registro_RetornaCategoria(string xCategoria = "") {
			if (Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("LOCALDB") || Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("SQL")) {
				return DBSQL.Registro_RetornaCategoria(xCategoria);
			}
			return DBOledb.Registro_RetornaCategoria(xCategoria);
		}

		public static DataTable Registro_RetornaSubcategoria(string xCategoria = "", string xSubcategoria = "") {
			if (Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("LOCALDB") || Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("SQL")) {
				return DBSQL.Registro_RetornaSubcategoria(xCategoria, xSubcategoria);
			}
			return DBOledb.Registro_RetornaSubcategoria(xCategoria, xSubcategoria);
		}

		public static DataTable Registro_RetornaEntregadores() {
			if (Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("LOCALDB") || Configuracoes.CfgTerminal.StringConexaoCliente.ToUpper().Contains("SQL")) {
				return DBSQL.Registro_RetornaEntregadores();
			}
			return DBOledb.Registro_RetornaEntregadores();
		}
		#endregion

		public class DBOledb : clPropriedades {
			public static DataTable Registro_RetornaUsuarios(int xCodigo= 0, string xUsuario = "", string xSenha = "", string xNome = "") {
				var Oc = new ConexaoOle();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexaoOledb();
					// RetNumero == 1 is checked after opening and again after the query; either
					// failure returns null while finally still closes the connection.
					if (Oc.RetNumero == 1) { return null; }
					// User, password and name are upper-cased before escaping, while code and
					// store id go in as plain integers; a null string argument throws in ToUpper
					// and the catch turns that into null.
					var xSql = Configuracoes.CfgTerminal.SqlUsuarios.Replace("@cod", xCodigo.ToString()).Replace("@usuario", EscapaSql(xUsuario.ToUpper())).Replace("@senha", EscapaSql(xSenha.ToUpper())).Replace("@xnome", EscapaSql(xNome.ToUpper())).Replace("@loja", Configuracoes.CfgTerminal.CfgIdLoja.ToString());
					var oDataTable = Oc.OleDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexaoOledb();
				}
			}

			//#retorna dados da tabela de clientes
			public static DataTable Registro_RetornaCliente(string xDoc = "", string xNome = "", string xEndereco = "", string xTelefone = "") {
				var Oc = new ConexaoOle();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexaoOledb();
					if (Oc.RetNumero == 1) { return null; }
					// Client filters are inserted as given, without the upper-casing that the user
					// and product lookups apply.
					var xSql = Configuracoes.CfgTerminal.SqlClientes.Replace("@doc", EscapaSql(xDoc)).Replace("@xnome", EscapaSql(xNome)).Replace("@endereco", EscapaSql(xEndereco)).Replace("@telefone", EscapaSql(xTelefone));
					var oDataTable = Oc.OleDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexaoOledb();
				}
			}

			//#retorna dados da tabela de produtos
			public static DataTable Registro_RetornaProduto(string xCodigo = "", string xDescricao = "", string xCategoria = "", string xSubcategoria = "", string xMarca = "") {
				var Oc = new ConexaoOle();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexaoOledb();
					if (Oc.RetNumero == 1) { return null; }
					// The code is inserted as given, while description, category, subcategory and
					// brand are upper-cased first.
					var xSql = Configuracoes.CfgTerminal.SqlProdutos.Replace("@cod", EscapaSql(xCodigo)).Replace("@descricao", EscapaSql(xDescricao.ToUpper())).Replace("@cat", EscapaSql(xCategoria.ToUpper())).Replace("@subcat", EscapaSql(xSubcategoria.ToUpper())).Replace("@marca", EscapaSql(xMarca.ToUpper()));
					var oDataTable = Oc.OleDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexaoOledb();
				}
			}

			public static DataTable Registro_RetornaProdutoEstoque(string xCodigo = "", string xDescricao = "", string xCategoria = "", string xSubcategoria = "", string xMarca = "") {
				var Oc = new ConexaoOle();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexaoOledb();
					if (Oc.RetNumero == 1) { return null; }
					// Only @cod is replaced; the description, category, subcategory and brand
					// parameters are not used.
					var xSql = Configuracoes.CfgTerminal.SqlEstoque.Replace("@cod", EscapaSql(xCodigo));
					var oDataTable = Oc.OleDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexaoOledb();
				}
			}

			public static DataTable Registro_RetornaCategoria(string xCategoria = "") {
				var Oc = new ConexaoOle();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexaoOledb();
					if (Oc.RetNumero == 1) { return null; }
					var xSql = Configuracoes.CfgTerminal.SqlCategoria.Replace("@cat", EscapaSql(xCategoria));
					var oDataTable = Oc.OleDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexaoOledb();
				}
			}

			public static DataTable Registro_RetornaSubcategoria(string xCategoria = "", string xSubcategoria = "") {
				var Oc = new ConexaoOle();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexaoOledb();
					if (Oc.RetNumero == 1) { return null; }
					// @subcat does not contain the text @cat, so the order of these two
					// replacements does not change the result.
					var xSql = Configuracoes.CfgTerminal.SqlSubcategoria.Replace("@subcat", EscapaSql(xSubcategoria)).Replace("@cat", EscapaSql(xCategoria));
					var oDataTable = Oc.OleDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexaoOledb();
				}
			}

			public static DataTable Registro_RetornaEntregadores() {
				var Oc = new ConexaoOle();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexaoOledb();

					// Unlike the other lookups, a connection or query failure here throws with the
					// connection's RetTexto instead of returning null, so callers must catch.
					if (Oc.RetNumero == 1) {
						throw new Exception(Oc.RetTexto);
					}

					string xSql = Configuracoes.CfgTerminal.SqlEntregadores;

					var oDataTable = Oc.OleDataTable(xSql);

					if (Oc.RetNumero == 1) {
						throw new Exception(Oc.RetTexto);
					}

					return oDataTable;
				} catch (Exception ex) {
					// Every exception is rethrown as a plain Exception carrying only the message,
					// so the original type, inner exception and stack trace are lost; finally
					// still closes the connection.
					throw new Exception(ex.Message);
				} finally {
					Oc.FecharConexaoOledb();
				}
			}
		}

		/// <summary>
		/// SQL Server backend over Conexao and MDataTable; besides the lookups it shares with
		/// DBOledb, it fills the price-table placeholder and performs the favourites write.
		/// </summary>
		public class DBSQL : clPropriedades {
			public static DataTable Registro_RetornaUsuarios(int xCodigo= 0, string xUsuario = "", string xSenha = "", string xNome = "") {
				var Oc = new Conexao();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexao();
					if (Oc.RetNumero == 1) { return null; }
					var xSql = Configuracoes.CfgTerminal.SqlUsuarios.Replace("@cod", xCodigo.ToString()).Replace("@usuario", EscapaSql(xUsuario.ToUpper())).Replace("@senha", EscapaSql(xSenha.ToUpper())).Replace("@xnome", EscapaSql(xNome.ToUpper())).Replace("@loja", Configuracoes.CfgTerminal.CfgIdLoja.ToString());
					var oDataTable = Oc.MDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexao();
				}
			}

			//#retorna dados da tabela de clientes
			public static DataTable Registro_RetornaCliente(string xDoc = "", string xNome = "", string xEndereco = "", string xTelefone = "") {
				var Oc = new Conexao();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexao();
					if (Oc.RetNumero == 1) { return null; }
					var xSql = Configuracoes.CfgTerminal.SqlClientes.Replace("@doc", EscapaSql(xDoc)).Replace("@xnome", EscapaSql(xNome)).Replace("@endereco", EscapaSql(xEndereco)).Replace("@telefone", EscapaSql(xTelefone));
					var oDataTable = Oc.MDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexao();
				}
			}

			// Favoritos — persiste em tbCaixaMaster.cai_vConfig (cai_cod = 172).
			// Reutiliza a coluna cai_vConfig sem criar tabela nova.
			public static bool Registro_SalvarFavoritos(string xCodigos) {
				// Builds <DocumentElement> with one <tbProdutos><codProduto> element per kept
				// code; e.g. "A1; ;B<2;C3" keeps A1 and C3, because the blank piece trims to empty
				// and B<2 holds a rejected character.
				var sb = new StringBuilder();
				sb.Append("<DocumentElement>");

				bool temProduto = false;
				if (!string.IsNullOrWhiteSpace(xCodigos)) {
					// RemoveEmptyEntries drops only zero-length pieces; whitespace-only pieces
					// survive the split and are removed by the trim check below.
					foreach (string cod in xCodigos.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
						string txt = (cod ?? "").Trim();
						if (txt.Length == 0) continue;
						// The sentinel code is skipped if passed in, so it appears only when no
						// real code was kept.
						if (txt == "DEFAULT_ZENLENEX") continue;
						// Codes with these characters are dropped rather than escaped, so they are
						// left out of the saved list without notice.
						if (txt.IndexOfAny(new[] { '<', '>', '&', '\'' }) >= 0) continue; // evita quebrar XML / SQL injection
						sb.Append("<tbProdutos><codProduto>").Append(txt).Append("</codProduto></tbProdutos>");
						temProduto = true;
					}
				}
				// Null, blank or fully rejected input reaches this branch.
				if (!temProduto) {
					// Sentinela: sempre registra ao menos 1 produto.
					sb.Append("<tbProdutos><codProduto>DEFAULT_ZENLENEX</codProduto></tbProdutos>");
				}
				sb.Append("</DocumentElement>");

				// Kept codes and the fixed markup contain no single quote, so this doubling leaves
				// the text unchanged; it only protects the N'...' literal below.
				string xFav = sb.ToString().Replace("'", "''");

				var Oc = new Conexao();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexao();
					if (Oc.RetNumero == 1) { return false; }
					// The UPDATE is sent through MDataTable, and success is judged only by
					// RetNumero == 0 after the call.
					Oc.MDataTable("UPDATE dbo.tbCaixaMaster SET cai_vConfig = N'" + xFav + "' WHERE cai_cod = 172");
					return (Oc.RetNumero == 0);
				} catch {
					return false;
				} finally {
					Oc.FecharConexao();
				}
			}

			//#retorna dados da tabela de produtos
			public static DataTable Registro_RetornaProduto(string xCodigo = "", string xDescricao = "", string xCategoria = "", string xSubcategoria = "", int xIdTabPreco = 0, string xMarca = "") {
				var Oc = new Conexao();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexao();
					if (Oc.RetNumero == 1) { return null; }
					// @idTabPreco becomes NULLIF(n,0), so the default 0 reaches SQL as NULL, while
					// e.g. 3 becomes NULLIF(3,0), which is 3.
					var xSql = Configuracoes.CfgTerminal.SqlProdutos.Replace("@cod", EscapaSql(xCodigo)).Replace("@descricao", EscapaSql(xDescricao.ToUpper())).Replace("@cat", EscapaSql(xCategoria.ToUpper())).Replace("@subcat", EscapaSql(xSubcategoria.ToUpper())).Replace("@idTabPreco", "NULLIF(" + xIdTabPreco.ToString() + ",0)").Replace("@marca", EscapaSql(xMarca.ToUpper()));
					var oDataTable = Oc.MDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexao();
				}
			}

			public static DataTable Registro_RetornaProdutoEstoque(string xCodigo = "", string xDescricao = "", string xCategoria = "", string xSubcategoria = "", int xIdTabPreco = 0, string xMarca = "") {
				var Oc = new Conexao();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexao();
					if (Oc.RetNumero == 1) { return null; }
					// Only @cod is replaced; every other parameter of this method is ignored.
					var xSql = Configuracoes.CfgTerminal.SqlEstoque.Replace("@cod", EscapaSql(xCodigo));
					var oDataTable = Oc.MDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexao();
				}
			}

			public static DataTable Registro_RetornaCategoria(string xCategoria = "") {
				var Oc = new Conexao();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexao();
					if (Oc.RetNumero == 1) { return null; }
					var xSql = Configuracoes.CfgTerminal.SqlCategoria.Replace("@cat", EscapaSql(xCategoria));
					var oDataTable = Oc.MDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexao();
				}
			}

			public static DataTable Registro_RetornaSubcategoria(string xCategoria = "", string xSubcategoria = "") {
				var Oc = new Conexao();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexao();
					if (Oc.RetNumero == 1) { return null; }
					var xSql = Configuracoes.CfgTerminal.SqlSubcategoria.Replace("@subcat", EscapaSql(xSubcategoria)).Replace("@cat", EscapaSql(xCategoria));
					var oDataTable = Oc.MDataTable(xSql);
					if (Oc.RetNumero == 1) { return null; }
					return oDataTable;
				} catch {
					return null;
				} finally {
					Oc.FecharConexao();
				}
			}

			public static DataTable Registro_RetornaEntregadores() {
				var Oc = new Conexao();
				try {
					Oc.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
					Oc.AbreConexao();

					if (Oc.RetNumero == 1) {
						throw new Exception(Oc.RetTexto);
					}

					string xSql = Configuracoes.CfgTerminal.SqlEntregadores;

					var oDataTable = Oc.MDataTable(xSql);

					// Same error contract as the OLE DB version: failures throw with RetTexto, and
					// the catch below rethrows only the message.
					if (Oc.RetNumero == 1) {
						throw new Exception(Oc.RetTexto);
					}

					return oDataTable;
				} catch (Exception ex) {
					throw new Exception(ex.Message);
				} finally {
					Oc.FecharConexao();
				}
			}
		}
	}
}
