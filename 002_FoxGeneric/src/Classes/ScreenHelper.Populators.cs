/*
 * Fills placeholder tokens in an HTML template string with captions, saved answers and images.
 * Each Populate method takes one ScreenContent and the current template, replaces tokens of the
 * form "+FriendlyName.Suffix+" (every occurrence, since string.Replace is used) and returns the
 * updated string for the next step. Saved answers are read from the XML held in xDocPermit through
 * GetSingleParameter or GetParameter, matched on ScreenContentId. Choice controls split DataSource
 * with ParseCSV and turn each option token into a selected or unselected image tag. ParseCurrent
 * fills date and time tokens, and the RequiredPermits overloads unpack a visit user or visit
 * company and forward to a fuller overload.
 */
using Fox.ORM;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Xml.Linq;

namespace FoxGeneric.Classes
{
    public partial class ScreenHelper
    {
        /// <summary>
        /// Uses the fixed token "+Heading+", not one keyed by FriendlyName, so the first heading
        /// processed fills every "+Heading+" in the template and later headings find none left.
        /// </summary>
        private string PopulateHeading(ScreenContent Content, string PermitPopulated)
        {
            PermitPopulated = PermitPopulated.Replace("+Heading+", Content.Caption);
            return PermitPopulated;
        }
        /// <summary>
        /// Caption goes in unencoded, while the saved answer is HTML-encoded before it replaces the
        /// ".Text+" token, so text typed by a user shows as text and not as markup.
        /// </summary>
        private string PopulateText(ScreenContent Content, string PermitPopulated)
        {
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Caption+", Content.Caption);
            // GetSingleParameter returns a new, unfilled Parameter when no Result element has this
            // content's ID.
            Parameter parameter = GetSingleParameter(xDocPermit, Content.ScreenContentId.ToString());
            string dataValue = parameter.DataValue;
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Text+", WebUtility.HtmlEncode(dataValue));
            return PermitPopulated;
        }
        /// <summary>
        /// Options come from the first CSV record of DataSource; each option token "+Name.Option+"
        /// (option trimmed) becomes the untrimmed option label followed by a selected or unselected
        /// checkbox image.
        /// </summary>
        private string PopulateCheckbox(ScreenContent Content, string PermitPopulated)
        {
            // TextFieldParser keeps surrounding spaces here, so options are trimmed below when
            // building tokens and testing the saved value.
            string[] parsed = ParseCSV(Content.DataSource);
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Caption+", Content.Caption);
            Parameter parameter = GetSingleParameter(xDocPermit, Content.ScreenContentId.ToString());
            string dataValue = parameter.DataValue;
            foreach (string item in parsed)
            {
                // Selection is a substring test on the saved string: with options "Red, Dark Red"
                // and saved value "Dark Red", both Red and Dark Red get the selected image.
                if (dataValue.Contains(item.Trim()))
                PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + "." + item.Trim() + "+", item + "<img style=\"width:18px;height:17px;\" class=\"checkboxselected\" style=\"float:right\" src=\"" + CheckboxSelectedSRC + "\" /> ");
                else
                    PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + "." + item.Trim() + "+", item + "<img style=\"width:18px;height:17px;\" class=\"checkboxunselected\" style=\"float:right\" src=\"" + CheckboxUnselectedSRC + "\" /> ");
            }
            return PermitPopulated;
        }
        /// <summary>
        /// Same flow as PopulateCheckbox, with radio images; the same substring test decides which
        /// option counts as chosen.
        /// </summary>
        private string PopulateRadioButton(ScreenContent Content, string PermitPopulated)
        {
            string[] parsed = ParseCSV(Content.DataSource);
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Caption+", Content.Caption);
            Parameter parameter = GetSingleParameter(xDocPermit, Content.ScreenContentId.ToString());
            string dataValue = parameter.DataValue;
            foreach (string item in parsed)
            {
                if (dataValue.Contains(item.Trim()))
                    PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + "." + item.Trim() + "+", item + "<img style=\"width:18px;height:17px;\" class=\"radioselected\" style=\"float:right\" src=\"" + RadioSelectedSRC + "\" /> ");
                else
                    PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + "." + item.Trim() + "+", item + "<img style=\"width:18px;height:17px;\" class=\"radiounselected\" style=\"float:right\" src=\"" + RadioUnselectedSRC + "\" /> ");
            }
            return PermitPopulated;
        }
        /// <summary>
        /// The saved value is written into the ".Dropdown+" token as stored; no option list from
        /// DataSource is used.
        /// </summary>
        private string PopulateDropdown(ScreenContent Content, string PermitPopulated)
        {
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Caption+", Content.Caption);
            Parameter parameter = GetSingleParameter(xDocPermit, Content.ScreenContentId.ToString());
            string dataValue = parameter.DataValue;
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Dropdown+", WebUtility.HtmlEncode(dataValue));
            return PermitPopulated;
        }
        /// <summary>
        /// The stored date string is inserted encoded but otherwise unchanged; no date parsing or
        /// formatting happens here.
        /// </summary>
        private string PopulateDate(ScreenContent Content, string PermitPopulated)
        {
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Caption+", Content.Caption);
            Parameter parameter = GetSingleParameter(xDocPermit, Content.ScreenContentId.ToString());
            string dataValue = parameter.DataValue;
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Date+", WebUtility.HtmlEncode(dataValue));
            return PermitPopulated;
        }
        /// <summary>
        /// DataSource holds one CSV row per line: field 0 is the row id, field 1 the row caption,
        /// and fields 3, 5, 7 and so on are option values that form tokens. For example
        /// "1,Gloves,a,Yes,b,No" gives "+Name.1.Caption+" → "Gloves" plus tokens "+Name.1.Yes+" and
        /// "+Name.1.No+"; with a saved value of "Yes", Yes gets the selected radio image and No the
        /// unselected one.
        /// </summary>
        private string PopulateRadioCheckList(ScreenContent Content, string PermitPopulated)
        {
            // Line endings are normalised so the split on '\n' works for CRLF text; this writes
            // back to Content.DataSource, so the passed object is changed.
            if(Content.DataSource.Contains("\r\n"))
            {
                Content.DataSource = Content.DataSource.Replace("\r\n", "\n");
            }
            // RemoveEmptyEntries drops blank lines, so a trailing newline adds no empty row.
            string[] contents = Content.DataSource.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach(string content in contents)
            {
                String[] parsed = ParseCSV(content);
                if(parsed.Count() > 0)
                {
                    string node = "+" + Content.FriendlyName + "." + parsed[0] + ".Caption+";
                    PermitPopulated = PermitPopulated.Replace(node, parsed[1]);
                    // Each row's answer is a child of the content's Result element whose ID equals
                    // the row id, read by GetParameter.
                    Parameter parameter = GetParameter(xDocPermit, Content.ScreenContentId.ToString(), parsed[0]);
                    string dataValue = parameter.DataValue;
                    List<string> values = new List<string>();
                    for (int i = 3; i < parsed.Count(); i = i + 2)
                    {
                        values.Add("+" + Content.FriendlyName + "." + parsed[0] + "." + parsed[i] + "+");
                    }
                    // The saved answer is itself a CSV list, so one row may have several chosen
                    // values.
                    string[] valueRegistry = ParseCSV(dataValue);
                    foreach (string value in valueRegistry)
                    {
                        foreach (string potentialvalue in values)
                        {
                            // The saved value is wrapped in the same "+Name.Row.Value+" form
                            // before the test, so it must match a whole option token, not just
                            // part of an option value.
                            if (potentialvalue.Contains("+" + Content.FriendlyName + "." + parsed[0] + "." + value + "+"))
                            {
                                PermitPopulated = PermitPopulated.Replace(potentialvalue, "<img style=\"width:18px;height:17px;\" class=\"radioselected\"  src=\"" + RadioSelectedSRC + "\" /> ");
                            }
                        }
                    }
                    // Runs after the selected pass on purpose: tokens already replaced are gone,
                    // so only options not chosen get the unselected image; reversing the two loops
                    // would mark every option unselected.
                    foreach (string value in values)
                    {
                        PermitPopulated = PermitPopulated.Replace(value, "<img style=\"width:18px;height:17px;\" class=\"radiounselected\" src=\"" + RadioUnselectedSRC + "\" /> ");
                    }
                    PermitPopulated = PermitPopulated.Replace(node, parsed[1]);
                }
            }
            return PermitPopulated;
        }
        /// <summary>
        /// Same row layout and two-pass replacement as PopulateRadioCheckList, but with checkbox
        /// images, so a row can show several ticked options.
        /// </summary>
        private string PopulateTickCheckList(ScreenContent Content, string PermitPopulated)
        {
            if (Content.DataSource.Contains("\r\n"))
            {
                Content.DataSource = Content.DataSource.Replace("\r\n", "\n");
            }
            string[] contents = Content.DataSource.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string content in contents)
            {
                String[] parsed = ParseCSV(content);
                if (parsed.Count() > 0)
                {
                    string node = "+" + Content.FriendlyName + "." + parsed[0] + ".Caption+";
                    PermitPopulated = PermitPopulated.Replace(node, parsed[1]);
                    Parameter parameter = GetParameter(xDocPermit, Content.ScreenContentId.ToString(), parsed[0]);
                    string dataValue = parameter.DataValue;
                    List<string> values = new List<string>();
                    for (int i = 3; i < parsed.Count(); i = i + 2)
                    {
                        values.Add("+" + Content.FriendlyName + "." + parsed[0] + "." + parsed[i] + "+");
                    }
                    string[] valueRegistry = ParseCSV(dataValue);
                    foreach (string value in valueRegistry)
                    {
                        foreach (string potentialvalue in values)
                        {
                            if (potentialvalue.Contains("+" + Content.FriendlyName + "." + parsed[0] + "." + value + "+"))
                            {
                                PermitPopulated = PermitPopulated.Replace(potentialvalue, "<img style=\"width:18px;height:17px;\" class=\"checkboxselected\"  src=\"" + CheckboxSelectedSRC + "\" /> ");
                            }
                        }
                    }
                    foreach (string value in values)
                    {
                        PermitPopulated = PermitPopulated.Replace(value, "<img style=\"width:18px;height:17px;\" class=\"checkboxunselected\" src=\"" + CheckboxUnselectedSRC + "\" />");
                    }
                    PermitPopulated = PermitPopulated.Replace(node, parsed[1]);
                }
            }
            return PermitPopulated;
        }
        /// <summary>
        /// Buttons only contribute their caption; no saved answer is read.
        /// </summary>
        private string PopulateButton(ScreenContent Content, string PermitPopulated)
        {
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Caption+", Content.Caption);
            return PermitPopulated;
        }
        /// <summary>
        /// The saved value is either a Guid naming a row in Signatures, whose PNG is then embedded
        /// as a data URI, or any other string used directly as the image source. The template may
        /// carry an optional width as "+Name.Signature(120)+".
        /// </summary>
        private string PopulateSignature(ScreenContent Content, string PermitPopulated)
        {
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Caption+", Content.Caption);
            Parameter parameter = GetSingleParameter(xDocPermit, Content.ScreenContentId.ToString());
            string dataValue = parameter.DataValue;
            Guid key;
            if(Guid.TryParse(dataValue, out key))
            {
                Signature signature = _db.Signatures.Where(s => s.SignatureId == key).FirstOrDefault();
                if(signature != null)
                {
                    dataValue = "data:image/png;base64," + signature.PNGBase64String;
                }
            }

            // Only the first width token for this content is handled; any later one keeps its
            // parentheses and is not replaced below.
            int startLocation = PermitPopulated.IndexOf("+" + Content.FriendlyName + ".Signature(");
            int width = -1;
            if (startLocation > -1)
            {
                int endLocation = PermitPopulated.IndexOf(")+", startLocation);
                if (endLocation > -1)
                {
                    string startText = "+" + Content.FriendlyName + ".Signature(";
                    int startLength = startText.Length;
                    // Trace for Name "Sig" and "+Sig.Signature(120)+" at index s: startText length
                    // is 15, ")+" is found at s+18, so the substring from s+15 of length 3 is
                    // "120". A non-numeric width makes int.Parse throw.
                    string tmpWidth = PermitPopulated.Substring(startLocation + startLength, endLocation - startLocation - startLength);
                    width = int.Parse(tmpWidth);
                    // Removes 5 characters starting at the "(" (s+14), i.e. "(120)", leaving
                    // "+Sig.Signature+" for the Replace below to fill.
                    PermitPopulated = PermitPopulated.Remove(startLocation + startLength - 1, endLocation - startLocation - startLength + 2);

                }
            }
            // The width attribute is added only when a width token was parsed; -1 marks that none
            // was found.
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Signature+", "<img src=\"" + WebUtility.HtmlEncode(dataValue) + "\"" + (width!=-1?" width=\""+width+"\"":"") + " />");
            return PermitPopulated;
        }
        /// <summary>
        /// DataSource is inserted without encoding, so the configured markup renders as HTML.
        /// </summary>
        private string PopulateHTML(ScreenContent Content, string PermitPopulated)
        {
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Caption+", Content.Caption);
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".HTML+", Content.DataSource);
            return PermitPopulated;
        }
        /// <summary>
        /// The saved value, encoded, fills the ".Video+" token; what it refers to is not checked
        /// here.
        /// </summary>
        private string PopulateVideo(ScreenContent Content, string PermitPopulated)
        {
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Caption+", Content.Caption);
            Parameter parameter = GetSingleParameter(xDocPermit, Content.ScreenContentId.ToString());
            string dataValue = parameter.DataValue;
            PermitPopulated = PermitPopulated.Replace("+" + Content.FriendlyName + ".Video+", WebUtility.HtmlEncode(dataValue));
            return PermitPopulated;
        }


        /// <summary>
        /// Looks for Screens/Results/Result with ID equal to id, then that Result's first child
        /// element (of any name) whose ID equals rowNo, and copies its DataValue and DataScore
        /// attributes. A missing child or attribute throws inside the try and is swallowed, so the
        /// caller gets an unfilled or partly filled Parameter.
        /// </summary>
        private Parameter GetParameter(XDocument xDoc, string id, string rowNo)
        {
            Parameter p = new Parameter();
            if (xDoc != null)
            {
                var screen = xDoc.Elements("Screens").Elements("Results").Elements("Result").FirstOrDefault(row => (string)row.Attribute("ID") == id);
                if (screen != null)
                {
                    try
                    {
                        var parameter = screen.Elements().FirstOrDefault(para => (string)para.Attribute("ID") == rowNo);
                        p.DataValue = parameter.Attribute("DataValue").Value;
                        p.DataScore = parameter.Attribute("DataScore").Value;

                    }
                    catch { }
                }
            }
            return p;
        }
        /// <summary>
        /// Reads DataValue and DataScore straight from the matching Result element; unlike
        /// GetParameter there is no catch, so a Result lacking either attribute throws.
        /// </summary>
        private Parameter GetSingleParameter(XDocument xDoc, string id)
        {
            Parameter p = new Parameter();
            if (xDoc != null)
            {
                var screen = xDoc.Elements("Screens").Elements("Results").Elements("Result").FirstOrDefault(row => (string)row.Attribute("ID") == id);
                if (screen != null)
                {
                        p.DataValue = screen.Attribute("DataValue").Value.ToString();
                        p.DataScore = screen.Attribute("DataScore").Value.ToString();
                }

            }
            return p;
        }
        /// <summary>
        /// Uses local time without zero padding, so March fills "+Current.Month+" with "3" and not
        /// "03"; each token reads DateTime.Now separately.
        /// </summary>
        private string ParseCurrent(string PermitPopulated)
        {
            PermitPopulated = PermitPopulated.Replace("+Current.Year+", DateTime.Now.Year.ToString());
            PermitPopulated = PermitPopulated.Replace("+Current.Month+", DateTime.Now.Month.ToString());
            PermitPopulated = PermitPopulated.Replace("+Current.Day+", DateTime.Now.Day.ToString());
            PermitPopulated = PermitPopulated.Replace("+Current.Hour+", DateTime.Now.Hour.ToString());
            PermitPopulated = PermitPopulated.Replace("+Current.Minute+", DateTime.Now.Minute.ToString());
            PermitPopulated = PermitPopulated.Replace("+Current.Second+", DateTime.Now.Second.ToString());
            PermitPopulated = PermitPopulated.Replace("+Current.Millisecond+", DateTime.Now.Millisecond.ToString());
            return PermitPopulated;
        }

        /// <summary>
        /// Parses only the first record of Data, honouring quotes: 'a,"b,c",d' gives ["a", "b,c",
        /// "d"]. Null input, input with no record, or a parse error all give an empty array, so
        /// callers can loop without a null check.
        /// </summary>
        private string[] ParseCSV(string Data, string Delimiter = ",")
        {
            if (Data != null)
            {
                using (var fieldParser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(Data)))
                {
                    try
                    {
                        fieldParser.Delimiters = new string[] { Delimiter };
                        // Spaces around fields are kept, so callers that compare or build tokens
                        // trim the fields themselves.
                        fieldParser.TrimWhiteSpace = false;
                        string[] fields = fieldParser.ReadFields();
                        if (fields != null)
                            return fields;
                    }
                    catch { }
                }
            }

            return new string[0];
        }

        /// <summary>
        /// Unpacks the visit, user, its visit's locations, visit type and visit user type from the
        /// VisitUser, and also passes the VisitUser itself on.
        /// </summary>
        public RequiredPermitVersions RequiredPermits(PermitCreation PermitCreation, ScreenTypes ScreenType, VisitUser VisitUser, DateTime StartDate, DateTime EndDate)
        {
            return RequiredPermits(PermitCreation, ScreenType, VisitUser.Visit, VisitUser.User, VisitUser, VisitUser.Visit.Locations.ToList(), VisitUser.Visit.VisitType, VisitUser.VisitUserType, StartDate, EndDate);
        }
        /// <summary>
        /// Passes the company where the VisitUser overload passes a user, with no VisitUser
        /// argument.
        /// </summary>
        public RequiredPermitVersions RequiredPermits(PermitCreation PermitCreation, ScreenTypes ScreenType, VisitCompany VisitCompany, DateTime StartDate, DateTime EndDate)
        {
            return RequiredPermits(PermitCreation, ScreenType, VisitCompany.Visit, VisitCompany.Company, VisitCompany.Visit.Locations.ToList(), VisitCompany.Visit.VisitType, VisitCompany.VisitUserType, StartDate, EndDate);
        }
        /// <summary>
        /// Passes null in the slot where the VisitUser overload passes the VisitUser itself.
        /// </summary>
        public RequiredPermitVersions RequiredPermits(PermitCreation PermitCreation, ScreenTypes ScreenType, Visit Visit, User User, List<Location> Locations, VisitType VisitType, VisitUserType VisitUserType, DateTime StartDate, DateTime EndDate) { return RequiredPermits(PermitCreation, ScreenType, Visit, User, null, Locations, VisitType, VisitUserType, StartDate, EndDate); }
    }
}
