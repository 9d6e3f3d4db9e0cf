/*
 * Converts strings to WPF media colours, falling back to white when conversion fails, and holds a
 * default colour for each weekday plus one named Override.
 */
using System.Windows.Media;

namespace FenraFen
{
    public static class MediaColorHelper
    {
        public static Color ColorFromAlphaHex(string AlphaHexString)
        {
            try
            {
                // Accepts forms such as #AARRGGBB or a named colour. Any exception, including one
                // from a malformed string, yields Colors.White.
                return (Color)ColorConverter.ConvertFromString(AlphaHexString);
            }
            catch
            {
                return Colors.White;
            }
        }
        public static Color ColorFromARGB(string Alpha, string Red, string Green, string Blue)
        {
            try
            {
                // Each part is parsed as a decimal byte, so values outside 0-255 or non-numeric
                // text end up in the catch and give white.
                return Color.FromArgb(System.Convert.ToByte(Alpha), System.Convert.ToByte(Red), System.Convert.ToByte(Green), System.Convert.ToByte(Blue));
            }
            catch
            {
                return Colors.White;
            }
        }
    }

    public static class DefaultDailyColors
    {
        /// <summary>
        /// These are public non-readonly statics, so any code can reassign them for the whole
        /// process.
        /// </summary>
        public static Color Sunday = Colors.Orange;
        public static Color Monday = Colors.Red;
        public static Color Tuesday = Colors.Blue;
        public static Color Wednesday = Colors.Chocolate;
        public static Color Thursday = Colors.Green;
        public static Color Friday = Colors.Pink;
        public static Color Saturday = Colors.Purple;
        public static Color Override = Colors.Black;
    }
}
