/*
 * Builds one export line for a check-in or checkout from a configured list of field specs. It
 * writes that line to a file whose name and content can carry date, time and random-digit tokens.
 * WriteCheckIn and WriteCheckout pick a row builder from the configured file type, TextDataRow or
 * CSVDataRow resolve each field through reflection on the visit objects or a CustomFields lookup,
 * and WriteRow writes the result. An optional header travels in the same string as the row, cut
 * off by a "|#|" marker, so WriteRow can drop it when appending to a file that already exists.
 * DecodeString reads the clock at call time and shares one Random across all calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using FoxMessage;
using Fox.ORM;
using System.Collections.Specialized;

namespace FoxGeneric.Classes
{
    public static class ExportData
    {
        /// <summary>
        /// Created on the first &lt;r...&gt; token DecodeString meets and reused afterwards, so
        /// later tokens draw from one sequence.
        /// </summary>
        private static Random _random;

        /// <summary>
        /// Returns true only when a row was written. It returns false for a repeat check-in while
        /// CheckInOnce is set, for a file type of "None" or any unrecognised type, for a null field
        /// list, or when WriteRow fails.
        /// </summary>
        public static bool WriteCheckIn(Window Owner, VisitEvent VisitEvent, VisitUserDate VisitUserDate, bool HasCheckedInToday)
        {
            // A repeat check-in on the same day is still exported when CheckInOnce is off.
            if (!HasCheckedInToday || !SettingsManager.CheckInOnce)
            {
                if (SettingsManager.CheckInFileFormatFileType != "None")
                {
                    String Data = string.Empty;
                    // Any file type other than Text or CSV leaves Data empty, so nothing is
                    // written.
                    switch (SettingsManager.CheckInFileFormatFileType)
                    {
                        case "Text":
                            Data = TextDataRow(VisitEvent, VisitUserDate, VisitUserDate.VisitUser, SettingsManager.CheckInFields, SettingsManager.CheckInFileFormatFieldDelimiter, SettingsManager.CheckInFileFormatFieldTermination, SettingsManager.CheckInFileFormatIncludeHeader);
                            break;
                        case "CSV":
                            Data = CSVDataRow(VisitEvent, VisitUserDate, VisitUserDate.VisitUser, SettingsManager.CheckInFields, SettingsManager.CheckInFileFormatFieldDelimiter, SettingsManager.CheckInFileFormatFieldTermination, SettingsManager.CheckInFileFormatIncludeHeader);
                            break;
                    }

                    if (Data != String.Empty)
                        return WriteRow(Owner, Data, SettingsManager.CheckInFilename, SettingsManager.CheckInFileFormatAppend, SettingsManager.CheckInFileFormatOverwrite);
                }
            }

            return false;
        }

        /// <summary>
        /// Mirrors WriteCheckIn with the checkout settings but passes no VisitUserDate, so
        /// "1VisitUserDate." fields come out empty and the custom-field lookup skips its
        /// VisitUserDate step.
        /// </summary>
        public static bool WriteCheckout(Window Owner, VisitEvent VisitEvent, VisitUser VisitUser, bool HasCheckedOutToday)
        {
            if (!HasCheckedOutToday || !SettingsManager.CheckoutOnce)
            {
                if (SettingsManager.CheckoutFileFormatFileType != "None")
                {
                    String Data = string.Empty;
                    switch (SettingsManager.CheckoutFileFormatFileType)
                    {
                        case "Text":
                            Data = TextDataRow(VisitEvent, null, VisitUser, SettingsManager.CheckoutFields, SettingsManager.CheckoutFileFormatFieldDelimiter, SettingsManager.CheckoutFileFormatFieldTermination, SettingsManager.CheckoutFileFormatIncludeHeader);
                            break;
                        case "CSV":
                            Data = CSVDataRow(VisitEvent, null, VisitUser, SettingsManager.CheckoutFields, SettingsManager.CheckoutFileFormatFieldDelimiter, SettingsManager.CheckoutFileFormatFieldTermination, SettingsManager.CheckoutFileFormatIncludeHeader);
                            break;
                    }

                    if (Data != String.Empty)
                        return WriteRow(Owner, Data, SettingsManager.CheckoutFilename, SettingsManager.CheckoutFileFormatAppend, SettingsManager.CheckoutFileFormatOverwrite);
                }
            }

            return false;
        }

        /// <summary>
        /// Each entry in Fields starts with a one-character marker: "1" means a data field written
        /// as "1Source.Property" or "1CustomField.&lt;id&gt;", and any other marker means literal
        /// text after that character, token-expanded. For example, with delimiter "," on the 7th, a
        /// data field followed by "2&lt;dd&gt;" gives the trimmed value, a comma and "07". Values
        /// are never quoted. A null value, unknown property, null source object or unmatched custom
        /// field each yields an empty column, so column positions stay fixed.
        /// </summary>
        private static String TextDataRow(VisitEvent VisitEvent, VisitUserDate VisitUserDate, VisitUser VisitUser, StringCollection Fields, String Delimiter, String Termination, bool IncludeHeader = false)
        {
            if (Fields != null)
            {
                List<String> Data = new List<String>();
                foreach (String Field in Fields)
                {
                    if (Field.StartsWith("1"))
                    {
                        PropertyInfo PI = null;
                        Object Value = null;
                        if (Field.StartsWith("1CustomField."))
                        {
                            int id;
                            // The id follows the 13-character "1CustomField." prefix; a
                            // non-numeric id falls through to the empty-value path below.
                            if (Int32.TryParse(Field.Substring(13), out id))
                            {
                                var CF = GetCustomField(VisitEvent, VisitUserDate, VisitUser, id);
                                if (CF != null)
                                {
                                    Data.Add(CF.DataValue);
                                    // Skips the shared value handling below, so a custom value is
                                    // added untrimmed.
                                    continue;
                                }
                            }
                        }
                        else if (Field.StartsWith("1VisitEvent."))
                        {
                            // The text after each prefix is the public property name looked up by
                            // reflection; each Substring offset equals its prefix's length.
                            PI = VisitEvent?.GetType().GetProperty(Field.Substring(12));
                            Value = PI?.GetValue(VisitEvent, null);
                        }
                        else if (Field.StartsWith("1VisitUserDate."))
                        {
                            PI = VisitUserDate?.GetType().GetProperty(Field.Substring(15));
                            Value = PI?.GetValue(VisitUserDate, null);
                        }
                        else if (Field.StartsWith("1VisitUser."))
                        {
                            PI = VisitUser?.GetType().GetProperty(Field.Substring(11));
                            Value = PI?.GetValue(VisitUser, null);
                        }
                        else if (Field.StartsWith("1User."))
                        {
                            // User and Visit are reached through VisitUser, so both give empty
                            // columns when no VisitUser is passed.
                            PI = VisitUser?.User.GetType().GetProperty(Field.Substring(6));
                            Value = PI?.GetValue(VisitUser.User, null);
                        }
                        else if (Field.StartsWith("1Visit."))
                        {
                            PI = VisitUser?.Visit.GetType().GetProperty(Field.Substring(7));
                            Value = PI?.GetValue(VisitUser.Visit, null);
                        }

                        if (Value != null)
                            Data.Add(Value.ToString().Trim());
                        else
                            Data.Add(string.Empty);
                    }
                    else
                    {
                        Data.Add(DecodeString(Field.Substring(1)));
                    }
                }

                // The header is comma-joined whatever the delimiter, then gets one termination and
                // the "|#|" marker that WriteRow splits on. The row itself always ends with the
                // decoded termination.
                return (IncludeHeader ? GetFieldList(Fields) + DecodeString(Termination) + "|#|" : "") + String.Join(Delimiter, Data) + DecodeString(Termination);
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Uses the same field rules as TextDataRow, but a value containing the delimiter is
        /// wrapped in double quotes. For example, "a,b" with delimiter "," is written as "\"a,b\"".
        /// </summary>
        private static String CSVDataRow(VisitEvent VisitEvent, VisitUserDate VisitUserDate, VisitUser VisitUser, StringCollection Fields, String Delimiter, String Termination, bool IncludeHeader = false)
        {
            if (Fields != null)
            {
                List<String> Data = new List<String>();
                foreach (String Field in Fields)
                {
                    if (Field.StartsWith("1"))
                    {
                        PropertyInfo PI = null;
                        Object Value = null;
                        if (Field.StartsWith("1CustomField."))
                        {
                            int id;
                            if (Int32.TryParse(Field.Substring(13), out id))
                            {
                                var CF = GetCustomField(VisitEvent, VisitUserDate, VisitUser, id);
                                if (CF != null)
                                {
                                    // A null DataValue is added as null, which String.Join writes
                                    // as an empty column.
                                    if (CF.DataValue != null && CF.DataValue.Contains(Delimiter))
                                        Data.Add("\"" + CF.DataValue + "\"");
                                    else
                                        Data.Add(CF.DataValue);
                                    continue;
                                }
                            }
                        }
                        else if (Field.StartsWith("1VisitEvent."))
                        {
                            PI = VisitEvent?.GetType().GetProperty(Field.Substring(12));
                            Value = PI?.GetValue(VisitEvent, null);
                        }
                        else if (Field.StartsWith("1VisitUserDate."))
                        {
                            PI = VisitUserDate?.GetType().GetProperty(Field.Substring(15));
                            Value = PI?.GetValue(VisitUserDate, null);
                        }
                        else if (Field.StartsWith("1VisitUser."))
                        {
                            PI = VisitUser?.GetType().GetProperty(Field.Substring(11));
                            Value = PI?.GetValue(VisitUser, null);
                        }

                        else if (Field.StartsWith("1User."))
                        {
                            PI = VisitUser?.User.GetType().GetProperty(Field.Substring(6));
                            Value = PI?.GetValue(VisitUser.User, null);
                        }
                        else if (Field.StartsWith("1Visit."))
                        {
                            PI = VisitUser?.Visit.GetType().GetProperty(Field.Substring(7));
                            Value = PI?.GetValue(VisitUser.Visit, null);
                        }

                        if (Value != null)
                        {
                            // The delimiter test runs on the untrimmed text, and then the trimmed
                            // text is what gets quoted.
                            if (Value.ToString().Contains(Delimiter))
                                Data.Add("\"" + Value.ToString().Trim() + "\"");
                            else
                                Data.Add(Value.ToString().Trim());
                        }
                        else
                            Data.Add(string.Empty);
                    }
                    else
                    {
                        Data.Add(DecodeString(Field.Substring(1)));
                    }
                }

                return (IncludeHeader ? GetFieldList(Fields) + DecodeString(Termination) + "|#|" : "") + String.Join(Delimiter, Data) + DecodeString(Termination);
            }
            else
                return string.Empty;
        }
        
        /// <summary>
        /// Searches in a fixed order and returns the first hit: a field tied to the VisitEvent id,
        /// then one tied to the VisitUserDate, its VisitUser, visit, user or the user's company,
        /// then the same ids reached through VisitUser. It returns null when nothing matches or all
        /// three inputs are null. Each call opens its own BriroTo context on the active connection
        /// string, one per custom field in a row.
        /// </summary>
        private static CustomField GetCustomField(VisitEvent VisitEvent, VisitUserDate VisitUserDate, VisitUser VisitUser, int CustomFieldTypeId)
        {
            using (var DB = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                if (VisitEvent != null)
                {
                    var CF = DB.CustomFields.Where(cf => cf.CustomFieldTypeId == CustomFieldTypeId).Where(cf => cf.GuidId == VisitEvent.VisitEventId).FirstOrDefault();
                    if (CF != null)
                        return CF;
                }

                if (VisitUserDate != null)
                {
                    var CF = DB.CustomFields.Where(cf => cf.CustomFieldTypeId == CustomFieldTypeId)
                    .Where(cf => cf.GuidId == VisitUserDate.VisitUserDateId || cf.GuidId == VisitUserDate.VisitUserId ||
                    cf.GuidId == VisitUserDate.VisitUser.VisitId || cf.GuidId == VisitUserDate.VisitUser.UserId || cf.GuidId == VisitUserDate.VisitUser.User.CompanyId).FirstOrDefault();
                    if (CF != null)
                        return CF;
                }

                if (VisitUser != null)
                {
                    var CF = DB.CustomFields.Where(cf => cf.CustomFieldTypeId == CustomFieldTypeId)
                    .Where(cf => cf.GuidId == VisitUser.VisitUserId || cf.GuidId == VisitUser.VisitId ||
                    cf.GuidId == VisitUser.UserId || cf.GuidId == VisitUser.User.CompanyId).FirstOrDefault();
                    if (CF != null)
                        return CF;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the header line from the same field specs. A custom field is named by its
        /// CustomFieldType.DataCaption, a "1" field by the text after its first dot, a "2" field by
        /// the text after its marker, and any other entry by its whole text. For example,
        /// "1Visit.StartPadded" becomes "Start" after "Padded" and "String" are removed
        /// case-insensitively.
        /// </summary>
        private static StringBuilder GetFieldList(StringCollection fields)
        {
            var stringBuilder = new StringBuilder();
            string fieldName;
            foreach (var field in fields)
            {
                fieldName = field;
                if (field.StartsWith("1") || field.StartsWith("2"))
                {
                    if (field.StartsWith("1CustomField."))
                    {
                        int customFieldTypeId;
                        // An unparseable id or missing type leaves the raw spec, marker included,
                        // as the header name.
                        if (int.TryParse(field.Substring(13), out customFieldTypeId))
                        {
                            using (var db = new BriroTo(SessionVariables.ActiveConnectionString))
                            {
                                var customFieldType =
                                    (from cf in db.CustomFieldTypes
                                     where cf.CustomFieldTypeId == customFieldTypeId
                                     select new {cf.DataCaption}).FirstOrDefault();
                                if (customFieldType != null)
                                    fieldName = customFieldType.DataCaption;
                            }
                        }
                    }
                    else
                    {
                        var startIndex = 0;
                        if (field.StartsWith("1"))
                        {
                            // A "1" spec without a dot keeps startIndex at 0, so only the marker
                            // character is dropped.
                            startIndex = field.IndexOf(".");
                            if (startIndex == -1)
                            {
                                startIndex = 0;
                            }
                        }

                        fieldName = field.Remove(0, startIndex + 1);
                    }
                }

                fieldName = Regex.Replace(fieldName, "Padded", "", RegexOptions.IgnoreCase);
                fieldName = Regex.Replace(fieldName, "String", "", RegexOptions.IgnoreCase);
                stringBuilder.Append(fieldName + ",");
            }

            // Drops the trailing comma; an empty field list gives an empty header.
            if (stringBuilder.Length > 0)
            {
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }

            return stringBuilder;
        }

        /// <summary>
        /// Expands tokens in a delimiter, literal field or filename. &lt;CR&gt; and &lt;LF&gt;
        /// become line breaks, and &lt;dd&gt;, &lt;MM&gt;, &lt;yyyy&gt;, &lt;HH&gt;, &lt;mm&gt; and
        /// &lt;ss&gt; become local time parts, each read from DateTime.Now separately.
        /// </summary>
        private static String DecodeString(String Data)
        {
            Data = Data.Replace("<CR>", "\r");
            Data = Data.Replace("<LF>", "\n");
            Data = Data.Replace("<dd>", DateTime.Now.ToString("dd"));
            Data = Data.Replace("<MM>", DateTime.Now.ToString("MM"));
            Data = Data.Replace("<yyyy>", DateTime.Now.ToString("yyyy"));
            Data = Data.Replace("<HH>", DateTime.Now.ToString("HH"));
            Data = Data.Replace("<mm>", DateTime.Now.ToString("mm"));
            Data = Data.Replace("<ss>", DateTime.Now.ToString("ss"));

            // Only the first <r...> token is replaced, and its length sets the digit count. For
            // "<rrrr>" at index 0 the '>' is at 5 and end is 4, so four digits are used and max is
            // 9999. Next returns 0 to 9998, zero-padded, e.g. "0042".
            if (Data.Contains("<r"))
            {
                int start = Data.IndexOf("<r");
                int end = Data.IndexOf('>', start) - 1;
                // Without a closing '>' end is -2 and the token stays as it is.
                if (end > 0)
                {
                    if (_random == null)
                        _random = new Random();

                    int max = (int)Math.Pow(10, end - start) - 1;
                    Data = Data.Remove(start, end - start + 2);
                    Data = Data.Insert(start, _random.Next(0, max).ToString().PadLeft(end - start, '0'));
                }
            }

            return Data;
        }

        /// <summary>
        /// Returns true after writing, or false after showing the exception message in a dialog
        /// owned by Owner.
        /// </summary>
        private static bool WriteRow(Window Owner, String Data, String Filename, bool Append, bool Overwrite)
        {
            try
            {
                Filename = DecodeString(Filename);

                // With neither append nor overwrite, an existing file is kept and the smallest
                // free numbered name is used. If "log.txt" and "log (1).txt" exist, "log (2).txt"
                // is written.
                if (!Append && !Overwrite)
                {
                    if (File.Exists(Filename))
                    {
                        int count = 1;

                        String extension = Path.GetExtension(Filename);

                        while (File.Exists(String.Format("{0} ({1}){2}", Filename.Substring(0, Filename.Length - extension.Length), count, extension)))
                        {
                            count++;
                        }

                        Filename = String.Format("{0} ({1}){2}", Filename.Substring(0, Filename.Length - extension.Length), count, extension);
                    }
                }

                // Checked before the StreamWriter creates the file; the header is written only
                // when this is false, which covers a new file and every non-append write.
                bool fileExists = Append && File.Exists(Filename);

                // With Append false, any existing contents are replaced.
                using (var f = new StreamWriter(Filename, Append))
                {
                    // Only the first marker counts; without one the whole string is written as the
                    // row.
                    int fieldsEnd = Data.IndexOf("|#|");
                    if (fieldsEnd > -1)
                    {
                        if (!fileExists)
                            f.Write(Data.Substring(0, fieldsEnd));

                        Data = Data.Substring(fieldsEnd + 3);
                    }

                    f.Write(Data);
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageDialog.Show(Owner, ex.Message, "Exporting Data");
                return false;
            }
        }
    }
}
