/*
 * Validates a screen's submitted answers and picks the next step in a permit workflow, and sends
 * or queues permit status emails. ValidateScreenContents reads each content's answer from the
 * results XML, records missing mandatory answers and adds up numeric scores. It then walks the
 * rules XML for this screen in Order and stops at the first rule whose action sets a navigation
 * result. A caller-supplied ScreenValidation carries TotalScore and earlier errors across screens.
 * The SendPermitEmail overloads map a permit status to an email template, sending at once when a
 * session domain is active and queueing otherwise.
 */
using Fox.ORM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace FoxGeneric.Classes
{
    public partial class ScreenHelper
    {
        /// <summary>
        /// Parses both XML strings before delegating, so a null or malformed Results or Rules
        /// string throws here. Because of this, the null-rules early return below is reachable only
        /// through the XDocument overload.
        /// </summary>
        public ScreenValidation ValidateScreenContents(CallingApplications? CallingApplication, RuleProcesses RuleProcesses, Guid PermitVersionId, Guid ScreenId, List<ScreenContent> ScreenContents, int MandatoryStage, string Results, string Rules, ScreenValidation ScreenValidation = null) => ValidateScreenContents(CallingApplication, RuleProcesses, ScreenId, ScreenContents, MandatoryStage, XDocument.Parse(Results), XDocument.Parse(Rules), ScreenValidation);

        /// <summary>
        /// Passing in an earlier ScreenValidation lets TotalScore build up across screens, while
        /// Score covers only this call.
        /// </summary>
        public ScreenValidation ValidateScreenContents(CallingApplications? CallingApplication, RuleProcesses RuleProcesses, Guid ScreenId, List<ScreenContent> ScreenContents, int MandatoryStage, XDocument xDocResults, XDocument xDocRules, ScreenValidation ScreenValidation = null)
        {
            // A reused object keeps its MandatoryErrors, friendly names, TotalScore and
            // RequiresAuthorisation, so errors from earlier calls stay in those lists.
            if (ScreenValidation == null)
                ScreenValidation = new ScreenValidation();

            // Only the per-screen results are reset, so a rule match found on an earlier screen
            // cannot leak into this one.
            ScreenValidation.NextScreenId = Guid.Empty;
            ScreenValidation.RuleAction = null;
            ScreenValidation.Score = 0;
            foreach (ScreenContent sc in ScreenContents)
            {
                switch (sc.FieldType)
                {
                    case (int)FieldTypes.Checkbox:
                    case (int)FieldTypes.CheckboxList:
                        // Each non-empty line of DataSource is one checkbox item, read as CSV
                        // fields: the value, a friendly name, then a mandatory stage. CRLF is
                        // normalised first so Windows and Unix line endings split the same way.
                        string[] strChecks = sc.DataSource.Replace("\r\n", "\n").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string strItem in strChecks)
                        {
                            string[] strCheckItems = ParseCSV(strItem, ",");

                            // An item with fewer than three fields is skipped entirely, so it is
                            // neither checked as mandatory nor scored.
                            if (strCheckItems.Count() > 2)
                            {
                                // Spaces and hyphens are removed before parsing, so "a - b"
                                // becomes "AB". A text like "-1" therefore becomes "1".
                                string strMandatory = strCheckItems[2].ToString().Trim().ToUpper().Replace(" ", "").Replace("-", "");
                                int intMandatory;
                                // Enum.TryParse also accepts numeric text, even values not defined
                                // in the enum, so "3" becomes stage 3 here. Text that fits neither
                                // parse falls back to 99, which makes the item mandatory only when
                                // MandatoryStage is 99 or higher.
                                if (Enum.TryParse(strMandatory, true, out ScreenContentMandatoryStage enumMandatory))
                                    intMandatory = (int)enumMandatory;
                                else if (!int.TryParse(strMandatory, out intMandatory))
                                    intMandatory = 99;

                                // The answer is looked up by both the content id and this item's
                                // value, so each checkbox in a list is checked and scored on its
                                // own.
                                Parameter p = GetParameter(xDocResults, sc.ScreenContentId.ToString(), strCheckItems[0]);
                                // An item counts as mandatory once the caller's stage has reached
                                // it. For example, an item at stage 2 is checked when
                                // MandatoryStage is 2 or 3, but not when it is 1.
                                if (intMandatory <= MandatoryStage)
                                {
                                    if (p.DataValue == string.Empty)
                                    {
                                        // The tuple holds the content id and the item value, which
                                        // identifies the exact checkbox. The friendly name is
                                        // added at the same index in the parallel list.
                                        ScreenValidation.MandatoryErrors.Add(new Tuple<string, string>(sc.ScreenContentId.ToString(), strCheckItems[0]));
                                        ScreenValidation.MandatoryErrorFriendlyNames.Add(strCheckItems[1].Trim());
                                    }
                                }
                                // Only a score that parses as an integer counts. Empty or
                                // non-numeric scores add nothing, and the same amount goes into
                                // both the per-screen and the running total.
                                if (p.DataScore != string.Empty)
                                {
                                    if (int.TryParse(p.DataScore, out int intScore))
                                    {
                                        ScreenValidation.Score += intScore;
                                        ScreenValidation.TotalScore += intScore;
                                    }
                                }
                            }
                        }
                        break;

                    default:
                        // Every other field type has a single answer per content, read by content
                        // id alone.
                        Parameter p1 = GetSingleParameter(xDocResults, sc.ScreenContentId.ToString());
                        if (sc.MandatoryStage <= MandatoryStage)
                        {
                            if (p1.DataValue == string.Empty)
                            {
                                // An empty second element marks a whole-field error, as opposed to
                                // one for a single checkbox item.
                                ScreenValidation.MandatoryErrors.Add(new Tuple<string, string>(sc.ScreenContentId.ToString(), string.Empty));
                                ScreenValidation.MandatoryErrorFriendlyNames.Add(sc.FriendlyName);
                            }
                        }
                        // Scoring works the same way as for checkbox items: an integer score is
                        // added to both Score and TotalScore.
                        if (p1.DataScore != string.Empty)
                        {
                            if (int.TryParse(p1.DataScore, out int intScore))
                            {
                                ScreenValidation.Score += intScore;
                                ScreenValidation.TotalScore += intScore;
                            }
                        }
                        break;
                }
            }
            string strFromScreenId = ScreenId.ToString();
            // Without rules, the result carries only mandatory errors and scores, with
            // NextScreenId empty and RuleAction null.
            if (xDocRules == null)
                return ScreenValidation;
            // Rules apply only to the screen just validated, matched by FromScreenId. The sort is
            // on the Order attribute as a number, so "2" sorts before "10"; non-numeric orders go
            // last, as text. A rule lacking FromScreenId or Order throws a NullReferenceException here.
            List<XElement> xRules = xDocRules.Descendants("ScreenRules").Descendants("Rule").Where(x => x.Attribute("FromScreenId").Value == strFromScreenId).OrderBy(x => int.TryParse(x.Attribute("Order").Value, out int intOrder) ? intOrder : int.MaxValue).ThenBy(x => x.Attribute("Order").Value).ToList();
            // Set from RuleAction's return value. Evaluation ends at the first rule that decides
            // navigation, so rule order matters.
            bool blnMatchFound = false;
            foreach (XElement xRule in xRules)
            {
                // A rule whose Symbol is not an integer is ignored. A missing Symbol, Value or
                // Action attribute throws a NullReferenceException.
                if (int.TryParse(xRule.Attribute("Symbol").Value, out int intSymbol))
                {
                    // When Value is not an integer, TryParse leaves intValue at 0. For example, a
                    // LessThan rule with Value "x" then matches only a negative score.
                    int.TryParse(xRule.Attribute("Value").Value, out int intValue);
                    switch (intSymbol)
                    {
                        // These three symbols compare this screen's Score alone.
                        case (int)RuleSymbols.GreaterThan:
                            if (ScreenValidation.Score > intValue)
                                blnMatchFound = RuleAction(ref ScreenValidation, xRule);
                            break;
                        case (int)RuleSymbols.Equals:
                            if (ScreenValidation.Score == intValue)
                                blnMatchFound = RuleAction(ref ScreenValidation, xRule);
                            break;
                        case (int)RuleSymbols.LessThan:
                            if (ScreenValidation.Score < intValue)
                                blnMatchFound = RuleAction(ref ScreenValidation, xRule);
                            break;
                        // These three symbols compare TotalScore, which includes the scores of
                        // earlier screens when a ScreenValidation is passed back in.
                        case (int)RuleSymbols.GreaterThanIncludingAllPreviouslyFilledOutScreens:
                            if (ScreenValidation.TotalScore > intValue)
                                blnMatchFound = RuleAction(ref ScreenValidation, xRule);
                            break;
                        case (int)RuleSymbols.EqualsIncludingAllPreviouslyFilledOutScreens:
                            if (ScreenValidation.TotalScore == intValue)
                                blnMatchFound = RuleAction(ref ScreenValidation, xRule);
                            break;
                        case (int)RuleSymbols.LessThanIncludingAllPreviouslyFilledOutScreens:
                            if (ScreenValidation.TotalScore < intValue)
                                blnMatchFound = RuleAction(ref ScreenValidation, xRule);
                            break;
                        case (int)RuleSymbols.CallingApplicationAVMS:
                        case (int)RuleSymbols.CallingApplicationFleet:
                        case (int)RuleSymbols.CallingApplicationTimeTrack:
                        case (int)RuleSymbols.CallingApplicationLocalAuthority:
                            // When no calling application is given, none of these rules can match.
                            // The continue moves on to the next rule.
                            if (CallingApplication == null)
                                continue;
                            else if ((int)CallingApplication == intSymbol)
                                blnMatchFound = RuleAction(ref ScreenValidation, xRule);
                            break;
                        case (int)RuleSymbols.RuleProcessAuthoriseVisitCompanyPermit:
                        case (int)RuleSymbols.RuleProcessAuthoriseVisitCompanyUserPermit:
                        case (int)RuleSymbols.RuleProcessAuthoriseVisitPermit:
                        case (int)RuleSymbols.RuleProcessAuthoriseUserPermit:
                        case (int)RuleSymbols.RuleProcessAuthoriseCompanyPermit:
                            // Same numeric match as above, but against the rule process this
                            // validation runs under.
                            if ((int)RuleProcesses == intSymbol)
                                blnMatchFound = RuleAction(ref ScreenValidation, xRule);
                            break;
                    }
                    // A symbol with no matching case, or a condition that fails, leaves
                    // blnMatchFound false, so the loop goes on.
                    if (blnMatchFound)
                        break;
                }
            }

            // When no rule decides navigation, NextScreenId stays Guid.Empty and RuleAction stays
            // null, apart from any RequiresAuthorisation flag set along the way.
            return ScreenValidation;
        }

        /// <summary>
        /// Applies a matched rule's Action and returns true only when navigation is decided:
        /// GotoScreen with a valid ToScreenId, or Finish. A non-numeric or unknown Action returns
        /// false, so later rules are still examined.
        /// </summary>
        bool RuleAction(ref ScreenValidation ScreenValidation, XElement Rule)
        {
            if (int.TryParse(Rule.Attribute("Action").Value, out int intAction))
            {
                switch (intAction)
                {
                    case (int)RuleActions.GotoScreen:
                        // An invalid ToScreenId leaves the result untouched and returns false, so
                        // the rule acts as if it had not matched.
                        if (Guid.TryParse(Rule.Attribute("ToScreenId").Value, out Guid guToScreenId))
                        {
                            ScreenValidation.RuleAction = RuleActions.GotoScreen;
                            ScreenValidation.NextScreenId = guToScreenId;
                            return true;
                        }
                        break;
                    case (int)RuleActions.Finish:
                        ScreenValidation.RuleAction = RuleActions.Finish;
                        return true;
                    case (int)RuleActions.DisplayAuthorisationDialog:
                        // Only sets the flag and returns false, so an authorisation rule can
                        // combine with a later GotoScreen or Finish rule.
                        ScreenValidation.RequiresAuthorisation = true;
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Updated permits use the status recorded with each update rather than the permit's stored
        /// Status. The plain overloads cast Status into the status enum.
        /// </summary>
        public static void SendPermitEmails(List<UpdatedVisitPermit> UpdatedVisitPermits, EmailSender es) { foreach (UpdatedVisitPermit uvp in UpdatedVisitPermits) SendPermitEmail(uvp.VisitPermit, uvp.VisitPermitStatus, es); }
        public static void SendPermitEmails(List<VisitPermit> VisitPermits, EmailSender es) { foreach (VisitPermit vp in VisitPermits) SendPermitEmail(vp, es); }
        public static void SendPermitEmail(VisitPermit VisitPermit, EmailSender es) { SendPermitEmail(VisitPermit, (VisitPermitStatus)VisitPermit.Status, es); }
        /// <summary>
        /// An active session domain means the email is sent now, using that domain's Url and
        /// WebsiteAlias. Otherwise it is queued with the permit's PermitVersion. Only Requested,
        /// Approved and Rejected produce an email, and any other status sends nothing.
        /// </summary>
        public static void SendPermitEmail(VisitPermit VisitPermit, VisitPermitStatus VisitPermitStatus, EmailSender es)
        {
            if (SessionVariables.ActiveDomainDetails != null)
                switch (VisitPermitStatus)
                {
                    case VisitPermitStatus.Requested:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, VisitPermit, EmailTemplateTypes.RequestVisitPermitToHost, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case VisitPermitStatus.Approved:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, VisitPermit, EmailTemplateTypes.ApproveVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case VisitPermitStatus.Rejected:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, VisitPermit, EmailTemplateTypes.RejectVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                }
            else
                switch (VisitPermitStatus)
                {
                    case VisitPermitStatus.Requested:
                        es.QueuePermitEmail(VisitPermit, VisitPermit.PermitVersion, EmailTemplateTypes.RequestVisitPermitToHost, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case VisitPermitStatus.Approved:
                        es.QueuePermitEmail(VisitPermit, VisitPermit.PermitVersion, EmailTemplateTypes.ApproveVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case VisitPermitStatus.Rejected:
                        es.QueuePermitEmail(VisitPermit, VisitPermit.PermitVersion, EmailTemplateTypes.RejectVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                }
        }

        public static void SendPermitEmails(List<UpdatedUserPermit> UpdatedUserPermits, EmailSender es) { foreach (UpdatedUserPermit uvp in UpdatedUserPermits) SendPermitEmail(uvp.UserPermit, uvp.UserPermitStatus, es); }
        public static void SendPermitEmails(List<UserPermit> UserPermit, EmailSender es) { foreach (UserPermit vp in UserPermit) SendPermitEmail(vp, es); }
        public static void SendPermitEmail(UserPermit UserPermit, EmailSender es) { SendPermitEmail(UserPermit, (UserPermitStatus)UserPermit.Status, es); }
        /// <summary>
        /// Same send-or-queue rule as for visit permits, and user permits use the same visit permit
        /// template types.
        /// </summary>
        public static void SendPermitEmail(UserPermit UserPermit, UserPermitStatus UserPermitStatus, EmailSender es)
        {
            if (SessionVariables.ActiveDomainDetails != null)
                switch (UserPermitStatus)
                {
                    case UserPermitStatus.Requested:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, UserPermit, EmailTemplateTypes.RequestVisitPermitToHost, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case UserPermitStatus.Approved:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, UserPermit, EmailTemplateTypes.ApproveVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case UserPermitStatus.Rejected:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, UserPermit, EmailTemplateTypes.RejectVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                }
            else
                switch (UserPermitStatus)
                {
                    case UserPermitStatus.Requested:
                        es.QueuePermitEmail(UserPermit, UserPermit.PermitVersion, EmailTemplateTypes.RequestVisitPermitToHost, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case UserPermitStatus.Approved:
                        es.QueuePermitEmail(UserPermit, UserPermit.PermitVersion, EmailTemplateTypes.ApproveVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case UserPermitStatus.Rejected:
                        es.QueuePermitEmail(UserPermit, UserPermit.PermitVersion, EmailTemplateTypes.RejectVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                }
        }

        public static void SendPermitEmails(List<UpdatedCompanyPermit> UpdatedCompanyPermits, EmailSender es) { foreach (UpdatedCompanyPermit uvp in UpdatedCompanyPermits) SendPermitEmail(uvp.CompanyPermit, uvp.CompanyPermitStatus, es); }
        public static void SendPermitEmails(List<CompanyPermit> CompanyPermit, EmailSender es) { foreach (CompanyPermit vp in CompanyPermit) SendPermitEmail(vp, es); }
        public static void SendPermitEmail(CompanyPermit CompanyPermit, EmailSender es) { SendPermitEmail(CompanyPermit, (CompanyPermitStatus)CompanyPermit.Status, es); }
        /// <summary>
        /// Company permits follow the same send-or-queue rule and also use the visit permit
        /// template types.
        /// </summary>
        public static void SendPermitEmail(CompanyPermit CompanyPermit, CompanyPermitStatus CompanyPermitStatus, EmailSender es)
        {
            if (SessionVariables.ActiveDomainDetails != null)
                switch (CompanyPermitStatus)
                {
                    case CompanyPermitStatus.Requested:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, CompanyPermit, EmailTemplateTypes.RequestVisitPermitToHost, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case CompanyPermitStatus.Approved:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, CompanyPermit, EmailTemplateTypes.ApproveVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case CompanyPermitStatus.Rejected:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, CompanyPermit, EmailTemplateTypes.RejectVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                }
            else
                switch (CompanyPermitStatus)
                {
                    case CompanyPermitStatus.Requested:
                        es.QueuePermitEmail(CompanyPermit, CompanyPermit.PermitVersion, EmailTemplateTypes.RequestVisitPermitToHost, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case CompanyPermitStatus.Approved:
                        es.QueuePermitEmail(CompanyPermit, CompanyPermit.PermitVersion, EmailTemplateTypes.ApproveVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case CompanyPermitStatus.Rejected:
                        es.QueuePermitEmail(CompanyPermit, CompanyPermit.PermitVersion, EmailTemplateTypes.RejectVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                }
        }

        public static void SendPermitEmails(List<UpdatedVisitCompanyUserPermit> UpdatedVisitCompanyUserPermits, EmailSender es) { foreach (UpdatedVisitCompanyUserPermit uvp in UpdatedVisitCompanyUserPermits) SendPermitEmail(uvp.VisitCompanyUserPermit, uvp.VisitCompanyUserPermitStatus, es); }
        public static void SendPermitEmails(List<VisitCompanyUserPermit> VisitCompanyUserPermit, EmailSender es) { foreach (VisitCompanyUserPermit vp in VisitCompanyUserPermit) SendPermitEmail(vp, es); }
        public static void SendPermitEmail(VisitCompanyUserPermit VisitCompanyUserPermit, EmailSender es) { SendPermitEmail(VisitCompanyUserPermit, (VisitCompanyUserPermitStatus)VisitCompanyUserPermit.Status, es); }
        /// <summary>
        /// Visit company user permits follow the same rule: three statuses map to the shared
        /// templates and any other status sends nothing.
        /// </summary>
        public static void SendPermitEmail(VisitCompanyUserPermit VisitCompanyUserPermit, VisitCompanyUserPermitStatus VisitCompanyUserPermitStatus, EmailSender es)
        {
            if (SessionVariables.ActiveDomainDetails != null)
                switch (VisitCompanyUserPermitStatus)
                {
                    case VisitCompanyUserPermitStatus.Requested:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, VisitCompanyUserPermit, EmailTemplateTypes.RequestVisitPermitToHost, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case VisitCompanyUserPermitStatus.Approved:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, VisitCompanyUserPermit, EmailTemplateTypes.ApproveVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case VisitCompanyUserPermitStatus.Rejected:
                        es.SendPermitEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, VisitCompanyUserPermit, EmailTemplateTypes.RejectVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                }
            else
                switch (VisitCompanyUserPermitStatus)
                {
                    case VisitCompanyUserPermitStatus.Requested:
                        es.QueuePermitEmail(VisitCompanyUserPermit, VisitCompanyUserPermit.PermitVersion, EmailTemplateTypes.RequestVisitPermitToHost, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case VisitCompanyUserPermitStatus.Approved:
                        es.QueuePermitEmail(VisitCompanyUserPermit, VisitCompanyUserPermit.PermitVersion, EmailTemplateTypes.ApproveVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                    case VisitCompanyUserPermitStatus.Rejected:
                        es.QueuePermitEmail(VisitCompanyUserPermit, VisitCompanyUserPermit.PermitVersion, EmailTemplateTypes.RejectVisitPermitToRequestor, SettingsManager.EmailTimeOutLong, true);
                        break;
                }
        }
    }
}
