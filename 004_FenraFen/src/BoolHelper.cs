/*
 * Parses "0"/"1", "f"/"t" and the framework's True/False strings into a bool, with the letters and
 * words matched case-insensitively, and throws FormatException for anything else.
 */
using System;

namespace FenraFen {
    public static class BoolHelper {
        public static bool ExtendedParse(string value) {
            // A null value throws NullReferenceException here, before any FormatException.
            // Whitespace is not trimmed, so " 1" fails.
            if (value.Equals("0") || value.Equals("f", StringComparison.InvariantCultureIgnoreCase)
                || value.Equals(bool.FalseString, StringComparison.InvariantCultureIgnoreCase)) return false;
            if (value.Equals("1") || value.Equals("t", StringComparison.InvariantCultureIgnoreCase)
                || value.Equals(bool.TrueString, StringComparison.InvariantCultureIgnoreCase)) return true;
            throw new FormatException(string.Format("Input String was not in the correct format.{0}Expected Formats: \"0\", \"1\", \"f\", \"t\", bool.TrueString or bool.FalseString{0}Supplied Value: {1}", Environment.NewLine, value));
        }
    }
}
