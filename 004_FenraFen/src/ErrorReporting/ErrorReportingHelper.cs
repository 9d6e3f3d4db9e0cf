/*
 * Flattens an exception and its chain of inner exceptions into one string of Exception elements,
 * each holding the escaped type name, message and stack trace.
 */
using System;
using System.Text;

namespace FenraFen.ErrorReporting
{
    public static class ErrorReportingHelper
    {
        public static string GetExceptionDetails(Exception Exception)
        {
            var properties = new System.Text.StringBuilder();
            // The loop runs from the outermost exception to the innermost, so the first element
            // describes the argument itself. A null argument gives an empty string.
            for (var ex = Exception; ex != null; ex = ex.InnerException)
            {
                properties.AppendFormat("<Exception><Type>{0}</Type><Message>{1}</Message><StackTrace>{2}</StackTrace></Exception>",
                    System.Security.SecurityElement.Escape(ex.GetType().ToString()),
                    System.Security.SecurityElement.Escape(ex.Message),
                    System.Security.SecurityElement.Escape(ex.StackTrace != null ? ex.StackTrace : string.Empty));
            }
            return properties.ToString();
        }
    }
}
