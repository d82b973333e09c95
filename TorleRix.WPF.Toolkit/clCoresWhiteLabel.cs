/*
 * Builds the theme from three caller-supplied #RRGGBB base colors instead of the
 * hue/saturation/brightness pipeline. Each tier's brushes are linear mixes of its base color
 * toward white or black, with fixed grays for controls. The constructor first validates all three
 * hex strings and records their HSB values in the inherited fields for the getters. It then fills
 * every theme property and the logos and sets Inicializado, so the instance can be passed straight
 * to InicializarCores.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TorleRix.Util;

namespace TorleRix.WPF.Toolkit
{
    public partial class clCores
    {
        /// <summary>
        /// Paleta por cores base em Hex (#RRGGBB). Não aplica escalar por cor Zenlenex nem Hue/Saturation/Brightness (WhiteLabel).
        /// </summary>
        public class CorWhiteLabel : clCores
        {
            /// <summary>
            /// Trimmed copies of the constructor arguments. A leading '#' is kept or omitted
            /// exactly as supplied, so an input of 5a94cd is stored without it.
            /// </summary>
            public string HexPrimaria { get; }

            public string HexSecundaria { get; }

            public string HexTerciaria { get; }

            /// <summary>
            /// Throws ArgumentException when whitelabel is false or any string fails
            /// TryParseHexRgb; nothing is built in either case, and parsing stops at the first
            /// invalid string.
            /// </summary>
            public CorWhiteLabel(string hexPrimaria, string hexSecundaria, string hexTerciaria, bool whitelabel)
            {
                if (!whitelabel)
                {
                    throw new ArgumentException("Use whitelabel true para esta paleta.", nameof(whitelabel));
                }

                if (!TryParseHexRgb(hexPrimaria, out Color cP) ||
                    !TryParseHexRgb(hexSecundaria, out Color cS) ||
                    !TryParseHexRgb(hexTerciaria, out Color cT))
                {
                    throw new ArgumentException("HEX inválido (esperado #RRGGBB).");
                }

                HexPrimaria = hexPrimaria.Trim();
                HexSecundaria = hexSecundaria.Trim();
                HexTerciaria = hexTerciaria.Trim();

                // These fields feed only the getters; Registro_Inicial_WhiteLabel works from the
                // parsed colors directly, so the brushes do not depend on the order of these two
                // calls.
                PreencherCamposHsbLegado(cP, cS, cT);
                Registro_Inicial_WhiteLabel(cP, cS, cT);
            }

            /// <summary>
            /// Stores each base color's absolute hue, rounded to whole degrees, and its saturation
            /// and brightness. For example, #5A94CD gives hue 210, saturation ≈0.561 and brightness
            /// ≈0.804.
            /// </summary>
            private void PreencherCamposHsbLegado(Color cP, Color cS, Color cT)
            {
                HsbColor hp = RgbToHsb(cP);
                HsbColor hs = RgbToHsb(cS);
                HsbColor ht = RgbToHsb(cT);

                hue_primaria = (int)Math.Round(hp.H);
                hue_secundaria = (int)Math.Round(hs.H);
                hue_terciaria = (int)Math.Round(ht.H);

                saturation_primaria = (decimal)hp.S;
                saturation_secundaria = (decimal)hs.S;
                saturation_terciaria = (decimal)ht.S;

                brightness_primaria = (decimal)hp.B;
                brightness_secundaria = (decimal)hs.B;
                brightness_terciaria = (decimal)ht.B;
            }

            /// <summary>
            /// Each tint or shade comes from WlMix, where t is the share of white or black. Worked
            /// for p=#5A94CD (90,148,205): Background at 0.85 white is 90+165·0.85, 148+107·0.85
            /// and 205+50·0.85, truncated to (230,238,247).
            /// </summary>
            private void Registro_Inicial_WhiteLabel(Color p, Color s, Color t)
            {
                // Fixed grays shared by all tiers for control background, hover, border and text;
                // they do not depend on the base colors.
                Color borda = (Color)ColorConverter.ConvertFromString("#EEEEEE");
                Color cinzaBorda = (Color)ColorConverter.ConvertFromString("#999999");
                Color cinzaFonte = (Color)ColorConverter.ConvertFromString("#555555");
                Color brancoSolido = Colors.White;
                Color grafitePadraoTerciaria = (Color)ColorConverter.ConvertFromString("#333333");

                // 1 — Primária (mistura com branco; pretos só em texto/ícone/borda escura)
                Primaria_Background = SolidBrush(WlMix(p, brancoSolido, 0.85));
                // The primary modal background is a fixed translucent white (alpha 187) regardless
                // of p.
                Primaria_ModalBackground = new SolidColorBrush(Color.FromArgb(187, 255, 255, 255));
                Primaria_DestaqueBackground = new SolidColorBrush(brancoSolido);
                Primaria_BorderColor = SolidBrush(WlMix(p, Colors.Black, 0.28));
                Primaria_BorderSize = new Thickness(2);
                Primaria_ForeColor = SolidBrush(WlMix(p, Colors.Black, 0.48));
                Primaria_DestaqueForeColor = SolidBrush(WlMix(p, Colors.Black, 0.64));

                Primaria_Control_Background = SolidBrush(borda);
                Primaria_Control_Hover = SolidBrush(borda);
                Primaria_Control_Focus = SolidBrush(brancoSolido);
                Primaria_Control_BorderSize = new Thickness(2);
                Primaria_Control_CornerRadius = new CornerRadius(1);
                Primaria_Control_BorderColor = SolidBrush(cinzaBorda);
                Primaria_Control_ForeColor = SolidBrush(cinzaFonte);
                Primaria_ImageColor = SolidBrush(WlMix(p, Colors.Black, 0.22));

                // 2 — Primária botões
                Primaria_BackHover = SolidBrush(WlMix(p, brancoSolido, 0.94));
                Primaria_BackFocus = SolidBrush(WlMix(p, brancoSolido, 0.88));
                Primaria_BackDown = SolidBrush(WlMix(p, Colors.Black, 0.14));

                // 3 — Secundária
                Secundaria_Background = SolidBrush(WlMix(s, brancoSolido, 0.4));
                Color sm = WlMix(s, brancoSolido, 0.86);
                // WlMix always returns alpha 255, so translucency is applied afterwards by
                // rebuilding the mixed RGB with alpha 187.
                Secundaria_ModalBackground = SolidBrush(Color.FromArgb(187, sm.R, sm.G, sm.B));
                Secundaria_DestaqueBackground = SolidBrush(WlMix(s, brancoSolido, 0.7));
                Secundaria_BorderColor = SolidBrush(WlMix(s, Colors.Black, 0.1));
                Secundaria_BorderSize = new Thickness(2);
                Secundaria_ForeColor = SolidBrush(WlMix(s, Colors.Black, 0.52));
                Secundaria_DestaqueForeColor = SolidBrush(WlMix(s, Colors.Black, 0.66));

                Secundaria_Control_Background = SolidBrush(borda);
                Secundaria_Control_Hover = SolidBrush(borda);
                Secundaria_Control_Focus = SolidBrush(brancoSolido);
                Secundaria_Control_BorderSize = new Thickness(2);
                Secundaria_Control_CornerRadius = new CornerRadius(1);
                Secundaria_Control_BorderColor = SolidBrush(cinzaBorda);
                Secundaria_Control_ForeColor = SolidBrush(cinzaFonte);
                Secundaria_ImageColor = SolidBrush(WlMix(s, Colors.Black, 0.36));

                Secundaria_BackHover = SolidBrush(WlMix(s, brancoSolido, 0.6));
                Secundaria_BackFocus = SolidBrush(WlMix(s, brancoSolido, 0.5));
                Secundaria_BackDown = SolidBrush(WlMix(s, Colors.Black, 0.2));

                // 4 — Terciária
                Terciaria_Background = SolidBrush(WlMix(t, brancoSolido, 0.12));
                // The tertiary modal background uses the raw base color at alpha 221, without
                // mixing.
                Terciaria_ModalBackground = SolidBrush(Color.FromArgb(221, t.R, t.G, t.B));
                Terciaria_DestaqueBackground = SolidBrush(WlMix(t, Colors.Black, 0.06));
                Terciaria_BorderColor = SolidBrush(grafitePadraoTerciaria);
                Terciaria_BorderSize = new Thickness(2);
                Terciaria_ForeColor = SolidBrush(WlMix(t, brancoSolido, 0.9));
                Terciaria_DestaqueForeColor = SolidBrush(brancoSolido);

                Terciaria_Control_Background = SolidBrush(borda);
                Terciaria_Control_Hover = SolidBrush(borda);
                Terciaria_Control_Focus = SolidBrush(brancoSolido);
                Terciaria_Control_BorderSize = new Thickness(2);
                Terciaria_Control_CornerRadius = new CornerRadius(1);
                Terciaria_Control_BorderColor = SolidBrush(cinzaBorda);
                Terciaria_Control_ForeColor = SolidBrush(cinzaFonte);
                Terciaria_ImageColor = SolidBrush(brancoSolido);

                Terciaria_BackHover = SolidBrush(WlMix(t, brancoSolido, 0.32));
                Terciaria_BackFocus = SolidBrush(WlMix(t, brancoSolido, 0.22));
                Terciaria_BackDown = SolidBrush(WlMix(t, Colors.Black, 0.24));

                // Same logo handling as CorPadrao: the bundled logo, an optional Logo.png limited
                // to 600 on its longer side, and the bundled default when none loads.
                LogoZenlenex = new BitmapImage(new Uri("pack://application:,,,/Images/Zenlenex.png"));
                try
                {
                    if (File.Exists(Funcoes.CurrentDirectory + "\\Logo.png"))
                    {
                        LogoCliente = new BitmapImage(new Uri(Funcoes.CurrentDirectory + "\\Logo.png"));

                        if (LogoCliente.Width > 600 || LogoCliente.Height > 600)
                        {
                            BitmapImage src = new BitmapImage();
                            src.BeginInit();
                            src.UriSource = new Uri(Funcoes.CurrentDirectory + "\\Logo.png");
                            if (LogoCliente.Width >= LogoCliente.Height)
                            {
                                src.DecodePixelWidth = 600;
                            }
                            else
                            {
                                src.DecodePixelHeight = 600;
                            }
                            src.EndInit();
                            LogoCliente = src;
                        }
                    }
                }
                catch
                {
                }

                if (LogoCliente == null)
                {
                    LogoCliente = new BitmapImage(new Uri("pack://application:,,,/Images/Zenlenex_Padrao.png"));
                }

                Inicializado = true;
            }

            /// <summary>
            /// Freezing makes the brush read-only and usable from other threads; setting its Color
            /// later throws. The brushes made here with new SolidColorBrush directly are not
            /// frozen.
            /// </summary>
            private static SolidColorBrush SolidBrush(Color c)
            {
                SolidColorBrush b = new SolidColorBrush(c);
                b.Freeze();
                return b;
            }

            /// <summary>
            /// Per-channel linear interpolation a + (b−a)·t, truncated by the byte cast. t ≤ 0
            /// returns a unchanged and t ≥ 1 returns b unchanged, including alpha; otherwise alpha
            /// is forced to 255. Worked: (90,148,205) toward black at 0.28 gives
            /// (64.8,106.56,147.6), which becomes (64,106,147).
            /// </summary>
            private static Color WlMix(Color a, Color b, double t)
            {
                if (t <= 0)
                {
                    return a;
                }

                if (t >= 1)
                {
                    return b;
                }

                return Color.FromArgb(
                    255,
                    (byte)(a.R + ((b.R - a.R) * t)),
                    (byte)(a.G + ((b.G - a.G) * t)),
                    (byte)(a.B + ((b.B - a.B) * t)));
            }

            /// <summary>
            /// Accepts exactly six hex digits after trimming, with or without one leading '#'.
            /// Blank input and 3- or 8-digit forms return false. Non-hex characters make
            /// ColorConverter throw, which is turned into false, and color stays default whenever
            /// false is returned.
            /// </summary>
            private static bool TryParseHexRgb(string hex, out Color color)
            {
                color = default;
                if (string.IsNullOrWhiteSpace(hex))
                {
                    return false;
                }

                string s = hex.Trim();
                if (s.StartsWith("#", StringComparison.Ordinal))
                {
                    s = s.Substring(1);
                }

                if (s.Length != 6)
                {
                    return false;
                }

                try
                {
                    color = (Color)ColorConverter.ConvertFromString("#" + s);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
