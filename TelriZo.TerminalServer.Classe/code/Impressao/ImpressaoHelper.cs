using TorleRix.Util;
using TelriZo.TerminalServer.Classe.code.Impressao.Impressoes;
using System;
using System.Globalization;
using System.Text;
using static TelriZo.TerminalServer.Classe.Models.TerminalEnuns;

namespace TelriZo.TerminalServer.Classe.code.Impressao
{
    public static class ImpressaoHelper
    {
        /// <summary>
        /// The receipt layout for a print type, given by name or number of ImpressaoTpEnum ("AutoPecas"
        /// or "1"); any other value, empty included, gives the standard layout.
        /// </summary>
        public static IImpressao GetImpressao(string xTpImpressao)
        {
            ImpressaoTpEnum xTipo;
            if (Enum.TryParse(Converte.CString(xTpImpressao).Trim(), true, out xTipo) && xTipo == ImpressaoTpEnum.AutoPecas)
                return new ImpAutoPecas();
            return new ImpPrincipal();
        }

        /// <summary>
        /// A section title centred on the line and filled with xComplemento: "---- CLIENTE ----".
        /// </summary>
        public static string Registro_CetralizaParticaoTela(int xQtdColunas, string xTexto, string xComplemento = "-")
        {
            return Alinhamento.AlinhaCentro(" " + xTexto + " ", xComplemento, xQtdColunas);
        }

        /// <summary>
        /// Removes accents and cedillas, which the printers' code pages do not carry ("Ação" gives "Acao").
        /// </summary>
        public static string Registro_RetirarCaractersEspeciais(string xTexto)
        {
            if (string.IsNullOrEmpty(xTexto))
                return xTexto;
            var xRet = new StringBuilder(xTexto.Length);
            foreach (char c in xTexto.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    xRet.Append(c);
            }
            return xRet.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
