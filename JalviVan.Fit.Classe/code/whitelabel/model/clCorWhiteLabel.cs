/*
 * Holds a white-label palette and branding data. The three-string constructor normalises hex
 * colours and signals bad input through CoresDefinidas instead of throwing. Two computed flags
 * choose a palette: PaletaHexDisponivel when all three Hex values are valid, and
 * PaletaLegadoHsbDisponivel when they are not, CoresDefinidas is true and some HSB value is
 * non-zero. The parameterless constructor serves instances rebuilt from the cached JSON.
 */
using System;

namespace JalviVan.Fit.Classe.code.whitelabel.model
{
    public class clCorWhiteLabel
    {
        public int HuePrimaria { get; set; }
        public int HueSecundaria { get; set; }
        public int HueTerciaria { get; set; }
        public decimal SaturationPrimaria { get; set; }
        public decimal SaturationSecundaria { get; set; }
        public decimal SaturationTerciaria { get; set; }
        public decimal BrightnessPrimaria { get; set; }
        public decimal BrightnessSecundaria { get; set; }
        public decimal BrightnessTerciaria { get; set; }
        public string HexPrimaria { get; set; }
        public string HexSecundaria { get; set; }
        public string HexTerciaria { get; set; }
        public string UrlIcone { get; set; }
        public string UrlImagemPrimaria { get; set; }
        public string UrlImagemSecundaria { get; set; }
        public string Nome { get; set; }
        public EmailJson Email { get; set; }
        public string UltimaAlteracaoWhitelabel { get; set; }

        /// <summary>Palette pela API usa Hex* (sempre preferir quando válido).</summary>
        public bool PaletaHexDisponivel =>
            TryNormalizarHex(HexPrimaria, out _) &&
            TryNormalizarHex(HexSecundaria, out _) &&
            TryNormalizarHex(HexTerciaria, out _);

        /// <summary>Cache antigo ou versão sem Hex: ainda há Hue/Sat/Bri reais do cliente.</summary>
        public bool PaletaLegadoHsbDisponivel => !PaletaHexDisponivel && CoresDefinidas && LegadoHsbPreenchido();

        /// <summary>
        /// Starts true, so parameterless or deserialized instances count as defined unless the data
        /// says otherwise; only the hex constructor sets it false.
        /// </summary>
        public bool CoresDefinidas = true;
        /// <summary>
        /// Any null or invalid argument leaves all three Hex values null. For example, ("#1a2b3c",
        /// "FFF", "#000000") fails on the three-character second value, so CoresDefinidas becomes
        /// false; HSB values are never set here.
        /// </summary>
        public clCorWhiteLabel(string hexCorPrincipal, string hexCorSecundaria, string hexCorTerciaria)
        {
            if (hexCorPrincipal == null || hexCorSecundaria == null || hexCorTerciaria == null)
            {
                CoresDefinidas = false;
                return;
            }

            if (!TryNormalizarHex(hexCorPrincipal, out string p1)
                || !TryNormalizarHex(hexCorSecundaria, out string p2)
                || !TryNormalizarHex(hexCorTerciaria, out string p3))
            {
                CoresDefinidas = false;
                return;
            }

            HexPrimaria = p1;
            HexSecundaria = p2;
            HexTerciaria = p3;
            CoresDefinidas = true;
        }
        public clCorWhiteLabel() { }

        /// <summary>
        /// Trims the input, drops a single leading '#' and requires exactly six hex digits,
        /// returning them uppercased with '#'. For example, " 1a2b3c " gives "#1A2B3C", while
        /// "##123456" still has 7 characters after one strip and fails.
        /// </summary>
        public static bool TryNormalizarHex(string hex, out string normalizado)
        {
            normalizado = null;

            if (string.IsNullOrWhiteSpace(hex))
                return false;

            string h = hex.Trim();
            if (h.StartsWith("#", StringComparison.Ordinal))
                h = h.Substring(1);

            if (h.Length != 6)
                return false;

            for (int i = 0; i < 6; i++)
            {
                char c = h[i];
                bool ok = (c >= '0' && c <= '9')
                    || (c >= 'a' && c <= 'f')
                    || (c >= 'A' && c <= 'F');
                if (!ok)
                    return false;
            }

            normalizado = "#" + h.ToUpperInvariant();
            return true;
        }

        /// <summary>
        /// True when any of the nine HSB values is non-zero; all zeros count as unset.
        /// </summary>
        private bool LegadoHsbPreenchido() =>
            HuePrimaria != 0 || HueSecundaria != 0 || HueTerciaria != 0
            || SaturationPrimaria != 0m || SaturationSecundaria != 0m || SaturationTerciaria != 0m
            || BrightnessPrimaria != 0m || BrightnessSecundaria != 0m || BrightnessTerciaria != 0m;
    }
    /// <summary>
    /// SMTP settings shared by the cached config and configuracoesEmail.json; UrlImagensEmail comes
    /// only from the local file.
    /// </summary>
    public class EmailJson
    {
        public string NomeContato { get; set; }
        public string Email { get; set; }
        public string Senha { get; set; }
        public string SMTP { get; set; }
        public int PortaSSL { get; set; }
        public bool SSL { get; set; }
        public string UrlImagensEmail { get; set; }
    }
}
