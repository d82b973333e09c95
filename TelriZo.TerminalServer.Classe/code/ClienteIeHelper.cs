/*
 * Null or blank documents normalize to empty and give 9, as does any document not 14 characters
 * long after Converte.CStringAlfaNumerico; otherwise the result is 1 only when the IE keeps
 * non-blank text through Converte.CStringNumeros.
 */
using TorleRix.Util;

namespace TelriZo.TerminalServer.Classe.code {
	internal static class ClienteIeHelper {
		public static string NormalizarDocumento(string doc) {
			return string.IsNullOrWhiteSpace(doc) ? string.Empty : Converte.CStringAlfaNumerico(doc);
		}

		public static int CalcularIndIeDest(string doc, string ie) {
			var docNorm = NormalizarDocumento(doc);

			if (docNorm.Length != 14) {
				return 9;
			}

			return string.IsNullOrWhiteSpace(Converte.CStringNumeros(ie)) ? 9 : 1;
		}
	}
}
