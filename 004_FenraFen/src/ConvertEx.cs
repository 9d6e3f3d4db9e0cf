using System;
using System.Text;

namespace FenraFen
{
    /// <summary>
    /// Lenient conversions of values read from the registry, settings and data rows: null,
    /// DBNull and text that does not parse give the default.
    /// </summary>
    public static class ConvertEx
    {
        public static int ToInt(object Value)
        {
            if (Value == null || Value is DBNull)
                return 0;
            if (Value is int)
                return (int)Value;
            int result;
            return int.TryParse(Value.ToString().Trim(), out result) ? result : 0;
        }

        public static string ToString(object Value)
        {
            return Value == null || Value is DBNull ? string.Empty : Value.ToString();
        }

        public static bool ToBool(object Value)
        {
            return ToBool(Value, false);
        }

        /// <summary>
        /// "true"/"false" in any case, and whole numbers (non-zero is true).
        /// </summary>
        public static bool ToBool(object Value, bool Default)
        {
            if (Value == null || Value is DBNull)
                return Default;
            if (Value is bool)
                return (bool)Value;
            string text = Value.ToString().Trim();
            bool result;
            if (bool.TryParse(text, out result))
                return result;
            int number;
            if (int.TryParse(text, out number))
                return number != 0;
            return Default;
        }

        public static string Truncate(this string Value, int MaxLength)
        {
            if (Value == null)
                return null;
            return Value.Length <= MaxLength ? Value : Value.Substring(0, MaxLength);
        }

        /// <summary>
        /// "VisitUserDates" becomes "Visit User Dates" with " " as the separator.
        /// </summary>
        public static string FromCamelCase(string Value, string Separator)
        {
            if (string.IsNullOrEmpty(Value))
                return Value;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Value.Length; i++)
            {
                if (i > 0 && char.IsUpper(Value[i]) && (char.IsLower(Value[i - 1]) || (i + 1 < Value.Length && char.IsLower(Value[i + 1]) && char.IsUpper(Value[i - 1]))))
                    sb.Append(Separator);
                sb.Append(Value[i]);
            }
            return sb.ToString();
        }
    }
}
