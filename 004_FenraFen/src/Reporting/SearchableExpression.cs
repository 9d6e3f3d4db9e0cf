using System;
using System.Globalization;
using System.Xml.Linq;

namespace FenraFen.Reporting
{
    /// <summary>
    /// A report column that can be searched: its header and the type of its values.
    /// </summary>
    public class SearchableField
    {
        public string Header { get; set; }
        public Type FieldType { get; set; }
    }

    /// <summary>
    /// One search of a saved report: a text term on a text column, or a From/To date range on a
    /// date column, as kept in the report's SearchExpression elements.
    /// </summary>
    public class SearchableExpression
    {
        public string PredicateType { get; set; }
        public SearchableField Field { get; set; }
        public string SearchTerm { get; set; }
        public DateTime? From { get; set; }
        public DateTime? To { get; set; }

        /// <summary>
        /// Reads a SearchExpression element; one with From or To is a date search, else a text search.
        /// </summary>
        public static SearchableExpression Parse(XElement element)
        {
            bool isDate = element.Attribute("From") != null || element.Attribute("To") != null;
            return new SearchableExpression
            {
                PredicateType = (string)element.Attribute("PredicateType"),
                Field = new SearchableField { Header = (string)element.Attribute("Field"), FieldType = isDate ? typeof(DateTime?) : typeof(string) },
                SearchTerm = (string)element.Attribute("SearchTerm"),
                From = ParseDate((string)element.Attribute("From")),
                To = ParseDate((string)element.Attribute("To"))
            };
        }

        private static DateTime? ParseDate(string value)
        {
            DateTime date;
            if (DateTime.TryParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return null;
        }
    }
}
