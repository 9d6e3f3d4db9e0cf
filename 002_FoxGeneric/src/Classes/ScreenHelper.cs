/*
 * Fills a permit version's template with the answers stored on a permit and with data from its
 * linked records, and works out which workflow step a permit may take next. Each PopulatePermit
 * overload parses the permit's Info XML into xDocPermit and applies the template style. It then
 * sends every screen content through AddResults to its field populator, and lets the permit, its
 * version, the base permit and any linked visit, user or company fill their placeholders before
 * custom fields and the current date and time. ValidatePermit picks screens by stage, walks them
 * through ValidateScreens, which follows rule jumps, and turns the result into authorise, issue
 * and hand-back flags.
 */
using Fox.ORM;
using Fox.ORM.Classes;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using System.Data.SqlClient;

namespace FoxGeneric.Classes
{
    public partial class ScreenHelper
    {
        /// <summary>
        /// Data context used for every query here and passed on to the ParseTemplate helpers. It is
        /// either built from a connection string or handed in by the caller, in which case the
        /// caller's context is shared with this helper.
        /// </summary>
        private BriroTo _db;
        string CheckboxSelectedSRC = null;
        string CheckboxUnselectedSRC = null;
        string RadioSelectedSRC = null;
        string RadioUnselectedSRC = null;

        /// <summary>
        /// This field holds the Info XML of the permit being populated, so field populators can
        /// read stored answers from it. It is reassigned for every permit that is populated.
        /// When Info is empty, it is set to null.
        /// </summary>
        protected XDocument xDocPermit = null;

        /// <summary>
        /// Both values are set once in the constructor and passed to User.ParseTemplate. _domain
        /// holds the database name read from the context's connection string, not a network domain.
        /// </summary>
        private string _webServerURL = string.Empty;
        private string _domain = string.Empty;

        /// <summary>
        /// Builds its own context from the connection string, then takes the database name from the
        /// SqlConnection that ORMTierHelper returns for that context and keeps it in _domain.
        /// </summary>
        public ScreenHelper(string ConnectionString, string WebServerURL)
        {
            _db = new BriroTo(ConnectionString);
            _webServerURL = WebServerURL;

            SqlConnection sqlConn = ORMTierHelper.GetSqlConnection(_db);
            SqlConnectionStringBuilder sqlConnString = new SqlConnectionStringBuilder(sqlConn.ConnectionString);
            // The builder's Database key is the catalog name, so a connection string with Initial
            // Catalog=Permits yields "Permits" here.
            _domain = sqlConnString["Database"].ToString();
        }

        /// <summary>
        /// Same setup as the other constructor, but it uses a context the caller already holds, so
        /// every query and the database name come from that shared context.
        /// </summary>
        public ScreenHelper(BriroTo db, string WebServerURL)
        {
            _db = db;
            _webServerURL = WebServerURL;

            SqlConnection sqlConn = ORMTierHelper.GetSqlConnection(_db);
            SqlConnectionStringBuilder sqlConnString = new SqlConnectionStringBuilder(sqlConn.ConnectionString);
            _domain = sqlConnString["Database"].ToString();
        }

        /// <summary>
        /// Takes the first user permit with this id and returns its populated template. When no row
        /// matches it returns a fixed message instead of null, so the result is always a string and
        /// callers can tell failure apart only by its text.
        /// </summary>
        public string GetUserPermitResults(Guid userPermitId)
        {
            var UserPermit = _db.UserPermits.Where(p => p.UserPermitId == userPermitId).FirstOrDefault();
            if (UserPermit != null)
            {
                string PopulatedTemplate = this.PopulatePermit(UserPermit);
                return PopulatedTemplate;
            }
            return "Could not find specified permit.";
        }

        /// <summary>
        /// Same lookup and fallback message as GetUserPermitResults, but for company permits, which
        /// go through the CompanyPermit overload of PopulatePermit.
        /// </summary>
        public string GetCompanyPermitResults(Guid companyPermitId)
        {
            var CompanyPermit = _db.CompanyPermits.Where(p => p.CompanyPermitId == companyPermitId).FirstOrDefault();
            if (CompanyPermit != null)
            {
                string PopulatedTemplate = this.PopulatePermit(CompanyPermit);
                return PopulatedTemplate;
            }
            return "Could not find specified permit.";
        }

        /// <summary>
        /// Returns permit name and template with values populated. Override this function to implement custom fields.
        /// </summary>
        /// <param name="VisitPermit"></param>
        /// <returns></returns>
        public string PopulatePermit(VisitPermit VisitPermit)
        {
            // Stays empty when the permit has no version, and the method then returns an empty
            // string.
            string PermitTemplate = string.Empty;

            if (VisitPermit.PermitVersion != null)
            {
                // If the version has no template, PermitTemplate becomes null, the whole
                // population block is skipped and null is returned.
                PermitTemplate = VisitPermit.PermitVersion.Template;
                if (PermitTemplate != null && VisitPermit != null)
                {
                    // Info is parsed before any field is populated, because the populators reached
                    // through AddResults read answers from xDocPermit. Resetting it to null when
                    // Info is absent keeps answers of an earlier permit from being used for this
                    // one.
                    if (VisitPermit.Info != null & VisitPermit.Info != string.Empty)
                        xDocPermit = XDocument.Parse(VisitPermit.Info);
                    else
                        xDocPermit = null;

                    // The style is applied to the raw template, before any field values or
                    // placeholders are replaced.
                    if (VisitPermit.PermitVersion.TemplateStyle.HasValue)
                        PermitTemplate = PopulateStyle(PermitTemplate, VisitPermit.PermitVersion.TemplateStyle.Value);

                    // Screens are taken in the collection's own order, while the contents of each
                    // screen are sorted by FieldOrder. For example, contents with FieldOrder 3, 1,
                    // 2 are applied as 1, 2, 3, and each AddResults call works on the template
                    // returned by the previous one.
                    foreach (PermitVersionScreen permitVersionScreen in VisitPermit.PermitVersion.PermitVersionScreens)
                    {
                        foreach (var Content in permitVersionScreen.Screen.ScreenContents.OrderBy(sc => sc.FieldOrder))
                        {
                            PermitTemplate = AddResults(Content, PermitTemplate);
                        }
                    }

                    // Permit
                    PermitTemplate = VisitPermit.ParseTemplate(PermitTemplate);
                    // Each ParseTemplate receives the output of the one before, so the permit, its
                    // version and the base permit replace their placeholders in that order, after
                    // all screen answers are in. Custom fields follow, and the current date and
                    // time are filled last.
                    PermitTemplate = VisitPermit.PermitVersion.ParseTemplate(PermitTemplate);
                    PermitTemplate = VisitPermit.PermitVersion.Permit.ParseTemplate(PermitTemplate);

                    // Visit
                    PermitTemplate = VisitPermit.Visit.ParseTemplate(PermitTemplate);

                    // Custom Fields
                    PermitTemplate = CustomFields.ParseTemplate(PermitTemplate, null, null, VisitPermit.Visit, null, null, "", "", _db);

                    // Current Date and Time
                    PermitTemplate = ParseCurrent(PermitTemplate);
                }
            }

            // Null when the version had no template, empty when there was no version, otherwise
            // the fully populated text.
            return PermitTemplate;
        }

        /// <summary>
        /// Returns permit name and template with values populated. Override this function to implement custom fields.
        /// </summary>
        /// <param name="UserPermit"></param>
        /// <returns></returns>
        public string PopulatePermit(UserPermit UserPermit)
        {
            // Returned empty when the permit has no version.
            string PermitTemplate = string.Empty;

            if (UserPermit.PermitVersion != null)
            {
                // Unlike the other overloads, a missing or empty template returns this message
                // instead of null or an empty string. This also means the later null check on
                // PermitTemplate always passes.
                if (string.IsNullOrEmpty(UserPermit.PermitVersion.Template))
                {
                    return "Template is empty. Please create a template.";
                }

                PermitTemplate = UserPermit.PermitVersion.Template;
                if (PermitTemplate != null && UserPermit != null)
                {
                    // The single & evaluates both comparisons. Neither can throw, so it gives the
                    // same result as && here.
                    if (UserPermit.Info != null & UserPermit.Info != string.Empty)
                    {
                        xDocPermit = XDocument.Parse(UserPermit.Info);
                    }
                    else
                    {
                        xDocPermit = null;
                    }

                    // Style goes onto the raw template before any field or placeholder is
                    // replaced, as in the other overloads.
                    if (UserPermit.PermitVersion.TemplateStyle.HasValue)
                    {
                        PermitTemplate = PopulateStyle(PermitTemplate, UserPermit.PermitVersion.TemplateStyle.Value);
                    }

                    // Same ordering as the other overloads: screens in collection order, contents
                    // of each screen by FieldOrder.
                    foreach (PermitVersionScreen permitVersionScreen in UserPermit.PermitVersion.PermitVersionScreens)
                    {
                        foreach (var Content in permitVersionScreen.Screen.ScreenContents.OrderBy(sc => sc.FieldOrder))
                        {
                            PermitTemplate = AddResults(Content, PermitTemplate);
                        }
                    }

                    // Permit
                    PermitTemplate = UserPermit.ParseTemplate(PermitTemplate);
                    // The user's placeholders need the web server URL and the database name stored
                    // by the constructor.
                    PermitTemplate = UserPermit.User.ParseTemplate(PermitTemplate, _webServerURL, _domain);
                    PermitTemplate = UserPermit.PermitVersion.ParseTemplate(PermitTemplate);
                    PermitTemplate = UserPermit.PermitVersion.Permit.ParseTemplate(PermitTemplate);

                    // Visit
                    if (UserPermit.VisitUser != null)
                    {
                        // Visit user and visit placeholders are replaced only when the permit is
                        // linked to a visit user, and the visit only when that visit user has one.
                        // The visit is given the user's company.
                        PermitTemplate = UserPermit.VisitUser.ParseTemplate(PermitTemplate, _db);
                        if (UserPermit.VisitUser.Visit != null)
                            PermitTemplate = UserPermit.VisitUser.Visit.ParseTemplate(PermitTemplate, UserPermit.User.Company);
                    }

                    // Custom Fields
                    PermitTemplate = CustomFields.ParseTemplate(PermitTemplate, null, UserPermit.VisitUser, UserPermit.VisitUser?.Visit, UserPermit.User, UserPermit.User?.Company, "", "", _db);

                    // Current Date and Time
                    PermitTemplate = ParseCurrent(PermitTemplate);
                }
            }

            // Same outcomes as the visit permit overload, except that an empty or missing template
            // gives the message above.
            return PermitTemplate;
        }

        /// <summary>
        /// Same flow as the other overloads, with the linked company filling its own placeholders
        /// after the permit and any visit.
        /// </summary>
        public string PopulatePermit(CompanyPermit CompanyPermit)
        {
            string PermitTemplate = string.Empty;

            if (CompanyPermit.PermitVersion != null)
            {
                // A null template skips the block and is returned as null.
                PermitTemplate = CompanyPermit.PermitVersion.Template;
                if (PermitTemplate != null && CompanyPermit != null)
                {
                    // As in the other overloads, an absent Info resets xDocPermit so earlier
                    // answers are not reused.
                    if (CompanyPermit.Info != null & CompanyPermit.Info != string.Empty)
                        xDocPermit = XDocument.Parse(CompanyPermit.Info);
                    else
                        xDocPermit = null;

                    if (CompanyPermit.PermitVersion.TemplateStyle.HasValue)
                        PermitTemplate = PopulateStyle(PermitTemplate, CompanyPermit.PermitVersion.TemplateStyle.Value);

                    // Screens in collection order, contents of each screen by FieldOrder, each
                    // AddResults call working on the previous result.
                    foreach (PermitVersionScreen permitVersionScreen in CompanyPermit.PermitVersion.PermitVersionScreens)
                    {
                        foreach (var Content in permitVersionScreen.Screen.ScreenContents.OrderBy(sc => sc.FieldOrder))
                        {
                            PermitTemplate = AddResults(Content, PermitTemplate);
                        }
                    }

                    // Reads the database name the same way as the constructors, from the context's
                    // SqlConnection, and passes it to Company.ParseTemplate below.
                    SqlConnection sqlConn = ORMTierHelper.GetSqlConnection(_db);
                    SqlConnectionStringBuilder sqlConnString = new SqlConnectionStringBuilder(sqlConn.ConnectionString);
                    string databaseName = sqlConnString["Database"].ToString();

                    // Permit
                    PermitTemplate = CompanyPermit.ParseTemplate(PermitTemplate);
                    // Permit, version and base permit placeholders are replaced in that order,
                    // then the optional visit, which is given the permit's company.
                    PermitTemplate = CompanyPermit.PermitVersion.ParseTemplate(PermitTemplate);
                    PermitTemplate = CompanyPermit.PermitVersion.Permit.ParseTemplate(PermitTemplate);

                    // Visit
                    if (CompanyPermit.Visit != null)
                        PermitTemplate = CompanyPermit.Visit.ParseTemplate(PermitTemplate, CompanyPermit.Company);

                    // Company
                    PermitTemplate = CompanyPermit.Company.ParseTemplate(PermitTemplate, databaseName);

                    // Custom Fields
                    PermitTemplate = CustomFields.ParseTemplate(PermitTemplate, null, null, CompanyPermit.Visit, null, CompanyPermit.Company, "", "", _db);

                    // Current Date and Time
                    PermitTemplate = ParseCurrent(PermitTemplate);
                }
            }
            
            // Null when the version had no template, empty when there was no version.
            return PermitTemplate;
        }

        /// <summary>
        /// Returns permit name and template with values populated. Override this function to implement custom fields.
        /// </summary>
        /// <param name="VisitCompanyUserPermit"></param>
        /// <returns></returns>
        public string PopulatePermit(VisitCompanyUserPermit VisitCompanyUserPermit)
        {
            // Returned empty when the permit has no version.
            string PermitTemplate = string.Empty;

            if (VisitCompanyUserPermit.PermitVersion != null)
            {
                // A null template skips the block and is returned as null.
                PermitTemplate = VisitCompanyUserPermit.PermitVersion.Template;
                if (PermitTemplate != null && VisitCompanyUserPermit != null)
                {
                    // Parsed before AddResults runs so the field populators read this permit's
                    // answers.
                    if (VisitCompanyUserPermit.Info != null & VisitCompanyUserPermit.Info != string.Empty)
                        xDocPermit = XDocument.Parse(VisitCompanyUserPermit.Info);
                    else
                        xDocPermit = null;

                    if (VisitCompanyUserPermit.PermitVersion.TemplateStyle.HasValue)
                        PermitTemplate = PopulateStyle(PermitTemplate, VisitCompanyUserPermit.PermitVersion.TemplateStyle.Value);

                    // Screens in collection order, contents of each screen by FieldOrder.
                    foreach (PermitVersionScreen permitVersionScreen in VisitCompanyUserPermit.PermitVersion.PermitVersionScreens)
                    {
                        foreach (var Content in permitVersionScreen.Screen.ScreenContents.OrderBy(sc => sc.FieldOrder))
                        {
                            PermitTemplate = AddResults(Content, PermitTemplate);
                        }
                    }

                    // Permit
                    PermitTemplate = VisitCompanyUserPermit.ParseTemplate(PermitTemplate);
                    // Permit, version and base permit placeholders are replaced in that order
                    // before the visit company.
                    PermitTemplate = VisitCompanyUserPermit.PermitVersion.ParseTemplate(PermitTemplate);
                    PermitTemplate = VisitCompanyUserPermit.PermitVersion.Permit.ParseTemplate(PermitTemplate);

                    // Visit
                    if (VisitCompanyUserPermit.VisitCompany != null)
                    {
                        // Both the visit company placeholders and custom fields are skipped when
                        // no visit company is linked, so custom fields are not resolved at all in
                        // that case. The current date and time are still filled.
                        PermitTemplate = VisitCompanyUserPermit.VisitCompany.ParseTemplate(PermitTemplate);

                        // Custom Fields
                        PermitTemplate = CustomFields.ParseTemplate(PermitTemplate, null, null, VisitCompanyUserPermit.VisitCompany.Visit, null, VisitCompanyUserPermit.VisitCompany.Company, "", "", _db);
                    }

                    // Current Date and Time
                    PermitTemplate = ParseCurrent(PermitTemplate);
                }
            }

            // Null when the version had no template, empty when there was no version.
            return PermitTemplate;
        }

        /// <summary>
        /// Returns permit name and template with values populated. Override this function to implement custom fields.
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="PermitPopulated"></param>
        /// <returns></returns>
        private string AddResults(ScreenContent Content, string PermitPopulated)
        {
            // Dispatches on the integer FieldType compared with EControlTypes values. Each
            // populator takes the whole template and returns the updated one, so the result of one
            // field feeds the next.
            switch (Content.FieldType)
            {
                // Label contents are handled by PopulateHeading.
                case (int)EControlTypes.Label:
                    PermitPopulated = this.PopulateHeading(Content, PermitPopulated);
                    break;
                case (int)EControlTypes.TextBox:
                    PermitPopulated = this.PopulateText(Content, PermitPopulated);
                    break;
                case (int)EControlTypes.CheckBox:
                    PermitPopulated = this.PopulateCheckbox(Content, PermitPopulated);
                    break;
                case (int)EControlTypes.RadioButton:
                    PermitPopulated = this.PopulateRadioButton(Content, PermitPopulated);
                    break;
                case (int)EControlTypes.Dropdown:
                    PermitPopulated = this.PopulateDropdown(Content, PermitPopulated);
                    break;
                case (int)EControlTypes.Date:
                    PermitPopulated = this.PopulateDate(Content, PermitPopulated);
                    break;
                case (int)EControlTypes.RadioCheckList:
                    PermitPopulated = this.PopulateRadioCheckList(Content, PermitPopulated);
                    break;
                case (int)EControlTypes.TickCheckList:
                    PermitPopulated = this.PopulateTickCheckList(Content, PermitPopulated);
                    break;
                case (int)EControlTypes.Button:
                    PermitPopulated = this.PopulateButton(Content, PermitPopulated);
                    break;
                case (int)EControlTypes.Signature:
                    PermitPopulated = this.PopulateSignature(Content, PermitPopulated);
                    break;
                case (int)EControlTypes.HTML:
                    PermitPopulated = this.PopulateHTML(Content, PermitPopulated);
                    break;
                // ImageCapture contents are handled by PopulateVideo.
                case (int)EControlTypes.ImageCapture:
                    PermitPopulated = this.PopulateVideo(Content, PermitPopulated);
                    break;
                // Any other FieldType value leaves the template unchanged.
                default:
                    break;
            }
            return PermitPopulated;
        }

        /// <summary>
        /// Chooses the screens to check for the stage, validates them in ScreenOrder and then
        /// derives the workflow flags from the result. Without a version it returns a fresh
        /// ScreenValidation, and no flag is set by this code.
        /// </summary>
        public ScreenValidation ValidatePermit(CallingApplications? CallingApplication, RuleProcesses RuleProcesses, VisitPermit VisitPermit, int MandatoryStage = (int)EScreenStages.Validation)
        {
            if (VisitPermit.PermitVersion != null)
            {
                List<Screen> screens = new List<Screen>();
                // The sign-on/off stage checks only sign-on/off screens, and every other stage
                // checks all the remaining screens, so the two sets never overlap.
                if (MandatoryStage == (int)EScreenStages.SignOnOff)
                {
                    // Where runs after OrderBy, so the screens kept stay in ScreenOrder.
                    screens = VisitPermit.PermitVersion.PermitVersionScreens.OrderBy(s => s.ScreenOrder).Select(s => s.Screen).Where(s => s.ScreenType == (int)EScreenTypes.SignOnOff).ToList();
                }
                else
                {
                    screens = VisitPermit.PermitVersion.PermitVersionScreens.OrderBy(s => s.ScreenOrder).Select(s => s.Screen).Where(s => s.ScreenType != (int)EScreenTypes.SignOnOff).ToList();
                }
                // Missing Info on the permit or on its version becomes an empty XDocument rather
                // than null, so validation always gets two documents. LastScreenId is null, so no
                // screen ends the walk early.
                ScreenValidation screenValidation = this.ValidateScreens(CallingApplication, RuleProcesses, screens, null, MandatoryStage, (VisitPermit.Info != null && VisitPermit.Info != string.Empty ? XDocument.Parse(VisitPermit.Info) : new XDocument()), (VisitPermit.PermitVersion.Info != null && VisitPermit.PermitVersion.Info != string.Empty ? XDocument.Parse(VisitPermit.PermitVersion.Info) : new XDocument()));
                // The collected result is handed to the overload that sets the authorise, issue
                // and hand-back flags.
                return this.ValidatePermit(screenValidation, VisitPermit);
            }

            return new ScreenValidation();
        }
        /// <summary>
        /// Same screen selection and validation as the visit permit overload, for a user permit.
        /// </summary>
        public ScreenValidation ValidatePermit(CallingApplications? CallingApplication, RuleProcesses RuleProcesses, UserPermit UserPermit, int MandatoryStage = (int)EScreenStages.Validation)
        {
            if (UserPermit.PermitVersion != null)
            {
                List<Screen> screens = new List<Screen>();
                if (MandatoryStage == (int)EScreenStages.SignOnOff)
                {
                    screens = UserPermit.PermitVersion.PermitVersionScreens.OrderBy(s => s.ScreenOrder).Select(s => s.Screen).Where(s => s.ScreenType == (int)EScreenTypes.SignOnOff).ToList();
                }
                else
                {
                    screens = UserPermit.PermitVersion.PermitVersionScreens.OrderBy(s => s.ScreenOrder).Select(s => s.Screen).Where(s => s.ScreenType != (int)EScreenTypes.SignOnOff).ToList();
                }
                // Empty XDocuments stand in for absent Info, and the result goes on to the
                // UserPermit flag rules.
                ScreenValidation screenValidation = this.ValidateScreens(CallingApplication, RuleProcesses, screens, null, MandatoryStage, (UserPermit.Info != null && UserPermit.Info != string.Empty ? XDocument.Parse(UserPermit.Info) : new XDocument()), (UserPermit.PermitVersion.Info != null && UserPermit.PermitVersion.Info != string.Empty ? XDocument.Parse(UserPermit.PermitVersion.Info) : new XDocument()));
                return this.ValidatePermit(screenValidation, UserPermit);
            }

            return new ScreenValidation();
        }
        /// <summary>
        /// Same screen selection and validation as the visit permit overload, for a company permit.
        /// </summary>
        public ScreenValidation ValidatePermit(CallingApplications? CallingApplication, RuleProcesses RuleProcesses, CompanyPermit CompanyPermit, int MandatoryStage = (int)EScreenStages.Validation)
        {
            if (CompanyPermit.PermitVersion != null)
            {
                List<Screen> screens = new List<Screen>();
                if (MandatoryStage == (int)EScreenStages.SignOnOff)
                {
                    screens = CompanyPermit.PermitVersion.PermitVersionScreens.OrderBy(s => s.ScreenOrder).Select(s => s.Screen).Where(s => s.ScreenType == (int)EScreenTypes.SignOnOff).ToList();
                }
                else
                {
                    screens = CompanyPermit.PermitVersion.PermitVersionScreens.OrderBy(s => s.ScreenOrder).Select(s => s.Screen).Where(s => s.ScreenType != (int)EScreenTypes.SignOnOff).ToList();
                }
                ScreenValidation screenValidation = this.ValidateScreens(CallingApplication, RuleProcesses, screens, null, MandatoryStage, (CompanyPermit.Info != null && CompanyPermit.Info != string.Empty ? XDocument.Parse(CompanyPermit.Info) : new XDocument()), (CompanyPermit.PermitVersion.Info != null && CompanyPermit.PermitVersion.Info != string.Empty ? XDocument.Parse(CompanyPermit.PermitVersion.Info) : new XDocument()));
                return this.ValidatePermit(screenValidation, CompanyPermit);
            }

            return new ScreenValidation();
        }

        /// <summary>
        /// Set ScreenValidation.CanAuthorise and ScreenValidation.CanHandBack after validating the permit screens and order that they are displayed. Issued and Handedback are indicators for the previous step.
        /// Repeat for both Acceptance and Authorisation stages. You may want to override it and add extra validation
        /// </summary>
        /// <param name="ScreenValidation"></param>
        /// <param name="VisitPermit"></param>
        /// <returns></returns>
        public ScreenValidation ValidatePermit(ScreenValidation ScreenValidation, VisitPermit VisitPermit)
        {
            // A null permit returns the validation unchanged.
            if (VisitPermit != null)
            {
                // With any mandatory error none of the flags are touched, so they keep whatever
                // the incoming ScreenValidation held.
                if (ScreenValidation.MandatoryErrors.Count == 0) //all mandatory fields need to be complete
                {
                    // Issue phase: the permit is not yet issued and its base permit does not waive
                    // both acceptance and authorisation.
                    if (!VisitPermit.IsIssued && !(VisitPermit.PermitVersion.Permit.IsNoAcceptanceRequired && VisitPermit.PermitVersion.Permit.IsNoAuthoriserRequired))
                    {
                        // Authorisation is offered until it has been given. Once
                        // HasRequiredAuthorisation is true, CanBeAuthorised is false and the issue
                        // step can open instead.
                        ScreenValidation.CanBeAuthorised = (VisitPermit.HasRequiredAuthorisation ? false : true);
                        if (!ScreenValidation.CanBeAuthorised) //can only authorise or accept, not both
                        {
                            // Worked case: not issued, authorised, accepted and the base permit's
                            // IsIssued flag true gives CanBeAuthorised false and CanBeIssued true.
                            // Without acceptance, CanBeIssued is not set.
                            if (VisitPermit.HasRequiredAcceptance && VisitPermit.PermitVersion.Permit.IsIssued == true && !VisitPermit.IsIssued)
                                ScreenValidation.CanBeIssued = true;
                        }
                    }
                    else if (VisitPermit.IsIssued && !(VisitPermit.PermitVersion.Permit.IsNoHandbackAcceptanceRequired && VisitPermit.PermitVersion.Permit.IsNoHandbackAuthoriserRequired))
                    {
                        // Hand-back phase mirrors the issue phase once the permit is issued, using
                        // the hand-back authorisation and acceptance flags and the base permit's
                        // IsHandedBack flag.
                        ScreenValidation.CanBeAuthorised = (VisitPermit.HasRequiredHandbackAuthorisation ? false : true);
                        if (!ScreenValidation.CanBeAuthorised) //can only authorise or accept, not both
                        {
                            if (VisitPermit.HasRequiredHandbackAcceptance && VisitPermit.PermitVersion.Permit.IsHandedBack == true && VisitPermit.IsIssued)
                                ScreenValidation.CanBeHandedBack = true;
                        }
                    }
                }
            }

            // A permit that matches neither phase, for example one not issued whose base permit
            // waives both acceptance and authorisation, gets no flag change.
            return ScreenValidation;
        }
        /// <summary>
        /// Same issue and hand-back rules as the visit permit overload, applied to a user permit.
        /// </summary>
        public ScreenValidation ValidatePermit(ScreenValidation ScreenValidation, UserPermit UserPermit)
        {
            if (ScreenValidation.MandatoryErrors.Count == 0) //all mandatory fields need to be complete
            {
                if (!UserPermit.IsIssued && !(UserPermit.PermitVersion.Permit.IsNoAcceptanceRequired && UserPermit.PermitVersion.Permit.IsNoAuthoriserRequired))
                {
                    ScreenValidation.CanBeAuthorised = (UserPermit.HasRequiredAuthorisation ? false : true);
                    if (!ScreenValidation.CanBeAuthorised) //can only authorise or accept, not both
                    {
                        if (UserPermit.HasRequiredAcceptance && UserPermit.PermitVersion.Permit.IsIssued == true && !UserPermit.IsIssued)
                            ScreenValidation.CanBeIssued = true;
                    }
                }
                else if (UserPermit.IsIssued && !(UserPermit.PermitVersion.Permit.IsNoHandbackAcceptanceRequired && UserPermit.PermitVersion.Permit.IsNoHandbackAuthoriserRequired))
                {
                    ScreenValidation.CanBeAuthorised = (UserPermit.HasRequiredHandbackAuthorisation ? false : true);
                    if (!ScreenValidation.CanBeAuthorised) //can only authorise or accept, not both
                    {
                        // Here the hand-back step also opens when the base permit waives hand-back
                        // acceptance, not only when acceptance was given. For example, waived
                        // acceptance, hand-back authorised, IsHandedBack true and permit issued
                        // gives CanBeHandedBack true.
                        if ((UserPermit.PermitVersion.Permit.IsNoHandbackAcceptanceRequired || UserPermit.HasRequiredHandbackAcceptance) && UserPermit.PermitVersion.Permit.IsHandedBack == true && UserPermit.IsIssued)
                            ScreenValidation.CanBeHandedBack = true;
                    }
                }
            }
            return ScreenValidation;
        }
        /// <summary>
        /// Same rules as the visit permit overload. Hand-back needs the hand-back acceptance to
        /// have been given.
        /// </summary>
        public ScreenValidation ValidatePermit(ScreenValidation ScreenValidation, CompanyPermit CompanyPermit)
        {
            if (ScreenValidation.MandatoryErrors.Count == 0) //all mandatory fields need to be complete
            {
                if (!CompanyPermit.IsIssued && !(CompanyPermit.PermitVersion.Permit.IsNoAcceptanceRequired && CompanyPermit.PermitVersion.Permit.IsNoAuthoriserRequired))
                {
                    ScreenValidation.CanBeAuthorised = (CompanyPermit.HasRequiredAuthorisation ? false : true);
                    if (!ScreenValidation.CanBeAuthorised) //can only authorise or accept, not both
                    {
                        if (CompanyPermit.HasRequiredAcceptance && CompanyPermit.PermitVersion.Permit.IsIssued == true && !CompanyPermit.IsIssued)
                            ScreenValidation.CanBeIssued = true;
                    }
                }
                else if (CompanyPermit.IsIssued && !(CompanyPermit.PermitVersion.Permit.IsNoHandbackAcceptanceRequired && CompanyPermit.PermitVersion.Permit.IsNoHandbackAuthoriserRequired))
                {
                    ScreenValidation.CanBeAuthorised = (CompanyPermit.HasRequiredHandbackAuthorisation ? false : true);
                    if (!ScreenValidation.CanBeAuthorised) //can only authorise or accept, not both
                    {
                        if (CompanyPermit.HasRequiredHandbackAcceptance && CompanyPermit.PermitVersion.Permit.IsHandedBack == true && CompanyPermit.IsIssued)
                            ScreenValidation.CanBeHandedBack = true;
                    }
                }
            }

            // Flags are only ever set to true here, apart from CanBeAuthorised, which is set
            // either way in the phase that applies.
            return ScreenValidation;
        }

        /// <summary>
        /// Should be used to validate a single screen e.g. a Rule sign on/off screen
        /// </summary>
        /// <param name="ScreenId"></param>
        /// <param name="MandatoryStage"></param>
        /// <param name="xDocResults"></param>
        /// <returns></returns>
        public ScreenValidation ValidateScreen(CallingApplications? CallingApplication, RuleProcesses RuleProcesses, Guid ScreenId, int MandatoryStage, XDocument xDocResults, XDocument xDocRules)
        {
            // Loads the screen's contents from the context by ScreenId and starts from no earlier
            // validation, so the result covers this screen alone.
            return ValidateScreenContents(CallingApplication, RuleProcesses, ScreenId, _db.ScreenContents.Where(sc => sc.ScreenId == ScreenId).ToList(), MandatoryStage, xDocResults, xDocRules, null);
        }
        /// <summary>
        /// Should be used to validate a single screen e.g. a Rule sign on/off screen
        /// </summary>
        /// <param name="Screen"></param>
        /// <param name="MandatoryStage"></param>
        /// <param name="xDocResults"></param>
        /// <returns></returns>
        public ScreenValidation ValidateScreen(CallingApplications? CallingApplication, RuleProcesses RuleProcesses, Screen Screen, int MandatoryStage, XDocument xDocResults, XDocument xDocRules)
        {
            // Uses the contents already loaded on the Screen object instead of querying the
            // context by id.
            return ValidateScreenContents(CallingApplication, RuleProcesses, Screen.ScreenId, Screen.ScreenContents.ToList(), MandatoryStage, xDocResults, xDocRules, null);
        }

        /// <summary>
        /// Should be used to validate multiple screens e.g. the screens that belong to a permit
        /// </summary>
        /// <param name="Screens"></param>
        /// <param name="LastScreenId"></param>
        /// <param name="MandatoryStage"></param>
        /// <param name="xDocResults"></param>
        /// <returns></returns>
        public ScreenValidation ValidateScreens(CallingApplications? CallingApplication, RuleProcesses RuleProcesses, List<Screen> Screens, Guid? LastScreenId, int MandatoryStage, XDocument xDocResults, XDocument xDocRules)
        {
            // Starts with an empty result. An empty Screens list returns it as it is, without any
            // pass.
            ScreenValidation screenValidation = new ScreenValidation();

            // Index -1 marks a first pass with no screen and no contents, run before the first
            // real screen. Its result can already carry a rule action such as a jump.
            int screenIndex = -1;
            if (Screens.Count > 0)
            {
                // Each pass is handed the result of the previous pass, and the loop ends once the
                // index reaches Screens.Count.
                while (screenIndex < Screens.Count)
                {
                    if (screenIndex < 0)
                        screenValidation = ValidateScreenContents(CallingApplication, RuleProcesses, Guid.Empty, new List<ScreenContent>(), MandatoryStage, xDocResults, xDocRules, screenValidation);
                    else
                        screenValidation = ValidateScreenContents(CallingApplication, RuleProcesses, Screens[screenIndex].ScreenId, Screens[screenIndex].ScreenContents.ToList(), MandatoryStage, xDocResults, xDocRules, screenValidation);

                    bool MoveToNextScreen = true;

                    // A GotoScreen action jumps to the screen whose id is NextScreenId, searching
                    // the whole list from the start, so the jump can go forward or back. An empty
                    // id, or one not in the list, falls through to the next screen in order.
                    if (screenValidation.RuleAction.HasValue && screenValidation.RuleAction.Value == RuleActions.GotoScreen)
                    {
                        if (screenValidation.NextScreenId != Guid.Empty)
                        {
                            for (int i = 0; i < Screens.Count; i++)
                            {
                                if (Screens[i].ScreenId == screenValidation.NextScreenId)
                                {
                                    // When the current screen is LastScreenId, the walk stops here
                                    // even though a jump was requested. The pre-pass at -1 never
                                    // stops it.
                                    if (screenIndex >= 0 && LastScreenId.HasValue && Screens[screenIndex].ScreenId == (Guid)LastScreenId) //exit at LastScreenId unless we've followed an explicit Go to
                                        return screenValidation;
                                    // The jump target itself is validated on the next pass, and
                                    // its own LastScreenId check comes after that.
                                    MoveToNextScreen = false;
                                    screenIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                    else if (screenValidation.RuleAction.HasValue) //Finish and any other action end the loop
                    {
                        // Any other rule action ends the walk and returns the result as it stands,
                        // without the LastScreenId check.
                        break; //break out of loop to process ScreenValidation
                    }

                    if (MoveToNextScreen)
                    {
                        // Worked case: screens A, B, C with LastScreenId B and no rule actions.
                        // The pre-pass runs, then A, then B, which matches and returns, so C is
                        // never validated. With LastScreenId null every screen is validated.
                        if (screenIndex >= 0 && LastScreenId.HasValue && Screens[screenIndex].ScreenId == (Guid)LastScreenId) //exit at LastScreenId unless we've followed an explicit Go to
                            return screenValidation;
                        screenIndex++;
                    }
                }
            }

            // Reached when the index passes the last screen or a non-jump rule action broke the
            // loop.
            return screenValidation;
        }
    }
}
