/*
 * Wraps the rule, privacy-level, redaction and data-controller operations of BriroTo behind
 * methods that return plain values and never pass on an exception thrown inside their try blocks.
 * Every method follows the same shape: it builds a new BriroTo from the stored connection string,
 * makes one call, disposes it, then turns the integer result or an output parameter into a
 * Boolean, nullable rule id, enum or list. Any exception from that call is written to the console
 * and replaced by a default value, so a failure and a "nothing changed" answer look the same to
 * the caller. The only state shared between calls is the connection string, so the methods can be
 * called in any order. The internal getters and setters are what the GDPRCustomField,
 * GDPRDocument, GDPRPermit and GDPRVisitType property wrappers call.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Fox.ORM.Classes
{
    /// <summary>
    /// class for GPDR administration
    /// </summary>
    public class GDPRAdmin
    {
        // connection string
        String _connStr = "";

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="connection"></param>
        public GDPRAdmin(String connection)
        {
            // Stored as given with no check; a null or empty value is only found out when a later
            // method hands it to BriroTo.
            _connStr = connection;
        }

        /// <summary>
        /// get rule details given reason details
        /// </summary>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public List<RuleDetails> GetRuleDetails(ref String ErrorMessage)
        {
            // Starts as an empty list, so a null result or a caught exception returns an empty
            // list rather than null.
            List<RuleDetails> rtn = new List<RuleDetails>();

            // Built outside the try, so an exception thrown while constructing BriroTo is not
            // caught here and reaches the caller; the same holds for every method below.
            BriroTo ent = new BriroTo(_connStr);
            // The using block disposes BriroTo after the try/catch has finished, whether the call
            // succeeded or threw.
            using (ent)
            {
                try
                {
                    // get the matching records
                    var restrictions = ent.ReadRuleDetails();

                    // Guards against a null result so that OrderBy is never called on null.
                    if (restrictions != null)
                    {
                        // ToList runs the query while BriroTo is still open, before the using
                        // block disposes it; OrderBy is stable and ascending, so rule ids 3, 1, 2
                        // come back as 1, 2, 3 and equal ids keep their source order.
                        rtn = restrictions.OrderBy(o => o.RuleId).ToList();
                    }
                }
                catch (Exception exc)
                {
                    // The exception is logged, and this method also reports it to the caller
                    // through ErrorMessage.
                    Console.WriteLine(@"GDPRAdmin::GetRuleDetails Exception: {0}", exc.Message);
                    // ErrorMessage is written only on an exception; after a successful call the
                    // caller's value is left unchanged, so callers should clear it beforehand if
                    // they test it afterwards.
                    ErrorMessage = exc.Message;
                }
            }

            // On failure this returns the empty list from the start of the method.
            return rtn;
        }

        /// <summary>
        /// rename a rule
        /// </summary>
        /// <param name="OldDescription"></param>
        /// <param name="NewDescription"></param>
        /// <returns></returns>
        public Boolean RenameRule(String OldDescription, String NewDescription)
        {
            // Stays false unless BriroTo reports at least one affected row.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // rename the rule
                    int res = ent.RenameRule(OldDescription, NewDescription);
                    // A count of 1 or more means success; zero or a negative value is logged with
                    // the number and returns false, with no exception.
                    if (res > 0)
                        result = true;
                    else
                        Console.WriteLine(@"GDPRAdmin::RenameRule Error: {0}", res.ToString());
                }
                catch (Exception exc)
                {
                    // An exception is logged with its message only, and the method returns false
                    // just as it does for a zero count.
                    Console.WriteLine(@"GDPRAdmin::RenameRule Exception: {0}", exc.Message);
                    result = false;
                }
            }

            // The caller cannot tell an exception apart from a rename that affected no rows.
            return result;
        }

        /// <summary>
        /// update a visit type rule
        /// </summary>
        /// <param name="RuleId"></param>
        /// <param name="Description"></param>
        /// <param name="NameCutoff"></param>
        /// <param name="NationalityCutoff"></param>
        /// <param name="NotesCutoff"></param>
        /// <param name="TitleCutoff"></param>
        /// <param name="GenderCutoff"></param>
        /// <param name="CompanyCutoff"></param>
        /// <param name="ImageCutoff"></param>
        /// <param name="SignatureCutoff"></param>
        /// <param name="EmailCutoff"></param>
        /// <param name="PhoneCutoff"></param>
        /// <param name="CustomPersonalCutoff"></param>
        /// <param name="CustomSensitiveCutoff"></param>
        /// <param name="PermitPersonalCutoff"></param>
        /// <param name="PermitSensitiveCutoff"></param>
        /// <param name="DocumentPersonalCutoff"></param>
        /// <param name="DocumentSensitiveCutoff"></param>
        /// <param name="ArchiveCutoff"></param>
        /// <param name="PassCutoff"></param>
        /// <returns></returns>
        public Boolean UpdateRule(Int32 RuleId, String Description,
                                  Int32? NameCutoff = null,
                                  Int32? NationalityCutoff = null,
                                  Int32? NotesCutoff = null,
                                  Int32? TitleCutoff = null,
                                  Int32? GenderCutoff = null,
                                  Int32? CompanyCutoff = null,
                                  Int32? ImageCutoff = null,
                                  Int32? SignatureCutoff = null,
                                  Int32? EmailCutoff = null,
                                  Int32? PhoneCutoff = null,
                                  Int32? CustomPersonalCutoff = null,
                                  Int32? CustomSensitiveCutoff = null,
                                  Int32? PermitPersonalCutoff = null,
                                  Int32? PermitSensitiveCutoff = null,
                                  Int32? DocumentPersonalCutoff = null,
                                  Int32? DocumentSensitiveCutoff = null,
                                  Int32? ArchiveCutoff = null,
                                  Int32? PassCutoff = null)
        {
            // Updates an existing rule found by RuleId; each cutoff is passed to UpdateRuleById
            // exactly as given, nulls included, and this method does not decide what a null cutoff
            // means.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // add or amend the restriction
                    int res = ent.UpdateRuleById(RuleId, Description, NameCutoff, NationalityCutoff, 
                                                                      NotesCutoff, TitleCutoff, GenderCutoff,
                                                                      CompanyCutoff, ImageCutoff, SignatureCutoff,
                                                                      EmailCutoff, PhoneCutoff, CustomPersonalCutoff,
                                                                      CustomSensitiveCutoff, PermitPersonalCutoff,
                                                                      PermitSensitiveCutoff, DocumentPersonalCutoff,
                                                                      DocumentSensitiveCutoff, ArchiveCutoff, PassCutoff);
                    // Same success rule as RenameRule: only a positive count returns true.
                    if (res > 0)
                        result = true;
                    else
                        Console.WriteLine(@"GDPRAdmin::UpdateRule Error: {0}", res.ToString());
                }
                catch (Exception exc)
                {
                    // The log label names UpdateRule, which tells its console output apart from
                    // the description-based overload.
                    Console.WriteLine(@"GDPRAdmin::UpdateRule Exception: {0}", exc.Message);
                    result = false;
                }
            }

            // Returns false both for a caught exception and for a zero or negative count.
            return result;
        }

        /// <summary>
        /// function to add a new visit type rule if it doesnt exist
        /// </summary>
        /// <param name="Description"></param>
        /// <param name="NameCutoff"></param>
        /// <param name="NationalityCutoff"></param>
        /// <param name="NotesCutoff"></param>
        /// <param name="TitleCutoff"></param>
        /// <param name="GenderCutoff"></param>
        /// <param name="CompanyCutoff"></param>
        /// <param name="ImageCutoff"></param>
        /// <param name="SignatureCutoff"></param>
        /// <param name="EmailCutoff"></param>
        /// <param name="PhoneCutoff"></param>
        /// <param name="CustomPersonalCutoff"></param>
        /// <param name="CustomSensitiveCutoff"></param>
        /// <param name="PermitPersonalCutoff"></param>
        /// <param name="PermitSensitiveCutoff"></param>
        /// <param name="DocumentPersonalCutoff"></param>
        /// <param name="DocumentSensitiveCutoff"></param>
        /// <param name="ArchiveCutoff"></param>
        /// <param name="PassCutoff"></param>
        /// <returns></returns>
        public Boolean UpdateRule(String Description,
                                  Int32? NameCutoff = null,
                                  Int32? NationalityCutoff = null,
                                  Int32? NotesCutoff = null,
                                  Int32? TitleCutoff = null,
                                  Int32? GenderCutoff = null,
                                  Int32? CompanyCutoff = null,
                                  Int32? ImageCutoff = null,
                                  Int32? SignatureCutoff = null,
                                  Int32? EmailCutoff = null,
                                  Int32? PhoneCutoff = null,
                                  Int32? CustomPersonalCutoff = null,
                                  Int32? CustomSensitiveCutoff = null,
                                  Int32? PermitPersonalCutoff = null,
                                  Int32? PermitSensitiveCutoff = null,
                                  Int32? DocumentPersonalCutoff = null,
                                  Int32? DocumentSensitiveCutoff = null,
                                  Int32? ArchiveCutoff = null,
                                  Int32? PassCutoff = null)
        {
            // This overload has no RuleId and goes through AddOrAmendRule, keyed by Description
            // instead; its log labels read UpdateRuleByName, which is the text to search for in
            // the console output.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // add or amend the restriction
                    int res = ent.AddOrAmendRule(Description, NameCutoff, NationalityCutoff,
                                                                      NotesCutoff, TitleCutoff, GenderCutoff,
                                                                      CompanyCutoff, ImageCutoff, SignatureCutoff,
                                                                      EmailCutoff, PhoneCutoff, CustomPersonalCutoff,
                                                                      CustomSensitiveCutoff, PermitPersonalCutoff,
                                                                      PermitSensitiveCutoff, DocumentPersonalCutoff,
                                                                      DocumentSensitiveCutoff, ArchiveCutoff, PassCutoff);
                    // A positive count from AddOrAmendRule is taken as success for both the add
                    // and the amend case.
                    if (res > 0)
                        result = true;
                    else
                        Console.WriteLine(@"GDPRAdmin::UpdateRuleByName Error: {0}", res.ToString());
                }
                catch (Exception exc)
                {
                    // Logged under the UpdateRuleByName label even though the method is named
                    // UpdateRule.
                    Console.WriteLine(@"GDPRAdmin::UpdateRuleByName Exception: {0}", exc.Message);
                    result = false;
                }
            }

            // Returns false for a caught exception as well as for a zero or negative count.
            return result;
        }

        /// <summary>
        /// delete a visit type rule
        /// </summary>
        /// <param name="RuleId"></param>
        /// <returns></returns>
        public Boolean DeleteRule(Int32 RuleId)
        {
            // Deletes by numeric id; unlike the name-based overload, this one does not log a zero
            // result.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // delete the rule
                    int res = ent.DeleteRuleById(RuleId);
                    // Convert.ToBoolean maps any nonzero integer to true, so 1 gives true, 0 gives
                    // false and -1 also gives true; this differs from the res > 0 test the other
                    // methods use.
                    result = Convert.ToBoolean(res);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::DeleteRule Exception: {0}", exc.Message);
                    result = false;
                }
            }

            // Returns false when the delete affected no rows or when an exception was caught.
            return result;
        }

        /// <summary>
        /// delete a visit type rule
        /// </summary>
        /// <param name="RuleName"></param>
        /// <returns></returns>
        internal Boolean DeleteRule(String RuleName)
        {
            // Name-based delete, internal to the assembly; a zero or negative count is logged
            // under the DeleteRuleByName label.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // delete the rule
                    int res = ent.DeleteRule(RuleName);
                    // Only a positive count counts as a deleted rule.
                    if (res > 0)
                        result = true;
                    else
                        Console.WriteLine(@"GDPRAdmin::DeleteRuleByName Error: {0}", res.ToString());
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::DeleteRuleByName Exception: {0}", exc.Message);
                    result = false;
                }
            }

            // Returns false for a caught exception as well as for a zero or negative count.
            return result;
        }

        /// <summary>
        /// get the rule associated with the visit user type
        /// </summary>
        /// <param name="VisitUserTypeId"></param>
        /// <returns></returns>
        internal Int32? GetVisitTypeRuleId(Guid VisitUserTypeId)
        {
            // Null means either that no rule row came back or that the call threw; the two cases
            // are not told apart.
            Int32? rtn = null;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // get the matching records
                    var restrictions = ent.GetVisitUserTypeRuleById(VisitUserTypeId);

                    // A null result from GetVisitUserTypeRuleById leaves the rule id at null.
                    if (restrictions != null)
                    {
                        // ToList runs the query before BriroTo is disposed at the end of the using
                        // block.
                        List<VisitUserTypeRuleDetails> rules = restrictions.ToList<VisitUserTypeRuleDetails>();

                        // An empty list also leaves the return value at null.
                        if (rules != null && rules.Count > 0)
                        {
                            // Only the first row counts: rows with RuleId 4 and then 7 return 4,
                            // and the other rows are ignored.
                            rtn = rules[0].RuleId;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::GetVisitTypeRuleId Exception: {0}", exc.Message);
                    rtn = null;
                }
            }

            return rtn;
        }

        /// <summary>
        /// set the visit type rule
        /// </summary>
        /// <param name="VisitUserTypeId"></param>
        /// <param name="RuleId"></param>
        internal Boolean SetVisitTypeRuleId(Guid VisitUserTypeId, Int32? RuleId)
        {
            // RuleId may be null and is passed to BriroTo unchanged; this method does not define
            // what a null rule id does there.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // try to set this
                    int res = ent.SetVisitUserTypeRuleById(VisitUserTypeId, RuleId);
                    // A zero count returns false without any log line, unlike RenameRule and
                    // UpdateRule.
                    if (res > 0) result = true;
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::SetVisitTypeRuleId Exception: {0}", exc.Message);
                    result = false;
                }
            }

            // False covers both a zero count and a caught exception.
            return result;
        }

        /// <summary>
        /// get the restriction associated with the visit user type
        /// </summary>
        /// <param name="VisitUserTypeDescription"></param>
        /// <returns></returns>
        internal Int32? GetVisitTypeRuleId(String VisitUserTypeDescription)
        {
            // Same lookup as the Guid overload but keyed by the visit user type description; its
            // exceptions are logged under the GetVisitTypeRuleIdByName label.
            Int32? rtn = null;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // get the matching records
                    var restrictions = ent.GetVisitUserTypeRuleByName(VisitUserTypeDescription);

                    if (restrictions != null)
                    {
                        List<VisitUserTypeRuleDetails> rules = restrictions.ToList<VisitUserTypeRuleDetails>();

                        if (rules != null && rules.Count > 0)
                        {
                            // As in the Guid overload, only the first row's RuleId is returned.
                            rtn = rules[0].RuleId;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::GetVisitTypeRuleIdByName Exception: {0}", exc.Message);
                    rtn = null;
                }
            }

            // Null if nothing matched or the call threw.
            return rtn;
        }

        /// <summary>
        /// get the document restriction
        /// </summary>
        /// <param name="DocumentId"></param>
        /// <returns></returns>
        internal GDPRPrivacyLevelEnum GetDocumentTypePrivacyLevelById(Guid DocumentId)
        {
            // Unspecified is both the "nothing found" answer and the error answer.
            GDPRPrivacyLevelEnum rtn = GDPRPrivacyLevelEnum.Unspecified;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // An Entity Framework output parameter named DataPrivacyLevel, typed Int32;
                    // BriroTo writes the value into it during the call.
                    System.Data.Objects.ObjectParameter restrictionParam = new System.Data.Objects.ObjectParameter("DataPrivacyLevel", typeof(System.Int32));

                    // try to get the privacy level
                    int res = ent.GetDocumentTypePrivacyLevelById(DocumentId, restrictionParam);

                    // Read only after the call has filled the parameter; Convert.ToInt32 turns
                    // null into 0, and the enum cast does not check the range, so a stored 5 with
                    // no matching member still comes back as (GDPRPrivacyLevelEnum)5.
                    rtn = (GDPRPrivacyLevelEnum)Convert.ToInt32(restrictionParam.Value);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::GetDocumentTypePrivacyLevelById Exception: {0}", exc.Message);
                    // A value that Convert cannot turn into an integer throws and ends up here as
                    // Unspecified.
                    rtn = GDPRPrivacyLevelEnum.Unspecified;
                }
            }

            // Returns Unspecified only from the initial value or from the catch; any converted
            // value is returned as it is.
            return rtn;
        }

        /// <summary>
        /// set the document restriction
        /// </summary>
        /// <param name="DocumentId"></param>
        /// <param name="PrivacyLevel"></param>
        /// <returns></returns>
        internal Boolean SetDocumentTypePrivacyLevelById(Guid DocumentId, GDPRPrivacyLevelEnum PrivacyLevel)
        {
            // Stays false unless BriroTo reports at least one affected row.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // Convert.ToInt32 on the enum gives its underlying integer, which is the form
                    // the stored procedure takes.
                    int dataPrivacyLevel = Convert.ToInt32(PrivacyLevel);

                    // try to set this
                    int res = ent.SetDocumentTypePrivacyLevelById(DocumentId, dataPrivacyLevel);
                    // Success needs a positive count; zero gives false with no log line.
                    if (res > 0) result = true;
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::SetDocumentTypePrivacyLevelById Exception: {0}", exc.Message);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// get the restriction
        /// </summary>
        /// <param name="DocumentTypeId"></param>
        /// <returns></returns>
        internal Int32? GetDocumentTypeRuleId(Guid DocumentTypeId)
        {
            // Same first-row rule lookup as GetVisitTypeRuleId, but for a document type.
            Int32? rtn = null;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // get the matching records
                    var restrictions = ent.GetDocumentTypeRuleById(DocumentTypeId);

                    if (restrictions != null)
                    {
                        List<DocumentTypeRuleDetails> rules = restrictions.ToList<DocumentTypeRuleDetails>();

                        if (rules != null && rules.Count > 0)
                        {
                            // When several rows come back, only the first row's RuleId is used.
                            rtn = rules[0].RuleId;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::GetDocumentTypeRuleId Exception: {0}", exc.Message);
                    rtn = null;
                }
            }

            // Null if no row came back or the call threw.
            return rtn;
        }

        /// <summary>
        /// set the document restriction
        /// </summary>
        /// <param name="DocumentTypeId"></param>
        /// <param name="RuleId"></param>
        /// <returns></returns>
        internal Boolean SetDocumentTypeRuleId(Guid DocumentTypeId, Int32? RuleId)
        {
            // A null RuleId is passed to BriroTo unchanged.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // try to set this
                    int res = ent.SetDocumentTypeRuleById(DocumentTypeId, RuleId);
                    // Only a positive count counts as success.
                    if (res > 0) result = true;
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::SetDocumentTypeRuleId Exception: {0}", exc.Message);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// get the permit restriction
        /// </summary>
        /// <param name="PermitId"></param>
        /// <returns></returns>
        internal GDPRPrivacyLevelEnum GetPermitPrivacyLevelById(Guid PermitId)
        {
            // Same output-parameter pattern as GetDocumentTypePrivacyLevelById, applied to a
            // permit id.
            GDPRPrivacyLevelEnum rtn = GDPRPrivacyLevelEnum.Unspecified;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // The output parameter name must match the one BriroTo fills; it is the same
                    // DataPrivacyLevel name used for documents.
                    System.Data.Objects.ObjectParameter restrictionParam = new System.Data.Objects.ObjectParameter("DataPrivacyLevel", typeof(System.Int32));

                    // try to get the privacy level
                    int res = ent.GetPermitPrivacyLevelById(PermitId, restrictionParam);

                    // Null becomes 0 before the cast, and there is no range check on the resulting
                    // enum value.
                    rtn = (GDPRPrivacyLevelEnum)Convert.ToInt32(restrictionParam.Value);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::GetPermitPrivacyLevelById Exception: {0}", exc.Message);
                    // Any exception falls back to Unspecified.
                    rtn = GDPRPrivacyLevelEnum.Unspecified;
                }
            }

            return rtn;
        }

        /// <summary>
        /// set the permit restriction
        /// </summary>
        /// <param name="PermitId"></param>
        /// <param name="PrivacyLevel"></param>
        /// <returns></returns>
        internal Boolean SetPermitPrivacyLevelById(Guid PermitId, GDPRPrivacyLevelEnum PrivacyLevel)
        {
            // Stays false unless a positive count is returned.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // Sends the enum's underlying integer, not its name.
                    int dataPrivacyLevel = Convert.ToInt32(PrivacyLevel);

                    // try to set this
                    int res = ent.SetPermitPrivacyLevelById(PermitId, dataPrivacyLevel);
                    // A zero count returns false with no log line.
                    if (res > 0) result = true;
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::SetPermitPrivacyLevelById Exception: {0}", exc.Message);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// get the restriction
        /// </summary>
        /// <param name="PermitId"></param>
        /// <returns></returns>
        internal Int32? GetPermitRuleId(Guid PermitId)
        {
            // First-row rule lookup for a permit; null means no row or an error.
            Int32? rtn = null;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // get the matching records
                    var restrictions = ent.GetPermitRuleById(PermitId);

                    if (restrictions != null)
                    {
                        List<PermitRuleDetails> rules = restrictions.ToList<PermitRuleDetails>();

                        if (rules != null && rules.Count > 0)
                        {
                            // Only the first row's RuleId is returned.
                            rtn = rules[0].RuleId;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::GetPermitRuleId Exception: {0}", exc.Message);
                    rtn = null;
                }
            }

            return rtn;
        }

        /// <summary>
        /// set the permit restriction
        /// </summary>
        /// <param name="PermitId"></param>
        /// <param name="RuleId"></param>
        /// <returns></returns>
        internal Boolean SetPermitRuleId(Guid PermitId, Int32? RuleId)
        {
            // A null RuleId is passed to BriroTo unchanged.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // try to set this
                    int res = ent.SetPermitRuleById(PermitId, RuleId);
                    // Only a positive count counts as success.
                    if (res > 0) result = true;
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::SetPermitRuleId Exception: {0}", exc.Message);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// get the custom field restriction
        /// </summary>
        /// <param name="CustomFieldTypeId"></param>
        /// <returns></returns>
        internal GDPRPrivacyLevelEnum GetCustomFieldTypePrivacyLevelById(Int32 CustomFieldTypeId)
        {
            // Custom field types are keyed by an Int32 id here, unlike the Guid ids used for
            // documents and permits.
            GDPRPrivacyLevelEnum rtn = GDPRPrivacyLevelEnum.Unspecified;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // Same DataPrivacyLevel output parameter as the document and permit getters.
                    System.Data.Objects.ObjectParameter restrictionParam = new System.Data.Objects.ObjectParameter("DataPrivacyLevel", typeof(System.Int32));

                    // try to get the privacy level
                    int res = ent.GetCustomFieldTypePrivacyLevelById(CustomFieldTypeId, restrictionParam);

                    // Null converts to 0 and is then cast without a range check.
                    rtn = (GDPRPrivacyLevelEnum)Convert.ToInt32(restrictionParam.Value);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::GetCustomFieldTypePrivacyLevelById Exception: {0}", exc.Message);
                    // Any exception falls back to Unspecified.
                    rtn = GDPRPrivacyLevelEnum.Unspecified;
                }
            }

            return rtn;
        }

        /// <summary>
        /// set the custom field restriction
        /// </summary>
        /// <param name="CustomFieldTypeId"></param>
        /// <param name="PrivacyLevel"></param>
        /// <returns></returns>
        internal Boolean SetCustomFieldTypePrivacyLevelById(Int32 CustomFieldTypeId, GDPRPrivacyLevelEnum PrivacyLevel)
        {
            // Stays false unless a positive count is returned.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // Sends the enum's underlying integer value.
                    int dataPrivacyLevel = Convert.ToInt32(PrivacyLevel);

                    // try to set this
                    int res = ent.SetCustomFieldTypePrivacyLevelById(CustomFieldTypeId, dataPrivacyLevel);
                    // A zero count returns false with no log line.
                    if (res > 0) result = true;
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::SetCustomFieldTypePrivacyLevelById Exception: {0}", exc.Message);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// get the custom field redaction
        /// </summary>
        /// <param name="CustomFieldTypeId"></param>
        /// <returns></returns>
        internal bool GetCustomFieldTypeRedactionFlagById(Int32 CustomFieldTypeId)
        {
            // False is both the "redaction not allowed" answer and the error answer.
            Boolean rtn = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // A Boolean output parameter named AllowRedaction, filled by
                    // GetCustomFieldTypeFlagById.
                    System.Data.Objects.ObjectParameter redactionParam = new System.Data.Objects.ObjectParameter("AllowRedaction", typeof(bool));

                    // try to get the redaction flag
                    int res = ent.GetCustomFieldTypeFlagById(CustomFieldTypeId, redactionParam);


                    // Convert.ToBoolean turns null into false; a value it cannot convert throws
                    // and is caught below, so the result is again false.
                    rtn = Convert.ToBoolean(redactionParam.Value);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::GetCustomFieldTypeRedactionFlagById Exception: {0}", exc.Message);
                    // An error is indistinguishable from a stored false.
                    rtn = false;
                }
            }

            return rtn;
        }

        /// <summary>
        /// set the custom field redaction flag
        /// </summary>
        /// <param name="CustomFieldTypeId"></param>
        /// <param name="AllowRedaction"></param>
        /// <returns></returns>
        internal Boolean SetCustomFieldTypeRedactionFlagById(Int32 CustomFieldTypeId, bool AllowRedaction)
        {
            // Stays false unless a positive count is returned.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // The flag is sent as an integer: true becomes 1 and false becomes 0.
                    int flag = Convert.ToInt32(AllowRedaction);

                    // try to set this
                    int res = ent.SetCustomFieldTypeFlagById(CustomFieldTypeId, flag);
                    // A zero count returns false with no log line.
                    if (res > 0) result = true;
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::SetCustomFieldTypeRedactionFlagById Exception: {0}", exc.Message);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// do the manual redaction
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="PerformerId"></param>
        internal Boolean ManualUserRedaction(Guid UserId, Guid? PerformerId = null)
        {
            // PerformerId is optional, and a null value is passed to RedactSingleUser unchanged.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // redact the user
                    int res = ent.RedactSingleUser(UserId, PerformerId);

                    // A positive count from RedactSingleUser is treated as a completed redaction.
                    if (res > 0)
                    {
                        result = true;
                    }
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::ManualUserRedaction Exception: {0}", exc.Message);
                    result = false;
                }
            }

            // False covers no rows affected as well as a caught exception.
            return result;
        }

        /// <summary>
        /// get a users redaction flag
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        internal Boolean GetUserRedactionFlag(Guid UserId)
        {
            // Unlike the other flag getters, this one reads the integer return value and not an
            // output parameter.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // get the redacted flag
                    int res = ent.GetUserAuditRedactedFlag(UserId);

                    // Any positive value means redacted; 0, a negative value or an exception all
                    // give false.
                    if (res > 0)
                    {
                        result = true;
                    }
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::GetUserRedactionFlag Exception: {0}", exc.Message);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// get the data controller flag for a user
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        internal bool GetDataControllerFlagById(Guid UserId)
        {
            // False is both the "not a data controller" answer and the error answer.
            Boolean rtn = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // Although the variable is named redactionParam, this is the IsDataController
                    // output parameter, typed Boolean.
                    System.Data.Objects.ObjectParameter redactionParam = new System.Data.Objects.ObjectParameter("IsDataController", typeof(bool));

                    // try to get the data controller flag
                    int res = ent.GetDataControllerFlagById(UserId, redactionParam);


                    // Null converts to false; an unconvertible value throws and is caught below.
                    rtn = Convert.ToBoolean(redactionParam.Value);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::GetDataControllerFlagById Exception: {0}", exc.Message);
                    rtn = false;
                }
            }

            return rtn;
        }

        /// <summary>
        /// set the data controller flag
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="IsDataController"></param>
        /// <returns></returns>
        internal Boolean SetDataControllerFlagById(Guid UserId, Boolean IsDataController)
        {
            // Stays false unless a positive count is returned.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // try to set this
                    int res = ent.SetDataControllerFlagById(UserId, IsDataController);
                    // The Boolean is passed straight through, whereas
                    // SetCustomFieldTypeRedactionFlagById first converts its flag to 1 or 0.
                    if (res > 0) result = true;
                }
                catch (Exception exc)
                {
                    Console.WriteLine(@"GDPRAdmin::SetDataControllerFlagById Exception: {0}", exc.Message);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// run the full redaction check in blocks (default block size 1000)
        /// </summary>
        /// <returns></returns>
        public bool FullRedactionCheck(int BlockSize = 1000)
        {
            // BlockSize defaults to 1000 and is passed through unchecked, so zero or a negative
            // size reaches FullRedactionCheck as given.
            Boolean result = false;

            BriroTo ent = new BriroTo(_connStr);
            using (ent)
            {
                try
                {
                    // run the redaction check
                    int res = ent.FullRedactionCheck(BlockSize);
                    // Only a positive return counts as success; what that number counts is decided
                    // inside BriroTo.
                    if (res > 0)
                        result = true;
                }
                catch (Exception exc)
                {
                    // Logged and reported as false, the same as a zero or negative result.
                    Console.WriteLine(@"GDPRAdmin::FullRedactionCheck Exception: {0}", exc.Message);
                    result = false;
                }
            }

            // True only when the check call returned a positive value.
            return result;
        }
    }
}
