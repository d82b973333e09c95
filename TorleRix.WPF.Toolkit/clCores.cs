/*
 * Builds a three-tier WPF theme (primary, secondary, tertiary) of brushes, border sizes, corner
 * radii and logos, and publishes it into a control's Resources under keys identical to the
 * property names. Subclasses such as CorPadrao fill the properties in their constructors and then
 * set Inicializado. InicializarCores copies a palette into a control: a given one, this instance
 * once initialized, or a freshly built default CorPadrao. CorPadrao derives each color from a
 * fixed hex base by converting it to HSB, forcing its hue and shifting saturation and brightness
 * through the private RgbToHsb/HsbToRgb pair. The Loaded handlers later read the ImageColor
 * entries back from the hosting Window's resources to tint images through clImagem.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TorleRix.Util;

namespace TorleRix.WPF.Toolkit
{
    public partial class clCores
    {
        #region Propriedades

        //Hues
        public int Hue_Primaria { get { return Converte.CInt(hue_primaria); } }
        /// <summary>
        /// The hue getters return the private fields as whole degrees; CorPadrao hands them to
        /// AplicarHue, where a value outside 0–360 turns the color gray instead of rotating it.
        /// </summary>
        public int Hue_Secundaria { get { return Converte.CInt(hue_secundaria); } }
        public int Hue_Terciaria { get { return Converte.CInt(hue_terciaria); } }

        //Saturations
        public decimal Saturation_Primaria { get { return Converte.CDecimal(saturation_primaria, 5); } }
        /// <summary>
        /// In CorPadrao these saturation and brightness values are offsets added to each base
        /// color, while CorWhiteLabel stores the base colors' absolute S and B here, so the same
        /// getter means different things depending on the subclass.
        /// </summary>
        public decimal Saturation_Secundaria { get { return Converte.CDecimal(saturation_secundaria, 5); } }
        public decimal Saturation_Terciaria { get { return Converte.CDecimal(saturation_terciaria, 5); } }

        //Brightness
        public decimal Brightness_Primaria { get { return Converte.CDecimal(brightness_primaria, 5); } }
        public decimal Brightness_Secundaria { get { return Converte.CDecimal(brightness_secundaria, 5); } }
        public decimal Brightness_Terciaria { get { return Converte.CDecimal(brightness_terciaria, 5); } }

        /// <summary>
        /// Set true at the end of the CorPadrao and CorWhiteLabel builders, or by any caller
        /// through the public setter; InicializarCores checks it to decide whether this instance's
        /// own properties can be registered.
        /// </summary>
        public bool Inicializado { get; set; } = false;

        /// <summary>
        /// Both builders always assign LogoZenlenex and fall back to a bundled image for
        /// LogoCliente, so neither is null after a CorPadrao or CorWhiteLabel is constructed.
        /// </summary>
        public BitmapImage LogoZenlenex { get; set; }
        public BitmapImage LogoCliente { get; set; }

        // Cor Primária
        public Brush Primaria_Background { get; set; }
        public Brush Primaria_ModalBackground { get; set; }
        public Brush Primaria_DestaqueBackground { get; set; }
        public Brush Primaria_BorderColor { get; set; }
        public Thickness Primaria_BorderSize { get; set; }
        public SolidColorBrush Primaria_ForeColor { get; set; }
        public SolidColorBrush Primaria_DestaqueForeColor { get; set; }

        // Cor Primária - Controles
        public Brush Primaria_Control_Background { get; set; }
        public Brush Primaria_Control_Hover { get; set; }
        public Brush Primaria_Control_Focus { get; set; }
        public Thickness Primaria_Control_BorderSize { get; set; }
        public CornerRadius Primaria_Control_CornerRadius { get; set; }
        public Brush Primaria_Control_BorderColor { get; set; }
        public SolidColorBrush Primaria_Control_ForeColor { get; set; }
        /// <summary>
        /// The ImageColor brushes are typed SolidColorBrush because the Loaded handlers cast the
        /// registered resource to SolidColorBrush to read its Color channels.
        /// </summary>
        public SolidColorBrush Primaria_ImageColor { get; set; }

        // Cor Primária - Botões
        public Brush Primaria_BackHover { get; set; }
        public Brush Primaria_BackDown { get; set; }
        public Brush Primaria_BackFocus { get; set; }

        // Cor Secundária
        public Brush Secundaria_Background { get; set; }
        public Brush Secundaria_ModalBackground { get; set; }
        public Brush Secundaria_DestaqueBackground { get; set; }
        public Brush Secundaria_BorderColor { get; set; }
        public Thickness Secundaria_BorderSize { get; set; }
        public SolidColorBrush Secundaria_ForeColor { get; set; }
        public SolidColorBrush Secundaria_DestaqueForeColor { get; set; }

        // Cor Secundária - Controles
        public Brush Secundaria_Control_Background { get; set; }
        public Brush Secundaria_Control_Hover { get; set; }
        public Brush Secundaria_Control_Focus { get; set; }
        public Thickness Secundaria_Control_BorderSize { get; set; }
        public CornerRadius Secundaria_Control_CornerRadius { get; set; }
        public Brush Secundaria_Control_BorderColor { get; set; }
        public SolidColorBrush Secundaria_Control_ForeColor { get; set; }
        public SolidColorBrush Secundaria_ImageColor { get; set; }

        // Cor Secundária - Botões
        public Brush Secundaria_BackHover { get; set; }
        public Brush Secundaria_BackDown { get; set; }
        public Brush Secundaria_BackFocus { get; set; }

        // Cor Terciária
        public Brush Terciaria_Background { get; set; }
        public Brush Terciaria_ModalBackground { get; set; }
        public Brush Terciaria_DestaqueBackground { get; set; }
        public Brush Terciaria_BorderColor { get; set; }
        public Thickness Terciaria_BorderSize { get; set; }
        public SolidColorBrush Terciaria_ForeColor { get; set; }
        public SolidColorBrush Terciaria_DestaqueForeColor { get; set; }

        // Cor Terciária - Controles
        public Brush Terciaria_Control_Background { get; set; }
        public Brush Terciaria_Control_Hover { get; set; }
        public Brush Terciaria_Control_Focus { get; set; }
        public Thickness Terciaria_Control_BorderSize { get; set; }
        public CornerRadius Terciaria_Control_CornerRadius { get; set; }
        public Brush Terciaria_Control_BorderColor { get; set; }
        public SolidColorBrush Terciaria_Control_ForeColor { get; set; }
        public SolidColorBrush Terciaria_ImageColor { get; set; }

        // Cor Terciária - Botões
        public Brush Terciaria_BackHover { get; set; }
        public Brush Terciaria_BackDown { get; set; }
        public Brush Terciaria_BackFocus { get; set; }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Writes every theme property and both logos into xControl.Resources, replacing any entry
        /// with the same key. A non-null xCores is used as given even if its Inicializado is false,
        /// so its unset properties are registered as null or default struct values.
        /// </summary>
        public void InicializarCores(Control xControl, clCores xCores = null)
        {
            // Usa as cores informadas no parâmetro xCores, ou as que já estavam na memória,
            // ou caso não exista nehuma conhecida, usa uma paleta de cores padrão.

            if (xCores is null)
            {
                if (Inicializado is true)
                {
                    xCores = this;
                }
                else
                {
                    // The default palette is built on every such call, including brush conversion
                    // and logo loading. It is not stored on this instance, so this.Inicializado
                    // stays false and the next call without xCores builds it again.
                    xCores = new CorPadrao();
                }
            }

            // Registra o Style da Tela
            xControl.Resources["Primaria_Background"] = xCores.Primaria_Background;
            xControl.Resources["Primaria_ModalBackground"] = xCores.Primaria_ModalBackground;
            xControl.Resources["Primaria_DestaqueBackground"] = xCores.Primaria_DestaqueBackground;
            xControl.Resources["Primaria_BorderColor"] = xCores.Primaria_BorderColor;
            // Thickness and CornerRadius are structs, so the dictionary receives boxed copies and
            // later changes to the property do not reach resources already registered; brushes are
            // shared by reference.
            xControl.Resources["Primaria_BorderSize"] = xCores.Primaria_BorderSize;
            xControl.Resources["Primaria_ForeColor"] = xCores.Primaria_ForeColor;
            xControl.Resources["Primaria_DestaqueForeColor"] = xCores.Primaria_DestaqueForeColor;

            xControl.Resources["Primaria_Control_Background"] = xCores.Primaria_Control_Background;
            xControl.Resources["Primaria_Control_Hover"] = xCores.Primaria_Control_Hover;
            xControl.Resources["Primaria_Control_Focus"] = xCores.Primaria_Control_Focus;
            xControl.Resources["Primaria_Control_BorderSize"] = xCores.Primaria_Control_BorderSize;
            xControl.Resources["Primaria_Control_CornerRadius"] = xCores.Primaria_Control_CornerRadius;
            xControl.Resources["Primaria_Control_BorderColor"] = xCores.Primaria_Control_BorderColor;
            xControl.Resources["Primaria_Control_ForeColor"] = xCores.Primaria_Control_ForeColor;
            xControl.Resources["Primaria_ImageColor"] = xCores.Primaria_ImageColor;

            xControl.Resources["Primaria_BackHover"] = xCores.Primaria_BackHover;
            xControl.Resources["Primaria_BackFocus"] = xCores.Primaria_BackFocus;
            xControl.Resources["Primaria_BackDown"] = xCores.Primaria_BackDown;

            xControl.Resources["Secundaria_Background"] = xCores.Secundaria_Background;
            xControl.Resources["Secundaria_ModalBackground"] = xCores.Secundaria_ModalBackground;
            xControl.Resources["Secundaria_DestaqueBackground"] = xCores.Secundaria_DestaqueBackground;
            xControl.Resources["Secundaria_BorderColor"] = xCores.Secundaria_BorderColor;
            xControl.Resources["Secundaria_BorderSize"] = xCores.Secundaria_BorderSize;
            xControl.Resources["Secundaria_ForeColor"] = xCores.Secundaria_ForeColor;
            xControl.Resources["Secundaria_DestaqueForeColor"] = xCores.Secundaria_DestaqueForeColor;

            xControl.Resources["Secundaria_Control_Background"] = xCores.Secundaria_Control_Background;
            xControl.Resources["Secundaria_Control_Hover"] = xCores.Secundaria_Control_Hover;
            xControl.Resources["Secundaria_Control_Focus"] = xCores.Secundaria_Control_Focus;
            xControl.Resources["Secundaria_Control_BorderSize"] = xCores.Secundaria_Control_BorderSize;
            xControl.Resources["Secundaria_Control_CornerRadius"] = xCores.Secundaria_Control_CornerRadius;
            xControl.Resources["Secundaria_Control_BorderColor"] = xCores.Secundaria_Control_BorderColor;
            xControl.Resources["Secundaria_Control_ForeColor"] = xCores.Secundaria_Control_ForeColor;
            xControl.Resources["Secundaria_ImageColor"] = xCores.Secundaria_ImageColor;

            xControl.Resources["Secundaria_BackHover"] = xCores.Secundaria_BackHover;
            xControl.Resources["Secundaria_BackFocus"] = xCores.Secundaria_BackFocus;
            xControl.Resources["Secundaria_BackDown"] = xCores.Secundaria_BackDown;

            xControl.Resources["Terciaria_Background"] = xCores.Terciaria_Background;
            xControl.Resources["Terciaria_ModalBackground"] = xCores.Terciaria_ModalBackground;
            xControl.Resources["Terciaria_DestaqueBackground"] = xCores.Terciaria_DestaqueBackground;
            xControl.Resources["Terciaria_BorderColor"] = xCores.Terciaria_BorderColor;
            xControl.Resources["Terciaria_BorderSize"] = xCores.Terciaria_BorderSize;
            xControl.Resources["Terciaria_ForeColor"] = xCores.Terciaria_ForeColor;
            xControl.Resources["Terciaria_DestaqueForeColor"] = xCores.Terciaria_DestaqueForeColor;

            xControl.Resources["Terciaria_Control_Background"] = xCores.Terciaria_Control_Background;
            xControl.Resources["Terciaria_Control_Hover"] = xCores.Terciaria_Control_Hover;
            xControl.Resources["Terciaria_Control_Focus"] = xCores.Terciaria_Control_Focus;
            xControl.Resources["Terciaria_Control_BorderSize"] = xCores.Terciaria_Control_BorderSize;
            xControl.Resources["Terciaria_Control_CornerRadius"] = xCores.Terciaria_Control_CornerRadius;
            xControl.Resources["Terciaria_Control_BorderColor"] = xCores.Terciaria_Control_BorderColor;
            xControl.Resources["Terciaria_Control_ForeColor"] = xCores.Terciaria_Control_ForeColor;
            xControl.Resources["Terciaria_ImageColor"] = xCores.Terciaria_ImageColor;

            xControl.Resources["Terciaria_BackHover"] = xCores.Terciaria_BackHover;
            xControl.Resources["Terciaria_BackFocus"] = xCores.Terciaria_BackFocus;
            xControl.Resources["Terciaria_BackDown"] = xCores.Terciaria_BackDown;

            // Registra as Imagens
            xControl.Resources["LogoZenlenex"] = xCores.LogoZenlenex;
            // Registration order does not matter between keys; each assignment is independent and
            // the last call to InicializarCores for a control wins.
            xControl.Resources["LogoCliente"] = xCores.LogoCliente;
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Defaults used only by a bare clCores instance; both subclasses overwrite all nine in
        /// their constructors. Hue is in degrees. In CorPadrao, saturation and brightness are
        /// offsets, so for example -1 saturation would clamp any color to S=0.
        /// </summary>
        private int hue_primaria = 210;
        private int hue_secundaria = 210;
        private int hue_terciaria = 210;
        private decimal saturation_primaria = -1;
        private decimal saturation_secundaria = -1;
        private decimal saturation_terciaria = -1;
        private decimal brightness_primaria = 0.1M;
        private decimal brightness_secundaria = 0.1M;
        private decimal brightness_terciaria = -0.3M;

        /// <summary>
        /// Vertical gradient from xCor1 at the top to xCor2 at the bottom, with points relative to
        /// the painted element's bounds (the brush default). Each stop applies hue, then
        /// brightness, then saturation. Every step round-trips through RGB bytes.
        /// </summary>
        private LinearGradientBrush RetornaBrush(string xCor1, string xCor2, int xHue, decimal xSaturation, decimal xBrightness)
        {
            return new LinearGradientBrush
            {
                StartPoint = new Point(0, 0),
                EndPoint = new Point(0, 1),
                GradientStops =
                {
                    new GradientStop(AdicionarSaturation(AdicionarBrightness(AplicarHue((Color)ColorConverter.ConvertFromString(xCor1), xHue), xBrightness), xSaturation), 0D),
                    new GradientStop(AdicionarSaturation(AdicionarBrightness(AplicarHue((Color)ColorConverter.ConvertFromString(xCor2), xHue), xBrightness), xSaturation), 1D)
                }
            };
        }

        /// <summary>
        /// Parses the hex string, which may carry alpha as in #BBFFFFFF, then forces the hue, adds
        /// the saturation offset and finally adds the brightness offset. ColorConverter throws if
        /// the string is not a recognizable color.
        /// </summary>
        private SolidColorBrush RetornaBrush(string xCor1, int xHue, decimal xSaturation, decimal xBrightness)
        {
            return new SolidColorBrush(
                AdicionarBrightness(
                    AdicionarSaturation(AplicarHue((Color)ColorConverter.ConvertFromString(xCor1), xHue), xSaturation),
                xBrightness));
        }

        /// <summary>
        /// Converts RGB to hue/saturation/brightness: B is max/255, S is (max−min)/max, and H comes
        /// from which channel is largest. Worked: #5A94CD is (90,148,205), so blue is max, delta is
        /// 115, H = (4 + (90−148)/115)·60 ≈ 209.7, S ≈ 0.561 and B ≈ 0.804.
        /// </summary>
        private HsbColor RgbToHsb(Color rgbColor)
        {
            var result = new HsbColor();

            int red = rgbColor.R;
            int green = rgbColor.G;
            int blue = rgbColor.B;
            int alpha = rgbColor.A;

            double min = Math.Min(Math.Min(red, green), blue);
            double max = Math.Max(Math.Max(red, green), blue);
            double delta = max - min;

            // Black returns H=S=B=0 here, before the later division by max.
            if (max == 0)
            {
                result.H = 0;
                result.S = 0;
                result.B = 0.0;
                result.A = alpha / 255.0;
                return result;
            }

            double a = alpha;
            result.A = a / 255;
            // For a gray (all channels equal but non-zero) delta is 0, so this division yields NaN
            // for H; S still comes out 0, and HsbToRgb then takes its S==0 branch without reading
            // H.
            if (red == max)
            {
                result.H = (green - blue) / delta;
            }
            else if (green == max)
            {
                result.H = 2 + ((blue - red) / delta);
            }
            else if (blue == max)
            {
                result.H = 4 + ((red - green) / delta);
            }

            // Scales the sector offset to degrees. The red-max branch can be negative, for example
            // (g−b)/delta = −0.5 gives −30, which is wrapped to 330.
            result.H *= 60;
            if (result.H < 0)
            {
                result.H += 360;
            }

            result.S = delta / max;
            result.B = (max / 255.0);

            return result;
        }

        /// <summary>
        /// Inverse of RgbToHsb. Channels are scaled to 0–255 and truncated by the byte cast rather
        /// than rounded, so a round trip can lose up to one step per channel.
        /// </summary>
        private Color HsbToRgb(HsbColor hsbColor)
        {
            var result = new Color();
            // Zero saturation means a gray: all three channels take the brightness and the hue is
            // ignored.
            if (hsbColor.S == 0)
            {
                result.A = (byte)(hsbColor.A * 255);
                result.R = (byte)(hsbColor.B * 255);
                result.G = (byte)(hsbColor.B * 255);
                result.B = (byte)(hsbColor.B * 255);
                return result;
            }

            // f is the hue in 60° sectors, with 360 treated as 0 so i stays in 0–5. i selects the
            // sector and f−i is the position inside it. v1 is the lowest channel, v2 falls across
            // the sector and v3 rises.
            double f = hsbColor.H == 360 ? 0 : hsbColor.H / 60;
            var i = (int)Math.Truncate(f);
            double v1 = hsbColor.B * (1 - hsbColor.S);
            double v2 = hsbColor.B * (1 - (hsbColor.S * (f - i)));
            double v3 = hsbColor.B * (1 - (hsbColor.S * (1 - (f - i))));

            double r, g, b;

            // Worked: H=210, S≈0.561, B≈0.804 gives f=3.5 and i=3, so v1≈0.353 and v2≈0.578. Case
            // 3 yields (v1, v2, B), about (90,147,205) after scaling and truncation.
            switch (i)
            {
                case 0:
                    r = hsbColor.B;
                    g = v3;
                    b = v1;
                    break;
                case 1:
                    r = v2;
                    g = hsbColor.B;
                    b = v1;
                    break;
                case 2:
                    r = v1;
                    g = hsbColor.B;
                    b = v3;
                    break;
                case 3:
                    r = v1;
                    g = v2;
                    b = hsbColor.B;
                    break;
                case 4:
                    r = v3;
                    g = v1;
                    b = hsbColor.B;
                    break;
                // Covers sector 5 (300°–360°): red at full brightness, blue rising back down
                // through v2.
                default:
                    r = hsbColor.B;
                    g = v1;
                    b = v2;
                    break;
            }

            // Alpha was kept as a 0–1 fraction, so translucent inputs stay translucent after any
            // HSB adjustment.
            result.A = (byte)(hsbColor.A * 255);
            result.R = (byte)(r * 255);
            result.G = (byte)(g * 255);
            result.B = (byte)(b * 255);

            return result;
        }

        /// <summary>
        /// A, S and B hold 0–1 fractions and H holds degrees in [0,360). H is NaN for pure grays,
        /// as explained in RgbToHsb.
        /// </summary>
        private struct HsbColor
        {
            public double A,
                H,
                S,
                B;
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Replaces the hue while keeping saturation and brightness, so a gray (S=0) comes back
        /// gray. An out-of-range hue such as −1 or 400 instead drops saturation to 0, giving a gray
        /// of the same brightness.
        /// </summary>
        public Color AplicarHue(Color xColor, double xHue)
        {
            HsbColor iHsb = RgbToHsb(xColor);

            if (xHue >= 0 && xHue <= 360)
            {
                iHsb.H = xHue;
            }
            else
            {
                iHsb.S = 0;
            }

            return HsbToRgb(iHsb);
        }

        /// <summary>
        /// Rotates the hue and wraps it into [0,360): 350 plus 20 gives 370 − 1·360 = 10, and 10
        /// minus 30 gives −20 + 360 = 340.
        /// </summary>
        public Color AdicionarHue(Color xColor, double xHue)
        {
            HsbColor iHsb = RgbToHsb(xColor);

            iHsb.H = iHsb.H + xHue - Math.Floor((iHsb.H + xHue) / 360) * 360;

            return HsbToRgb(iHsb);
        }

        /// <summary>
        /// Sets absolute saturation; a value outside 0–1 is ignored and the color is only
        /// re-converted.
        /// </summary>
        public Color AplicarSaturation(Color xColor, decimal xSaturation)
        {
            HsbColor iHsb = RgbToHsb(xColor);

            if (xSaturation >= 0 && xSaturation <= 1)
            {
                iHsb.S = (double)xSaturation;
            }

            return HsbToRgb(iHsb);
        }

        /// <summary>
        /// Adds an offset to saturation and clamps the result to [0, 0.9999]. A color whose
        /// saturation is already 0 (gray, white, black) is returned without change, so tier
        /// settings never tint the gray control colors. Worked: S=0.56 with +0.2 gives 0.76, with
        /// −1 gives 0 and with +0.5 gives 0.9999.
        /// </summary>
        public Color AdicionarSaturation(Color xColor, decimal xSaturation)
        {
            HsbColor iHsb = RgbToHsb(xColor);

            double iSaturation = iHsb.S + (double)xSaturation;

            if (iHsb.S != 0)
            {
                if (iSaturation >= 0 && iSaturation < 1)
                {
                    iHsb.S += (double)xSaturation;
                }
                else if (iSaturation < 0)
                {
                    iHsb.S = 0;
                }
                else if (iSaturation >= 1)
                {
                    iHsb.S = 0.9999;
                }
            }

            return HsbToRgb(iHsb);
        }

        /// <summary>
        /// Sets absolute brightness; a value outside 0–1 is ignored.
        /// </summary>
        public Color AplicarBrightness(Color xColor, decimal xBright)
        {
            HsbColor iHsb = RgbToHsb(xColor);

            if (xBright >= 0 && xBright <= 1)
            {
                iHsb.B = (double)xBright;
            }

            return HsbToRgb(iHsb);
        }

        /// <summary>
        /// Adds an offset to brightness and clamps it to [0,1]. Worked: B≈0.804 with +0.1 gives
        /// 0.904, with +0.3 clamps to 1, and with −0.9 gives 0, which is black.
        /// </summary>
        public Color AdicionarBrightness(Color xColor, decimal xBright)
        {
            HsbColor iHsb = RgbToHsb(xColor);

            var iBrightness = iHsb.B + (double)xBright;

            if (iBrightness >= 0 && iBrightness <= 1)
            {
                iHsb.B += (double)xBright;
            }
            else if (iBrightness < 0)
            {
                iHsb.B = 0;
            }
            else if (iBrightness > 1)
            {
                iHsb.B = 1;
            }

            return HsbToRgb(iHsb);
        }

        #endregion

        #region Eventos de usabilidade

        /// <summary>
        /// Loaded handler that tints the sending Image with the Primaria_ImageColor of its Window.
        /// It reads the Window's own Resources rather than using FindResource, so InicializarCores
        /// must have been run on that Window. Any failure is swallowed and the image is left as it
        /// was: a sender that is not an Image, no window, a missing key (null brush), or a Source
        /// that is not a BitmapSource.
        /// </summary>
        public void ImagePrimaria_Loaded(object sender, EventArgs e)
        {
            try
            {
                SolidColorBrush x = (SolidColorBrush)Window.GetWindow((Image)sender).Resources["Primaria_ImageColor"];
                ((Image)sender).Source = clImagem.MontaImagem((BitmapSource)((Image)sender).Source, x.Color.R, x.Color.G, x.Color.B);
            }
            catch
            {
            }
        }

        public void ImageSecundaria_Loaded(object sender, EventArgs e)
        {
            try
            {
                if (Window.GetWindow((Image)sender) != null)
                {
                    SolidColorBrush x = (SolidColorBrush)Window.GetWindow((Image)sender).Resources["Secundaria_ImageColor"];

                    // The Resources indexer returns null for a missing key, so this check skips
                    // the tint instead of relying on the catch.
                    if (x != null)
                    {
                        ((Image)sender).Source = clImagem.MontaImagem((BitmapSource)((Image)sender).Source, x.Color.R, x.Color.G, x.Color.B);
                    }
                }
            }
            catch
            {
            }
        }

        public void ImageTerciaria_Loaded(object sender, EventArgs e)
        {
            try
            {
                if (Window.GetWindow((Image)sender) != null)
                {
                    SolidColorBrush x = (SolidColorBrush)Window.GetWindow((Image)sender).Resources["Terciaria_ImageColor"];

                    if (x != null)
                    {
                        ((Image)sender).Source = clImagem.MontaImagem((BitmapSource)((Image)sender).Source, x.Color.R, x.Color.G, x.Color.B);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Requires a Window whose resources hold Terciaria_ImageColor, but only as a presence
        /// check. The image is always tinted with the fixed color (250,250,250).
        /// </summary>
        public void ImageBranco_Loaded(object sender, EventArgs e)
        {
            try
            {
                if (Window.GetWindow((Image)sender) != null)
                {
                    SolidColorBrush x = (SolidColorBrush)Window.GetWindow((Image)sender).Resources["Terciaria_ImageColor"];

                    if (x != null)
                    {
                        ((Image)sender).Source = clImagem.MontaImagem((BitmapSource)((Image)sender).Source, 250, 250, 250);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tints with a fixed (50,50,50) and needs no Window or registered resources, only a
        /// BitmapSource as Source.
        /// </summary>
        public void ImagePreto_Loaded(object sender, EventArgs e)
        {
            try
            {
                ((Image)sender).Source = clImagem.MontaImagem((BitmapSource)((Image)sender).Source, 50, 50, 50);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tints any image with a given color. There is no try block here, so an ImageSource that
        /// is not a BitmapSource throws InvalidCastException to the caller.
        /// </summary>
        public ImageSource MontarImagem(ImageSource sender, Color xCor)
        {
            return clImagem.MontaImagem((BitmapSource)sender, xCor.R, xCor.G, xCor.B);
        }

        #endregion
    }

    public partial class clCores
    {
        /// <summary>
        /// Default palette builder. Being nested, it can write the base class's private fields. The
        /// constructor stores the nine tier settings and then builds every property. Hue is
        /// absolute through AplicarHue, while saturation and brightness are offsets added to each
        /// fixed base color.
        /// </summary>
        public class CorPadrao : clCores
        {
            public CorPadrao(int xHuePrimaria, int xHueSecundaria, int xHueTerciaria, decimal xSaturationPrimaria, decimal xSaturationSecundaria, decimal xSaturationTerciaria, decimal xBrightnessPrimaria, decimal xBrightnessSecundaria, decimal xBrightnessTerciaria)
            {
                hue_primaria = xHuePrimaria;
                hue_secundaria = xHueSecundaria;
                hue_terciaria = xHueTerciaria;

                saturation_primaria = xSaturationPrimaria;
                saturation_secundaria = xSaturationSecundaria;
                saturation_terciaria = xSaturationTerciaria;

                brightness_primaria = xBrightnessPrimaria;
                brightness_secundaria = xBrightnessSecundaria;
                brightness_terciaria = xBrightnessTerciaria;

                // Must run after the fields are set, because Registro_Inicial reads them back
                // through the Hue_/Saturation_/Brightness_ getters.
                Registro_Inicial();
            }

            /// <summary>
            /// Hue 210 for every tier with zero offsets, so each base color keeps its own
            /// saturation and brightness and only has its hue forced to 210.
            /// </summary>
            public CorPadrao() : this(210, 210, 210, 0.0M, 0.0M, 0.0M, 0.0M, 0.0M, 0.0M) { }

            /// <summary>
            /// Foreground, control and image colors always get brightness offset 0. Only
            /// backgrounds, borders and button states take the tier's brightness. Thicknesses and
            /// corner radii are fixed and ignore the settings.
            /// </summary>
            private void Registro_Inicial()
            {
                #region PRIMARIA

                // Cores Primárias
                Primaria_Background = RetornaBrush("#D9E6F4", Hue_Primaria, Saturation_Primaria, Brightness_Primaria);
                // This base carries an alpha byte; the HSB round trip keeps alpha, so the modal
                // background stays translucent.
                Primaria_ModalBackground = RetornaBrush("#BBFFFFFF", Hue_Primaria, Saturation_Primaria, Brightness_Primaria);
                Primaria_DestaqueBackground = RetornaBrush("#FFFFFF", Hue_Primaria, Saturation_Primaria, Brightness_Primaria);
                Primaria_BorderColor = RetornaBrush("#5A94CD", Hue_Primaria, Saturation_Primaria, Brightness_Primaria);
                Primaria_BorderSize = new Thickness(2);
                Primaria_ForeColor = RetornaBrush("#3773AE", Hue_Primaria, Saturation_Primaria, 0M);
                Primaria_DestaqueForeColor = RetornaBrush("#224A73", Hue_Primaria, Saturation_Primaria, 0M);

                // Cores Primárias - Controles
                Primaria_Control_Background = RetornaBrush("#EEEEEE", Hue_Primaria, Saturation_Primaria, 0M);
                // These bases are grays with S=0, so AplicarHue and AdicionarSaturation leave them
                // gray whatever the tier hue and saturation are.
                Primaria_Control_Hover = RetornaBrush("#EEEEEE", Hue_Primaria, Saturation_Primaria, 0M);
                Primaria_Control_Focus = RetornaBrush("#FFFFFF", Hue_Primaria, Saturation_Primaria, 0M);
                Primaria_Control_BorderSize = new Thickness(2);
                Primaria_Control_CornerRadius = new CornerRadius(1);
                Primaria_Control_BorderColor = RetornaBrush("#999999", Hue_Primaria, Saturation_Primaria, 0M);
                Primaria_Control_ForeColor = RetornaBrush("#555555", Hue_Primaria, Saturation_Primaria, 0M);
                Primaria_ImageColor = RetornaBrush("#3776B5", Hue_Primaria, Saturation_Primaria, 0M);

                // Cores Primárias - Botões
                Primaria_BackHover = RetornaBrush("#F5F9FC", Hue_Primaria, Saturation_Primaria, Brightness_Primaria);
                Primaria_BackFocus = RetornaBrush("#EDF3FA", Hue_Primaria, Saturation_Primaria, Brightness_Primaria);
                Primaria_BackDown = RetornaBrush("#85B0D8", Hue_Primaria, Saturation_Primaria, Brightness_Primaria);

                #endregion

                #region SECUNDARIA

                // Cor Secundária
                Secundaria_Background = RetornaBrush("#8EB6DD", Hue_Secundaria, Saturation_Secundaria, Brightness_Secundaria);
                Secundaria_ModalBackground = RetornaBrush("#BBD9E6F4", Hue_Secundaria, Saturation_Secundaria, Brightness_Secundaria);
                Secundaria_DestaqueBackground = RetornaBrush("#C8DBEE", Hue_Secundaria, Saturation_Secundaria, Brightness_Secundaria);
                Secundaria_BorderColor = RetornaBrush("#79A8D7", Hue_Secundaria, Saturation_Secundaria, Brightness_Secundaria);
                Secundaria_BorderSize = new Thickness(2);
                Secundaria_ForeColor = RetornaBrush("#27527C", Hue_Secundaria, Saturation_Secundaria, 0M);
                Secundaria_DestaqueForeColor = RetornaBrush("#17324D", Hue_Secundaria, Saturation_Secundaria, 0M);

                // Cor Secundária - Controles
                Secundaria_Control_Background = RetornaBrush("#EEEEEE", Hue_Secundaria, Saturation_Secundaria, 0M);
                Secundaria_Control_Hover = RetornaBrush("#EEEEEE", Hue_Secundaria, Saturation_Secundaria, 0M);
                Secundaria_Control_Focus = RetornaBrush("#FFFFFF", Hue_Secundaria, Saturation_Secundaria, 0M);
                Secundaria_Control_BorderSize = new Thickness(2);
                Secundaria_Control_CornerRadius = new CornerRadius(1);
                Secundaria_Control_BorderColor = RetornaBrush("#999999", Hue_Secundaria, Saturation_Secundaria, 0M);
                Secundaria_Control_ForeColor = RetornaBrush("#555555", Hue_Secundaria, Saturation_Secundaria, 0M);
                Secundaria_ImageColor = RetornaBrush("#275481", Hue_Secundaria, Saturation_Secundaria, 0M);

                // Cor Secundária - Botões
                Secundaria_BackHover = RetornaBrush("#B4CEE8", Hue_Secundaria, Saturation_Secundaria, Brightness_Secundaria);
                Secundaria_BackFocus = RetornaBrush("#9CBEE0", Hue_Secundaria, Saturation_Secundaria, Brightness_Secundaria);
                Secundaria_BackDown = RetornaBrush("#6EA1D3", Hue_Secundaria, Saturation_Secundaria, Brightness_Secundaria);

                #endregion

                #region TERCIARIA

                // Cores Terciárias
                Terciaria_Background = RetornaBrush("#5A94CD", Hue_Terciaria, Saturation_Terciaria, Brightness_Terciaria);
                Terciaria_ModalBackground = RetornaBrush("#DD144A76", Hue_Terciaria, Saturation_Terciaria, Brightness_Terciaria);
                Terciaria_DestaqueBackground = RetornaBrush("#4A84BD", Hue_Terciaria, Saturation_Terciaria, Brightness_Terciaria);
                Terciaria_BorderColor = RetornaBrush("#333333", Hue_Terciaria, Saturation_Terciaria, Brightness_Terciaria);
                Terciaria_BorderSize = new Thickness(2);
                Terciaria_ForeColor = RetornaBrush("#ECF2F9", Hue_Terciaria, Saturation_Terciaria, 0M);
                Terciaria_DestaqueForeColor = RetornaBrush("#FFFFFF", Hue_Terciaria, Saturation_Terciaria, 0M);

                // Cores Terciárias - Controles
                Terciaria_Control_Background = RetornaBrush("#EEEEEE", Hue_Terciaria, Saturation_Terciaria, 0M);
                Terciaria_Control_Hover = RetornaBrush("#EEEEEE", Hue_Terciaria, Saturation_Terciaria, 0M);
                Terciaria_Control_Focus = RetornaBrush("#FFFFFF", Hue_Terciaria, Saturation_Terciaria, 0M);
                Terciaria_Control_BorderSize = new Thickness(2);
                Terciaria_Control_CornerRadius = new CornerRadius(1);
                Terciaria_Control_BorderColor = RetornaBrush("#999999", Hue_Terciaria, Saturation_Terciaria, 0M);
                Terciaria_Control_ForeColor = RetornaBrush("#555555", Hue_Terciaria, Saturation_Terciaria, 0M);
                Terciaria_ImageColor = RetornaBrush("#FFFFFF", Hue_Terciaria, Saturation_Terciaria, 0M);

                // Cores Terciárias - Botões
                Terciaria_BackHover = RetornaBrush("#91B7DD", Hue_Terciaria, Saturation_Terciaria, Brightness_Terciaria);
                Terciaria_BackFocus = RetornaBrush("#78A7D6", Hue_Terciaria, Saturation_Terciaria, Brightness_Terciaria);
                Terciaria_BackDown = RetornaBrush("#4175AA", Hue_Terciaria, Saturation_Terciaria, Brightness_Terciaria);

                #endregion

                // Imagens
                LogoZenlenex = new BitmapImage(new Uri("pack://application:,,,/Images/Zenlenex.png"));
                // A missing, unreadable or undecodable Logo.png is tolerated. The exception is
                // swallowed and LogoCliente either stays null, which is handled below, or keeps
                // the first full-size load if only the re-decode failed.
                try
                {
                    if (System.IO.File.Exists(Util.Funcoes.CurrentDirectory + "\\Logo.png"))
                    {
                        LogoCliente = new BitmapImage(new Uri(Util.Funcoes.CurrentDirectory + "\\Logo.png"));

                        // Logos larger than 600 in either dimension are decoded again with the
                        // longer side set to 600, so the aspect ratio is kept.
                        if (LogoCliente.Width > 600 || LogoCliente.Height > 600)
                        {
                            // The size test above compares Width and Height, which are
                            // device-independent units, so whether a file is re-decoded depends on
                            // its DPI as well as its pixel size.
                            BitmapImage src = new BitmapImage();

                            src.BeginInit();
                            src.UriSource = new Uri(Util.Funcoes.CurrentDirectory + "\\Logo.png");
                            // Only the longer side is constrained: 1200×800 gets width 600,
                            // 800×1200 gets height 600, and a square takes the width branch.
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

                // Reached when no Logo.png exists or its first load threw.
                if (LogoCliente == null)
                {
                    LogoCliente = new BitmapImage(new Uri("pack://application:,,,/Images/Zenlenex_Padrao.png"));
                }

                // Marks this instance complete, so calling InicializarCores on it without a
                // palette registers its own properties.
                Inicializado = true;
            }
        }
    }
}
