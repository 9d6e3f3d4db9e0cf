/*
 * Keeps process-wide queues of notices that failed or were deferred, plus the code that sends new
 * notices and retries queued ones. Each Send method may first ask IsEmailRequired whether the
 * visit's locations have a template, a recipient and room under the template's notification limit.
 * It then either starts a BackgroundWorker that sends at once, or queues a "Waiting for sync" item
 * when OnlyEmailAfterSuccessfulSync is on. A failed immediate send is queued with its error, its
 * TryResend verdict, an attempt count of 1 and its SMS state. TrySendQueuedEmails later drains the
 * queues in a fixed order under a single-runner flag. It resends each item as the next attempt,
 * removes it on success or timeout, updates it in place on failure, and in client database mode
 * asks the central sync service to synchronise when a retry reports a sync error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fox.ORM;
using System.IO;
using System.ServiceModel;
using System.ComponentModel;
using FenraFen.Cryptography;
using FoxGeneric.Classes;

namespace FoxGeneric.Classes
{
    /// <summary>
    /// All queues and the processing flag are static, so every EmailSender instance adds to and
    /// drains the same process-wide queues. The class declares no instance fields; its methods read
    /// connection details and the session user from SessionVariables and SettingsManager.
    /// </summary>
    public class EmailSender
    {        
        /// <summary>
        /// Holds plain messages that carry their own sender, subject, body, recipients and
        /// attachments. Unlike the other queues they are resent with SendFailover rather than a
        /// per-event sender class. SendFeedbackEmail adds to this queue when its direct send
        /// throws.
        /// </summary>
        public static SynchronizedCollection<QueuedEmail> QueuedEmails = new SynchronizedCollection<QueuedEmail>();        
        /// <summary>
        /// Check-in notices from SendSingleCheckInEmail, retried with SendCheckInWithSMSAudit. Each
        /// item keeps the error text with its newlines already turned into &lt;br /&gt;, so a retry
        /// passes the same message as the first try.
        /// </summary>
        public static SynchronizedCollection<QueuedCheckInEmail> QueuedCheckInEmails = new SynchronizedCollection<QueuedCheckInEmail>();
        /// <summary>
        /// Check-in failure notices from SendSingleCheckInFailureEmail. The retry passes the item's
        /// stored ErrorMessage, which had its newlines converted before it was queued.
        /// </summary>
        public static SynchronizedCollection<QueuedCheckInFailureEmail> QueuedCheckInFailureEmails = new SynchronizedCollection<QueuedCheckInFailureEmail>();
        /// <summary>
        /// Group check-in notices keyed by visit only, from SendGroupCheckInEmail. No user id is
        /// stored, so one item covers the whole visit.
        /// </summary>
        public static SynchronizedCollection<QueuedGroupCheckInEmail> QueuedGroupCheckInEmails = new SynchronizedCollection<QueuedGroupCheckInEmail>();
        /// <summary>
        /// Visitor check-in notices from SendVisitorCheckInEmail. Each item carries the performer
        /// id taken from LoggedInUserId when it was queued, and the retry reuses that id.
        /// </summary>
        public static SynchronizedCollection<QueuedVisitorCheckInEmail> QueuedVisitorCheckInEmails = new SynchronizedCollection<QueuedVisitorCheckInEmail>();
        /// <summary>
        /// Visitor checkout notices, filled by both SendVisitorCheckoutEmail overloads with the
        /// same fields.
        /// </summary>
        public static SynchronizedCollection<QueuedVisitorCheckoutEmail> QueuedVisitorCheckoutEmails = new SynchronizedCollection<QueuedVisitorCheckoutEmail>();
        /// <summary>
        /// Checkout notices from SendCheckoutEmail. They are retried with SendCheckoutWithSMSAudit
        /// together with the stored error text and performer.
        /// </summary>
        public static SynchronizedCollection<QueuedCheckoutEmail> QueuedCheckoutEmails = new SynchronizedCollection<QueuedCheckoutEmail>();
        /// <summary>
        /// User login notices. Each item's Id holds a user id, and it is retried with
        /// SendUserLoginWithSMS. Each item also keeps the plaintext password, so the resend can
        /// include it.
        /// </summary>
        public static SynchronizedCollection<QueuedLoginEmail> QueuedUserLoginEmails = new SynchronizedCollection<QueuedLoginEmail>();
        /// <summary>
        /// Company login notices, which share the QueuedLoginEmail type with user logins. Here Id
        /// holds the company id that SendCompanyLogin passes through SendCompanyLoginEmail, and
        /// retries go through SendCompanyLoginWithSMS.
        /// </summary>
        public static SynchronizedCollection<QueuedLoginEmail> QueuedCompanyLoginEmails = new SynchronizedCollection<QueuedLoginEmail>();
        /// <summary>
        /// Pre-booking notices to individual visitors, from SendPreBookEmail. A successful retry
        /// also sets VisitUser.WasPreBookingEmailSent in the database.
        /// </summary>
        public static SynchronizedCollection<QueuedPrebookEmail> QueuedPrebookEmails = new SynchronizedCollection<QueuedPrebookEmail>();
        /// <summary>
        /// Pre-booking notices to the companies of visitors, from SendPreBookEmailToCompany. A
        /// successful retry only removes the item and writes no flag back.
        /// </summary>
        public static SynchronizedCollection<QueuedPrebookToCompanyEmail> QueuedPrebookToCompanyEmails = new SynchronizedCollection<QueuedPrebookToCompanyEmail>();
        /// <summary>
        /// Pre-booking notices to VisitCompany rows, from SendPreBookEmail. A successful retry sets
        /// VisitCompany.WasPreBookingEmailSent.
        /// </summary>
        public static SynchronizedCollection<QueuedPrebookCompanyEmail> QueuedPrebookCompanyEmails = new SynchronizedCollection<QueuedPrebookCompanyEmail>();
        /// <summary>
        /// Job notices keyed by receiver id and job id, from SendJobEmail.
        /// </summary>
        public static SynchronizedCollection<QueuedJobEmail> QueuedJobEmails = new SynchronizedCollection<QueuedJobEmail>();
        /// <summary>
        /// Permit notices of every permit kind. Each item records its PermitTypes value and
        /// template type, and the retry casts both to int for SendPermitWithSMSAudit. Filled by the
        /// SendPermitEmail and QueuePermitEmail overloads.
        /// </summary>
        public static SynchronizedCollection<QueuedPermitEmail> QueuedPermitEmails = new SynchronizedCollection<QueuedPermitEmail>();
        /// <summary>
        /// Cancellation notices to visitors, from SendCanceledVisitEmailToVisitor. They are retried
        /// with Guid.Empty in the cancelled-user slot.
        /// </summary>
        public static SynchronizedCollection<QueuedCanceledVisitEmailToVisitor> QueuedCanceledVisitEmailToVisitors = new SynchronizedCollection<QueuedCanceledVisitEmailToVisitor>();
        /// <summary>
        /// Notices telling a host that one visitor was cancelled, from
        /// SendCanceledVisitorEmailToHost. Each item keeps canceledUserId, so the retry names the
        /// same cancelled visitor.
        /// </summary>
        public static SynchronizedCollection<QueuedCanceledVisitorEmailToHost> QueuedCanceledVisitorEmailToHosts = new SynchronizedCollection<QueuedCanceledVisitorEmailToHost>();
        /// <summary>
        /// Host cancellation notices. They are retried with SendHostVisitCancelationMessageSMS, a
        /// different sender class from the one the other host queues use.
        /// </summary>
        public static SynchronizedCollection<QueuedCanceledVisitEmailToHost> QueuedCanceledVisitEmailToHosts = new SynchronizedCollection<QueuedCanceledVisitEmailToHost>();
        /// <summary>
        /// Cancellation notices to visit companies, from SendCanceledVisitEmailToCompany. The field
        /// name is singular, but it is a queue like the others.
        /// </summary>
        public static SynchronizedCollection<QueuedCanceledVisitEmailToCompany> QueuedCanceledVisitEmailToCompany = new SynchronizedCollection<QueuedCanceledVisitEmailToCompany>();
        /// <summary>
        /// Notices telling a host that a visit company cancelled, from
        /// SendCanceledVisitCompanyEmailToHost. Items are queued and retried with Guid.Empty in the
        /// cancelled-user slot.
        /// </summary>
        public static SynchronizedCollection<QueuedCanceledVisitCompanyEmailToHost> QueuedCanceledVisitCompanyEmailToHosts = new SynchronizedCollection<QueuedCanceledVisitCompanyEmailToHost>();
        /// <summary>
        /// True while a TrySendQueuedEmails pass is running. It is set under ProcessingQueueLock
        /// and cleared in that method's finally block. It is public, so other code can read whether
        /// a pass is in progress.
        /// </summary>
        public static bool ProcessingQueue = false;        
        /// <summary>
        /// Lock object used only for the ProcessingQueue check-and-set. It is static like the flag,
        /// so the exclusion covers all instances and threads in the process.
        /// </summary>
        private static readonly object ProcessingQueueLock = new object();

        /// <summary>
        /// The queues are filled by background workers while this empties them, so they are
        /// synchronized collections, and the flag is tested and set under one lock so that two
        /// overlapping calls cannot both process them.
        /// </summary>
        public static async Task TrySendQueuedEmails()
        {
            // Captured by the Task.Run lambda and set there whenever a retry's error message
            // contains "sync". It is read after the await, so the central sync request is made at
            // most once per pass, however many items reported a sync error.
            bool performCentralSync = false;
            bool startQueue;
            // Example: call A finds ProcessingQueue false, so startQueue becomes true and the flag
            // true. Call B arrives before A's finally has run, finds true and gets startQueue
            // false. B skips the pass and only reaches the sync check, where its own
            // performCentralSync is still false.
            lock (ProcessingQueueLock)
            {
                startQueue = !ProcessingQueue;
                ProcessingQueue = true;
            }

            // Only the caller that claimed the flag runs the pass. The try/finally sits inside
            // this block, so a caller that did not claim the flag never clears a flag owned by
            // another caller.
            if (startQueue)
            {
                try
                {
                    // The whole pass runs on a thread-pool thread through Task.Run. Awaiting it
                    // keeps the finally from clearing ProcessingQueue until every loop has
                    // finished. An exception thrown outside the per-item catches reaches the
                    // finally and then faults this method's task.
                    await Task.Run(() =>
                        {
                            // Sender classes get the cloud connection string when one is set,
                            // otherwise the active one. This choice is made once per pass, not per
                            // item.
                            string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

                            // Every sender call below reads Url and WebsiteAlias from
                            // ActiveDomainDetails. Without them the pass does nothing: queued
                            // items stay in place, none are dropped for timeout, and the flag is
                            // still released in the finally.
                            if (SessionVariables.ActiveDomainDetails != null)
                            {
                                // This context is opened on the active connection string, not the
                                // cloud-preferred one the senders use. In this pass it serves only
                                // the pre-booking flag updates, and it is disposed when the pass
                                // ends.
                                using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
                                {
                                    // The email service client is created once per pass. It is
                                    // used only for the plain QueuedEmails, which go through
                                    // SendFailover with SettingsManager's cloud URLs and
                                    // load-balance URL.
                                    FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();

                                    //Send any queued emails
                                    foreach (QueuedEmail queuedEmail in QueuedEmails.ToList())
                                    {
                                        // Each loop walks a ToList snapshot of its queue, so items
                                        // can be removed from the live collection inside the loop.
                                        // Items that background workers add during the pass wait
                                        // for the next pass. Null entries are skipped and left in
                                        // the queue.
                                        if (queuedEmail == null) continue;

                                        // An exception from one item is caught and dropped here.
                                        // That item stays in the queue as it was, so the next pass
                                        // tries it again until its timeout passes.
                                        try
                                        {
                                            // The timeout check comes before any send, so an item
                                            // whose MessageTimeout has passed is removed even if
                                            // it was never tried.
                                            if (DateTime.Now > queuedEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedEmails.Remove(queuedEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                emailService.SendFailover(SettingsManager.CloudURLs
                                                                            , SettingsManager.LoadBalanceURL
                                                                            , queuedEmail.From
                                                                            , queuedEmail.Subject
                                                                            , queuedEmail.Body
                                                                            , queuedEmail.To
                                                                            , queuedEmail.CC
                                                                            , queuedEmail.Bcc
                                                                            , queuedEmail.AttachmentContents
                                                                            , queuedEmail.AttachmentNames
                                                                            , queuedEmail.AttachmentMimeTypes);
                                                // Removal happens only after SendFailover returns.
                                                // If SendFailover throws, the catch skips this line
                                                // and the message stays queued with its content
                                                // unchanged.
                                                QueuedEmails.Remove(queuedEmail);
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Emails to visitors prior to a visit
                                    foreach (QueuedPrebookEmail queuedPrebookEmail in QueuedPrebookEmails.ToList())
                                    {
                                        // Pre-booking items to visitors. Most queues below follow
                                        // this pattern: drop the item on timeout; otherwise resend
                                        // only while TryResend is set, then either update the item
                                        // in place or remove it.
                                        if (queuedPrebookEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedPrebookEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedPrebookEmails.Remove(queuedPrebookEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedPrebookEmail.TryResend)
                                                {
                                                    // Reached only while TryResend is true. An item
                                                    // whose last attempt returned TryResend false is
                                                    // neither sent nor removed, so it sits in the queue
                                                    // until its MessageTimeout passes. The attempt sent
                                                    // is the stored Attempt plus one. An item queued
                                                    // after a failed first send holds 1 and goes out as
                                                    // attempt 2; a "Waiting for sync" item holds 0 and
                                                    // goes out as attempt 1. The last argument is true
                                                    // only while SMSSent is false.
                                                    FenraFen.SendPrebookWithSMS SendPrebookWithSMS = new FenraFen.SendPrebookWithSMS(connectionString
                                                                                                                                    , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                    , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                    , queuedPrebookEmail.UserId
                                                                                                                                    , queuedPrebookEmail.VisitId
                                                                                                                                    , queuedPrebookEmail.Attempt + 1
                                                                                                                                    , !queuedPrebookEmail.SMSSent);
                                                    
                                                    //If anything unsent addd it to the queue again
                                                    if (!SendPrebookWithSMS.EmailSent || (!SendPrebookWithSMS.SMSSent && SendPrebookWithSMS.SMSCode != -1))
                                                    {
                                                        // This branch runs when the email failed, or when
                                                        // the SMS failed with an SMSCode other than -1.
                                                        // Example: EmailSent true, SMSSent false and SMSCode
                                                        // -1 skip this branch and remove the item; the same
                                                        // with SMSCode 3 keeps it queued. The "sync" test is
                                                        // an ordinal, case-sensitive substring match on the
                                                        // sender's message.
                                                        if (SendPrebookWithSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        // Reason is overwritten with the newest error, and
                                                        // TryResend with the newest verdict. A sender that
                                                        // returns TryResend false therefore stops further
                                                        // resends of this item.
                                                        queuedPrebookEmail.Reason = SendPrebookWithSMS.ErrorMessage;
                                                        queuedPrebookEmail.TryResend = SendPrebookWithSMS.TryResend;
                                                        // An SMSCode of -1 leaves the stored SMS state
                                                        // untouched, so an earlier code and SMSSent value
                                                        // survive a retry that reports -1.
                                                        if (SendPrebookWithSMS.SMSCode != -1)
                                                        {
                                                            queuedPrebookEmail.SMSCode = SendPrebookWithSMS.SMSCode;
                                                            queuedPrebookEmail.SMSSent = SendPrebookWithSMS.SMSSent;
                                                        }
                                                        // Attempt rises only on a failed retry. An item
                                                        // first queued with 1 holds 3 after two failed
                                                        // retries, and its next send is attempt 4.
                                                        queuedPrebookEmail.Attempt++;
                                                    }
                                                    else
                                                    {
                                                        // On full success the matching VisitUser row is
                                                        // looked up by visit and user id. SingleOrDefault
                                                        // throws if more than one row matches; the catch
                                                        // then leaves the item queued, and it is sent again
                                                        // on the next pass.
                                                        VisitUser visitUser = db.VisitUsers.Where(vu => vu.VisitId == queuedPrebookEmail.VisitId)
                                                                                       .Where(vu => vu.UserId == queuedPrebookEmail.UserId)
                                                                                       .SingleOrDefault();

                                                        if (visitUser != null)
                                                        {
                                                            visitUser.WasPreBookingEmailSent = true;
                                                            // SaveChanges runs per item, so a flag set for one
                                                            // visitor is stored even if a later item in the pass
                                                            // throws.
                                                            db.SaveChanges();
                                                        }

                                                        // The item is removed even when no VisitUser row was
                                                        // found, so a missing row does not keep the message
                                                        // queued.
                                                        QueuedPrebookEmails.Remove(queuedPrebookEmail);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Emails to companies prior to a visit
                                    foreach (QueuedPrebookToCompanyEmail queuedPrebookToCompanyEmail in QueuedPrebookToCompanyEmails.ToList())
                                    {
                                        // Pre-booking items to the visitors' companies, keyed by
                                        // CompanyId and VisitId.
                                        if (queuedPrebookToCompanyEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedPrebookToCompanyEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedPrebookToCompanyEmails.Remove(queuedPrebookToCompanyEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedPrebookToCompanyEmail.TryResend)
                                                {
                                                    // Same call shape as the visitor pre-booking retry,
                                                    // with the company id in place of the user id.
                                                    FenraFen.SendPrebookToCompanyWithSMS SendPrebookToCompanyWithSMS = new FenraFen.SendPrebookToCompanyWithSMS(connectionString
                                                                                                                                                            , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                            , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                            , queuedPrebookToCompanyEmail.CompanyId
                                                                                                                                                            , queuedPrebookToCompanyEmail.VisitId
                                                                                                                                                            , queuedPrebookToCompanyEmail.Attempt + 1
                                                                                                                                                            , !queuedPrebookToCompanyEmail.SMSSent);

                                                    //If anything unsent addd it to the queue again
                                                    if (!SendPrebookToCompanyWithSMS.EmailSent || (!SendPrebookToCompanyWithSMS.SMSSent && SendPrebookToCompanyWithSMS.SMSCode != -1))
                                                    {
                                                        if (SendPrebookToCompanyWithSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedPrebookToCompanyEmail.Reason = SendPrebookToCompanyWithSMS.ErrorMessage;
                                                        queuedPrebookToCompanyEmail.TryResend = SendPrebookToCompanyWithSMS.TryResend;
                                                        if (SendPrebookToCompanyWithSMS.SMSCode != -1)
                                                        {
                                                            queuedPrebookToCompanyEmail.SMSCode = SendPrebookToCompanyWithSMS.SMSCode;
                                                            queuedPrebookToCompanyEmail.SMSSent = SendPrebookToCompanyWithSMS.SMSSent;
                                                        }
                                                        queuedPrebookToCompanyEmail.Attempt++;
                                                    }
                                                    else
                                                    {
                                                        // Success only removes the item. This kind has no
                                                        // database flag, unlike the visitor and
                                                        // visit-company pre-booking loops.
                                                        QueuedPrebookToCompanyEmails.Remove(queuedPrebookToCompanyEmail);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Emails to visit companies prior to a visit
                                    foreach (QueuedPrebookCompanyEmail queuedPrebookCompanyEmail in QueuedPrebookCompanyEmails.ToList())
                                    {
                                        // Pre-booking items to visit companies, keyed by
                                        // VisitCompanyId rather than CompanyId.
                                        if (queuedPrebookCompanyEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedPrebookCompanyEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedPrebookCompanyEmails.Remove(queuedPrebookCompanyEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedPrebookCompanyEmail.TryResend)
                                                {
                                                    // VisitCompanyId identifies the recipient for the
                                                    // sender and, on success, the VisitCompany row whose
                                                    // flag is set.
                                                    FenraFen.SendPrebookCompanyWithSMS SendPrebookCompanyWithSMS = new FenraFen.SendPrebookCompanyWithSMS(connectionString
                                                                                                                                                    , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                    , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                    , queuedPrebookCompanyEmail.VisitCompanyId
                                                                                                                                                    , queuedPrebookCompanyEmail.VisitId
                                                                                                                                                    , queuedPrebookCompanyEmail.Attempt + 1
                                                                                                                                                    , !queuedPrebookCompanyEmail.SMSSent);
                                                    
                                                    //If anything unsent addd it to the queue again
                                                    if (!SendPrebookCompanyWithSMS.EmailSent || (!SendPrebookCompanyWithSMS.SMSSent && SendPrebookCompanyWithSMS.SMSCode != -1))
                                                    {
                                                        if (SendPrebookCompanyWithSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedPrebookCompanyEmail.Reason = SendPrebookCompanyWithSMS.ErrorMessage;
                                                        queuedPrebookCompanyEmail.TryResend = SendPrebookCompanyWithSMS.TryResend;
                                                        if (SendPrebookCompanyWithSMS.SMSCode != -1)
                                                        {
                                                            queuedPrebookCompanyEmail.SMSCode = SendPrebookCompanyWithSMS.SMSCode;
                                                            queuedPrebookCompanyEmail.SMSSent = SendPrebookCompanyWithSMS.SMSSent;
                                                        }
                                                        queuedPrebookCompanyEmail.Attempt++;
                                                    }
                                                    else
                                                    {
                                                        // The lookup is by VisitCompanyId alone. When no row
                                                        // matches, SingleOrDefault returns null and the item
                                                        // is removed without setting any flag.
                                                        VisitCompany visitCompany = db.VisitCompanies.Where(vc => vc.VisitCompanyId == queuedPrebookCompanyEmail.VisitCompanyId)
                                                                                                     .SingleOrDefault();
                                                        if (visitCompany != null)
                                                        {
                                                            visitCompany.WasPreBookingEmailSent = true;
                                                            // As in the visitor loop, each success is saved on
                                                            // its own rather than in one batch at the end of the
                                                            // pass.
                                                            db.SaveChanges();
                                                        }

                                                        QueuedPrebookCompanyEmails.Remove(queuedPrebookCompanyEmail);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Check-in Emails
                                    foreach (QueuedCheckInEmail queuedCheckInEmail in QueuedCheckInEmails.ToList())
                                    {
                                        // Check-in items. Unlike the pre-booking loops, the retry
                                        // also passes the stored error text and the performer id
                                        // recorded when the item was queued.
                                        if (queuedCheckInEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedCheckInEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedCheckInEmails.Remove(queuedCheckInEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedCheckInEmail.TryResend)
                                                {
                                                    // ErrorMessage is the check-in error text as
                                                    // SendSingleCheckInEmail stored it, with newlines
                                                    // already converted. PerformerId is passed last, so
                                                    // the retry uses the performer captured at queue
                                                    // time, not the current LoggedInUserId.
                                                    FenraFen.SendCheckInWithSMSAudit SendCheckInWithSMSAudit = new FenraFen.SendCheckInWithSMSAudit(connectionString
                                                                                                                                                , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                , queuedCheckInEmail.UserId
                                                                                                                                                , queuedCheckInEmail.VisitId
                                                                                                                                                , queuedCheckInEmail.ErrorMessage
                                                                                                                                                , queuedCheckInEmail.Attempt + 1
                                                                                                                                                , !queuedCheckInEmail.SMSSent
                                                                                                                                                , queuedCheckInEmail.PerformerId);
                                                    
                                                    //If anything unsent addd it to the queue again
                                                    if (!SendCheckInWithSMSAudit.EmailSent || (!SendCheckInWithSMSAudit.SMSSent && SendCheckInWithSMSAudit.SMSCode != -1))
                                                    {
                                                        if (SendCheckInWithSMSAudit.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedCheckInEmail.Reason = SendCheckInWithSMSAudit.ErrorMessage;
                                                        queuedCheckInEmail.TryResend = SendCheckInWithSMSAudit.TryResend;
                                                        if (SendCheckInWithSMSAudit.SMSCode != -1)
                                                        {
                                                            queuedCheckInEmail.SMSCode = SendCheckInWithSMSAudit.SMSCode;
                                                            queuedCheckInEmail.SMSSent = SendCheckInWithSMSAudit.SMSSent;
                                                        }
                                                        queuedCheckInEmail.Attempt++;
                                                    }
                                                    else
                                                        QueuedCheckInEmails.Remove(queuedCheckInEmail);
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Group check-in Emails
                                    foreach (QueuedGroupCheckInEmail queuedGroupCheckInEmail in QueuedGroupCheckInEmails.ToList())
                                    {
                                        // Group check-in items carry only a visit id, so one retry
                                        // covers the whole visit.
                                        if (queuedGroupCheckInEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedGroupCheckInEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedGroupCheckInEmails.Remove(queuedGroupCheckInEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedGroupCheckInEmail.TryResend)
                                                {
                                                    // Only the visit, the next attempt number and the
                                                    // SMS flag are passed; there is no user id or error
                                                    // text.
                                                    FenraFen.SendGroupCheckInWithSMS SendGroupCheckInWithSMS = new FenraFen.SendGroupCheckInWithSMS(connectionString
                                                                                                                                                , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                , queuedGroupCheckInEmail.VisitId
                                                                                                                                                , queuedGroupCheckInEmail.Attempt + 1
                                                                                                                                                , !queuedGroupCheckInEmail.SMSSent);
                                                    
                                                    //If anything unsent addd it to the queue again
                                                    if (!SendGroupCheckInWithSMS.EmailSent || (!SendGroupCheckInWithSMS.SMSSent && SendGroupCheckInWithSMS.SMSCode != -1))
                                                    {
                                                        if (SendGroupCheckInWithSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedGroupCheckInEmail.Reason = SendGroupCheckInWithSMS.ErrorMessage;
                                                        queuedGroupCheckInEmail.TryResend = SendGroupCheckInWithSMS.TryResend;
                                                        if (SendGroupCheckInWithSMS.SMSCode != -1)
                                                        {
                                                            queuedGroupCheckInEmail.SMSCode = SendGroupCheckInWithSMS.SMSCode;
                                                            queuedGroupCheckInEmail.SMSSent = SendGroupCheckInWithSMS.SMSSent;
                                                        }
                                                        queuedGroupCheckInEmail.Attempt++;
                                                    }
                                                    else
                                                        QueuedGroupCheckInEmails.Remove(queuedGroupCheckInEmail);
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Emails to host (or other user) and visitor stating check-in failed
                                    foreach (QueuedCheckInFailureEmail queuedCheckInFailureEmail in QueuedCheckInFailureEmails.ToList())
                                    {
                                        // Check-in failure items. Like the check-in loop they pass
                                        // stored error text, but no performer id.
                                        if (queuedCheckInFailureEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedCheckInFailureEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedCheckInFailureEmails.Remove(queuedCheckInFailureEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedCheckInFailureEmail.TryResend)
                                                {
                                                    // The item's stored ErrorMessage goes to the sender
                                                    // as input. On failure, the sender's own
                                                    // ErrorMessage result is what is kept in Reason;
                                                    // these are separate fields.
                                                    FenraFen.SendCheckInFailureWithSMS checkInFailureEmail = new FenraFen.SendCheckInFailureWithSMS(connectionString
                                                                                                                                                            , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                            , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                            , queuedCheckInFailureEmail.UserId
                                                                                                                                                            , queuedCheckInFailureEmail.VisitId
                                                                                                                                                            , queuedCheckInFailureEmail.ErrorMessage
                                                                                                                                                            , queuedCheckInFailureEmail.Attempt + 1
                                                                                                                                                            , !queuedCheckInFailureEmail.SMSSent);
                                                    
                                                    //If anything unsent addd it to the queue again
                                                    if (!checkInFailureEmail.EmailSent || (!checkInFailureEmail.SMSSent && checkInFailureEmail.SMSCode != -1))
                                                    {
                                                        if (checkInFailureEmail.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedCheckInFailureEmail.Reason = checkInFailureEmail.ErrorMessage;
                                                        queuedCheckInFailureEmail.TryResend = checkInFailureEmail.TryResend;
                                                        if (checkInFailureEmail.SMSCode != -1)
                                                        {
                                                            queuedCheckInFailureEmail.SMSCode = checkInFailureEmail.SMSCode;
                                                            queuedCheckInFailureEmail.SMSSent = checkInFailureEmail.SMSSent;
                                                        }
                                                        queuedCheckInFailureEmail.Attempt++;
                                                    }
                                                    else
                                                        QueuedCheckInFailureEmails.Remove(queuedCheckInFailureEmail);
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Check-in Emails to visitor
                                    foreach (QueuedVisitorCheckInEmail queuedVisitorCheckInEmail in QueuedVisitorCheckInEmails.ToList())
                                    {
                                        // Visitor check-in items from SendVisitorCheckInEmail.
                                        if (queuedVisitorCheckInEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedVisitorCheckInEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedVisitorCheckInEmails.Remove(queuedVisitorCheckInEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedVisitorCheckInEmail.TryResend)
                                                {
                                                    // Passes the user, the visit and the stored
                                                    // PerformerId, but no error text.
                                                    FenraFen.SendVisitorCheckInWithSMSAudit SendVisitorCheckInWithSMS = new FenraFen.SendVisitorCheckInWithSMSAudit(connectionString
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                                        , queuedVisitorCheckInEmail.UserId
                                                                                                                                                                        , queuedVisitorCheckInEmail.VisitId
                                                                                                                                                                        , queuedVisitorCheckInEmail.Attempt + 1
                                                                                                                                                                        , !queuedVisitorCheckInEmail.SMSSent
                                                                                                                                                                        , queuedVisitorCheckInEmail.PerformerId);

                                                    //If anything unsent addd it to the queue again
                                                    if (!SendVisitorCheckInWithSMS.EmailSent || (!SendVisitorCheckInWithSMS.SMSSent && SendVisitorCheckInWithSMS.SMSCode != -1))
                                                    {
                                                        if (SendVisitorCheckInWithSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedVisitorCheckInEmail.Reason = SendVisitorCheckInWithSMS.ErrorMessage;
                                                        queuedVisitorCheckInEmail.TryResend = SendVisitorCheckInWithSMS.TryResend;
                                                        if (SendVisitorCheckInWithSMS.SMSCode != -1)
                                                        {
                                                            queuedVisitorCheckInEmail.SMSCode = SendVisitorCheckInWithSMS.SMSCode;
                                                            queuedVisitorCheckInEmail.SMSSent = SendVisitorCheckInWithSMS.SMSSent;
                                                        }
                                                        queuedVisitorCheckInEmail.Attempt++;
                                                    }
                                                    else 
                                                        QueuedVisitorCheckInEmails.Remove(queuedVisitorCheckInEmail);
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Checkout Emails to visitors
                                    foreach (QueuedVisitorCheckoutEmail queuedVisitorCheckoutEmail in QueuedVisitorCheckoutEmails.ToList())
                                    {
                                        // Visitor checkout items, which may come from either
                                        // SendVisitorCheckoutEmail overload; both store the same
                                        // fields.
                                        if (queuedVisitorCheckoutEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedVisitorCheckoutEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedVisitorCheckoutEmails.Remove(queuedVisitorCheckoutEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedVisitorCheckoutEmail.TryResend)
                                                {
                                                    // Resent with the cloud-preferred connection string
                                                    // chosen at the top of the pass. This holds even for
                                                    // items first sent by the overload that took an
                                                    // explicit ConnectionString.
                                                    FenraFen.SendVisitorCheckoutWithSMSAudit SendVisitorCheckOutWithSMS = new FenraFen.SendVisitorCheckoutWithSMSAudit(connectionString
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                                        , queuedVisitorCheckoutEmail.UserId
                                                                                                                                                                        , queuedVisitorCheckoutEmail.VisitId
                                                                                                                                                                        , queuedVisitorCheckoutEmail.Attempt + 1
                                                                                                                                                                        , !queuedVisitorCheckoutEmail.SMSSent
                                                                                                                                                                        , queuedVisitorCheckoutEmail.PerformerId);
                                                    //If anything unsent addd it to the queue again
                                                    if (!SendVisitorCheckOutWithSMS.EmailSent || (!SendVisitorCheckOutWithSMS.SMSSent && SendVisitorCheckOutWithSMS.SMSCode != -1))
                                                    {
                                                        if (SendVisitorCheckOutWithSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedVisitorCheckoutEmail.Reason = SendVisitorCheckOutWithSMS.ErrorMessage;
                                                        queuedVisitorCheckoutEmail.TryResend = SendVisitorCheckOutWithSMS.TryResend;
                                                        if (SendVisitorCheckOutWithSMS.SMSCode != -1)
                                                        {
                                                            queuedVisitorCheckoutEmail.SMSCode = SendVisitorCheckOutWithSMS.SMSCode;
                                                            queuedVisitorCheckoutEmail.SMSSent = SendVisitorCheckOutWithSMS.SMSSent;
                                                        }
                                                        queuedVisitorCheckoutEmail.Attempt++;
                                                    }
                                                    else
                                                        QueuedVisitorCheckoutEmails.Remove(queuedVisitorCheckoutEmail);
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Checkout Emails to user
                                    foreach (QueuedCheckoutEmail queuedCheckoutEmail in QueuedCheckoutEmails.ToList())
                                    {
                                        // Checkout items from SendCheckoutEmail.
                                        if (queuedCheckoutEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedCheckoutEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedCheckoutEmails.Remove(queuedCheckoutEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedCheckoutEmail.TryResend)
                                                {
                                                    // Like the check-in loop, passes the stored error
                                                    // text and the performer id.
                                                    FenraFen.SendCheckoutWithSMSAudit SendCheckOutWithSMS = new FenraFen.SendCheckoutWithSMSAudit(connectionString
                                                                                                                                                            , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                            , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                            , queuedCheckoutEmail.UserId
                                                                                                                                                            , queuedCheckoutEmail.VisitId
                                                                                                                                                            , queuedCheckoutEmail.ErrorMessage
                                                                                                                                                            , queuedCheckoutEmail.Attempt + 1
                                                                                                                                                            , !queuedCheckoutEmail.SMSSent
                                                                                                                                                            , queuedCheckoutEmail.PerformerId);
                                                    //If anything unsent addd it to the queue again
                                                    if (!SendCheckOutWithSMS.EmailSent || (!SendCheckOutWithSMS.SMSSent && SendCheckOutWithSMS.SMSCode != -1))
                                                    {
                                                        if (SendCheckOutWithSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedCheckoutEmail.Reason = SendCheckOutWithSMS.ErrorMessage;
                                                        queuedCheckoutEmail.TryResend = SendCheckOutWithSMS.TryResend;
                                                        if (SendCheckOutWithSMS.SMSCode != -1)
                                                        {
                                                            queuedCheckoutEmail.SMSCode = SendCheckOutWithSMS.SMSCode;
                                                            queuedCheckoutEmail.SMSSent = SendCheckOutWithSMS.SMSSent;
                                                        }
                                                        queuedCheckoutEmail.Attempt++;
                                                    }
                                                    else
                                                        QueuedCheckoutEmails.Remove(queuedCheckoutEmail);
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //User Login Emails
                                    foreach (QueuedLoginEmail queuedUserLoginEmail in QueuedUserLoginEmails.ToList())
                                    {
                                        // User login items. Their Password field holds the
                                        // plaintext password the first send used, and it is passed
                                        // again on every retry.
                                        if (queuedUserLoginEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedUserLoginEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedUserLoginEmails.Remove(queuedUserLoginEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email
                                                if (queuedUserLoginEmail.TryResend)
                                                {
                                                    // Id is the user id here. The next loop reads the
                                                    // same QueuedLoginEmail type with Id meaning a
                                                    // company id.
                                                    FenraFen.SendUserLoginWithSMS userLoginEmail = new FenraFen.SendUserLoginWithSMS(connectionString
                                                                                                                                        , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                        , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                        , queuedUserLoginEmail.Id
                                                                                                                                        , queuedUserLoginEmail.Password
                                                                                                                                        , queuedUserLoginEmail.Attempt + 1
                                                                                                                                        , !queuedUserLoginEmail.SMSSent);

                                                    if (!userLoginEmail.EmailSent || (!userLoginEmail.SMSSent && userLoginEmail.SMSCode != -1))
                                                    {
                                                        if (userLoginEmail.ErrorMessage.Contains("sync")) performCentralSync = true;
                                                        
                                                        queuedUserLoginEmail.Reason = userLoginEmail.ErrorMessage;
                                                        queuedUserLoginEmail.TryResend = userLoginEmail.TryResend;
                                                        if (userLoginEmail.SMSCode != -1)
                                                        {
                                                            queuedUserLoginEmail.SMSCode = userLoginEmail.SMSCode;
                                                            queuedUserLoginEmail.SMSSent = userLoginEmail.SMSSent;
                                                        }
                                                        queuedUserLoginEmail.Attempt++;
                                                    }
                                                    else
                                                        QueuedUserLoginEmails.Remove(queuedUserLoginEmail);
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Company Login Emails
                                    foreach (QueuedLoginEmail queuedCompanyLoginEmail in QueuedCompanyLoginEmails.ToList())
                                    {
                                        // Company login items, drained from their own queue even
                                        // though they share the QueuedLoginEmail type with user
                                        // logins.
                                        if (queuedCompanyLoginEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedCompanyLoginEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedCompanyLoginEmails.Remove(queuedCompanyLoginEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email
                                                if (queuedCompanyLoginEmail.TryResend)
                                                {
                                                    // Id holds the company id that SendCompanyLogin
                                                    // supplied.
                                                    FenraFen.SendCompanyLoginWithSMS companyLoginEmail = new FenraFen.SendCompanyLoginWithSMS(connectionString
                                                                                                                                            , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                            , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                            , queuedCompanyLoginEmail.Id
                                                                                                                                            , queuedCompanyLoginEmail.Password
                                                                                                                                            , queuedCompanyLoginEmail.Attempt + 1
                                                                                                                                            , !queuedCompanyLoginEmail.SMSSent);

                                                    if (!companyLoginEmail.EmailSent || (!companyLoginEmail.SMSSent && companyLoginEmail.SMSCode != -1))
                                                    {
                                                        if (companyLoginEmail.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedCompanyLoginEmail.Reason = companyLoginEmail.ErrorMessage;
                                                        queuedCompanyLoginEmail.TryResend = companyLoginEmail.TryResend;
                                                        if (companyLoginEmail.SMSCode != -1)
                                                        {
                                                            queuedCompanyLoginEmail.SMSCode = companyLoginEmail.SMSCode;
                                                            queuedCompanyLoginEmail.SMSSent = companyLoginEmail.SMSSent;
                                                        }
                                                        queuedCompanyLoginEmail.Attempt++;
                                                    }
                                                    else
                                                        QueuedCompanyLoginEmails.Remove(queuedCompanyLoginEmail);
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Emails to another staff member regarding a Job
                                    foreach (QueuedJobEmail queuedJobEmail in QueuedJobEmails.ToList())
                                    {
                                        // Job items, keyed by receiver id and job id.
                                        if (queuedJobEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedJobEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedJobEmails.Remove(queuedJobEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedJobEmail.TryResend)
                                                {
                                                    // The receiver and job ids go to SendJobWithSMS; the
                                                    // item stores no visit id.
                                                    FenraFen.SendJobWithSMS SendJobWithSMS = new FenraFen.SendJobWithSMS(connectionString
                                                                                                                                , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                , queuedJobEmail.ReceiverId
                                                                                                                                , queuedJobEmail.JobId
                                                                                                                                , queuedJobEmail.Attempt + 1
                                                                                                                                , !queuedJobEmail.SMSSent);

                                                    //If anything unsent addd it to the queue again
                                                    if (!SendJobWithSMS.EmailSent || (!SendJobWithSMS.SMSSent && SendJobWithSMS.SMSCode != -1))
                                                    {
                                                        if (SendJobWithSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedJobEmail.Reason = SendJobWithSMS.ErrorMessage;
                                                        queuedJobEmail.TryResend = SendJobWithSMS.TryResend;
                                                        if (SendJobWithSMS.SMSCode != -1)
                                                        {
                                                            queuedJobEmail.SMSCode = SendJobWithSMS.SMSCode;
                                                            queuedJobEmail.SMSSent = SendJobWithSMS.SMSSent;
                                                        }
                                                        queuedJobEmail.Attempt++;
                                                    }
                                                    else
                                                    {
                                                        QueuedJobEmails.Remove(queuedJobEmail);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Emails to another staff member regarding a Permit
                                    foreach (QueuedPermitEmail queuedPermitEmail in QueuedPermitEmails.ToList())
                                    {
                                        // Permit items of any permit kind. The kind comes from the
                                        // item, not from which SendPermitEmail overload queued it.
                                        if (queuedPermitEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedPermitEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedPermitEmails.Remove(queuedPermitEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedPermitEmail.TryResend)
                                                {
                                                    // PermitType and EmailTemplateType are enums cast to
                                                    // int for the sender. On retry the performer slot
                                                    // gets Guid.Empty, whereas the first sends in the
                                                    // SendPermitEmail overloads passed LoggedInUserId.
                                                    FenraFen.SendPermitWithSMSAudit SendPermitWithSMS = new FenraFen.SendPermitWithSMSAudit(connectionString
                                                                                                                                    , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                    , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                    , queuedPermitEmail.ReceiverId
                                                                                                                                    , queuedPermitEmail.Id
                                                                                                                                    , (int)queuedPermitEmail.PermitType
                                                                                                                                    , (int)queuedPermitEmail.EmailTemplateType
                                                                                                                                    , queuedPermitEmail.Attempt + 1
                                                                                                                                    , !queuedPermitEmail.SMSSent
                                                                                                                                    , Guid.Empty);

                                                    //If anything unsent addd it to the queue again
                                                    if (!SendPermitWithSMS.EmailSent || (!SendPermitWithSMS.SMSSent && SendPermitWithSMS.SMSCode != -1))
                                                    {
                                                        if (SendPermitWithSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedPermitEmail.Reason = SendPermitWithSMS.ErrorMessage;
                                                        queuedPermitEmail.TryResend = SendPermitWithSMS.TryResend;
                                                        if (SendPermitWithSMS.SMSCode != -1)
                                                        {
                                                            queuedPermitEmail.SMSCode = SendPermitWithSMS.SMSCode;
                                                            queuedPermitEmail.SMSSent = SendPermitWithSMS.SMSSent;
                                                        }
                                                        queuedPermitEmail.Attempt++;
                                                    }
                                                    else
                                                    {
                                                        QueuedPermitEmails.Remove(queuedPermitEmail);
                                                    }
                                                }
                                            }
                                        }
                                        catch(Exception e)
                                        { }
                                    }

                                    //Emails to participants of a cancelled Visit who have not cancelled themselves
                                    foreach (QueuedCanceledVisitEmailToVisitor queuedCanceledVisitEmail in QueuedCanceledVisitEmailToVisitors.ToList())
                                    {
                                        // Cancellation items to visitors who did not cancel
                                        // themselves.
                                        if (queuedCanceledVisitEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedCanceledVisitEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedCanceledVisitEmailToVisitors.Remove(queuedCanceledVisitEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedCanceledVisitEmail.TryResend)
                                                {
                                                    // Guid.Empty fills the cancelled-user slot, matching
                                                    // the first send in SendCanceledVisitEmailToVisitor.
                                                    FenraFen.SendVisitCancelationMessageSMS SendVisitCancelationMessageSMS = new FenraFen.SendVisitCancelationMessageSMS(connectionString
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                                        , queuedCanceledVisitEmail.UserId
                                                                                                                                                                        , queuedCanceledVisitEmail.VisitId
                                                                                                                                                                        , queuedCanceledVisitEmail.Attempt + 1
                                                                                                                                                                        , !queuedCanceledVisitEmail.SMSSent
                                                                                                                                                                        , Guid.Empty
                                                                                                                                                                        , queuedCanceledVisitEmail.PerformerId);
                                                    
                                                    //If anything unsent addd it to the queue again
                                                    if (!SendVisitCancelationMessageSMS.EmailSent || (!SendVisitCancelationMessageSMS.SMSSent && SendVisitCancelationMessageSMS.SMSCode != -1))
                                                    {
                                                        if (SendVisitCancelationMessageSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedCanceledVisitEmail.Reason = SendVisitCancelationMessageSMS.ErrorMessage;
                                                        queuedCanceledVisitEmail.TryResend = SendVisitCancelationMessageSMS.TryResend;
                                                        if (SendVisitCancelationMessageSMS.SMSCode != -1)
                                                        {
                                                            queuedCanceledVisitEmail.SMSCode = SendVisitCancelationMessageSMS.SMSCode;
                                                            queuedCanceledVisitEmail.SMSSent = SendVisitCancelationMessageSMS.SMSSent;
                                                        }
                                                        queuedCanceledVisitEmail.Attempt++;
                                                    }
                                                    else
                                                    {
                                                        QueuedCanceledVisitEmailToVisitors.Remove(queuedCanceledVisitEmail);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Emails to host of a cancelled visitor of a Visit (regardless of who cancelled)
                                    foreach (QueuedCanceledVisitorEmailToHost queuedCanceledVisitorEmail in QueuedCanceledVisitorEmailToHosts.ToList())
                                    {
                                        // Items telling a host that a visitor was cancelled.
                                        if (queuedCanceledVisitorEmail == null) continue;

#region Send Cancelled Visitor Email To Host

                                        try
                                        {
                                            if (DateTime.Now > queuedCanceledVisitorEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedCanceledVisitorEmailToHosts.Remove(queuedCanceledVisitorEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedCanceledVisitorEmail.TryResend)
                                                {
                                                    // The cancelled visitor's id comes from
                                                    // canceledUserId on the item. This is the one value
                                                    // that sets these items apart from the other
                                                    // SendVisitCancelationMessageSMS queues.
                                                    FenraFen.SendVisitCancelationMessageSMS SendVisitCancelationMessageSMS = new FenraFen.SendVisitCancelationMessageSMS(connectionString
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                                        , queuedCanceledVisitorEmail.UserId
                                                                                                                                                                        , queuedCanceledVisitorEmail.VisitId
                                                                                                                                                                        , queuedCanceledVisitorEmail.Attempt + 1
                                                                                                                                                                        , !queuedCanceledVisitorEmail.SMSSent
                                                                                                                                                                        , queuedCanceledVisitorEmail.canceledUserId
                                                                                                                                                                        , queuedCanceledVisitorEmail.PerformerId);

                                                    //If anything unsent addd it to the queue again
                                                    if (!SendVisitCancelationMessageSMS.EmailSent || (!SendVisitCancelationMessageSMS.SMSSent && SendVisitCancelationMessageSMS.SMSCode != -1))
                                                    {
                                                        if (SendVisitCancelationMessageSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedCanceledVisitorEmail.Reason = SendVisitCancelationMessageSMS.ErrorMessage;
                                                        queuedCanceledVisitorEmail.TryResend = SendVisitCancelationMessageSMS.TryResend;
                                                        if (SendVisitCancelationMessageSMS.SMSCode != -1)
                                                        {
                                                            queuedCanceledVisitorEmail.SMSCode = SendVisitCancelationMessageSMS.SMSCode;
                                                            queuedCanceledVisitorEmail.SMSSent = SendVisitCancelationMessageSMS.SMSSent;
                                                        }
                                                        queuedCanceledVisitorEmail.Attempt++;
                                                    }
                                                    else
                                                    {
                                                        QueuedCanceledVisitorEmailToHosts.Remove(queuedCanceledVisitorEmail);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
#endregion
                                    }

                                    //Emails to the host of a cancelled Visit (regardless of who cancelled)
                                    foreach (QueuedCanceledVisitEmailToHost queuedCanceledVisitEmail in QueuedCanceledVisitEmailToHosts.ToList())
                                    {
                                        // Host cancellation items, sent through a separate sender
                                        // class.
                                        if (queuedCanceledVisitEmail == null) continue;

#region Send Cancelled Visit Email To Host

                                        try
                                        {
                                            if (DateTime.Now > queuedCanceledVisitEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedCanceledVisitEmailToHosts.Remove(queuedCanceledVisitEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedCanceledVisitEmail.TryResend)
                                                {
                                                    // SendHostVisitCancelationMessageSMS takes no
                                                    // cancelled-user argument, one fewer than
                                                    // SendVisitCancelationMessageSMS.
                                                    FenraFen.SendHostVisitCancelationMessageSMS SendVisitCancelationMessageSMS = new FenraFen.SendHostVisitCancelationMessageSMS(connectionString
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                                        , queuedCanceledVisitEmail.UserId
                                                                                                                                                                        , queuedCanceledVisitEmail.VisitId
                                                                                                                                                                        , queuedCanceledVisitEmail.Attempt + 1
                                                                                                                                                                        , !queuedCanceledVisitEmail.SMSSent
                                                                                                                                                                        , queuedCanceledVisitEmail.PerformerId);

                                                    //If anything unsent addd it to the queue again
                                                    if (!SendVisitCancelationMessageSMS.EmailSent || (!SendVisitCancelationMessageSMS.SMSSent && SendVisitCancelationMessageSMS.SMSCode != -1))
                                                    {
                                                        if (SendVisitCancelationMessageSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedCanceledVisitEmail.Reason = SendVisitCancelationMessageSMS.ErrorMessage;
                                                        queuedCanceledVisitEmail.TryResend = SendVisitCancelationMessageSMS.TryResend;
                                                        if (SendVisitCancelationMessageSMS.SMSCode != -1)
                                                        {
                                                            queuedCanceledVisitEmail.SMSCode = SendVisitCancelationMessageSMS.SMSCode;
                                                            queuedCanceledVisitEmail.SMSSent = SendVisitCancelationMessageSMS.SMSSent;
                                                        }
                                                        queuedCanceledVisitEmail.Attempt++;
                                                    }
                                                    else
                                                    {
                                                        QueuedCanceledVisitEmailToHosts.Remove(queuedCanceledVisitEmail);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
#endregion
                                    }

                                    //Emails to companies of a cancelled Visit who have not cancelled themselves
                                    foreach (QueuedCanceledVisitEmailToCompany queuedCanceledVisitEmail in QueuedCanceledVisitEmailToCompany.ToList())
                                    {
                                        // Cancellation items to companies, keyed by CompanyId.
                                        if (queuedCanceledVisitEmail == null) continue;

                                        try
                                        {
                                            if (DateTime.Now > queuedCanceledVisitEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedCanceledVisitEmailToCompany.Remove(queuedCanceledVisitEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedCanceledVisitEmail.TryResend)
                                                {
                                                    // Uses the company cancellation sender with the
                                                    // company id, the visit id and the stored performer
                                                    // id.
                                                    FenraFen.SendVisitCompanyCancelationMessageSMS SendVisitCancelationMessageSMS = new FenraFen.SendVisitCompanyCancelationMessageSMS(connectionString
                                                                                                                                                                                , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                                                , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                                                , queuedCanceledVisitEmail.CompanyId
                                                                                                                                                                                , queuedCanceledVisitEmail.VisitId
                                                                                                                                                                                , queuedCanceledVisitEmail.Attempt + 1
                                                                                                                                                                                , !queuedCanceledVisitEmail.SMSSent
                                                                                                                                                                                , queuedCanceledVisitEmail.PerformerId);

                                                    //If anything unsent addd it to the queue again
                                                    if (!SendVisitCancelationMessageSMS.EmailSent || (!SendVisitCancelationMessageSMS.SMSSent && SendVisitCancelationMessageSMS.SMSCode != -1))
                                                    {
                                                        if (SendVisitCancelationMessageSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedCanceledVisitEmail.Reason = SendVisitCancelationMessageSMS.ErrorMessage;
                                                        queuedCanceledVisitEmail.TryResend = SendVisitCancelationMessageSMS.TryResend;
                                                        if (SendVisitCancelationMessageSMS.SMSCode != -1)
                                                        {
                                                            queuedCanceledVisitEmail.SMSCode = SendVisitCancelationMessageSMS.SMSCode;
                                                            queuedCanceledVisitEmail.SMSSent = SendVisitCancelationMessageSMS.SMSSent;
                                                        }
                                                        queuedCanceledVisitEmail.Attempt++;
                                                    }
                                                    else
                                                    {
                                                        QueuedCanceledVisitEmailToCompany.Remove(queuedCanceledVisitEmail);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
                                    }

                                    //Emails to the host of a Visit whose company cancelled
                                    foreach (QueuedCanceledVisitCompanyEmailToHost queuedCanceledVisitEmail in QueuedCanceledVisitCompanyEmailToHosts.ToList())
                                    {
                                        // Items telling a host that a visit company cancelled.
                                        if (queuedCanceledVisitEmail == null) continue;

#region Send Cancelled Visit Email To Host

                                        try
                                        {
                                            if (DateTime.Now > queuedCanceledVisitEmail.MessageTimeout)
                                            {
                                                //Do nothing the message has timed out
                                                QueuedCanceledVisitCompanyEmailToHosts.Remove(queuedCanceledVisitEmail);
                                            }
                                            else
                                            {
                                                //Try to send the email

                                                if (queuedCanceledVisitEmail.TryResend)
                                                {
                                                    // Resent through the same
                                                    // SendVisitCancelationMessageSMS as the visitor
                                                    // cancellations, with Guid.Empty for the cancelled
                                                    // user, as SendCanceledVisitCompanyEmailToHost
                                                    // passes.
                                                    FenraFen.SendVisitCancelationMessageSMS SendVisitCancelationMessageSMS = new FenraFen.SendVisitCancelationMessageSMS(connectionString
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.Url
                                                                                                                                                                        , SessionVariables.ActiveDomainDetails.WebsiteAlias
                                                                                                                                                                        , queuedCanceledVisitEmail.UserId
                                                                                                                                                                        , queuedCanceledVisitEmail.VisitId
                                                                                                                                                                        , queuedCanceledVisitEmail.Attempt + 1
                                                                                                                                                                        , !queuedCanceledVisitEmail.SMSSent
                                                                                                                                                                        , Guid.Empty
                                                                                                                                                                        , queuedCanceledVisitEmail.PerformerId);
                                                    
                                                    //If anything unsent addd it to the queue again
                                                    if (!SendVisitCancelationMessageSMS.EmailSent || (!SendVisitCancelationMessageSMS.SMSSent && SendVisitCancelationMessageSMS.SMSCode != -1))
                                                    {
                                                        if (SendVisitCancelationMessageSMS.ErrorMessage.Contains("sync")) performCentralSync = true;

                                                        queuedCanceledVisitEmail.Reason = SendVisitCancelationMessageSMS.ErrorMessage;
                                                        queuedCanceledVisitEmail.TryResend = SendVisitCancelationMessageSMS.TryResend;
                                                        if (SendVisitCancelationMessageSMS.SMSCode != -1)
                                                        {
                                                            queuedCanceledVisitEmail.SMSCode = SendVisitCancelationMessageSMS.SMSCode;
                                                            queuedCanceledVisitEmail.SMSSent = SendVisitCancelationMessageSMS.SMSSent;
                                                        }
                                                        queuedCanceledVisitEmail.Attempt++;
                                                    }
                                                    else
                                                    {
                                                        QueuedCanceledVisitCompanyEmailToHosts.Remove(queuedCanceledVisitEmail);
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception e) { }
#endregion
                                    }
                                }
                            }
                            
                        });
                }
                finally
                {
                    // Runs whether the pass finished, threw, or did nothing because domain details
                    // were missing, so the next caller can claim the flag.
                    ProcessingQueue = false;
                }
            }

            // Reached after the pass, and also by callers that skipped it. performCentralSync is
            // true only when this caller's own pass saw a "sync" error, and only client database
            // mode goes on to contact the central service.
            if (SessionVariables.UsingDatabaseMode == DatabaseMode.Client) 
            {
                if (performCentralSync)
                {
                    // A central host must be configured; otherwise no request is made, and nothing
                    // records that one was wanted.
                    if (SettingsManager.CentralDatabaseHost != String.Empty)
                    {
                        //Request central sync

                        BasicHttpBinding httpBinding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
                        httpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;

                        ChannelFactory<ISyncService> cfClient = new ChannelFactory<ISyncService>(httpBinding, "http://" + SettingsManager.CentralDatabaseHost + ":" + SettingsManager.CentralDatabasePort.ToString() + "/SyncService");
                        // For Windows authentication, the channel factory allows Impersonation
                        // level and uses the process's default network credentials.
                        cfClient.Credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
                        cfClient.Credentials.Windows.ClientCredential = System.Net.CredentialCache.DefaultNetworkCredentials;

                        // A new channel is created for each request. The call below is
                        // synchronous, so TrySendQueuedEmails does not complete until
                        // ForceCentralSync returns, and an exception from it faults the returned
                        // task.
                        ISyncService service = cfClient.CreateChannel();
                        service.ForceCentralSync(30);
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether an event notice goes to a visit user. A template must exist for the
        /// visit's locations, the event type and the user type. The event must have a recipient at
        /// the resolved location, and the template's NotificationType must allow another send. Any
        /// other NotificationType value, or a null VisitUser with types 1 and 2, gives false.
        /// </summary>
        public bool IsEmailRequired(List<Location> Locations, EmailTemplateTypes EmailTemplateType, VisitUser VisitUser, VisitUserType VisitUserType, BriroTo db, Location currentLocation = null)
        {
            // Callers checking many visit users of one visit can pass currentLocation in to skip
            // this step. Otherwise it is the youngest of the locations' common ancestors, taken
            // from the full location list loaded from db.
            if (currentLocation == null)
            {
                List<Location> allAncestors = Location.GetAllCommonAncestors(Locations, Location.All(db));
                currentLocation = Location.YoungestLocation(allAncestors);
            }

            //Get the email template for this notification
            EmailTemplate emailTemplate = EmailTemplate.GetTemplate(Locations, EmailTemplateType, VisitUserType, db);
            // Without a template nothing is sent, and the recipient check and audit queries are
            // skipped.
            if (emailTemplate != null)
            {
                //Check the template has the required recipients
                if (!HasRecipient(EmailTemplateType, currentLocation, VisitUser, db))
                    return false;

                //Check the notification conditions
                if (emailTemplate.NotificationType == null || emailTemplate.NotificationType == 0) //Send one each time an event occurs
                    return true;
                else if (VisitUser != null && emailTemplate.NotificationType == 1) //Send one per day
                {
                    // The day window is from today 00:00 up to but not including tomorrow 00:00,
                    // local time. An audit at 09:30 today blocks a second send; one at 23:59
                    // yesterday does not.
                    DateTime start = DateTime.Today;
                    DateTime end = DateTime.Today.AddDays(1);

                    // Only audits for this same template count, so a once-per-day template is not
                    // blocked by sends of other templates.
                    return !VisitUser.VisitUserNotificationAudits.Where(vun => vun.EmailTemplateId == emailTemplate.EmailTemplateId)
                                                                    .Where(vun => vun.SentDateTime >= start)
                                                                    .Where(vun => vun.SentDateTime < end).Any();
                }
                else if (VisitUser != null && emailTemplate.NotificationType == 2) //Send only one ever
                {
                    // Any audit row for this template, on any date, blocks the send.
                    return !VisitUser.VisitUserNotificationAudits.Where(vun => vun.EmailTemplateId == emailTemplate.EmailTemplateId).Any();
                }
            }

            // Reached when there is no template, when NotificationType is a value other than null,
            // 0, 1 or 2, or when VisitUser is null for types 1 and 2.
            return false;
        }

        /// <summary>
        /// User-based counterpart. It always works out the current location itself, and it counts
        /// sends in UserNotificationAudits instead of VisitUserNotificationAudits.
        /// </summary>
        public bool IsEmailRequired(List<Location> Locations, EmailTemplateTypes EmailTemplateType, User User, VisitUserType VisitUserType, BriroTo db)
        {
            // There is no parameter for a precomputed location, so the full location list is
            // loaded on every call.
            List<Location> allAncestors = Location.GetAllCommonAncestors(Locations, Location.All(db));
            Location currentLocation = Location.YoungestLocation(allAncestors);

            //Get the email template for this notification
            EmailTemplate emailTemplate = EmailTemplate.GetTemplate(Locations, EmailTemplateType, VisitUserType, db);
            
            if (emailTemplate != null)
            {
                //Check the template has the required recipients
                if (!HasRecipient(EmailTemplateType, currentLocation, User, db))
                    return false;

                //Check the notification conditions
                if (emailTemplate.NotificationType == null || emailTemplate.NotificationType == 0) //Send one each time an event occurs
                    return true;
                else if (User != null && emailTemplate.NotificationType == 1) //Send one per day
                {
                    DateTime start = DateTime.Today;
                    DateTime end = DateTime.Today.AddDays(1);

                    // Same local-day window as the VisitUser overload, applied to the user's own
                    // audit rows.
                    return !User.UserNotificationAudits.Where(un => un.EmailTemplateId == emailTemplate.EmailTemplateId)
                                                        .Where(un => un.SentDateTime >= start)
                                                        .Where(un => un.SentDateTime < end).Any();
                }
                else if (User != null && emailTemplate.NotificationType == 2) //Send only one ever
                {
                    // Once any audit for this template exists for the user, later events do not
                    // send it again.
                    return !User.UserNotificationAudits.Where(un => un.EmailTemplateId == emailTemplate.EmailTemplateId).Any();
                }
            }

            // Also the result when a template exists but NotificationType is outside null, 0, 1
            // and 2.
            return false;
        }

        /// <summary>
        /// Checks whether the event has at least one addressee with an email address. Host-facing
        /// events look at the visit's hosts, visitor-facing events at the visit user itself, and
        /// every other template type gives false.
        /// </summary>
        private bool HasRecipient(EmailTemplateTypes EmailTemplateType, Location CurrentLocation, VisitUser VisitUser, BriroTo db)
        {
            switch (EmailTemplateType)
            {
                case EmailTemplateTypes.VisitorCheckInFailed:
                case EmailTemplateTypes.HostAndVisitorAreCheckedIn:
                case EmailTemplateTypes.CanceledVisitCompanyEmailToHost:
                case EmailTemplateTypes.CanceledVisitorEmailToHost:
                    // When CurrentLocation.HasConfiguration reports VisitorEmailToMainHostOnly
                    // with "Main Host Only", only the main host's addresses count. If the main
                    // host has none, the result is false even when other hosts have addresses.
                    if (CurrentLocation.HasConfiguration(ConfigurationTypes.VisitorEmailToMainHostOnly, "Main Host Only", db)) //Sending to main host only so make sure he has an email address
                    {
                        if (VisitUser.Visit.MainHost.User.Emails.Count > 0)
                            return true;
                    }
                    else //Making sure there's at least one recipient (any) before we send it
                    {
                        // Example: two hosts, the first with no email and the second with one; the
                        // loop returns true at the second host. With no hosts, or none with an
                        // address, control reaches the break and the method returns false.
                        foreach (VisitUser host in VisitUser.Visit.Hosts)
                        {
                            if (host.User.Emails.Count > 0)
                                return true;
                        }
                    }
                    break;
                case EmailTemplateTypes.VisitorCheckedIn:
                case EmailTemplateTypes.VisitorCheckedOut:
                case EmailTemplateTypes.CanceledVisitEmailToVisitor: //An email is being sent to visitors of a Visit to notify them the visit was cancelled
                    // Visitor-facing events only need the visit user's own account to have an
                    // email address.
                    return VisitUser.User.Emails.Count > 0;
                case EmailTemplateTypes.VisitorCheckOutFailed:
                case EmailTemplateTypes.SmartCardIssued:
                case EmailTemplateTypes.SmartCardReturned:
                case EmailTemplateTypes.CanceledVisitEmailToHost:
                    // These template types have no recipient by this check, so IsEmailRequired
                    // returns false for them.
                    break;
            }
            return false;
        }

        /// <summary>
        /// For a plain User every template type is treated alike: an account with at least one
        /// email address counts as a recipient.
        /// </summary>
        private bool HasRecipient(EmailTemplateTypes EmailTemplateType, Location CurrentLocation, User User, BriroTo db)
        {
            return User.Emails.Count > 0;
        }

        /// <summary>
        /// Sends pre-booking notices for a visit on a BackgroundWorker, first to visitors, then to
        /// visit companies. It skips entries whose WasPreBookingEmailSent is already set and those
        /// with Status 10 or higher. Each failed send, or each deferred one when
        /// OnlyEmailAfterSuccessfulSync is on, is queued for TrySendQueuedEmails if QueueFailed is
        /// true.
        /// </summary>
        public void SendPreBookEmail(string WebServerBaseUrl, String WebsiteAlias, Visit visit, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            // No RunWorkerCompleted handler is attached, so the caller gets no result.
            // BackgroundWorker catches an exception from DoWork and hands it to
            // RunWorkerCompleted, where nothing reads it here.
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (s, e) =>
            {
                FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                // The connection string is chosen when the worker runs, not when the method is
                // called.
                string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

                //Send emails to visitors
                foreach (VisitUser visitor in visit.VisitUsers.Where(vu => vu.Status < 10 && !vu.WasPreBookingEmailSent))
                {
                    // OnlyEmailAfterSuccessfulSync is read for each visitor inside the worker. A
                    // setting change while the loop runs therefore affects the visitors not yet
                    // reached.
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        // A first send passes attempt 1 and true for the last flag, whereas queued
                        // retries pass true only until an SMS is recorded as sent.
                        FenraFen.SendPrebookWithSMS SendPrebookWithSMS = new FenraFen.SendPrebookWithSMS(connectionString
                                                                                                        , WebServerBaseUrl
                                                                                                        , WebsiteAlias
                                                                                                        , visitor.UserId
                                                                                                        , visit.VisitId
                                                                                                        , 1
                                                                                                        , true);
                        // Only the email result decides here; an unsent SMS alone queues nothing.
                        // The retry pass, by contrast, also keeps items whose SMS failed with a
                        // code other than -1.
                        if (SendPrebookWithSMS.EmailSent)
                        {
                            // Sets the flag on the in-memory VisitUser reached through the
                            // caller's visit object. The retry pass instead sets it on a row it
                            // loads and saves itself.
                            visitor.WasPreBookingEmailSent = true;
                        }
                        else if (QueueFailed)
                        {
                            // The item starts at attempt 1 with the sender's own error, TryResend
                            // verdict and SMS state, so its first retry goes out as attempt 2.
                            QueuedPrebookEmails.Add(new QueuedPrebookEmail(visit.VisitId, visitor.UserId, SendPrebookWithSMS.ErrorMessage, SendPrebookWithSMS.TryResend, FailureTimeoutMinutes, 1, SendPrebookWithSMS.SMSCode, SendPrebookWithSMS.SMSSent));
                        }
                    }
                    else if (QueueFailed)
                    {
                        // Deferred items start with attempt 0, TryResend true, SMSCode -1 and
                        // SMSSent false. The first pass after that sends attempt 1 with the last
                        // flag true.
                        QueuedPrebookEmails.Add(new QueuedPrebookEmail(visit.VisitId, visitor.UserId, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
                    }
                }

                // Same handling for visit companies. The loop variable is named visitor but holds
                // VisitCompany rows, keyed by VisitCompanyId.
                foreach (VisitCompany visitor in visit.VisitCompanies.Where(vu => vu.Status < 10 && !vu.WasPreBookingEmailSent))
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        FenraFen.SendPrebookCompanyWithSMS SendPrebookCompanyWithSMS = new FenraFen.SendPrebookCompanyWithSMS(connectionString
                                                                                                        , WebServerBaseUrl
                                                                                                        , WebsiteAlias
                                                                                                        , visitor.VisitCompanyId
                                                                                                        , visit.VisitId
                                                                                                        , 1
                                                                                                        , true);
                        if (SendPrebookCompanyWithSMS.EmailSent)
                        {
                            visitor.WasPreBookingEmailSent = true;
                        }
                        else if (QueueFailed)
                        {
                            // Goes to QueuedPrebookCompanyEmails, whose successful retry sets
                            // VisitCompany.WasPreBookingEmailSent in the database.
                            QueuedPrebookCompanyEmails.Add(new QueuedPrebookCompanyEmail(visit.VisitId, visitor.VisitCompanyId, SendPrebookCompanyWithSMS.ErrorMessage, SendPrebookCompanyWithSMS.TryResend, FailureTimeoutMinutes, 1, SendPrebookCompanyWithSMS.SMSCode, SendPrebookCompanyWithSMS.SMSSent));
                        }
                    }
                    else if (QueueFailed)
                    {
                        QueuedPrebookCompanyEmails.Add(new QueuedPrebookCompanyEmail(visit.VisitId, visitor.VisitCompanyId, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
                    }
                }

            };

            // Starts the worker and returns at once. The visit and its collections are read on the
            // worker thread from this point on.
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sends pre-booking notices to the companies of the visit's visitors. Only visitors below
        /// Status 10 whose WasPreBookingEmailSent is false and who belong to a company are
        /// considered. Only companies where some CompanyEmail passes CheckPrebookedNotification
        /// receive a notice.
        /// </summary>
        public void SendPreBookEmailToCompany(string WebServerBaseUrl, String WebsiteAlias, Visit visit, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (s, e) =>
            {
                FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

                //Send emails to the companies of the visitors
                IEnumerable<Company> companies = visit.Visitors.Where(vu => vu.Status < 10 && !vu.WasPreBookingEmailSent)
                                                                .Where(vu => vu.User.Company != null)
                                                                .Select(vu => vu.User.Company).Distinct();

                // Distinct removes repeated companies by the Company type's equality, so two
                // visitors of one company give one send when both resolve to equal Company
                // objects.
                foreach (Company company in companies)
                {
                    //Check if they want host pre-book notifications
                    if (company.CompanyEmails.Any(em => em.CheckPrebookedNotification()))
                    {
                        // Read once per company inside the worker.
                        if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                        {
                            // Unlike SendPreBookEmail, a successful send records nothing on the
                            // visitor or company, so the visitors' WasPreBookingEmailSent values
                            // stay as they were.
                            FenraFen.SendPrebookToCompanyWithSMS SendPrebookToCompanyWithSMS = new FenraFen.SendPrebookToCompanyWithSMS(connectionString
                                                                                                                            , WebServerBaseUrl
                                                                                                                            , WebsiteAlias
                                                                                                                            , company.CompanyId
                                                                                                                            , visit.VisitId
                                                                                                                            , 1
                                                                                                                            , true);
                            // A failed send is queued with attempt 1 and the sender's SMS state.
                            // With QueueFailed false the failure is dropped.
                            if (QueueFailed && !SendPrebookToCompanyWithSMS.EmailSent)
                            {
                                if (QueueFailed)
                                    QueuedPrebookToCompanyEmails.Add(new QueuedPrebookToCompanyEmail(visit.VisitId, company.CompanyId, SendPrebookToCompanyWithSMS.ErrorMessage, SendPrebookToCompanyWithSMS.TryResend, FailureTimeoutMinutes, 1, SendPrebookToCompanyWithSMS.SMSCode, SendPrebookToCompanyWithSMS.SMSSent));
                            }
                        }
                        else if (QueueFailed)
                            QueuedPrebookToCompanyEmails.Add(new QueuedPrebookToCompanyEmail(visit.VisitId, company.CompanyId, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
                    }
                }
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sends a check-in notice for one visit user when IsEmailRequired approves the
        /// VisitorCheckInFailed template. The approval runs synchronously on the caller's thread
        /// with its own context; only the send moves to a background worker.
        /// </summary>
        public void SendSingleCheckInEmail(string WebServerBaseUrl, string WebsiteAlias, VisitUser VisitUser, string ErrorMessage, int FailureTimeoutMinutes, bool QueueFailed = true)
        {   
            // Computed on the caller's thread, so the worker uses the connection string that was
            // current at call time.
            string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

            // This context exists only for the IsEmailRequired check and is disposed before the
            // worker runs. The worker works from ids and the captured connection string.
            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                if (IsEmailRequired(VisitUser.Visit.Locations.ToList(), EmailTemplateTypes.VisitorCheckInFailed, VisitUser, VisitUser.VisitUserType, db))
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        BackgroundWorker worker = new BackgroundWorker();

                        worker.DoWork += (s, e) =>
                        {
                            FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                            // The newline-to-<br /> replacement turns "Card expired\nSee
                            // reception" into "Card expired<br />See reception". The same
                            // converted text is what gets queued, so retries send identical HTML.
                            FenraFen.SendCheckInWithSMSAudit SendCheckInWithSMSAudit = new FenraFen.SendCheckInWithSMSAudit(connectionString
                                                                                                                        , WebServerBaseUrl
                                                                                                                        , WebsiteAlias
                                                                                                                        , VisitUser.UserId
                                                                                                                        , VisitUser.VisitId
                                                                                                                        , ErrorMessage.Replace("\n", "<br />")
                                                                                                                        , 1
                                                                                                                        , true
                                                                                                                        , SessionVariables.LoggedInUserId);
                            // LoggedInUserId is read inside the worker for both the send and the
                            // queued PerformerId, so both use the session user at the moment the
                            // worker runs.
                            if (QueueFailed && !SendCheckInWithSMSAudit.EmailSent)
                                QueuedCheckInEmails.Add(new QueuedCheckInEmail(VisitUser.VisitId, VisitUser.UserId, ErrorMessage.Replace("\n", "<br />"), SendCheckInWithSMSAudit.ErrorMessage, SendCheckInWithSMSAudit.TryResend, FailureTimeoutMinutes, 1, SendCheckInWithSMSAudit.SMSCode, SendCheckInWithSMSAudit.SMSSent
                                                                                , SessionVariables.LoggedInUserId));
                        };

                        worker.RunWorkerAsync();
                    }
                    else if (QueueFailed)
                    {
                        // Deferred item: attempt 0, TryResend true, SMSCode -1 and SMSSent false,
                        // with the performer read from the session on the caller's thread.
                        QueuedCheckInEmails.Add(new QueuedCheckInEmail(VisitUser.VisitId, VisitUser.UserId, ErrorMessage.Replace("\n", "<br />"), "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false
                                                                        , SessionVariables.LoggedInUserId));
                    }
                }
            }
        }

        /// <summary>
        /// Sends a group check-in notice for a whole visit, or queues it, with no IsEmailRequired
        /// check.
        /// </summary>
        public void SendGroupCheckInEmail(string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            // Checked on the caller's thread. When it is true the notice is only queued, and
            // TrySendQueuedEmails sends it later.
            if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
            {
                BackgroundWorker worker = new BackgroundWorker();

                worker.DoWork += (s, e) =>
                {
                    FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                    string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

                    // Only the visit id identifies the notice.
                    FenraFen.SendGroupCheckInWithSMS SendGroupCheckInWithSMS = new FenraFen.SendGroupCheckInWithSMS(connectionString
                                                                                                                            , WebServerBaseUrl
                                                                                                                            , WebsiteAlias
                                                                                                                            , VisitId
                                                                                                                            , 1
                                                                                                                            , true);
                    // Queued with attempt 1 and the sender's SMSCode and SMSSent. A later retry
                    // whose email succeeds is still kept if the SMS reports a failure with a code
                    // other than -1.
                    if (QueueFailed && !SendGroupCheckInWithSMS.EmailSent)
                        QueuedGroupCheckInEmails.Add(new QueuedGroupCheckInEmail(VisitId, SendGroupCheckInWithSMS.ErrorMessage, SendGroupCheckInWithSMS.TryResend, FailureTimeoutMinutes, 1, SendGroupCheckInWithSMS.SMSCode, SendGroupCheckInWithSMS.SMSSent));
                };

                worker.RunWorkerAsync();
            }
            else if (QueueFailed)
            {
                QueuedGroupCheckInEmails.Add(new QueuedGroupCheckInEmail(VisitId, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
            }

        }

        /// <summary>
        /// Sends a check-in failure notice for a user and visit, with the error text converted to
        /// HTML line breaks, or queues it. Like SendGroupCheckInEmail it is not gated by
        /// IsEmailRequired.
        /// </summary>
        public void SendSingleCheckInFailureEmail(string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, string ErrorMessage, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
            {
                BackgroundWorker worker = new BackgroundWorker();

                worker.DoWork += (s, e) =>
                {
                    FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                    string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

                    // The replacement is applied again when queueing, so the stored text matches
                    // what was sent.
                    FenraFen.SendCheckInFailureWithSMS SendCheckInFailureWithSMS = new FenraFen.SendCheckInFailureWithSMS(connectionString
                                                                                                                                , WebServerBaseUrl
                                                                                                                                , WebsiteAlias
                                                                                                                                , UserId
                                                                                                                                , VisitId
                                                                                                                                , ErrorMessage.Replace("\n", "<br />")
                                                                                                                                , 1
                                                                                                                                , true);
                    if (QueueFailed && !SendCheckInFailureWithSMS.EmailSent)
                        QueuedCheckInFailureEmails.Add(new QueuedCheckInFailureEmail(VisitId, UserId, ErrorMessage.Replace("\n", "<br />"), SendCheckInFailureWithSMS.ErrorMessage, SendCheckInFailureWithSMS.TryResend, FailureTimeoutMinutes, 1, SendCheckInFailureWithSMS.SMSCode, SendCheckInFailureWithSMS.SMSSent));
                };

                worker.RunWorkerAsync();
            }
            else if (QueueFailed)
            {
                // The deferred item stores the converted error text, so the retry pass can pass it
                // on unchanged.
                QueuedCheckInFailureEmails.Add(new QueuedCheckInFailureEmail(VisitId, UserId, ErrorMessage.Replace("\n", "<br />"), "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
            }
        }

        /// <summary>
        /// Sends a visitor check-in notice once IsEmailRequired approves the VisitorCheckedIn
        /// template for this visit user. That approval needs the visit user's own account to have
        /// an email address.
        /// </summary>
        public void SendVisitorCheckInEmail(string WebServerBaseUrl, string WebsiteAlias, VisitUser VisitUser, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                // The location list is built from the visit's locations on each call, so
                // IsEmailRequired also recomputes the youngest common ancestor each time.
                if (IsEmailRequired(VisitUser.Visit.Locations.ToList(), EmailTemplateTypes.VisitorCheckedIn, VisitUser, VisitUser.VisitUserType, db))
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        BackgroundWorker worker = new BackgroundWorker();

                        worker.DoWork += (s, e) =>
                        {
                            FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                            // The performer is the session user, read inside the worker.
                            FenraFen.SendVisitorCheckInWithSMSAudit SendVisitorCheckInWithSMSAudit = new FenraFen.SendVisitorCheckInWithSMSAudit(connectionString
                                                                                                                                                    , WebServerBaseUrl
                                                                                                                                                    , WebsiteAlias
                                                                                                                                                    , VisitUser.UserId
                                                                                                                                                    , VisitUser.VisitId
                                                                                                                                                    , 1
                                                                                                                                                    , true
                                                                                                                                                    , SessionVariables.LoggedInUserId);
                            if (QueueFailed && !SendVisitorCheckInWithSMSAudit.EmailSent)
                                QueuedVisitorCheckInEmails.Add(new QueuedVisitorCheckInEmail(VisitUser.VisitId, VisitUser.UserId, SendVisitorCheckInWithSMSAudit.ErrorMessage, SendVisitorCheckInWithSMSAudit.TryResend, FailureTimeoutMinutes, 1, SendVisitorCheckInWithSMSAudit.SMSCode, SendVisitorCheckInWithSMSAudit.SMSSent
                                                                                            , SessionVariables.LoggedInUserId));
                        };

                        worker.RunWorkerAsync();
                    }
                    else if (QueueFailed)
                    {
                        QueuedVisitorCheckInEmails.Add(new QueuedVisitorCheckInEmail(VisitUser.VisitId, VisitUser.UserId, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false
                                                                                    , SessionVariables.LoggedInUserId));
                    }
                }
            }
        }

        /// <summary>
        /// Sends a visitor checkout notice for one visit user. Locations and currentLocation are
        /// optional, so checking out a whole visit can compute them once and reuse them for each
        /// visit user.
        /// </summary>
        public void SendVisitorCheckoutEmail(string WebServerBaseUrl, String WebsiteAlias, VisitUser VisitUser, int FailureTimeoutMinutes, bool QueueFailed = true, List<Location> Locations = null, Location currentLocation = null)
        {
            string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                if (Locations == null)
                {   //This is here to save calculating the ancestors lots of times (for multiple VisitUsers when checking out a Visit)
                    Locations = VisitUser.Visit.Locations.ToList();
                }

                // currentLocation passes through to IsEmailRequired; when it is null, that method
                // computes it from the given Locations.
                if (IsEmailRequired(Locations, EmailTemplateTypes.VisitorCheckedOut, VisitUser, VisitUser.VisitUserType, db, currentLocation))
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        BackgroundWorker worker = new BackgroundWorker();

                        worker.DoWork += (s, e) =>
                        {
                            FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                            FenraFen.SendVisitorCheckoutWithSMSAudit SendVisitorCheckoutWithSMSAudit = new FenraFen.SendVisitorCheckoutWithSMSAudit(connectionString
                                                                                                                                                            , WebServerBaseUrl
                                                                                                                                                            , WebsiteAlias
                                                                                                                                                            , VisitUser.UserId
                                                                                                                                                            , VisitUser.VisitId
                                                                                                                                                            , 1
                                                                                                                                                            , true
                                                                                                                                                            , SessionVariables.LoggedInUserId);
                            if (QueueFailed && !SendVisitorCheckoutWithSMSAudit.EmailSent)
                                QueuedVisitorCheckoutEmails.Add(new QueuedVisitorCheckoutEmail(VisitUser.VisitId, VisitUser.UserId, SendVisitorCheckoutWithSMSAudit.ErrorMessage, SendVisitorCheckoutWithSMSAudit.TryResend, FailureTimeoutMinutes, 1, SendVisitorCheckoutWithSMSAudit.SMSCode, SendVisitorCheckoutWithSMSAudit.SMSSent
                                                                                            , SessionVariables.LoggedInUserId));
                        };

                        worker.RunWorkerAsync();
                    }
                    else if (QueueFailed)
                    {
                        QueuedVisitorCheckoutEmails.Add(new QueuedVisitorCheckoutEmail(VisitUser.VisitId, VisitUser.UserId, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false
                                                                                    , SessionVariables.LoggedInUserId));
                    }
                }
            }
        }

        /// <summary>
        /// Overload for callers that hold only ids and their own connection string. There is no
        /// IsEmailRequired check, and the given ConnectionString is used instead of the session's
        /// cloud-or-active choice. The numbered lines written by WriteToDebugLogFile trace which
        /// path was taken.
        /// </summary>
        public void SendVisitorCheckoutEmail(string WebServerBaseUrl, String WebsiteAlias, string ConnectionString, Guid VisitId, Guid UserId, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            // Local switch for the trace lines below. Every trace call is guarded by it, and with
            // false no file is touched.
            bool writeToDebugLogFile = false;
            // Only the trace writes use docPath; it is computed before the switch is tested.
            string docPath = Directory.Exists(@"E:\SkyVisitor") ? Path.GetFullPath(@"E:\SkyVisitor") : Path.GetFullPath(Environment.SpecialFolder.Personal.ToString());

            if (writeToDebugLogFile) WriteToDebugLogFile(docPath, "SendVisitorCheckoutEmail() - 1 - SessionVariables.OnlyEmailAfterSuccessfulSync = " + SessionVariables.OnlyEmailAfterSuccessfulSync.ToString());

            // Trace steps 2 to 5 belong to the worker path, and steps 6 and 7 to the deferred
            // path.
            if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
            {
                BackgroundWorker worker = new BackgroundWorker();

                worker.DoWork += (s, e) =>
                {
                    if (writeToDebugLogFile) WriteToDebugLogFile(docPath, "SendVisitorCheckoutEmail() - 2 - Calling WebServices.EmailService()");
                    FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                    if (writeToDebugLogFile) WriteToDebugLogFile(docPath, "SendVisitorCheckoutEmail() - 3 - Calling SendVisitorCheckoutWithSMSAudit()");
                    // The first send uses the caller's ConnectionString, while retries from the
                    // queue pass use the session-based choice.
                    FenraFen.SendVisitorCheckoutWithSMSAudit SendVisitorCheckoutWithSMSAudit = new FenraFen.SendVisitorCheckoutWithSMSAudit(ConnectionString
                                                                                                                                                            , WebServerBaseUrl
                                                                                                                                                            , WebsiteAlias
                                                                                                                                                            , UserId
                                                                                                                                                            , VisitId
                                                                                                                                                            , 1
                                                                                                                                                            , true
                                                                                                                                                            , SessionVariables.LoggedInUserId);
                    if (writeToDebugLogFile) WriteToDebugLogFile(docPath, "SendVisitorCheckoutEmail() - 4 - Calling QueuedVisitorCheckoutEmail()");
                    if (QueueFailed && !SendVisitorCheckoutWithSMSAudit.EmailSent)
                        QueuedVisitorCheckoutEmails.Add(new QueuedVisitorCheckoutEmail(VisitId, UserId, SendVisitorCheckoutWithSMSAudit.ErrorMessage, SendVisitorCheckoutWithSMSAudit.TryResend, FailureTimeoutMinutes, 1, SendVisitorCheckoutWithSMSAudit.SMSCode, SendVisitorCheckoutWithSMSAudit.SMSSent
                                                                                    , SessionVariables.LoggedInUserId));
                    if (writeToDebugLogFile) WriteToDebugLogFile(docPath, "SendVisitorCheckoutEmail() - 5 - Call to QueuedVisitorCheckoutEmail() completed");
                };

                worker.RunWorkerAsync();
            }
            else if (QueueFailed)
            {
                if (writeToDebugLogFile) WriteToDebugLogFile(docPath, "SendVisitorCheckoutEmail() - 6 - QueueFailed = true.  Calling QueuedVisitorCheckoutEmail()");
                // Deferred item with attempt 0 and no SMS state; the performer is read from the
                // session at call time.
                QueuedVisitorCheckoutEmails.Add(new QueuedVisitorCheckoutEmail(VisitId, UserId, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false
                                                                                , SessionVariables.LoggedInUserId));
                if (writeToDebugLogFile) WriteToDebugLogFile(docPath, "SendVisitorCheckoutEmail() - 7 - QueueFailed = true.  Calling QueuedVisitorCheckoutEmail()");
            }
        }

        /// <summary>
        /// Sends a checkout notice for a visit user, with the error text converted to HTML line
        /// breaks. Like SendVisitorCheckoutEmail it accepts precomputed Locations and
        /// CurrentLocation. It gates on the HostAndVisitorAreCheckedIn template.
        /// </summary>
        public void SendCheckoutEmail(string WebServerBaseUrl, String WebsiteAlias, VisitUser VisitUser, string ErrorMessage, int FailureTimeoutMinutes, bool QueueFailed = true, List<Location> Locations = null, Location CurrentLocation = null)
        {
            string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                if (Locations == null)
                {   //This is here to save calculating the ancestors lots of times (for multiple VisitUsers when checking out a Visit)
                    Locations = VisitUser.Visit.Locations.ToList();
                }

                // HasRecipient treats HostAndVisitorAreCheckedIn as host-facing, so the send goes
                // ahead only when the main host, or some host, has an email address.
                if (IsEmailRequired(Locations, EmailTemplateTypes.HostAndVisitorAreCheckedIn, VisitUser, VisitUser.VisitUserType, db, CurrentLocation))
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        BackgroundWorker worker = new BackgroundWorker();

                        worker.DoWork += (s, e) =>
                        {
                            FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                            // VisitId is read through VisitUser.Visit here, and the queued item
                            // takes the user id through VisitUser.User. Both navigation properties
                            // must be loaded or loadable when the worker runs.
                            FenraFen.SendCheckoutWithSMSAudit SendCheckoutWithSMSAudit = new FenraFen.SendCheckoutWithSMSAudit(connectionString
                                                                                                                                        , WebServerBaseUrl
                                                                                                                                        , WebsiteAlias
                                                                                                                                        , VisitUser.UserId
                                                                                                                                        , VisitUser.Visit.VisitId
                                                                                                                                        , ErrorMessage.Replace("\n", "<br />")
                                                                                                                                        , 1
                                                                                                                                        , true
                                                                                                                                        , SessionVariables.LoggedInUserId);
                            if (QueueFailed && !SendCheckoutWithSMSAudit.EmailSent)
                                QueuedCheckoutEmails.Add(new QueuedCheckoutEmail(VisitUser.Visit.VisitId, VisitUser.User.UserId, ErrorMessage.Replace("\n", "<br />"), SendCheckoutWithSMSAudit.ErrorMessage, SendCheckoutWithSMSAudit.TryResend, FailureTimeoutMinutes, 1, SendCheckoutWithSMSAudit.SMSCode, SendCheckoutWithSMSAudit.SMSSent
                                                                                , SessionVariables.LoggedInUserId));
                        };

                        worker.RunWorkerAsync();
                    }
                    else if (QueueFailed)
                    {
                        QueuedCheckoutEmails.Add(new QueuedCheckoutEmail(VisitUser.Visit.VisitId, VisitUser.User.UserId, ErrorMessage.Replace("\n", "<br />"), "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false
                                                                        , SessionVariables.LoggedInUserId));
                    }
                }
            }
        }

        /// <summary>
        /// Starts a worker that constructs SendAutoCheckoutWithSMS for one visit event, using the
        /// caller's connection string. Its result is not checked and nothing is queued, so a failed
        /// send is not retried by TrySendQueuedEmails.
        /// </summary>
        public void SendAutoCheckoutEmail(string WebServerBaseUrl, string WebsiteAlias, string ConnectionString, Guid VisitEventId)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, e) =>
            {
                FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                FenraFen.SendAutoCheckoutWithSMS SendAutoCheckoutWithSMS = new FenraFen.SendAutoCheckoutWithSMS(ConnectionString
                                                                                                                    , WebServerBaseUrl
                                                                                                                    , WebsiteAlias
                                                                                                                    , VisitEventId);

            }; worker.RunWorkerAsync();
        }
        
        /// <summary>
        /// Prepares a user's password and, when EmailLoginDetails is set and the user has an email
        /// address, sends the login details. The password step either makes a new random password
        /// when AutoCreatePassword is set, or decrypts a '#'-prefixed stored value to plaintext and
        /// replaces it with its MD5Helper form. The method changes the User object and saves
        /// nothing itself.
        /// </summary>
        public void SendUserLogin(User User, bool QueueFailed = true)
        {
            String password = String.Empty;

            // With EmailLoginDetails set but no email address, nothing is changed at all. With it
            // unset, only the password step in the else branch runs.
            if (User.EmailLoginDetails == true)
            {
                if (User.Emails.Count > 0)
                {
                    // A generated password resets LastPasswordChange and clears
                    // AutoCreatePassword, so a second call does not generate another one.
                    if(User.AutoCreatePassword == true)
                    {
                        password = User.CreateRandomPassword();

                        User.LastPasswordChange = DateTime.Now;
                        User.AutoCreatePassword = false;
                    }
                    else
                    {
                        //Decrypt then re-encrypt again
                        if (User.Password != null && User.Password.StartsWith("#"))
                        {
                            // A stored password beginning with '#' is treated as a hex string of
                            // ciphertext after that character. SimpleAES decrypts it to the
                            // plaintext that the email carries.
                            FenraFen.SimpleAES encryption = new FenraFen.SimpleAES();
                            password = encryption.DecryptHexString(User.Password.Substring(1));
                            // The decrypted value is at once replaced by MD5Helper's output. After
                            // this call the '#' form is gone, and a repeat call finds no prefix
                            // and leaves password as initialised.
                            User.Password = FenraFen.Cryptography.MD5Helper.GetEncryptedString(password);
                        }
                    }

                    // Cleared before the send, so the details are emailed once per setting of the
                    // flag, even if the send itself fails and is queued.
                    User.EmailLoginDetails = false;

                    // With domain details the send goes through SendUserLoginEmail with
                    // SettingsManager.EmailTimeOutLong and QueueFailed fixed to true, whatever
                    // this method was given. Without them the notice is queued as "No Internet",
                    // with attempt 0, but only when QueueFailed is set.
                    if (SessionVariables.ActiveDomainDetails != null)
                        SendUserLoginEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, User.UserId, password, SettingsManager.EmailTimeOutLong, true);
                    else
                    {
                        if (QueueFailed)
                            QueuedUserLoginEmails.Add(new QueuedLoginEmail(User.UserId, password, "No Internet", true, SettingsManager.EmailTimeOutLong, 0, -1, false));
                    }
                }
            }
            else
            {
                // Password step without sending, reached when EmailLoginDetails is not true.
                if (User.AutoCreatePassword == true)
                {
                    password = User.CreateRandomPassword();

                    User.LastPasswordChange = DateTime.Now;
                    User.AutoCreatePassword = false;
                }
                else
                {
                    //Decrypt then re-encrypt again
                    if (User.Password != null && User.Password.StartsWith("#"))
                    {
                        FenraFen.SimpleAES encryption = new FenraFen.SimpleAES();
                        password = encryption.DecryptHexString(User.Password.Substring(1));
                        User.Password = FenraFen.Cryptography.MD5Helper.GetEncryptedString(password);
                    }
                }
            }
        }

        /// <summary>
        /// Sends a user's login details, including the given plaintext password, or queues them.
        /// When queued, the password is held in the item until it is sent or times out.
        /// </summary>
        public void SendUserLoginEmail(string WebServerBaseUrl, String WebsiteAlias, Guid UserId, string Password, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
            {
                BackgroundWorker worker = new BackgroundWorker();

                worker.DoWork += (s, e) =>
                {
                    FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                    string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;
                    FenraFen.SendUserLoginWithSMS SendUserLoginWithSMS = new FenraFen.SendUserLoginWithSMS(connectionString
                                                                                                                , WebServerBaseUrl
                                                                                                                , WebsiteAlias
                                                                                                                , UserId
                                                                                                                , Password
                                                                                                                , 1
                                                                                                                , true);
                    if (QueueFailed && !SendUserLoginWithSMS.EmailSent)
                        QueuedUserLoginEmails.Add(new QueuedLoginEmail(UserId, Password, SendUserLoginWithSMS.ErrorMessage, SendUserLoginWithSMS.TryResend, FailureTimeoutMinutes, 1, SendUserLoginWithSMS.SMSCode, SendUserLoginWithSMS.SMSSent));
                };

                worker.RunWorkerAsync();
            }
            else if (QueueFailed)
                QueuedUserLoginEmails.Add(new QueuedLoginEmail(UserId, Password, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
        }

        /// <summary>
        /// Sends a cancellation notice to a visitor when IsEmailRequired approves
        /// CanceledVisitEmailToVisitor, which needs the visitor's own email address.
        /// </summary>
        public void SendCanceledVisitEmailToVisitor(string WebServerBaseUrl, String WebsiteAlias, VisitUser VisitUser, int FailureTimeoutMinutes, bool QueueFailed = true)
        {            
            string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                if (IsEmailRequired(VisitUser.Visit.Locations.ToList(), EmailTemplateTypes.CanceledVisitEmailToVisitor, VisitUser, VisitUser.VisitUserType, db))
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        BackgroundWorker worker = new BackgroundWorker();

                        worker.DoWork += (s, e) =>
                        {
                            FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                            // Guid.Empty goes in the cancelled-user slot, whereas
                            // SendCanceledVisitorEmailToHost passes the cancelled visitor's user
                            // id there.
                            FenraFen.SendVisitCancelationMessageSMS SendVisitCancelationMessageSMS = new FenraFen.SendVisitCancelationMessageSMS(connectionString
                                                                                                                                                        , WebServerBaseUrl
                                                                                                                                                        , WebsiteAlias
                                                                                                                                                        , VisitUser.UserId
                                                                                                                                                        , VisitUser.VisitId
                                                                                                                                                        , 1
                                                                                                                                                        , true
                                                                                                                                                        , Guid.Empty
                                                                                                                                                        , SessionVariables.LoggedInUserId);
                            if (QueueFailed && !SendVisitCancelationMessageSMS.EmailSent)
                                QueuedCanceledVisitEmailToVisitors.Add(new QueuedCanceledVisitEmailToVisitor(VisitUser.VisitId, VisitUser.UserId, SendVisitCancelationMessageSMS.ErrorMessage, SendVisitCancelationMessageSMS.TryResend, FailureTimeoutMinutes, 1, SendVisitCancelationMessageSMS.SMSCode, SendVisitCancelationMessageSMS.SMSSent
                                                                                                    , SessionVariables.LoggedInUserId));
                        };

                        worker.RunWorkerAsync();
                    }
                    else if (QueueFailed)
                    {
                        QueuedCanceledVisitEmailToVisitors.Add(new QueuedCanceledVisitEmailToVisitor(VisitUser.VisitId, VisitUser.UserId, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false
                                                                                                    , SessionVariables.LoggedInUserId));
                    }
                }
            }
        }

        /// <summary>
        /// Tells a host that a visitor was cancelled. A null VisitUser returns at once.
        /// canceledUser needs a loaded User, because its id is read for both the send and the
        /// queued item.
        /// </summary>
        public void SendCanceledVisitorEmailToHost(string WebServerBaseUrl, String WebsiteAlias, VisitUser VisitUser, string ErrorMessage, int FailureTimeoutMinutes, VisitUser canceledUser, bool QueueFailed = true)
        {
            if (VisitUser != null)
            {
                string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

                using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
                {
                    // The null-conditional operator gives a null location list if Visit is null;
                    // VisitUser itself is already known to be non-null here.
                    if (IsEmailRequired(VisitUser.Visit?.Locations.ToList(), EmailTemplateTypes.CanceledVisitorEmailToHost, VisitUser, VisitUser?.VisitUserType, db))
                    {
                        if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                        {
                            BackgroundWorker worker = new BackgroundWorker();

                            worker.DoWork += (s, e) =>
                            {
                                FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                                // The cancelled visitor's user id is read inside the worker,
                                // through canceledUser.User.
                                FenraFen.SendVisitCancelationMessageSMS SendVisitCancelationMessageSMS = new FenraFen.SendVisitCancelationMessageSMS(connectionString
                                                                                                                                                            , WebServerBaseUrl
                                                                                                                                                            , WebsiteAlias
                                                                                                                                                            , VisitUser.UserId
                                                                                                                                                            , VisitUser.VisitId
                                                                                                                                                            , 1
                                                                                                                                                            , true
                                                                                                                                                            , canceledUser.User.UserId
                                                                                                                                                            , SessionVariables.LoggedInUserId);
                                // The queued item stores VisitUser.Visit.VisitId and
                                // VisitUser.User.UserId through navigation properties, plus the
                                // cancelled user id that the retry pass reads from canceledUserId.
                                if (QueueFailed && !SendVisitCancelationMessageSMS.EmailSent)
                                    QueuedCanceledVisitorEmailToHosts.Add(new QueuedCanceledVisitorEmailToHost(VisitUser.Visit.VisitId, VisitUser.User.UserId, ErrorMessage.Replace("\n", "<br />"), SendVisitCancelationMessageSMS.ErrorMessage, SendVisitCancelationMessageSMS.TryResend, FailureTimeoutMinutes, 1, SendVisitCancelationMessageSMS.SMSCode, SendVisitCancelationMessageSMS.SMSSent, canceledUser.User.UserId
                                                                                                            , SessionVariables.LoggedInUserId));
                            };

                            worker.RunWorkerAsync();
                        }
                        else if (QueueFailed)
                        {
                            QueuedCanceledVisitorEmailToHosts.Add(new QueuedCanceledVisitorEmailToHost(VisitUser.Visit.VisitId, VisitUser.User.UserId, ErrorMessage.Replace("\n", "<br />"), "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false, canceledUser.User.UserId
                                                                                                            , SessionVariables.LoggedInUserId));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a cancellation notice to a visit company with no IsEmailRequired check, or queues
        /// it. The error text is converted and stored on any queued item.
        /// </summary>
        public void SendCanceledVisitEmailToCompany(string WebServerBaseUrl, String WebsiteAlias, VisitCompany VisitCompany, string ErrorMessage, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                {
                    BackgroundWorker worker = new BackgroundWorker();

                    worker.DoWork += (s, e) =>
                    {
                        FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                        // Passes the company id, the visit id and the session user as performer.
                        FenraFen.SendVisitCompanyCancelationMessageSMS SendVisitCancelationMessageSMS = new FenraFen.SendVisitCompanyCancelationMessageSMS(connectionString
                                                                                                                                                                    , WebServerBaseUrl
                                                                                                                                                                    , WebsiteAlias
                                                                                                                                                                    , VisitCompany.CompanyId
                                                                                                                                                                    , VisitCompany.VisitId
                                                                                                                                                                    , 1
                                                                                                                                                                    , true
                                                                                                                                                                    , SessionVariables.LoggedInUserId);
                        if (QueueFailed && !SendVisitCancelationMessageSMS.EmailSent)
                            QueuedCanceledVisitEmailToCompany.Add(new QueuedCanceledVisitEmailToCompany(VisitCompany.VisitId, VisitCompany.CompanyId, ErrorMessage.Replace("\n", "<br />"), SendVisitCancelationMessageSMS.ErrorMessage, SendVisitCancelationMessageSMS.TryResend, FailureTimeoutMinutes, 1, SendVisitCancelationMessageSMS.SMSCode, SendVisitCancelationMessageSMS.SMSSent
                                                                                                            , SessionVariables.LoggedInUserId));
                    };

                    worker.RunWorkerAsync();
                }
                else if (QueueFailed)
                {
                    QueuedCanceledVisitEmailToCompany.Add(new QueuedCanceledVisitEmailToCompany(VisitCompany.VisitId, VisitCompany.CompanyId, ErrorMessage.Replace("\n", "<br />"), "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false
                                                                                            , SessionVariables.LoggedInUserId));
                }
            }
        }

        /// <summary>
        /// Tells a host that a visit company cancelled, gated by IsEmailRequired on
        /// CanceledVisitCompanyEmailToHost for the host's visit user. Guid.Empty fills the
        /// cancelled-user slot both in the send and in the queued item.
        /// </summary>
        public void SendCanceledVisitCompanyEmailToHost(string WebServerBaseUrl, String WebsiteAlias, VisitUser Host, string ErrorMessage, int FailureTimeoutMinutes, VisitCompany canceledCompany, bool QueueFailed = true)
        {
            string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

            using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
            {
                // HasRecipient treats this template as host-facing. Approval therefore depends on
                // the visit's main host or hosts having email, reached through Host.Visit, not on
                // Host's own account.
                if (IsEmailRequired(Host.Visit.Locations.ToList(), EmailTemplateTypes.CanceledVisitCompanyEmailToHost, Host, Host.VisitUserType, db))
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        BackgroundWorker worker = new BackgroundWorker();

                        worker.DoWork += (s, e) =>
                        {
                            FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                            FenraFen.SendVisitCancelationMessageSMS SendVisitCancelationMessageSMS = new FenraFen.SendVisitCancelationMessageSMS(connectionString
                                                                                                                                                                        , WebServerBaseUrl
                                                                                                                                                                        , WebsiteAlias
                                                                                                                                                                        , Host.UserId
                                                                                                                                                                        , Host.VisitId
                                                                                                                                                                        , 1
                                                                                                                                                                        , true
                                                                                                                                                                        , Guid.Empty
                                                                                                                                                                        , SessionVariables.LoggedInUserId);
                            // Queued with attempt 1, the sender's results and Guid.Empty, matching
                            // the retry pass, which also sends Guid.Empty.
                            if (QueueFailed && !SendVisitCancelationMessageSMS.EmailSent)
                                QueuedCanceledVisitCompanyEmailToHosts.Add(new QueuedCanceledVisitCompanyEmailToHost(Host.Visit.VisitId, Host.User.UserId, ErrorMessage.Replace("\n", "<br />"), SendVisitCancelationMessageSMS.ErrorMessage, SendVisitCancelationMessageSMS.TryResend, FailureTimeoutMinutes, 1, SendVisitCancelationMessageSMS.SMSCode, SendVisitCancelationMessageSMS.SMSSent, Guid.Empty
                                                                                                                , SessionVariables.LoggedInUserId));
                        };

                        worker.RunWorkerAsync();
                    }
                    else if (QueueFailed)
                    {
                        QueuedCanceledVisitCompanyEmailToHosts.Add(new QueuedCanceledVisitCompanyEmailToHost(Host.Visit.VisitId, Host.User.UserId, ErrorMessage.Replace("\n", "<br />"), "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false, Guid.Empty
                                                                                                        , SessionVariables.LoggedInUserId));
                    }
                }
            }
        }

        /// <summary>
        /// Company counterpart of SendUserLogin. It runs the same password step on Company, and
        /// sends through SendCompanyLoginEmail when EmailLoginDetails is set and the company has
        /// CompanyEmails.
        /// </summary>
        public void SendCompanyLogin(Company Company, bool QueueFailed = true)
        {
            String password = String.Empty;

            // With EmailLoginDetails set but no CompanyEmails, nothing changes. With it unset,
            // only the password step in the else branch runs.
            if (Company.EmailLoginDetails == true)
            {
                if (Company.CompanyEmails.Count > 0)
                {
                    if (Company.AutoCreatePassword == true)
                    {
                        password = Company.CreateRandomPassword();

                        Company.LastPasswordChange = DateTime.Now;
                        Company.AutoCreatePassword = false;
                    }
                    else
                    {
                        //Decrypt then re-encrypt again
                        if (Company.Password != null && Company.Password.StartsWith("#"))
                        {
                            FenraFen.SimpleAES encryption = new FenraFen.SimpleAES();
                            password = encryption.DecryptHexString(Company.Password.Substring(1));
                            Company.Password = FenraFen.Cryptography.MD5Helper.GetEncryptedString(password);
                        }
                    }

                    // Cleared before sending, as in SendUserLogin, so a failed send that ends up
                    // queued does not cause a second email on a later call.
                    Company.EmailLoginDetails = false;

                    // Passes QueueFailed true to SendCompanyLoginEmail whatever this method was
                    // given. The "No Internet" fallback below follows this method's own
                    // QueueFailed.
                    if (SessionVariables.ActiveDomainDetails != null)
                        SendCompanyLoginEmail(SessionVariables.ActiveDomainDetails.Url, SessionVariables.ActiveDomainDetails.WebsiteAlias, Company.CompanyId, password, SettingsManager.EmailTimeOutLong, true);
                    else
                    {
                        if (QueueFailed)
                            QueuedCompanyLoginEmails.Add(new QueuedLoginEmail(Company.CompanyId, password, "No Internet", true, SettingsManager.EmailTimeOutLong, 0, -1, false));
                    }
                }
            }
            else
            {
                if (Company.AutoCreatePassword == true)
                {
                    password = Company.CreateRandomPassword();

                    Company.LastPasswordChange = DateTime.Now;
                    Company.AutoCreatePassword = false;
                }
                else
                {
                    //Decrypt then re-encrypt again
                    if (Company.Password != null && Company.Password.StartsWith("#"))
                    {
                        FenraFen.SimpleAES encryption = new FenraFen.SimpleAES();
                        password = encryption.DecryptHexString(Company.Password.Substring(1));
                        Company.Password = FenraFen.Cryptography.MD5Helper.GetEncryptedString(password);
                    }
                }
            }
        }

        /// <summary>
        /// Sends company login details or queues them. Despite its name, UserId carries the company
        /// id from SendCompanyLogin and is stored as the QueuedLoginEmail Id.
        /// </summary>
        public void SendCompanyLoginEmail(string WebServerBaseUrl, String WebsiteAlias, Guid UserId, string Password, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
            {
                BackgroundWorker worker = new BackgroundWorker();

                worker.DoWork += (s, e) =>
                {
                    FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                    string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;
                    FenraFen.SendCompanyLoginWithSMS SendCompanyLoginWithSMS = new FenraFen.SendCompanyLoginWithSMS(connectionString
                                                                                                                        , WebServerBaseUrl
                                                                                                                        , WebsiteAlias
                                                                                                                        , UserId
                                                                                                                        , Password
                                                                                                                        , 1
                                                                                                                        , true);
                    if (QueueFailed && !SendCompanyLoginWithSMS.EmailSent)
                        QueuedCompanyLoginEmails.Add(new QueuedLoginEmail(UserId, Password, SendCompanyLoginWithSMS.ErrorMessage, SendCompanyLoginWithSMS.TryResend, FailureTimeoutMinutes, 1, SendCompanyLoginWithSMS.SMSCode, SendCompanyLoginWithSMS.SMSSent));
                };

                worker.RunWorkerAsync();
            }
            else if (QueueFailed)
                QueuedCompanyLoginEmails.Add(new QueuedLoginEmail(UserId, Password, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
        }

        /// <summary>
        /// Sends a job notice to one receiver or queues it. The item is keyed by receiver id and
        /// job id only.
        /// </summary>
        public void SendJobEmail(string WebServerBaseUrl, String WebsiteAlias, Guid ReceiverId, Guid VisitId, Guid JobId, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
            {
                BackgroundWorker worker = new BackgroundWorker();

                worker.DoWork += (s, e) =>
                {
                    FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                    string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;
                    FenraFen.SendJobWithSMS SendJobWithSMS = new FenraFen.SendJobWithSMS(connectionString
                                                                                                , WebServerBaseUrl
                                                                                                , WebsiteAlias
                                                                                                , ReceiverId
                                                                                                , JobId
                                                                                                , 1
                                                                                                , true);
                    if (QueueFailed && !SendJobWithSMS.EmailSent)
                        QueuedJobEmails.Add(new QueuedJobEmail(ReceiverId, JobId, SendJobWithSMS.ErrorMessage, SendJobWithSMS.TryResend, FailureTimeoutMinutes, 1, SendJobWithSMS.SMSCode, SendJobWithSMS.SMSSent));
                };

                worker.RunWorkerAsync();
            }
            else if (QueueFailed)
                QueuedJobEmails.Add(new QueuedJobEmail(ReceiverId, JobId, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
        }

        /// <summary>
        /// Works out who should hear about a visit permit event, then sends to each of them on one
        /// worker. Recipients are the enabled users on the permit's notification list whose flag
        /// matches the event, or the permit's lead user for the two authorised-notification types.
        /// Any other template type leaves the list empty, and the worker sends nothing.
        /// </summary>
        public void SendPermitEmail(string WebServerBaseUrl, String WebsiteAlias, VisitPermit VisitPermit, EmailTemplateTypes EmailTemplateType, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            BackgroundWorker worker = new BackgroundWorker();
            // Starts empty, so unmatched template types produce no sends.
            List<Guid?> receiverIds = new List<Guid?>();

            // Filtering on pn.User.IsEnabled reads each notification's User, so it must be loaded
            // or loadable. The query stays deferred until ToList in the switch.
            IEnumerable<PermitNotification> permitNotifications = VisitPermit.PermitVersion
                                                                            .Permit
                                                                            .PermitNotifications.Where(pn => pn.User
                                                                                                               .IsEnabled);

            // Example: for VisitPermitRequiresAuth with three notifications to enabled users whose
            // OnRequiresAuthorisation is true, true and false, the list gets the first two user
            // ids.
            switch (EmailTemplateType)
            {
                case EmailTemplateTypes.VisitPermitCreated:

                    receiverIds = permitNotifications.Where(pn => pn.OnCreation == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                case EmailTemplateTypes.VisitPermitRequiresAuth:

                    receiverIds = permitNotifications.Where(pn => pn.OnRequiresAuthorisation == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                case EmailTemplateTypes.VisitPermitAuthorised:

                    receiverIds = permitNotifications.Where(pn => pn.OnAuthorisation == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                case EmailTemplateTypes.VisitPermitExpired:

                    receiverIds = permitNotifications.Where(pn => pn.OnExpiry == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                // Both authorised-notification types go to the lead user only, and only when
                // LeadUser is non-null.
                case EmailTemplateTypes.VisitPermitAuthorised_PermitHolderBeingNotified:
                case EmailTemplateTypes.VisitPermitAuthorised_OtherUsersBeingNotified:
                    //Notify permit holder user of company users
                    if (VisitPermit.LeadUser != null)
                        receiverIds = new List<Guid?>() { VisitPermit.LeadUserId };
                    break;
            }

            // The recipient list is fixed before the worker starts; the worker sends one message
            // per id, in list order.
            worker.DoWork += (s, e) =>
            {
                FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

                // foreach converts each Guid? entry to Guid, so every id in the list needs a
                // value.
                foreach (Guid receiverId in receiverIds)
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        // The literal 3 is passed as the permit kind, and the queue item records
                        // PermitTypes.UserCompanyVisitOnsite. The retry pass sends that enum cast
                        // to int.
                        FenraFen.SendPermitWithSMSAudit SendPermitWithSMS = new FenraFen.SendPermitWithSMSAudit(connectionString
                                                                                                                        , WebServerBaseUrl
                                                                                                                        , WebsiteAlias
                                                                                                                        , receiverId
                                                                                                                        , VisitPermit.VisitPermitId
                                                                                                                        , 3
                                                                                                                        , (int)EmailTemplateType
                                                                                                                        , 1
                                                                                                                        , true
                                                                                                                        , SessionVariables.LoggedInUserId);
                        if (!SendPermitWithSMS.EmailSent)
                        {
                            if (QueueFailed)
                                QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, VisitPermit.VisitPermitId, PermitTypes.UserCompanyVisitOnsite, EmailTemplateType, SendPermitWithSMS.ErrorMessage, SendPermitWithSMS.TryResend, FailureTimeoutMinutes, 1, SendPermitWithSMS.SMSCode, SendPermitWithSMS.SMSSent));
                        }
                    }
                    else if (QueueFailed)
                        QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, VisitPermit.VisitPermitId, PermitTypes.UserCompanyVisitOnsite, EmailTemplateType, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
                }

            }; worker.RunWorkerAsync();
        }

        /// <summary>
        /// Queues visit permit notices without sending. The recipient rules match the
        /// SendPermitEmail overload for VisitPermit, but they use the PermitVersion argument rather
        /// than the permit's own. Every entry starts at attempt 0 with reason "Queued". Nothing
        /// happens when PermitVersion is null or QueueFailed is false.
        /// </summary>
        public void QueuePermitEmail(VisitPermit VisitPermit, PermitVersion PermitVersion, EmailTemplateTypes EmailTemplateType, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            if (PermitVersion != null)
            {
                IEnumerable<PermitNotification> permitNotifications = PermitVersion.Permit
                                                                            .PermitNotifications.Where(pn => pn.User
                                                                                                               .IsEnabled);

                List<Guid?> receiverIds = new List<Guid?>();

                switch (EmailTemplateType)
                {
                    case EmailTemplateTypes.VisitPermitCreated:

                        receiverIds = permitNotifications.Where(pn => pn.OnCreation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.VisitPermitRequiresAuth:

                        receiverIds = permitNotifications.Where(pn => pn.OnRequiresAuthorisation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.VisitPermitAuthorised:

                        receiverIds = permitNotifications.Where(pn => pn.OnAuthorisation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.VisitPermitExpired:

                        receiverIds = permitNotifications.Where(pn => pn.OnExpiry == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.VisitPermitAuthorised_PermitHolderBeingNotified:
                    case EmailTemplateTypes.VisitPermitAuthorised_OtherUsersBeingNotified:
                        //Notify permit holder user of company users
                        if (VisitPermit.LeadUser != null)
                            receiverIds = new List<Guid?>() { VisitPermit.LeadUserId };
                        break;
                }

                // Each queued item gets TryResend true and SMSCode -1, so the first pass after
                // this sends attempt 1.
                foreach (Guid receiverId in receiverIds)
                {
                    if (QueueFailed)
                        QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, VisitPermit.VisitPermitId, PermitTypes.UserCompanyVisitOnsite, EmailTemplateType, "Queued", true, FailureTimeoutMinutes, 0, -1, false));
                }
            }
        }

        /// <summary>
        /// User permit variant. Here the notification list is not filtered by IsEnabled, and the
        /// lead-user cases always use UserPermit.UserId. The list is built only when PermitVersion
        /// is non-null and stays empty otherwise.
        /// </summary>
        public void SendPermitEmail(string WebServerBaseUrl, String WebsiteAlias, UserPermit UserPermit, EmailTemplateTypes EmailTemplateType, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            BackgroundWorker worker = new BackgroundWorker();
            List<Guid?> receiverIds = new List<Guid?>();

            if (UserPermit.PermitVersion != null)
            {
                // Select(pn => pn) keeps every notification as it is.
                IEnumerable<PermitNotification> permitNotifications = UserPermit.PermitVersion
                                                                            .Permit
                                                                            .PermitNotifications.Select(pn => pn);

                switch (EmailTemplateType)
                {
                    case EmailTemplateTypes.UserPermitCreated:

                        receiverIds = permitNotifications.Where(pn => pn.OnCreation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.UserPermitRequiresAuth:

                        receiverIds = permitNotifications.Where(pn => pn.OnRequiresAuthorisation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.UserPermitAuthorised:

                        receiverIds = permitNotifications.Where(pn => pn.OnAuthorisation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.UserPermitExpired:

                        receiverIds = permitNotifications.Where(pn => pn.OnExpiry == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.UserPermitAuthorised_PermitHolderBeingNotified:
                    case EmailTemplateTypes.UserPermitAuthorised_OtherUsersBeingNotified:
                        //Notify permit holder user of company users
                        receiverIds = new List<Guid?>() { new Guid?(UserPermit.UserId) };
                        break;
                }
            }

            worker.DoWork += (s, e) =>
            {
                FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

                foreach (Guid receiverId in receiverIds)
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        // The literal 1 is passed as the permit kind, and PermitTypes.UserOnly is
                        // stored for retries.
                        FenraFen.SendPermitWithSMSAudit SendPermitWithSMS = new FenraFen.SendPermitWithSMSAudit(connectionString
                                                                                                                        , WebServerBaseUrl
                                                                                                                        , WebsiteAlias
                                                                                                                        , receiverId
                                                                                                                        , UserPermit.UserPermitId
                                                                                                                        , 1
                                                                                                                        , (int)EmailTemplateType
                                                                                                                        , 1
                                                                                                                        , true
                                                                                                                        , SessionVariables.LoggedInUserId);
                        if (QueueFailed && !SendPermitWithSMS.EmailSent)
                        {
                            if (QueueFailed)
                                QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, UserPermit.UserPermitId, PermitTypes.UserOnly, EmailTemplateType, SendPermitWithSMS.ErrorMessage, SendPermitWithSMS.TryResend, FailureTimeoutMinutes, 1, SendPermitWithSMS.SMSCode, SendPermitWithSMS.SMSSent));
                        }
                    }
                    else if (QueueFailed)
                        QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, UserPermit.UserPermitId, PermitTypes.UserOnly, EmailTemplateType, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
                }

            }; worker.RunWorkerAsync();
        }

        /// <summary>
        /// Queue-only counterpart for user permits. Here the notification list is filtered by
        /// IsEnabled, unlike the SendPermitEmail overload for UserPermit.
        /// </summary>
        public void QueuePermitEmail(UserPermit UserPermit, PermitVersion PermitVersion, EmailTemplateTypes EmailTemplateType, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            if (PermitVersion != null)
            {
                List<Guid?> receiverIds = new List<Guid?>();
                IEnumerable<PermitNotification> permitNotifications = PermitVersion.Permit
                                                                            .PermitNotifications.Where(pn => pn.User
                                                                                                               .IsEnabled);
                switch (EmailTemplateType)
                {
                    case EmailTemplateTypes.UserPermitCreated:

                        receiverIds = permitNotifications.Where(pn => pn.OnCreation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.UserPermitRequiresAuth:

                        receiverIds = permitNotifications.Where(pn => pn.OnRequiresAuthorisation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.UserPermitAuthorised:

                        receiverIds = permitNotifications.Where(pn => pn.OnAuthorisation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.UserPermitExpired:

                        receiverIds = permitNotifications.Where(pn => pn.OnExpiry == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.UserPermitAuthorised_PermitHolderBeingNotified:
                    case EmailTemplateTypes.UserPermitAuthorised_OtherUsersBeingNotified:
                        //Notify permit holder user of company users
                        receiverIds = new List<Guid?>() { new Guid?(UserPermit.UserId) };
                        break;
                }

                foreach (Guid receiverId in receiverIds)
                {
                    if (QueueFailed)
                        QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, UserPermit.UserPermitId, PermitTypes.UserOnly, EmailTemplateType, "Queued", true, FailureTimeoutMinutes, 0, -1, false));
                }
            }
        }

        /// <summary>
        /// Company permit variant with the same shape as the visit permit one. The lead-user cases
        /// require LeadUserId to have a value.
        /// </summary>
        public void SendPermitEmail(string WebServerBaseUrl, String WebsiteAlias, CompanyPermit CompanyPermit, EmailTemplateTypes EmailTemplateType, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            BackgroundWorker worker = new BackgroundWorker();
            List<Guid?> receiverIds = new List<Guid?>();

            IEnumerable<PermitNotification> permitNotifications = CompanyPermit.PermitVersion
                                                                            .Permit
                                                                            .PermitNotifications.Where(pn => pn.User
                                                                                                               .IsEnabled);
            switch (EmailTemplateType)
            {
                case EmailTemplateTypes.CompanyPermitCreated:

                    receiverIds = permitNotifications.Where(pn => pn.OnCreation == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                case EmailTemplateTypes.CompanyPermitRequiresAuth:

                    receiverIds = permitNotifications.Where(pn => pn.OnRequiresAuthorisation == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                case EmailTemplateTypes.CompanyPermitAuthorised:

                    receiverIds = permitNotifications.Where(pn => pn.OnAuthorisation == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                case EmailTemplateTypes.CompanyPermitExpired:

                    receiverIds = permitNotifications.Where(pn => pn.OnExpiry == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                case EmailTemplateTypes.CompanyPermitAuthorised_PermitHolderBeingNotified:
                case EmailTemplateTypes.CompanyPermitAuthorised_OtherUsersBeingNotified:
                    //Notify permit holder user of company users
                    if (CompanyPermit.LeadUserId.HasValue)
                        receiverIds = new List<Guid?>() { CompanyPermit.LeadUserId };
                    break;
            }
            
            worker.DoWork += (s, e) =>
            {
                FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

                foreach (Guid receiverId in receiverIds)
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        // The literal 2 is passed as the permit kind, and PermitTypes.UserCompany
                        // is stored for retries.
                        FenraFen.SendPermitWithSMSAudit SendPermitWithSMS = new FenraFen.SendPermitWithSMSAudit(connectionString
                                                                                                                        , WebServerBaseUrl
                                                                                                                        , WebsiteAlias
                                                                                                                        , receiverId
                                                                                                                        , CompanyPermit.CompanyPermitId
                                                                                                                        , 2
                                                                                                                        , (int)EmailTemplateType
                                                                                                                        , 1
                                                                                                                        , true
                                                                                                                        , SessionVariables.LoggedInUserId);
                        if (QueueFailed && !SendPermitWithSMS.EmailSent)
                        {
                            if (QueueFailed)
                                QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, CompanyPermit.CompanyPermitId, PermitTypes.UserCompany, EmailTemplateType, SendPermitWithSMS.ErrorMessage, SendPermitWithSMS.TryResend, FailureTimeoutMinutes, 1, SendPermitWithSMS.SMSCode, SendPermitWithSMS.SMSSent));
                        }
                    }
                    else if (QueueFailed)
                        QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, CompanyPermit.CompanyPermitId, PermitTypes.UserCompany, EmailTemplateType, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
                }

            }; worker.RunWorkerAsync();
        }

        /// <summary>
        /// Queue-only counterpart for company permits, with attempt 0 and reason "Queued".
        /// </summary>
        public void QueuePermitEmail(CompanyPermit CompanyPermit, PermitVersion PermitVersion, EmailTemplateTypes EmailTemplateType, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            if (PermitVersion != null)
            {
                List<Guid?> receiverIds = new List<Guid?>();
                IEnumerable<PermitNotification> permitNotifications = PermitVersion.Permit
                                                                            .PermitNotifications.Where(pn => pn.User
                                                                                                               .IsEnabled);

                switch (EmailTemplateType)
                {
                    case EmailTemplateTypes.CompanyPermitCreated:

                        receiverIds = permitNotifications.Where(pn => pn.OnCreation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.CompanyPermitRequiresAuth:

                        receiverIds = permitNotifications.Where(pn => pn.OnRequiresAuthorisation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.CompanyPermitAuthorised:

                        receiverIds = permitNotifications.Where(pn => pn.OnAuthorisation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.CompanyPermitExpired:

                        receiverIds = permitNotifications.Where(pn => pn.OnExpiry == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.CompanyPermitAuthorised_PermitHolderBeingNotified:
                    case EmailTemplateTypes.CompanyPermitAuthorised_OtherUsersBeingNotified:
                        //Notify permit holder user of company users
                        if (CompanyPermit.LeadUserId.HasValue)
                            receiverIds = new List<Guid?>() { CompanyPermit.LeadUserId };
                        break;
                }

                foreach (Guid receiverId in receiverIds)
                {
                    if (QueueFailed)
                        QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, CompanyPermit.CompanyPermitId, PermitTypes.UserCompany, EmailTemplateType, "Queued", true, FailureTimeoutMinutes, 0, -1, false));
                }
            }
        }

        /// <summary>
        /// Visit company user permit variant. Only the created, requires-auth, authorised and
        /// expired types have recipients, since there are no lead-user cases.
        /// </summary>
        public void SendPermitEmail(string WebServerBaseUrl, String WebsiteAlias, VisitCompanyUserPermit VisitCompanyUserPermit, EmailTemplateTypes EmailTemplateType, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            BackgroundWorker worker = new BackgroundWorker();
            List<Guid?> receiverIds = new List<Guid?>();

            IEnumerable<PermitNotification> permitNotifications = VisitCompanyUserPermit.PermitVersion
                                                                            .Permit
                                                                            .PermitNotifications.Where(pn => pn.User
                                                                                                               .IsEnabled);
            switch (EmailTemplateType)
            {
                case EmailTemplateTypes.VisitCompanyUserPermitCreated:

                    receiverIds = permitNotifications.Where(pn => pn.OnCreation == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                case EmailTemplateTypes.VisitCompanyUserPermitRequiresAuth:

                    receiverIds = permitNotifications.Where(pn => pn.OnRequiresAuthorisation == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                case EmailTemplateTypes.VisitCompanyUserPermitAuthorised:

                    receiverIds = permitNotifications.Where(pn => pn.OnAuthorisation == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
                case EmailTemplateTypes.VisitCompanyUserPermitExpired:

                    receiverIds = permitNotifications.Where(pn => pn.OnExpiry == true)
                                                     .Select(pn => pn.UserId).ToList();
                    break;
            }

            worker.DoWork += (s, e) =>
            {
                FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                string connectionString = SessionVariables.CloudConnectionString == String.Empty ? SessionVariables.ActiveConnectionString : SessionVariables.CloudConnectionString;

                foreach (Guid receiverId in receiverIds)
                {
                    if (!SessionVariables.OnlyEmailAfterSuccessfulSync)
                    {
                        // The literal 999 is passed as the permit kind, and
                        // PermitTypes.UserCompanyVisitOffsite is stored for retries.
                        FenraFen.SendPermitWithSMSAudit SendPermitWithSMS = new FenraFen.SendPermitWithSMSAudit(connectionString
                                                                                                                        , WebServerBaseUrl
                                                                                                                        , WebsiteAlias
                                                                                                                        , receiverId
                                                                                                                        , VisitCompanyUserPermit.VisitCompanyUserPermitId
                                                                                                                        , 999
                                                                                                                        , (int)EmailTemplateType
                                                                                                                        , 1
                                                                                                                        , true
                                                                                                                        , SessionVariables.LoggedInUserId);
                        if (QueueFailed && !SendPermitWithSMS.EmailSent)
                        {
                            if (QueueFailed)
                                QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, VisitCompanyUserPermit.VisitCompanyUserPermitId, PermitTypes.UserCompanyVisitOffsite, EmailTemplateType, SendPermitWithSMS.ErrorMessage, SendPermitWithSMS.TryResend, FailureTimeoutMinutes, 1, SendPermitWithSMS.SMSCode, SendPermitWithSMS.SMSSent));
                        }
                    }
                    else if (QueueFailed)
                        QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, VisitCompanyUserPermit.VisitCompanyUserPermitId, PermitTypes.UserCompanyVisitOffsite, EmailTemplateType, "Waiting for sync", true, FailureTimeoutMinutes, 0, -1, false));
                }
            }; worker.RunWorkerAsync();
        }

        /// <summary>
        /// Queue-only counterpart for visit company user permits, with the same four event types as
        /// the send overload.
        /// </summary>
        public void QueuePermitEmail(VisitCompanyUserPermit VisitCompanyUserPermit, PermitVersion PermitVersion, EmailTemplateTypes EmailTemplateType, int FailureTimeoutMinutes, bool QueueFailed = true)
        {
            if (PermitVersion != null)
            {
                List<Guid?> receiverIds = new List<Guid?>();
                IEnumerable<PermitNotification> permitNotifications = PermitVersion.Permit
                                                                            .PermitNotifications.Where(pn => pn.User
                                                                                                               .IsEnabled);

                switch (EmailTemplateType)
                {
                    case EmailTemplateTypes.VisitCompanyUserPermitCreated:

                        receiverIds = permitNotifications.Where(pn => pn.OnCreation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.VisitCompanyUserPermitRequiresAuth:

                        receiverIds = permitNotifications.Where(pn => pn.OnRequiresAuthorisation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.VisitCompanyUserPermitAuthorised:

                        receiverIds = permitNotifications.Where(pn => pn.OnAuthorisation == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                    case EmailTemplateTypes.VisitCompanyUserPermitExpired:

                        receiverIds = permitNotifications.Where(pn => pn.OnExpiry == true)
                                                         .Select(pn => pn.UserId).ToList();
                        break;
                }

                foreach (Guid receiverId in receiverIds)
                {
                    if (QueueFailed)
                        QueuedPermitEmails.Add(new QueuedPermitEmail(receiverId, VisitCompanyUserPermit.VisitCompanyUserPermitId, PermitTypes.UserCompanyVisitOffsite, EmailTemplateType, "Queued", true, FailureTimeoutMinutes, 0, -1, false));
                }
            }
        }

        /// <summary>
        /// Emails feedback text on a worker, together with the logged-in user's id, login and
        /// database name. A failed send becomes a plain QueuedEmail when QueueFailed is set.
        /// </summary>
        public void SendFeedbackEmail(string feedback, bool QueueFailed = true)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (s, e) =>
            {
                // This context is opened on the worker thread and serves both the user lookup and
                // the database name.
                using (BriroTo db = new BriroTo(SessionVariables.ActiveConnectionString))
                {
                    Guid userId = SessionVariables.LoggedInUserId;
                    User user = SessionVariables.GetLoggedInUser(db, false, true);

                    FenraFen.EmailService.EmailService emailService = FenraFen.WebServices.EmailService();
                    // A four-row HTML table whose placeholders {0} to {3} are filled below by
                    // String.Format.
                    string Body = @"<table>
                                     <tr><td>UserId</td><td>{0}</td></tr>
                                     <tr><td>Username</td><td>{1}</td></tr>
                                     <tr><td>Domain</td><td>{2}</td></tr>
                                     <tr><td>Message</td><td>{3}</td></tr>
                                 </table>";

                     // Example: for feedback "Printer offline" the fourth row reads Message,
                     // Printer offline. Braces inside the feedback do not affect formatting,
                     // because it is an argument, not part of the format string.
                     Body = String.Format(Body, userId.ToString(), user.Login, db.GetSqlConnection().Database, feedback);

                     try
                     {
                         // Sent directly with SendFailover. Only an exception leads to queueing,
                         // and the queued copy has the same sender, subject, body and recipient.
                         emailService.SendFailover(SettingsManager.CloudURLs, SettingsManager.LoadBalanceURL, "no-reply@mailer.example", "SkyVisitor Website Feedback", Body, new string[] { "feedback-team@mailer.example" }, null, null, null, null, null);
                     }
                     catch
                     {
                         if (QueueFailed)
                         {
                             // The queued copy has no CC, BCC or attachments and passes 30 as its
                             // final argument. TrySendQueuedEmails drops it once its
                             // MessageTimeout passes.
                             QueuedEmails.Add(new QueuedEmail("no-reply@mailer.example", "SkyVisitor Website Feedback", Body, new string[] { "feedback-team@mailer.example" }, null, null, null, null, null, 30));
                         }
                     }
                 }
            };

            worker.RunWorkerAsync();
        }
        
        /// <summary>
        /// Appends one line to AutoCheckout.txt in docPath, creating the file if it does not exist.
        /// The writer is disposed after every line, so each call flushes and closes the file.
        /// </summary>
        private void WriteToDebugLogFile(string docPath, string strDebugMessage)
        {
            using (StreamWriter logWriter = new StreamWriter(Path.Combine(docPath, "AutoCheckout.txt"), true))
            {
                logWriter.WriteLine(strDebugMessage);
            }
        }
    }
}
