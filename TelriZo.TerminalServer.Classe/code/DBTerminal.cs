/*
 * Handles terminal-side setup: checking the local database against a published application
 * version, running the stored cleanup procedure and parsing printer configuration strings.
 * Registro_VerificarDatabase first resolves which version to request through
 * Registro_ResolverVersaoBanco, which falls back to the newest published version of system 10 and
 * never throws, then passes an XML descriptor to Config.Registro_VerificarDatabase.
 * Registro_LimpezaBanco reports through the inherited RetNumero and RetTexto pair instead of a
 * return value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Linq = TelriZo.TerminalServer.Classe.linq;
using TorleRix.Util;
using CyveLix.Master.Code;

namespace TelriZo.TerminalServer.Classe.code {
	public class DBTerminal : Propriedades {
		/// <summary>
		/// One parsed printer entry, holding the path, column width, printer type and copy count as
		/// RetornaConfigImpressora produces them.
		/// </summary>
		public class ConfigImpressora {
			public string Caminho { get; set; }
			public int QtdColunas { get; set; }
			public string TpImpressora { get; set; }
			public int Vias { get; set; }

			public ConfigImpressora(string xCaminho, int xQtdColunas, string xTpImpressora, int xVias) {
				Caminho = xCaminho;
				QtdColunas = xQtdColunas;
				TpImpressora = xTpImpressora;
				Vias = xVias;
			}
		}

		public static bool Registro_VerificarDatabase(out string xRetTexto) {
			xRetTexto = string.Empty;
			try {
				var xVersaoApp = Configuracoes.CfgTerminal.Versao;
				var xVersaoPublicada = Registro_ResolverVersaoBanco(xVersaoApp);
				// When the version was substituted, this warning is kept and the verifier's
				// RetTexto is appended after it.
				if (xVersaoPublicada != xVersaoApp) {
					xRetTexto = "Versão " + xVersaoApp + " não publicada. Usando a última versão " + xVersaoPublicada + ". ";
				}
				var http = new Config();
				http.StringConexao = Configuracoes.CfgTerminal.StringConexaoLocal;
				// The descriptor fixes idSistema 10 and tpAmb 1, the same values
				// Registro_ResolverVersaoBanco queries with.
				var xOk = http.Registro_VerificarDatabase("<root><sistema><idSistema>10</idSistema><versaoApp>" + xVersaoPublicada + "</versaoApp><tpAmb>1</tpAmb></sistema></root>", "dbsaurus_sync", TorleRix.Util.Funcoes.CurrentDirectory + @"..\Databases\dbsaurus_sync.mdf", "admZenlenex", "<SENHA_BANCO>");
				xRetTexto += http.RetTexto;
				return xOk;
			} catch (Exception ex) {
				xRetTexto = "Verificar Database :" + ex.Message;
				return false;
			}
		}

		// Se o app foi compilado com uma VersaoApp que nunca foi publicada na matriz, cai
		// na última versão publicada desse sistema, para não cair em "Atualização não encontrada".
		private static string Registro_ResolverVersaoBanco(string xVersaoApp) {
			try {
				var oConsultas = new CyveLix.Master.Code.config.consultas();
				var xVersaoInt = Converte.CInt(xVersaoApp);
				// Fast path: versão exata já publicada → usa direto
				if (oConsultas.DataAtualizacaoVersao(10, xVersaoInt, 1, "<CHAVE_API>").HasValue) {
					return xVersaoApp;
				}
				// Fallback: última versão publicada do sistema 10 (Microterminal)
				int xRetNumero;
				string xRetMensagem;
				DataTable dt = oConsultas.RetornaSQL(
					"<CHAVE_API>",
					"SELECT TOP 1 cfg_versaoapp FROM config_versao WITH (NOLOCK) WHERE cfgid_sistema = " + 10.ToString() + " AND cfg_tpAmb = " + 1.ToString() + " ORDER BY cfg_versao DESC",
					out xRetNumero, out xRetMensagem
				);
				// An error code, a null table or an empty result keeps the app's own version, as
				// do a blank or "0" value below and any exception; e.g. app version 120 with 118
				// as the newest published row returns "118".
				if (xRetNumero != 0 || dt == null || dt.Rows.Count == 0) return xVersaoApp;
				var xVersaoPublicada = Converte.CString(dt.Rows[0]["cfg_versaoapp"]);
				return string.IsNullOrEmpty(xVersaoPublicada) || xVersaoPublicada == "0" ? xVersaoApp : xVersaoPublicada;
			} catch {
				return xVersaoApp;
			}
		}

		//#executar limpeza na tabela de pedidos, itens e nfce
		public void Registro_LimpezaBanco() {
			// Flags are reset first so an error from a previous call does not carry into this one.
			RetNumero = 0;
			RetTexto = string.Empty;
			var Ol = new Linq.dbsaurusDataContext(Configuracoes.CfgTerminal.StringConexaoLocal);
			try {
				string returnTexto = string.Empty;
				int? returnNumero = null;
				Ol.config_limparDados(ref returnTexto, ref returnNumero);
				RetTexto = returnTexto;
				// A procedure output of 0 is mapped to RetNumero = 1, while null or any other
				// value leaves RetNumero at 0; only SqlException is caught, so other exceptions
				// propagate.
				if (returnNumero == 0) { RetNumero = 1; }
			} catch (SqlException ex) {
				RetNumero = 1;
				RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
			}
		}

		//#Trata a lista de impressoras
		public static List<ConfigImpressora> RetornaConfigImpressora(string xCaminhoImpressora) {
			var impressoras = new List<ConfigImpressora>();
			// The defaults of 48 columns, GENERICO and 1 copy live outside the loop, so an entry
			// that omits fields inherits the previous entry's values rather than the defaults.
			var xHtml = xCaminhoImpressora; int xCol = 48; string xTpImpressora = "GENERICO"; int xVias = 1;
			// Entries are split on ; and fields on | as path|columns|type|copies, e.g.
			// P1|40|EPSON|2 gives path P1, 40 columns, EPSON and 2 copies; a null argument throws
			// here, outside the try.
			foreach (string item in xCaminhoImpressora.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries)) {
				try {
					string[] config = item.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
					if (config.Length > 1) { xCol = Converte.CInt(config[1]); }
					if (config.Length > 2) { xTpImpressora = config[2]; }
					if (config.Length > 3) { xVias = Converte.CInt(config[3]); }
					xHtml = config[0];

					// A second field that converts to 0 is read as the alternative layout
					// path|type|columns; with fewer than three fields config[2] throws and the
					// catch skips the entry.
					if (xCol == 0) {
						xTpImpressora = config[1];
						xCol = Converte.CInt(config[2]);
					}
					// A column count that is still 0 after the swap falls back to 48.
					if (xCol == 0) { xCol = 48; }

					impressoras.Add(new ConfigImpressora(xHtml, xCol, xTpImpressora, xVias));
				} catch {
					// Ignora caminho inválido
				}
			}
			// If no entry survived, one is added from the values left by the last attempt; with no
			// entries at all the path is the whole input, so an empty string gives an empty path
			// with 48 columns.
			if (impressoras.Count == 0) { impressoras.Add(new ConfigImpressora(xHtml, xCol, xTpImpressora, xVias)); }
			return impressoras;
		}
	}
}
