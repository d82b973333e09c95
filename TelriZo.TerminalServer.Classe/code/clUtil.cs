/*
 * Extension methods that normalise comanda strings for the turnstile by stripping a leading
 * prefix, padding with zeros and optionally putting the prefix back. The first overload reads
 * prefix and length from Configuracoes.CfgTerminal, and the second takes them as arguments.
 */
using System;

namespace TelriZo.TerminalServer.Classe.code
{
    public static class clUtil
    {
        /// <summary>
        /// For example, with prefix "55", size 6 and a prefixed model, "55000123" loses "55",
        /// parses to 123, is padded to "000123" and comes back as "55000123"; with SemPrefixo the
        /// result is "000123". The size here excludes the prefix. Text that does not parse, or
        /// parses to 0, keeps its digits and is only padded.
        /// </summary>
        public static string TratarComandaCatraca(this string comanda)
        {
            string xPrefixo = Configuracoes.CfgTerminal.CfgPrefixo;
            if (string.IsNullOrEmpty(xPrefixo) || string.IsNullOrWhiteSpace(xPrefixo))
            {
                xPrefixo = "0999";
            }
            if (comanda.IndexOf(xPrefixo) == 0)
            {
                comanda = comanda.Remove(0, xPrefixo.Length);
            }
            if (Configuracoes.CfgTerminal.TpPrefixoCatraca == Models.TerminalEnuns.TpModeloCatracaPrefixoEnum.SemPrefixo)
            {
                xPrefixo = "";
            }

            if (comanda.ToULong() != 0)
            {
                comanda = comanda.ToULong().ToString();
            }


            if (comanda.Length < Configuracoes.CfgTerminal.CfgCatracaTamanhoComanda)
            {
                comanda = comanda.PadLeft(Configuracoes.CfgTerminal.CfgCatracaTamanhoComanda, '0');
            }

            return xPrefixo + comanda;
        }
        /// <summary>
        /// Any parse failure, including null, empty, non-digit text or a value beyond ulong,
        /// returns 0, so 0 also stands for unparsable input.
        /// </summary>
        public static ulong ToULong(this string value)
        {
            try
            {
                return ulong.Parse(value);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Unlike the configured overload, here the prefix counts toward tamanhoComanda, so with
        /// prefix "55" and size 8, "12" becomes "55000012". A blank prefix is replaced by the
        /// default only when contemPrefixo is true, and leading zeros are not stripped.
        /// </summary>
        public static string TratarComandaCatraca(this string comanda, string prefixo, int tamanhoComanda, bool contemPrefixo)
        {
            if (contemPrefixo)
            {
                if (string.IsNullOrEmpty(prefixo) || string.IsNullOrWhiteSpace(prefixo))
                {
                    prefixo = "0999";
                }
            }

            if (comanda.IndexOf(prefixo) == 0)
            {
                comanda = comanda.Remove(0, prefixo.Length);
            }

            comanda = comanda.PadLeft(tamanhoComanda - prefixo.Length, '0');
            return prefixo + comanda;
        }
        /// <summary>
        /// Removes the prefix once, and only when the text starts with it. A blank prefix falls
        /// back to the same default as the other methods.
        /// </summary>
        public static string RemoverPrefixoComanda(this string xcomanda, string prefixo)
        {

            if (string.IsNullOrEmpty(prefixo) || string.IsNullOrWhiteSpace(prefixo))
            {
                prefixo = "0999";
            }

            if (xcomanda.IndexOf(prefixo) == 0)
            {
                xcomanda = xcomanda.Remove(0, prefixo.Length);
            }

            return xcomanda;
        }
    }
}
