/*
 * Text layout helpers for fixed-width output. Alinhamento pads or truncates a string to a column
 * width, aligned left, right or centre. It also splits longer text over several lines, either by
 * cutting at the width or by breaking between words, with each line passed through Alinha.
 * StringUtils strips accents, builds dash-filled centred headers and formats decimals with an "R$
 * " prefix. ExceptionUtil joins an exception's message with its inner exception's message.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SeltaTix.Shared.Util;
using SeltaTix.Estrutura.Models;

namespace JalviVan.Ecommerce.Controls.Code
{
    public class Alinhamento : Propriedades
    {
        /// <summary>
        /// Hard-wraps text at exactly xColuna characters with no regard for words. Existing line
        /// breaks are honoured and empty lines are dropped. A width of zero or less returns the
        /// text unchanged. Example: "ABCDEFG", width 3, left aligned gives "ABC", "DEF" and "G  "
        /// joined by NewLine, because each chunk goes through Alinha, which truncates to the width
        /// and pads the last piece.
        /// </summary>
        [Obsolete]
        public static string AlinhamentoMultiLinhas(Orientacao xOrientacao, string xTexto, int xColuna, string xComplemento = " ")
        {
            if (xColuna <= 0)
                return xTexto;

            var xRetorno = new System.Text.StringBuilder();

            if (xTexto.IndexOf(Environment.NewLine) > -1)
            {
                foreach (var item in xTexto.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                {
                    xRetorno.Append(AlinhamentoMultiLinhas(xOrientacao, item, xColuna, xComplemento) + Environment.NewLine);
                }

                if (xRetorno.Length == 0)
                    return string.Empty;
                // Cuts off the NewLine appended after the last processed line.
                return xRetorno.ToString().Substring(0, xRetorno.ToString().LastIndexOf(Environment.NewLine));
            }

            xRetorno = new System.Text.StringBuilder(Alinha(xOrientacao, xTexto, xColuna, xComplemento));

            if (xTexto.Length > xColuna)
            {
                xRetorno.Append(Environment.NewLine);
                xRetorno.Append(AlinhamentoMultiLinhas(xOrientacao, xTexto.Substring(xColuna), xColuna, xComplemento));
            }

            return xRetorno.ToString();
        }

        /// <summary>
        /// Word-wraps text to xColuna columns. Existing line breaks are honoured and empty lines
        /// are dropped. The first line is always left aligned, and the last line uses xOrientacao.
        /// Example: "ab cd ef", width 5, left gives "ab cd" then "ef   ".
        /// </summary>
        public static string AlinhamentoMultiLinhasNovo(Orientacao xOrientacao, string xTexto, int xColuna, string xComplemento = " ")
        {
            if (xColuna <= 0)
                return xTexto;

            var xRetorno = new System.Text.StringBuilder();

            if (xTexto.IndexOf(Environment.NewLine) > -1)
            {
                foreach (var item in xTexto.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                {
                    xRetorno.Append(AlinhamentoMultiLinhasNovo(xOrientacao, item, xColuna, xComplemento) + Environment.NewLine);
                }

                if (xRetorno.Length == 0)
                    return string.Empty;
                return xRetorno.ToString().Substring(0, xRetorno.ToString().LastIndexOf(Environment.NewLine));
            }

            if (xTexto.Length > xColuna)
            {
                // Reverses the text so that words can be peeled off its end one at a time with
                // IndexOf(" "). Each peeled word goes into textoRestante, still reversed and with
                // a leading space.
                string textRetorno = Converte.Reverse(xTexto);

                System.Text.StringBuilder textoRestante = new System.Text.StringBuilder();

                for (int i = 0; i < xTexto.Length; i++)
                {
                    if (textRetorno.IndexOf(" ") > -1)
                    {
                        textoRestante.Append(" " + textRetorno.Substring(0, textRetorno.IndexOf(" ")));

                        textRetorno = textRetorno.Substring(textRetorno.IndexOf(" ") + 1);

                        // Keeps removing words while the head is still too wide. The loop ends
                        // once no space is left, so a head with no spaces can still exceed
                        // the width.
                        if (textRetorno.Length > xColuna)
                            continue;
                    }

                    // Restores normal reading order. The head is now what fits on this line, and
                    // the remainder has a trailing space from the peeled words.
                    textRetorno = Converte.Reverse(textRetorno);

                    textoRestante = new System.Text.StringBuilder(Converte.Reverse(textoRestante.ToString()));

                    // Handles a head that is one word wider than the column: the head is cut at
                    // xColuna and the overflow is moved to the front of the remainder.
                    if (textRetorno.Length > xColuna && textoRestante.Length > 0)
                    {
                        textoRestante.Insert(0, textRetorno.Substring(xColuna) + " ");
                        textRetorno = textRetorno.Substring(0, xColuna);
                    }

                    /*VALIDAÇÃO PARA NÃO COLOCAR UMA LINHA EM BRANCO*/
                    if (textRetorno.Trim().Length > 0)
                        xRetorno.Append(Alinha(Orientacao.Esquerda, textRetorno, xColuna, xComplemento) + Environment.NewLine);

                    // A remainder that is still too wide is wrapped recursively. Otherwise its
                    // trailing space is trimmed and it is aligned as the final line.
                    if (textoRestante.Length > xColuna)
                        xRetorno.Append(AlinhamentoMultiLinhasNovo(xOrientacao, textoRestante.ToString(), xColuna, xComplemento));
                    else
                        xRetorno.Append(Alinha(xOrientacao, textoRestante.ToString().TrimEnd(), xColuna, xComplemento));

                    // The loop body runs through here at most once, because only the continue
                    // above repeats it.
                    return xRetorno.ToString();
                }
            }

            // Text that already fits is only aligned and padded.
            return Alinha(xOrientacao, xTexto, xColuna, xComplemento);
        }

        /// <summary>
        /// Dispatches on orientation. A negative width becomes the text length, so the text comes
        /// back unpadded, and an unknown orientation yields an empty string.
        /// </summary>
        public static string Alinha(Orientacao xOrientacao, string xTexto, int xTamanho, string xComplemento = " ")
        {
            if (xTamanho < 0)
                xTamanho = xTexto.Length;

            switch (xOrientacao)
            {
                case Orientacao.Centro:
                    return AlinhaCentro(xTexto, xComplemento, xTamanho);
                case Orientacao.Direita:
                    return AlinhaDireita(xTexto, xComplemento, xTamanho);
                case Orientacao.Esquerda:
                    return AlinhaEsquerda(xTexto, xComplemento, xTamanho);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Pads on the left with the first character of xComplemento. Empty text returns an empty
        /// string rather than padding, and text at or beyond the width is cut to its first xTamanho
        /// characters, even though alignment is to the right.
        /// </summary>
        public static string AlinhaDireita(string xTexto, string xComplemento, int xTamanho)
        {
            if (xTamanho < 0)
                xTamanho = xTexto.Length;

            if (string.IsNullOrEmpty(xTexto)) return String.Empty;
            if (xTexto.Length <= 0) return String.Empty;
            if (xTexto.Length >= xTamanho) return xTexto.Substring(0, xTamanho);

            return CompletaTexto(xTexto, xComplemento, xTamanho) + xTexto;
        }

        public static string AlinhaEsquerda(string xTexto, string xComplemento, int xTamanho)
        {
            if (xTamanho < 0)
                xTamanho = xTexto.Length;

            if (string.IsNullOrEmpty(xTexto)) return string.Empty;
            if (xTexto.Length <= 0) return string.Empty;
            if (xTexto.Length >= xTamanho) return xTexto.Substring(0, xTamanho);

            return xTexto + CompletaTexto(xTexto, xComplemento, xTamanho);
        }

        /// <summary>
        /// Puts floor((width - length) / 2) pad characters before the text and the rest after it.
        /// For example, "ab" at width 7 becomes "  ab   ". An empty pad string returns an empty
        /// result.
        /// </summary>
        public static string AlinhaCentro(string xTexto, string xComplemento, int xTamanho)
        {
            if (xTamanho < 0)
                xTamanho = xTexto.Length;

            if (string.IsNullOrEmpty(xTexto)) return String.Empty;
            if (xTexto.Length <= 0) return String.Empty;
            if (xTexto.Length >= xTamanho) return xTexto.Substring(0, xTamanho);

            if (xTamanho <= 0) return String.Empty;
            if (string.IsNullOrEmpty(xComplemento)) return string.Empty;

            xComplemento = xComplemento.Substring(0, 1);

            var xRetorno = new System.Text.StringBuilder();

            for (int i = 0; i < (xTamanho - xTexto.Length) / 2; i++)
            {
                xRetorno.Append(xComplemento);
            }

            xRetorno.Append(xTexto);

            while (xRetorno.Length < xTamanho)
            {
                xRetorno.Append(xComplemento);
            }

            return xRetorno.ToString();
        }

        /// <summary>
        /// Returns (xTamanho - xTexto.Length) copies of the pad string's first character, or an
        /// empty string when no padding is needed or the pad is empty.
        /// </summary>
        private static string CompletaTexto(string xTexto, string xComplemento, int xTamanho)
        {
            string xRetorno = string.Empty;

            if (xTexto == null || xTexto.Length >= xTamanho) return xRetorno;
            if (xTamanho <= 0) return String.Empty;
            if (string.IsNullOrEmpty(xComplemento)) return string.Empty;

            xComplemento = xComplemento.Substring(0, 1);

            for (int i = xTamanho - xTexto.Length, x = 0; x < i; x++)
                xRetorno += xComplemento;

            return xRetorno;
        }

        public enum Orientacao
        {
            Centro,
            Direita,
            Esquerda,
        }
    }

    public static class StringUtils
    {
        /// <summary>
        /// FormD decomposition splits accented letters into a base letter plus combining marks.
        /// Dropping the NonSpacingMark characters keeps only the base, so "ção" becomes "cao". Null
        /// or whitespace input returns "".
        /// </summary>
        public static string RemoverAcentos(this string input)
        {
            if (Converte.IsNullOrWhiteSpace(input))
                return "";
            string normalized = input.Normalize(System.Text.NormalizationForm.FormD);
            System.Text.StringBuilder normalarizeTebble = new System.Text.StringBuilder();
            foreach (var chr in normalized)
            {
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(chr) != System.Globalization.UnicodeCategory.NonSpacingMark)
                    normalarizeTebble.Append(chr);
            }
            return normalarizeTebble.ToString();
        }

        /// <summary>
        /// Builds an upper-cased name flanked by dashes to fill qtdColunas. Both halves start as
        /// (qtdColunas - length) / 2, and the correction adds one dash when the difference is odd.
        /// For example, "abc" at 10 columns: difference 7, halves 3, correction -1, giving
        /// "----ABC---". The larger half goes before the name.
        /// </summary>
        public static string CetralizaParticaoTelaImp(this string nomeParticao, int qtdColunas)
        {
            var tamanhoConsoleCasasEsquerda = (qtdColunas - nomeParticao.Length) / 2;
            var tamanhoConsoleCasaDireita = (qtdColunas - nomeParticao.Length) / 2;

            var corrigeTamanhodireita = tamanhoConsoleCasasEsquerda + nomeParticao.Length + tamanhoConsoleCasaDireita - qtdColunas;

            tamanhoConsoleCasaDireita = tamanhoConsoleCasaDireita - corrigeTamanhodireita;

            return Alinhamento.AlinhaEsquerda("-", "-", tamanhoConsoleCasaDireita) + nomeParticao.ToUpper() + Alinhamento.AlinhaDireita("-", "-", tamanhoConsoleCasasEsquerda);
        }

        public static string RetornaValor(this decimal xValor)
        {
            return RetornaValor(xValor, 2);
        }

        /// <summary>
        /// The "F" format uses the current culture's decimal separator, so 12.5m with two places
        /// prints "R$ 12.50" or "R$ 12,50" depending on culture.
        /// </summary>
        public static string RetornaValor(this decimal xValor, int xCasas)
        {
            return "R$ " + xValor.ToString("F" + xCasas.ToString());
        }
    }

    public static class ExceptionUtil
    {
        /// <summary>
        /// Appends only the first level of inner exception; messages of deeper nested exceptions
        /// are not included.
        /// </summary>
        public static string GetMessageException(this Exception value)
        {
            var msg = value.Message;
            if (value.InnerException != null)
                msg += ", InnerException: " + value.InnerException.Message;
            return msg;
        }
    }
}
