/*
 * Plain data records for outgoing email. QueuedEmail holds a complete message: sender, subject,
 * body, three recipient lists and attachment data in separate arrays. The other classes hold only
 * identifiers such as visit, user, company, job or permit ids, from which a message can be built
 * elsewhere. Every constructor copies its arguments into public fields and turns a minute count
 * into an absolute MessageTimeout by adding it to DateTime.Now at construction. All classes except
 * QueuedEmail share TryResend, Attempt, SMSCode and SMSSent. Because these fields are public and
 * mutable, code holding an instance can update them in place.
 */
using System;

using Fox;
using Fox.ORM;

namespace FoxGeneric.Classes
{
    #region QueuedEmail
    /// <summary>
    /// Fields are public and writable, so any holder of the instance can change recipients or body
    /// after it is queued.
    /// </summary>
    public class QueuedEmail
    {
        public string From;
        public string Subject;
        public string Body;
        /// <summary>
        /// The recipient and attachment arrays are stored by reference, not copied, so later
        /// changes to the caller's arrays show up here.
        /// </summary>
        public string[] To;
        public string[] CC;
        public string[] Bcc;
        /// <summary>
        /// Attachment bytes, names and MIME types arrive as three separate arrays. The constructor
        /// does not compare their lengths, so callers must keep matching indexes aligned.
        /// </summary>
        public byte[][] AttachmentContents;
        public string[] AttachmentNames;
        public string[] AttachmentMimeTypes;
        /// <summary>
        /// An absolute local clock time fixed at construction, not a duration, so it does not move
        /// when the object waits.
        /// </summary>
        public DateTime MessageTimeout;
        public QueuedEmail(string From, string Subject, string Body, string[] To, string[] CC, string[] Bcc, byte[][] AttachmentContents, string[] AttachmentNames, string[] AttachmentMimeTypes, int MessageTimeOutMinutes)
        {
            this.From = From;
            this.Subject = Subject;
            this.Body = Body;
            this.To = To;
            this.CC = CC;
            this.Bcc = Bcc;
            this.AttachmentContents = AttachmentContents;
            this.AttachmentNames = AttachmentNames;
            this.AttachmentMimeTypes = AttachmentMimeTypes;
            // The deadline is DateTime.Now plus the given minutes. For example, 30 at 10:00 gives
            // 10:30, 0 gives the creation instant, and a negative value gives a time already past.
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedEmail

    #region QueuedPrebookEmail
    /// <summary>
    /// Identifies its message by VisitId and UserId only; the message content is not stored here.
    /// </summary>
    public class QueuedPrebookEmail
    {
        public Guid VisitId;
        public Guid UserId;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public DateTime MessageTimeout;
        /// <summary>
        /// Attempt, SMSCode and SMSSent are optional and default to 0, -1 and false. Callers
        /// re-creating an entry can pass the current counters back in.
        /// </summary>
        public QueuedPrebookEmail(Guid VisitId, Guid UserId, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt = 0, int SMSCode = -1, bool SMSSent = false)
        {
            this.VisitId = VisitId;
            this.UserId = UserId;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            // Each new instance gets a fresh deadline from the current time. Rebuilding an entry
            // with the same minute count therefore pushes its MessageTimeout later.
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedPrebookEmail

    #region QueuedPrebookToCompanyEmail
    /// <summary>
    /// Same shape as QueuedPrebookEmail, but the second Guid is named CompanyId instead of UserId.
    /// </summary>
    public class QueuedPrebookToCompanyEmail
    {
        public Guid VisitId;
        public Guid CompanyId;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public DateTime MessageTimeout;
        /// <summary>
        /// VisitId and CompanyId are both Guids, so swapping them positionally still compiles.
        /// Named arguments avoid silently targeting the wrong record.
        /// </summary>
        public QueuedPrebookToCompanyEmail(Guid VisitId, Guid CompanyId, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt = 0, int SMSCode = -1, bool SMSSent = false)
        {
            this.VisitId = VisitId;
            this.CompanyId = CompanyId;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedPrebookToCompanyEmail

    #region QueuedPrebookCompanyEmail
    /// <summary>
    /// Same shape again, with the second Guid named VisitCompanyId, so code switching between these
    /// prebook records must use the matching field name.
    /// </summary>
    public class QueuedPrebookCompanyEmail
    {
        public Guid VisitId;
        public Guid VisitCompanyId;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public DateTime MessageTimeout;
        public QueuedPrebookCompanyEmail(Guid VisitId, Guid VisitCompanyId, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt = 0, int SMSCode = -1, bool SMSSent = false)
        {
            this.VisitId = VisitId;
            this.VisitCompanyId = VisitCompanyId;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedPrebookCompanyEmail

    #region QueuedCheckInEmail
    /// <summary>
    /// Adds ErrorMessage and PerformerId to the common visit and user fields.
    /// </summary>
    public class QueuedCheckInEmail
    {
        public Guid VisitId;
        public Guid UserId;
        public string ErrorMessage;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public Guid PerformerId;
        public DateTime MessageTimeout;
        /// <summary>
        /// Unlike the prebook records, every argument here is required, including Attempt, SMSCode
        /// and SMSSent. PerformerId comes last, after the counters.
        /// </summary>
        public QueuedCheckInEmail(Guid VisitId, Guid UserId, string ErrorMessage, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt, int SMSCode, bool SMSSent, Guid PerformerId)
        {
            this.VisitId = VisitId;
            this.UserId = UserId;
            this.ErrorMessage = ErrorMessage;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.PerformerId = PerformerId;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedCheckInEmail

    #region QueuedGroupCheckInEmail
    /// <summary>
    /// Keyed by VisitId alone, with no user or company id, so each entry refers to a whole visit.
    /// </summary>
    public class QueuedGroupCheckInEmail
    {
        public Guid VisitId;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public DateTime MessageTimeout;
        /// <summary>
        /// Counters default to 0, -1 and false when omitted.
        /// </summary>
        public QueuedGroupCheckInEmail(Guid VisitId, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt = 0, int SMSCode = -1, bool SMSSent = false)
        {
            this.VisitId = VisitId;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedGroupCheckInEmail

    #region QueuedCheckInFailureEmail
    /// <summary>
    /// Carries ErrorMessage like QueuedCheckInEmail but has no PerformerId, and its counters are
    /// optional.
    /// </summary>
    public class QueuedCheckInFailureEmail
    {
        public Guid VisitId;
        public Guid UserId;
        public string ErrorMessage;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public DateTime MessageTimeout;
        /// <summary>
        /// ErrorMessage is stored as passed; nothing requires it to be non-empty.
        /// </summary>
        public QueuedCheckInFailureEmail(Guid VisitId, Guid UserId, string ErrorMessage, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt = 0, int SMSCode = -1, bool SMSSent = false)
        {
            this.VisitId = VisitId;
            this.UserId = UserId;
            this.ErrorMessage = ErrorMessage;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedCheckInFailureEmail

    #region QueuedVisitorCheckInEmail
    /// <summary>
    /// Same fields as QueuedVisitorCheckoutEmail; only the class differs, so the type itself
    /// distinguishes the two.
    /// </summary>
    public class QueuedVisitorCheckInEmail
    {
        public Guid VisitId;
        public Guid UserId;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public Guid PerformerId;
        public DateTime MessageTimeout;
        /// <summary>
        /// All counters are required, and PerformerId is last. VisitId, UserId and PerformerId are
        /// all Guids, so argument order is unchecked by the compiler.
        /// </summary>
        public QueuedVisitorCheckInEmail(Guid VisitId, Guid UserId, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt, int SMSCode, bool SMSSent, Guid PerformerId)
        {
            this.VisitId = VisitId;
            this.UserId = UserId;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.PerformerId = PerformerId;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedVisitorCheckInEmail

    #region QueuedVisitorCheckoutEmail
    /// <summary>
    /// Mirror of QueuedVisitorCheckInEmail with identical fields and constructor order.
    /// </summary>
    public class QueuedVisitorCheckoutEmail
    {
        public Guid VisitId;
        public Guid UserId;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public Guid PerformerId;
        public DateTime MessageTimeout;
        /// <summary>
        /// Three Guid parameters again: VisitId first, UserId second and PerformerId last.
        /// </summary>
        public QueuedVisitorCheckoutEmail(Guid VisitId, Guid UserId, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt, int SMSCode, bool SMSSent, Guid PerformerId)
        {
            this.VisitId = VisitId;
            this.UserId = UserId;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.PerformerId = PerformerId;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedVisitorCheckoutEmail

    #region QueuedCheckoutEmail
    /// <summary>
    /// Same fields as QueuedCheckInEmail, including ErrorMessage and PerformerId.
    /// </summary>
    public class QueuedCheckoutEmail
    {
        public Guid VisitId;
        public Guid UserId;
        public string ErrorMessage;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public Guid PerformerId;
        public DateTime MessageTimeout;
        /// <summary>
        /// Counters are required here, with no defaults.
        /// </summary>
        public QueuedCheckoutEmail(Guid VisitId, Guid UserId, string ErrorMessage, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt, int SMSCode, bool SMSSent, Guid PerformerId)
        {
            this.VisitId = VisitId;
            this.UserId = UserId;
            this.ErrorMessage = ErrorMessage;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.PerformerId = PerformerId;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedCheckoutEmail

    #region QueuedLoginEmail
    /// <summary>
    /// Identified by a single Guid named Id rather than a visit or user id.
    /// </summary>
    public class QueuedLoginEmail
    {
        public Guid Id;
        /// <summary>
        /// The password string is held in a public field exactly as given, for as long as the
        /// object lives.
        /// </summary>
        public string Password;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public DateTime MessageTimeout;
        /// <summary>
        /// Counters default to 0, -1 and false.
        /// </summary>
        public QueuedLoginEmail(Guid Id, string Password, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt = 0, int SMSCode = -1, bool SMSSent = false)
        {
            this.Id = Id;
            this.Password = Password;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedLoginEmail

    #region QueuedJobEmail
    /// <summary>
    /// Links a receiver to a job through two Guids.
    /// </summary>
    public class QueuedJobEmail
    {
        public Guid ReceiverId;
        public Guid JobId;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public DateTime MessageTimeout;
        /// <summary>
        /// ReceiverId comes before JobId; both are Guids, so a swapped call compiles without error.
        /// </summary>
        public QueuedJobEmail(Guid ReceiverId, Guid JobId, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt = 0, int SMSCode = -1, bool SMSSent = false)
        {
            this.ReceiverId = ReceiverId;
            this.JobId = JobId;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedJobEmail

    #region QueuedPermitEmail
    /// <summary>
    /// Besides the receiver and an Id, the record carries a PermitTypes value and an
    /// EmailTemplateTypes value. Both enums come from the referenced Fox namespaces and are stored
    /// unchanged.
    /// </summary>
    public class QueuedPermitEmail
    {
        public Guid ReceiverId;
        public Guid Id;
        public PermitTypes PermitType;
        public EmailTemplateTypes EmailTemplateType;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public DateTime MessageTimeout;
        /// <summary>
        /// The two enum arguments sit between the Guids and Reason. Counters are optional with the
        /// usual 0, -1 and false defaults.
        /// </summary>
        public QueuedPermitEmail(Guid ReceiverId, Guid Id, PermitTypes PermitType, EmailTemplateTypes EmailTemplateType, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt = 0, int SMSCode = -1, bool SMSSent = false)
        {
            this.ReceiverId = ReceiverId;
            this.Id = Id;
            this.PermitType = PermitType;
            this.EmailTemplateType = EmailTemplateType;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedPermitEmail

    #region QueuedCanceledVisitEmailToVisitor
    /// <summary>
    /// Addressed by VisitId and UserId, with PerformerId recorded separately.
    /// </summary>
    public class QueuedCanceledVisitEmailToVisitor
    {
        public Guid VisitId;
        public Guid UserId;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public Guid PerformerId;
        public DateTime MessageTimeout;
        /// <summary>
        /// All counters are required, and PerformerId is the final argument.
        /// </summary>
        public QueuedCanceledVisitEmailToVisitor(Guid VisitId, Guid UserId, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt, int SMSCode, bool SMSSent, Guid PerformerId)
        {
            this.VisitId = VisitId;
            this.UserId = UserId;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.PerformerId = PerformerId;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedCanceledVisitEmailToVisitor

    #region QueuedCanceledVisitorEmailToHost
    /// <summary>
    /// Holds two user-like Guids: UserId and canceledUserId, plus PerformerId.
    /// </summary>
    public class QueuedCanceledVisitorEmailToHost
    {
        public Guid VisitId;
        public Guid UserId;
        public string ErrorMessage;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        /// <summary>
        /// Lower-case name kept as declared; any code reading this field must match its exact
        /// spelling.
        /// </summary>
        public Guid canceledUserId;
        public Guid PerformerId;
        public DateTime MessageTimeout;
        /// <summary>
        /// canceledUserId precedes PerformerId at the end of the list. Both are Guids, so their
        /// order is not checked by the compiler.
        /// </summary>
        public QueuedCanceledVisitorEmailToHost(Guid VisitId, Guid UserId, string ErrorMessage, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt, int SMSCode, bool SMSSent, Guid canceledUserId, Guid PerformerId)
        {
            this.VisitId = VisitId;
            this.UserId = UserId;
            this.ErrorMessage = ErrorMessage;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.canceledUserId = canceledUserId;
            this.PerformerId = PerformerId;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedCanceledVisitorEmailToHost

    #region QueuedCanceledVisitEmailToHost
    /// <summary>
    /// Same fields as QueuedCheckoutEmail: visit, user, error text, counters and performer.
    /// </summary>
    public class QueuedCanceledVisitEmailToHost
    {
        public Guid VisitId;
        public Guid UserId;
        public string ErrorMessage;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public Guid PerformerId;
        public DateTime MessageTimeout;
        /// <summary>
        /// Every argument is required; none has a default.
        /// </summary>
        public QueuedCanceledVisitEmailToHost(Guid VisitId, Guid UserId, string ErrorMessage, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt, int SMSCode, bool SMSSent, Guid PerformerId)
        {
            this.VisitId = VisitId;
            this.UserId = UserId;
            this.ErrorMessage = ErrorMessage;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.PerformerId = PerformerId;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedCanceledVisitEmailToHost

    #region QueuedCanceledVisitEmailToCompany
    /// <summary>
    /// Uses CompanyId in place of UserId, otherwise matching QueuedCanceledVisitEmailToHost.
    /// </summary>
    public class QueuedCanceledVisitEmailToCompany
    {
        public Guid VisitId;
        public Guid CompanyId;
        public string ErrorMessage;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public Guid PerformerId;
        public DateTime MessageTimeout;
        /// <summary>
        /// VisitId, CompanyId and PerformerId are all Guids taken positionally.
        /// </summary>
        public QueuedCanceledVisitEmailToCompany(Guid VisitId, Guid CompanyId, string ErrorMessage, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt, int SMSCode, bool SMSSent, Guid PerformerId)
        {
            this.VisitId = VisitId;
            this.CompanyId = CompanyId;
            this.ErrorMessage = ErrorMessage;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.PerformerId = PerformerId;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedCanceledVisitEmailToCompany

    #region QueuedCanceledVisitCompanyEmailToHost
    /// <summary>
    /// Pairs a UserId with canceledCompanyId, mirroring canceledUserId in
    /// QueuedCanceledVisitorEmailToHost.
    /// </summary>
    public class QueuedCanceledVisitCompanyEmailToHost
    {
        public Guid VisitId;
        public Guid UserId;
        public string ErrorMessage;
        public string Reason;
        public bool TryResend;
        public int Attempt;
        public int SMSCode;
        public bool SMSSent;
        public Guid canceledCompanyId;
        public Guid PerformerId;
        public DateTime MessageTimeout;
        /// <summary>
        /// canceledCompanyId comes just before PerformerId. As with the other records,
        /// MessageTimeout is DateTime.Now plus MessageTimeOutMinutes at the moment of construction.
        /// </summary>
        public QueuedCanceledVisitCompanyEmailToHost(Guid VisitId, Guid UserId, string ErrorMessage, string Reason, bool TryResend, int MessageTimeOutMinutes, int Attempt, int SMSCode, bool SMSSent, Guid canceledCompanyId, Guid PerformerId)
        {
            this.VisitId = VisitId;
            this.UserId = UserId;
            this.ErrorMessage = ErrorMessage;
            this.Reason = Reason;
            this.TryResend = TryResend;
            this.Attempt = Attempt;
            this.SMSCode = SMSCode;
            this.SMSSent = SMSSent;
            this.canceledCompanyId = canceledCompanyId;
            this.PerformerId = PerformerId;
            this.MessageTimeout = DateTime.Now.AddMinutes(MessageTimeOutMinutes);
        }
    }
    #endregion QueuedCanceledVisitCompanyEmailToHost
}
