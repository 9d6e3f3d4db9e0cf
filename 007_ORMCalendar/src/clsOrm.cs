using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Metadata.Edm;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ORMCalendar
{
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class CalendarBookingsEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new CalendarBookingsEntities object using the connection string found in the 'CalendarBookingsEntities' section of the application configuration file.
        /// </summary>
        public CalendarBookingsEntities() : base("name=CalendarBookingsEntities", "CalendarBookingsEntities")
        {
            // Lazy loading lets navigation properties such as Email.EmailEvents run a query on
            // first access. That only works while this context is alive and not disposed, so
            // entities read after disposal fail instead of returning an empty collection. The same
            // setting is repeated in every constructor, so a new constructor must set it too.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new CalendarBookingsEntities object.
        /// </summary>
        public CalendarBookingsEntities(string connectionString) : base(connectionString, "CalendarBookingsEntities")
        {
            // The string may be an entity connection string or a "name=..." reference into the
            // configuration file. The second argument is the container name, and it must match the
            // model's entity container or no entity set resolves.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new CalendarBookingsEntities object.
        /// </summary>
        public CalendarBookingsEntities(EntityConnection connection) : base(connection, "CalendarBookingsEntities")
        {
            // The context takes the given connection as it is. The caller still decides whether it
            // is opened or disposed outside this context.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #endregion

        
        /// <summary>
        /// These set fields stay null until the matching property is first read. After that, the
        /// same ObjectSet instance is returned for the life of the context.
        /// </summary>
        private ObjectSet<EmailTemplate> _EmailTemplates;
        private ObjectSet<EmailEventAttendee> _EmailEventAttendees;
        private ObjectSet<EmailEvent> _EmailEvents;
        private ObjectSet<FailedImport> _FailedImports;
        private ObjectSet<Email> _Emails;
        private ObjectSet<EmailServer> _EmailServers;
        private ObjectSet<UserEmailAddress> _UserEmailAddresses;

        #region ObjectSet Properties
    
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<EmailTemplate> EmailTemplates
        {
            // The string passed to CreateObjectSet must equal the entity set name in the model. A
            // mismatch throws on first access, not at compile time. The null check is not locked,
            // but the context is not meant for use from several threads anyway.
            get { return _EmailTemplates  ?? (_EmailTemplates = CreateObjectSet<EmailTemplate>("EmailTemplates")); }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<EmailEventAttendee> EmailEventAttendees
        {
            get { return _EmailEventAttendees  ?? (_EmailEventAttendees = CreateObjectSet<EmailEventAttendee>("EmailEventAttendees")); }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<EmailEvent> EmailEvents
        {
            get { return _EmailEvents  ?? (_EmailEvents = CreateObjectSet<EmailEvent>("EmailEvents")); }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<FailedImport> FailedImports
        {
            get { return _FailedImports  ?? (_FailedImports = CreateObjectSet<FailedImport>("FailedImports")); }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Email> Emails
        {
            get { return _Emails  ?? (_Emails = CreateObjectSet<Email>("Emails")); }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<EmailServer> EmailServers
        {
            get { return _EmailServers  ?? (_EmailServers = CreateObjectSet<EmailServer>("EmailServers")); }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<UserEmailAddress> UserEmailAddresses
        {
            get { return _UserEmailAddresses  ?? (_UserEmailAddresses = CreateObjectSet<UserEmailAddress>("UserEmailAddresses")); }
        }

        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the EmailTemplates EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEmailTemplates(EmailTemplate emailTemplate)
        {
            // AddObject puts the entity in the Added state under the named set. Nothing is
            // inserted until SaveChanges. Adding an object that is already attached to another
            // context throws.
            base.AddObject("EmailTemplates", emailTemplate);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the EmailEventAttendees EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEmailEventAttendees(EmailEventAttendee emailEventAttendee)
        {
            base.AddObject("EmailEventAttendees", emailEventAttendee);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the EmailEvents EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEmailEvents(EmailEvent emailEvent)
        {
            base.AddObject("EmailEvents", emailEvent);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the FailedImports EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToFailedImports(FailedImport failedImport)
        {
            base.AddObject("FailedImports", failedImport);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Emails EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEmails(Email email)
        {
            base.AddObject("Emails", email);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the EmailServers EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEmailServers(EmailServer emailServer)
        {
            base.AddObject("EmailServers", emailServer);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the UserEmailAddresses EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUserEmailAddresses(UserEmailAddress userEmailAddress)
        {
            base.AddObject("UserEmailAddresses", userEmailAddress);
        }

        #endregion
    }

    #endregion

    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CalendarBookingsModel", Name="Email")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Email : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Email object.
        /// </summary>
        /// <param name="emailId">Initial value of the EmailId property.</param>
        /// <param name="serverAddress">Initial value of the ServerAddress property.</param>
        /// <param name="importTime">Initial value of the ImportTime property.</param>
        /// <param name="emailTime">Initial value of the EmailTime property.</param>
        /// <param name="fromAddress">Initial value of the FromAddress property.</param>
        /// <param name="messageId">Initial value of the MessageId property.</param>
        /// <param name="subject">Initial value of the Subject property.</param>
        /// <param name="emailBody">Initial value of the EmailBody property.</param>
        /// <param name="emailSent">Initial value of the EmailSent property.</param>
        /// <param name="transferred">Initial value of the Transferred property.</param>
        public static Email CreateEmail(global::System.Guid emailId, global::System.String serverAddress, global::System.DateTime importTime, global::System.DateTime emailTime, global::System.String fromAddress, global::System.String messageId, global::System.String subject, global::System.String emailBody, global::System.Boolean emailSent, global::System.Boolean transferred)
        {
            // The factory sets only the non-nullable properties. Calendar, Domain, VisitId and
            // TransferTime stay null until they are assigned. Any string passed here as null
            // throws, because each string setter rejects null.
            Email email = new Email();
            email.EmailId = emailId;
            email.ServerAddress = serverAddress;
            email.ImportTime = importTime;
            email.EmailTime = emailTime;
            email.FromAddress = fromAddress;
            email.MessageId = messageId;
            email.Subject = subject;
            email.EmailBody = emailBody;
            email.EmailSent = emailSent;
            email.Transferred = transferred;
            return email;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid EmailId
        {
            get
            {
                return _EmailId;
            }
            set
            {
                // Unlike the other setters, this one does nothing when the new value equals the
                // current one. This is the key property, and the change tracker throws when the
                // key of an attached entity is changed. The equality test keeps a same-value
                // assignment, such as one made during materialization or deserialization, from
                // reaching that check.
                if (_EmailId != value)
                {
                    OnEmailIdChanging(value);
                    // The Changing notice must come before the field is written so the tracker can
                    // capture the original value. The Changed notice must come after it.
                    // Reordering these calls breaks original-value tracking.
                    ReportPropertyChanging("EmailId");
                    _EmailId = StructuralObject.SetValidValue(value, "EmailId");
                    ReportPropertyChanged("EmailId");
                    OnEmailIdChanged();
                }
            }
        }
        /// <summary>
        /// The partial hooks can be implemented in another part of this class. If no part
        /// implements them, the compiler removes the calls and their arguments are not evaluated.
        /// </summary>
        private global::System.Guid _EmailId;
        partial void OnEmailIdChanging(global::System.Guid value);
        partial void OnEmailIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ServerAddress
        {
            get
            {
                return _ServerAddress;
            }
            set
            {
                // There is no equality check here, so assigning the same value still raises the
                // Changing and Changed notifications.
                OnServerAddressChanging(value);
                ReportPropertyChanging("ServerAddress");
                // Passing false means null is not allowed. A null value throws ConstraintException
                // before the field changes, so the old value is kept. An empty string is accepted.
                _ServerAddress = StructuralObject.SetValidValue(value, false, "ServerAddress");
                ReportPropertyChanged("ServerAddress");
                OnServerAddressChanged();
            }
        }
        private global::System.String _ServerAddress;
        partial void OnServerAddressChanging(global::System.String value);
        partial void OnServerAddressChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime ImportTime
        {
            get
            {
                return _ImportTime;
            }
            set
            {
                OnImportTimeChanging(value);
                ReportPropertyChanging("ImportTime");
                // DateTime is checked only as a value type here, with no range check. Any limits
                // come from the database column when SaveChanges runs.
                _ImportTime = StructuralObject.SetValidValue(value, "ImportTime");
                ReportPropertyChanged("ImportTime");
                OnImportTimeChanged();
            }
        }
        private global::System.DateTime _ImportTime;
        partial void OnImportTimeChanging(global::System.DateTime value);
        partial void OnImportTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime EmailTime
        {
            get
            {
                return _EmailTime;
            }
            set
            {
                OnEmailTimeChanging(value);
                ReportPropertyChanging("EmailTime");
                _EmailTime = StructuralObject.SetValidValue(value, "EmailTime");
                ReportPropertyChanged("EmailTime");
                OnEmailTimeChanged();
            }
        }
        private global::System.DateTime _EmailTime;
        partial void OnEmailTimeChanging(global::System.DateTime value);
        partial void OnEmailTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String FromAddress
        {
            get
            {
                return _FromAddress;
            }
            set
            {
                OnFromAddressChanging(value);
                ReportPropertyChanging("FromAddress");
                _FromAddress = StructuralObject.SetValidValue(value, false, "FromAddress");
                ReportPropertyChanged("FromAddress");
                OnFromAddressChanged();
            }
        }
        private global::System.String _FromAddress;
        partial void OnFromAddressChanging(global::System.String value);
        partial void OnFromAddressChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String MessageId
        {
            get
            {
                return _MessageId;
            }
            set
            {
                OnMessageIdChanging(value);
                ReportPropertyChanging("MessageId");
                _MessageId = StructuralObject.SetValidValue(value, false, "MessageId");
                ReportPropertyChanged("MessageId");
                OnMessageIdChanged();
            }
        }
        private global::System.String _MessageId;
        partial void OnMessageIdChanging(global::System.String value);
        partial void OnMessageIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Subject
        {
            get
            {
                return _Subject;
            }
            set
            {
                OnSubjectChanging(value);
                ReportPropertyChanging("Subject");
                _Subject = StructuralObject.SetValidValue(value, false, "Subject");
                ReportPropertyChanged("Subject");
                OnSubjectChanged();
            }
        }
        private global::System.String _Subject;
        partial void OnSubjectChanging(global::System.String value);
        partial void OnSubjectChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String EmailBody
        {
            get
            {
                return _EmailBody;
            }
            set
            {
                OnEmailBodyChanging(value);
                ReportPropertyChanging("EmailBody");
                _EmailBody = StructuralObject.SetValidValue(value, false, "EmailBody");
                ReportPropertyChanged("EmailBody");
                OnEmailBodyChanged();
            }
        }
        private global::System.String _EmailBody;
        partial void OnEmailBodyChanging(global::System.String value);
        partial void OnEmailBodyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Calendar
        {
            get
            {
                return _Calendar;
            }
            set
            {
                OnCalendarChanging(value);
                ReportPropertyChanging("Calendar");
                // Passing true allows null, matching IsNullable=true on this property, so an email
                // may be stored without calendar data.
                _Calendar = StructuralObject.SetValidValue(value, true, "Calendar");
                ReportPropertyChanged("Calendar");
                OnCalendarChanged();
            }
        }
        private global::System.String _Calendar;
        partial void OnCalendarChanging(global::System.String value);
        partial void OnCalendarChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean EmailSent
        {
            get
            {
                return _EmailSent;
            }
            set
            {
                OnEmailSentChanging(value);
                ReportPropertyChanging("EmailSent");
                _EmailSent = StructuralObject.SetValidValue(value, "EmailSent");
                ReportPropertyChanged("EmailSent");
                OnEmailSentChanged();
            }
        }
        private global::System.Boolean _EmailSent;
        partial void OnEmailSentChanging(global::System.Boolean value);
        partial void OnEmailSentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Domain
        {
            get
            {
                return _Domain;
            }
            set
            {
                OnDomainChanging(value);
                ReportPropertyChanging("Domain");
                // Domain is nullable like Calendar, so clearing it to null is allowed.
                _Domain = StructuralObject.SetValidValue(value, true, "Domain");
                ReportPropertyChanged("Domain");
                OnDomainChanged();
            }
        }
        private global::System.String _Domain;
        partial void OnDomainChanging(global::System.String value);
        partial void OnDomainChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VisitId
        {
            get
            {
                return _VisitId;
            }
            set
            {
                OnVisitIdChanging(value);
                ReportPropertyChanging("VisitId");
                // A null value is stored as null, not as an empty Guid. Code reading this property
                // has to handle HasValue being false.
                _VisitId = StructuralObject.SetValidValue(value, "VisitId");
                ReportPropertyChanged("VisitId");
                OnVisitIdChanged();
            }
        }
        private Nullable<global::System.Guid> _VisitId;
        partial void OnVisitIdChanging(Nullable<global::System.Guid> value);
        partial void OnVisitIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TransferTime
        {
            get
            {
                return _TransferTime;
            }
            set
            {
                OnTransferTimeChanging(value);
                ReportPropertyChanging("TransferTime");
                // This property is nullable and is set separately from the non-nullable
                // Transferred flag. Nothing here keeps the two consistent.
                _TransferTime = StructuralObject.SetValidValue(value, "TransferTime");
                ReportPropertyChanged("TransferTime");
                OnTransferTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _TransferTime;
        partial void OnTransferTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnTransferTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean Transferred
        {
            get
            {
                return _Transferred;
            }
            set
            {
                OnTransferredChanging(value);
                ReportPropertyChanging("Transferred");
                _Transferred = StructuralObject.SetValidValue(value, "Transferred");
                ReportPropertyChanged("Transferred");
                OnTransferredChanged();
            }
        }
        private global::System.Boolean _Transferred;
        partial void OnTransferredChanging(global::System.Boolean value);
        partial void OnTransferredChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CalendarBookingsModel", "FK_EmailEvent_Email", "EmailEvent")]
        public EntityCollection<EmailEvent> EmailEvents
        {
            get
            {
                // The relationship and role names must match the association in the model exactly,
                // or this call throws. With lazy loading on, enumerating the result can query the
                // database for the related events.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EmailEvent>("CalendarBookingsModel.FK_EmailEvent_Email", "EmailEvent");
            }
            set
            {
                // A null value is ignored, so assigning null never clears the related events.
                // InitializeRelatedCollection is meant for attaching a collection that has no
                // owner yet, such as one produced by deserialization. It is not a way to replace
                // the events of a tracked email.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EmailEvent>("CalendarBookingsModel.FK_EmailEvent_Email", "EmailEvent", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
