/*
 * Part of the configuration user control. It renders the message queues exposed by EmailSender
 * into the txtQueuedEmail text box, and it keeps the email-timeout, input-form and fire-report
 * controls in step with SettingsManager. UpdateEmailCache rebuilds the text from scratch on each
 * call. For every non-empty queue it writes a heading, then one line per entry, using _db lookups
 * to turn stored ids into readable visit, visitor, company, job or permit names. The Refresh
 * methods copy stored settings into the controls, and the event handlers write control changes
 * back, some of them also calling OnRestartRequired. The fuzzy-search sliders show each stored
 * value negated in both directions.
 */
using System.Windows;
using System.Windows.Controls;
using Fox.ORM;
using System.ComponentModel;
using System.Linq;
using FoxGeneric.Classes;

namespace FoxGeneric.UI.UserControls
{
    /// <summary>
    /// Interaction logic for uctConfiguration.xaml
    /// </summary>
    public partial class uctConfiguration : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds a plain-text snapshot of the pending messages, section by section, in a fixed
        /// order: prebooking, prebooking to company, prebooking company, check-in, group check-in,
        /// check-in failure, arrival, visitor checkout, checkout, user login, company login, job,
        /// permit, then generic emails. Each section reads one collection on EmailSender and
        /// resolves ids through the shared _db context, so one call can issue several queries per
        /// queued entry.
        /// </summary>
        private void UpdateEmailCache()
        {
            // Clearing first makes repeated calls replace the previous snapshot rather than append
            // to it; if every queue is null or empty, the box stays blank.
            txtQueuedEmail.Text = string.Empty;

            // A section, including its heading, is written only when its queue is non-null and
            // holds at least one entry. This way absent or empty queues leave no trace in the
            // text.
            if (EmailSender.QueuedPrebookEmails != null && EmailSender.QueuedPrebookEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Prebooking Emails\n";
                foreach (QueuedPrebookEmail queue in EmailSender.QueuedPrebookEmails)
                {
                    // Null slots inside a queue are skipped silently, so the count in the
                    // heading's queue can exceed the number of lines shown.
                    if (queue != null)
                    {
                        // FirstOrDefault returns the first matching row, or null when no visit or
                        // user has the stored id.
                        Visit visit = _db.Visits.Where(v => v.VisitId == queue.VisitId).FirstOrDefault();
                        User visitor = _db.Users.Where(u => u.UserId == queue.UserId).FirstOrDefault();
                        // Columns are tab-separated, and the timeout uses the custom HH.mm
                        // pattern. For example, a timeout at 14:05 with Attempt 2 and Resend true
                        // prints "Attempt: 2\t Resend: True\t ... Timeout: 14.05", and each entry
                        // ends with its own newline.
                        txtQueuedEmail.Text += string.Format("Visit: {0}\t Visitor: {1}\t Reason: {2}\t Attempt: {3}\t Resend: {4}\t SMS: {5}\t Timeout: {6:HH.mm}\n", visit.Description, visitor.FullName, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                // An extra newline after the last entry leaves a blank line between this section
                // and the next heading.
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedPrebookToCompanyEmails != null && EmailSender.QueuedPrebookToCompanyEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Prebooking Emails To Company\n";
                foreach (QueuedPrebookToCompanyEmail queue in EmailSender.QueuedPrebookToCompanyEmails)
                {
                    if (queue != null)
                    {
                        Visit visit = _db.Visits.Where(v => v.VisitId == queue.VisitId).FirstOrDefault();
                        // Here the entry carries a CompanyId directly, so the company is read from
                        // Companies rather than through the visit.
                        Company company = _db.Companies.Where(c => c.CompanyId == queue.CompanyId).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("Visit: {0}\t Company: {1}\t Reason: {2}\t Attempt: {3}\t Resend: {4}\t SMS: {5}\t Timeout: {6:HH.mm}\n", visit.Description, company.Name, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedPrebookCompanyEmails != null && EmailSender.QueuedPrebookCompanyEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Prebooking Company Emails\n";
                foreach (QueuedPrebookCompanyEmail queue in EmailSender.QueuedPrebookCompanyEmails)
                {
                    if (queue != null)
                    {
                        Visit visit = _db.Visits.Where(v => v.VisitId == queue.VisitId).FirstOrDefault();
                        // This queue stores a VisitCompanyId rather than a company id, so the
                        // company is reached by projecting the Company navigation of the matching
                        // VisitCompanies row.
                        Company company = _db.VisitCompanies.Where(vc => vc.VisitCompanyId == queue.VisitCompanyId).Select(vc => vc.Company).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("Visit: {0}\t Company: {1}\t Reason: {2}\t Attempt: {3}\t Resend: {4}\t SMS: {5}\t Timeout: {6:HH.mm}\n", visit.Description, company.Name, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedCheckInEmails != null && EmailSender.QueuedCheckInEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Check-in Emails\n";
                foreach (QueuedCheckInEmail queue in EmailSender.QueuedCheckInEmails)
                {
                    if (queue != null)
                    {
                        // Only the description is projected here. When no visit matches, the
                        // result is null and is replaced by "No Visit", so an entry with no visit
                        // still prints a line.
                        string visit = _db.Visits.Where(v => v.VisitId == queue.VisitId).Select(v => v.Description).FirstOrDefault();
                        if (visit == null)
                            visit = "No Visit";
                        User visitor = _db.Users.Where(u => u.UserId == queue.UserId).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("Visit: {0}\t Visitor: {1}\t Reason: {2}\t Attempt: {3}\t Resend: {4}\t SMS: {5}\t Timeout: {6:HH.mm}\n", visit, visitor.FullName, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedGroupCheckInEmails != null && EmailSender.QueuedGroupCheckInEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Group Check-in Emails\n";
                foreach (QueuedGroupCheckInEmail queue in EmailSender.QueuedGroupCheckInEmails)
                {
                    if (queue != null)
                    {
                        // Group check-in entries have no visitor column: the line shows only the
                        // visit description and the queue's own fields.
                        Visit visit = _db.Visits.Where(v => v.VisitId == queue.VisitId).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("Visit: {0}\t Reason: {1}\t Attempt: {2} Resend: {3}\t SMS: {4} Timeout: {5:HH.mm}", visit.Description, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedCheckInFailureEmails != null && EmailSender.QueuedCheckInFailureEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Check-in Failure Emails\n";
                foreach (QueuedCheckInFailureEmail queue in EmailSender.QueuedCheckInFailureEmails)
                {
                    if (queue != null)
                    {
                        // Same "No Visit" substitution as the check-in section, applied to failure
                        // notices.
                        string visit = _db.Visits.Where(v => v.VisitId == queue.VisitId).Select(v => v.Description).FirstOrDefault();
                        if (visit == null)
                            visit = "No Visit";
                        User visitor = _db.Users.Where(u => u.UserId == queue.UserId).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("Visit: {0}\t Visitor: {1}\t Reason: {2}\t Attempt: {3}\t Resend: {4}\t SMS: {5}\t Timeout: {6:HH.mm}\n", visit, visitor.FullName, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedVisitorCheckInEmails != null && EmailSender.QueuedVisitorCheckInEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Arrival Emails To Visitor\n";
                foreach (QueuedVisitorCheckInEmail queue in EmailSender.QueuedVisitorCheckInEmails)
                {
                    if (queue != null)
                    {
                        // Arrival emails to the visitor follow the same lookup and substitution
                        // pattern as check-in emails.
                        string visit = _db.Visits.Where(v => v.VisitId == queue.VisitId).Select(v => v.Description).FirstOrDefault();
                        if (visit == null)
                            visit = "No Visit";
                        User visitor = _db.Users.Where(u => u.UserId == queue.UserId).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("Visit: {0}\t Visitor: {1}\t Reason: {2}\t Attempt: {3}\t Resend: {4}\t SMS: {5}\t Timeout: {6:HH.mm}\n", visit, visitor.FullName, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedVisitorCheckoutEmails != null && EmailSender.QueuedVisitorCheckoutEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Checkout Emails To Visitor\n";
                foreach (QueuedVisitorCheckoutEmail queue in EmailSender.QueuedVisitorCheckoutEmails)
                {
                    if (queue != null)
                    {
                        // Checkout emails to the visitor use the same visit-description projection
                        // with the "No Visit" fallback.
                        string visit = _db.Visits.Where(v => v.VisitId == queue.VisitId).Select(v => v.Description).FirstOrDefault();
                        if (visit == null)
                            visit = "No Visit";
                        User visitor = _db.Users.Where(u => u.UserId == queue.UserId).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("Visit: {0}\t Visitor: {1}\t Reason: {2}\t Attempt: {3}\t Resend: {4}\t SMS: {5}\t Timeout: {6:HH.mm}\n", visit, visitor.FullName, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedCheckoutEmails != null && EmailSender.QueuedCheckoutEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Checkout Emails \n";
                foreach (QueuedCheckoutEmail queue in EmailSender.QueuedCheckoutEmails)
                {
                    if (queue != null)
                    {
                        // The general checkout queue repeats the pattern; its heading text carries
                        // a trailing space before the newline.
                        string visit = _db.Visits.Where(v => v.VisitId == queue.VisitId).Select(v => v.Description).FirstOrDefault();
                        if (visit == null)
                            visit = "No Visit";
                        User visitor = _db.Users.Where(u => u.UserId == queue.UserId).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("Visit: {0}\t Visitor: {1}\t Reason: {2}\t Attempt: {3}\t Resend: {4}\t SMS: {5}\t Timeout: {6:HH.mm}\n", visit, visitor.FullName, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedUserLoginEmails != null && EmailSender.QueuedUserLoginEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued User Login Details\n";
                foreach (QueuedLoginEmail queue in EmailSender.QueuedUserLoginEmails)
                {
                    if (queue != null)
                    {
                        // For the user-login queue, queue.Id is read as a UserId.
                        User user = _db.Users.Where(u => u.UserId == queue.Id).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("User: {0}\t Reason: {1}\t Attempt: {2}\t Resend: {3}\t SMS: {4}\t Timeout: {5:HH.mm}\n", user.FullName, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedCompanyLoginEmails != null && EmailSender.QueuedCompanyLoginEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Company Login Details\n";
                foreach (QueuedLoginEmail queue in EmailSender.QueuedCompanyLoginEmails)
                {
                    if (queue != null)
                    {
                        // The same QueuedLoginEmail type is used for company logins, and here
                        // queue.Id is matched against CompanyId instead. The meaning of Id depends
                        // on which collection the entry came from.
                        Company company = _db.Companies.Where(c => c.CompanyId == queue.Id).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("Companyr: {0}\t Reason: {1}\t Attempt: {2}\t Resend: {3}\t SMS: {4}\t Timeout: {5:HH.mm}\n", company.Name, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedJobEmails != null && EmailSender.QueuedJobEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Job Emails\n";
                foreach (QueuedJobEmail queue in EmailSender.QueuedJobEmails)
                {
                    if (queue != null)
                    {
                        // Job entries are resolved to their description by JobId.
                        Job job = _db.Jobs.Where(j => j.JobId == queue.JobId).FirstOrDefault();
                        txtQueuedEmail.Text += string.Format("Job: {0}\t Reason: {1}\t Attempt: {2} Resend: {3}\t SMS: {4} Timeout: {5:HH.mm}", job.Description, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            if (EmailSender.QueuedPermitEmails != null && EmailSender.QueuedPermitEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Permit Emails\n";
                foreach (QueuedPermitEmail queue in EmailSender.QueuedPermitEmails)
                {
                    if (queue != null)
                    {
                        // PermitType selects the table that queue.Id refers to: VisitPermits,
                        // UserPermits or CompanyPermits. A PermitType outside these three cases
                        // adds nothing for that entry.
                        switch (queue.PermitType)
                        {
                            case Fox.ORM.PermitTypes.Visit:
                                VisitPermit visitPermit = _db.VisitPermits.Where(p => p.VisitPermitId == queue.Id).FirstOrDefault();
                                // When the permit id matches no row, the entry is skipped instead
                                // of printed. The shown text is the description of the permit's
                                // PermitVersion.
                                if (visitPermit != null)
                                    txtQueuedEmail.Text += string.Format("Visit Permit: {0}\t Reason: {1}\t Attempt: {2} Resend: {3}\t SMS: {4} Timeout: {5:HH.mm}", visitPermit.PermitVersion.Description, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                                break;
                            case Fox.ORM.PermitTypes.User:
                                UserPermit userPermit = _db.UserPermits.Where(p => p.UserPermitId == queue.Id).FirstOrDefault();
                                if (userPermit != null)
                                    txtQueuedEmail.Text += string.Format("User Permit: {0}\t Reason: {1}\t Attempt: {2} Resend: {3}\t SMS: {4} Timeout: {5:HH.mm}", userPermit.PermitVersion.Description, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                                break;
                            case Fox.ORM.PermitTypes.Company:
                                CompanyPermit companyPermit = _db.CompanyPermits.Where(p => p.CompanyPermitId == queue.Id).FirstOrDefault();
                                if (companyPermit != null)
                                    txtQueuedEmail.Text += string.Format("Company Permit: {0}\t Reason: {1}\t Attempt: {2} Resend: {3}\t SMS: {4} Timeout: {5:HH.mm}", companyPermit.PermitVersion.Description, queue.Reason, queue.Attempt, queue.TryResend, queue.SMSCode, queue.MessageTimeout);
                                break;
                        }
                    }
                }
                txtQueuedEmail.Text += "\n";
            }

            // Generic queued emails need no database lookup; they carry their own From, To and
            // Subject values.
            if (EmailSender.QueuedEmails != null && EmailSender.QueuedEmails.Count > 0)
            {
                txtQueuedEmail.Text += "Queued Emails\n";
                foreach (QueuedEmail queue in EmailSender.QueuedEmails)
                {
                    if (queue != null)
                    {
                        // Only the sender, recipient, subject and timeout are shown. The body and
                        // other fields of the queued email are not displayed.
                        txtQueuedEmail.Text += string.Format("From: {0}\t To: {1} Subject: {2}\t Timeout: {3:HH.mm}", queue.From, queue.To, queue.Subject, queue.MessageTimeout);
                    }
                }
                txtQueuedEmail.Text += "\n";
            }
        }
        #region Events

        #region Email Server
        /// <summary>
        /// Stores the long email timeout whenever the picker holds a number. The picker's Value is
        /// a nullable int, so a cleared field arrives as null.
        /// </summary>
        private void intpickEmailTimeoutLong_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            //if they've cleared the field then restore the default value
            if (intpickEmailTimeoutLong.Value != null)
                SettingsManager.EmailTimeOutLong = intpickEmailTimeoutLong.Value.Value;
            else
                intpickEmailTimeoutLong.Value = 60;
        }

        /// <summary>
        /// Same pattern as the long timeout, with a default of 15 when the field is cleared.
        /// </summary>
        private void intpickEmailTimeoutShort_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            //if they've cleared the field then restore the default value
            if (intpickEmailTimeoutShort.Value != null)
                SettingsManager.EmailTimeOutShort = intpickEmailTimeoutShort.Value.Value;
            else
                intpickEmailTimeoutShort.Value = 15;
        }

        #endregion

        #region Input Form Settings
        /// <summary>
        /// Switches the application-wide character casing to upper case and flags that a restart is
        /// needed.
        /// </summary>
        private void chkUseUpperCase_Checked(object sender, RoutedEventArgs e)
        {
            DesignManager.ChangeCaseMode(CharacterCasing.Upper);
            OnRestartRequired();
        }

        /// <summary>
        /// Returns casing to normal and also flags a restart, so each toggle in either direction
        /// produces a restart notice.
        /// </summary>
        private void chkUseUpperCase_Unchecked(object sender, RoutedEventArgs e)
        {
            DesignManager.ChangeCaseMode(CharacterCasing.Normal);
            OnRestartRequired();
        }

        /// <summary>
        /// Pushes the stored input-form settings into the controls. In WPF, assigning IsChecked
        /// raises Checked or Unchecked when the value actually changes, so a refresh can run those
        /// handlers, including their OnRestartRequired calls.
        /// </summary>
        private void RefreshInputModeSettings()
        {
            //refreshes all the settings on this form
            this.chkUseUpperCase.IsChecked = SettingsManager.UseCapitalCase;
            this.chkUseFuzzySearchNewVisitor.IsChecked = SettingsManager.UseFuzzySearchNewVisitor;
            this.chkUseFuzzySearchNewCompany.IsChecked = SettingsManager.UseFuzzySearchNewCompany;
            this.chkUseFuzzySearchSystemUser.IsChecked = SettingsManager.UseFuzzySearchSystemUser;
            // Sliders display the negation of the stored value. For example, a stored
            // FuzzySearchNewVisitor of 0.3 shows the slider at -0.3. The slider ValueChanged
            // handlers negate again on the way back, so both sides must keep the same sign
            // convention.
            sliderFuzzySearchNewVisitor.Value = SettingsManager.FuzzySearchNewVisitor * -1;
            sliderFuzzySearchNewCompany.Value = SettingsManager.FuzzySearchNewCompany * -1;
            sliderFuzzySearchSystemUser.Value = SettingsManager.FuzzySearchSystemUser * -1;
        }

        /// <summary>
        /// Turning on fuzzy search for new visitors is saved at once and flagged as needing a
        /// restart.
        /// </summary>
        private void chkUseFuzzySearchNewVisitor_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.UseFuzzySearchNewVisitor = true;
            OnRestartRequired();
        }

        private void chkUseFuzzySearchNewVisitor_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.UseFuzzySearchNewVisitor = false;
            OnRestartRequired();
        }

        /// <summary>
        /// Inverse of the refresh mapping: moving the slider to -0.5 stores 0.5 in
        /// FuzzySearchNewVisitor. No restart is requested for threshold changes.
        /// </summary>
        private void sliderFuzzySearchNewVisitor_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SettingsManager.FuzzySearchNewVisitor = sliderFuzzySearchNewVisitor.Value * -1;
        }

        /// <summary>
        /// The new-company toggle mirrors the new-visitor toggle, saving the flag and requesting a
        /// restart.
        /// </summary>
        private void chkUseFuzzySearchNewCompany_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.UseFuzzySearchNewCompany = true;
            OnRestartRequired();
        }

        private void chkUseFuzzySearchNewCompany_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.UseFuzzySearchNewCompany = false;
            OnRestartRequired();
        }

        private void sliderFuzzySearchNewCompany_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Negated like the visitor slider: a slider value of -0.2 stores 0.2.
            SettingsManager.FuzzySearchNewCompany = sliderFuzzySearchNewCompany.Value * -1;
        }

        /// <summary>
        /// Unlike the visitor and company toggles, the system-user fuzzy-search toggles save the
        /// flag without calling OnRestartRequired.
        /// </summary>
        private void chkUseFuzzySearchSystemUser_Checked(object sender, RoutedEventArgs e)
        {
            SettingsManager.UseFuzzySearchSystemUser = true;
        }

        private void chkUseFuzzySearchSystemUser_Unchecked(object sender, RoutedEventArgs e)
        {
            SettingsManager.UseFuzzySearchSystemUser = false;
        }

        private void sliderFuzzySearchSystemUser_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Negated like the other sliders, so the refresh and this handler round-trip the same
            // stored number.
            SettingsManager.FuzzySearchSystemUser = sliderFuzzySearchSystemUser.Value * -1;
        }
        #endregion

        #region Report Settings

        /// <summary>
        /// Loads the fire-report settings into their controls.
        /// </summary>
        private void RefreshReportSettings()
        {
            // The fire-locations control is given the same _db context that the rest of this
            // control queries, so both work against one context.
            fireLocations.ObjectContext = _db;
            chkReportFireAutoPrint.IsChecked = SettingsManager.ReportFireAutoPrint;
            // ReportFireSort is applied as a position in the combo box's item list, so its meaning
            // depends on the order of the items in cboReportFireSort.
            cboReportFireSort.SelectedIndex = SettingsManager.ReportFireSort;
            // The stored print-timer value is copied into the integer picker as-is.
            intpickReportFirePrintTimer.Value = SettingsManager.ReportFirePrintTimer;
        }
        #endregion

        #endregion
    }
}
