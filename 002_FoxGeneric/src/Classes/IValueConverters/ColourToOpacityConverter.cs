using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace FoxGeneric.Classes.IValueConverters
{
    /// <summary>
    /// Turns a colour into an opacity from its alpha channel (0 to 1), and an opacity back into a
    /// black colour of that alpha.
    /// </summary>
    public class ColourToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Color ? ((Color)value).A / 255.0 : 1.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double opacity = value is double ? (double)value : 1.0;
            return Color.FromArgb((byte)Math.Round(Math.Max(0, Math.Min(1, opacity)) * 255), 0, 0, 0);
        }
    }
}
