using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace JalviVan.Fit.Style
{
    /// <summary>
    /// Cor de fonte preta ou branca conforme o fundo recebido (claro ou escuro).
    /// </summary>
    public class ConvcontrasteBW : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is SolidColorBrush xFundo && (xFundo.Color.R * 299 + xFundo.Color.G * 587 + xFundo.Color.B * 114) / 1000 < 128)
                return Brushes.White;
            return Brushes.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
