/*
 * Maps one EmailServer entity of CalendarBookingsModel onto an Entity Framework EntityObject. It
 * holds the account settings for an incoming and an outgoing mail server, plus an optional link to
 * an EmailTemplate. CreateEmailServer builds an instance by passing every required value through
 * the public setters, so the same checks and change reports apply as for any later assignment.
 * Each scalar setter runs a fixed sequence: a partial Changing hook, ReportPropertyChanging,
 * StructuralObject.SetValidValue, ReportPropertyChanged, then a partial Changed hook. The template
 * relation is reached through the RelationshipManager, both as an entity and as its
 * EntityReference.
 */
namespace ORMCalendar
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CalendarBookingsModel", Name="EmailServer")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class EmailServer : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new EmailServer object.
        /// </summary>
        /// <param name="emailServerId">Initial value of the EmailServerId property.</param>
        /// <param name="accountName">Initial value of the AccountName property.</param>
        /// <param name="emailAddress">Initial value of the EmailAddress property.</param>
        /// <param name="accountType">Initial value of the AccountType property.</param>
        /// <param name="incomingServer">Initial value of the IncomingServer property.</param>
        /// <param name="incomingPort">Initial value of the IncomingPort property.</param>
        /// <param name="userName">Initial value of the UserName property.</param>
        /// <param name="password">Initial value of the Password property.</param>
        /// <param name="outgoingServer">Initial value of the OutgoingServer property.</param>
        /// <param name="outgoingPort">Initial value of the OutgoingPort property.</param>
        /// <param name="outgoingUserName">Initial value of the OutgoingUserName property.</param>
        /// <param name="outgoingPassword">Initial value of the OutgoingPassword property.</param>
        /// <param name="useDefaultCredentials">Initial value of the UseDefaultCredentials property.</param>
        /// <param name="useSSL">Initial value of the UseSSL property.</param>
        /// <param name="timeout">Initial value of the Timeout property.</param>
        /// <param name="rSVP">Initial value of the RSVP property.</param>
        public static EmailServer CreateEmailServer(global::System.Int32 emailServerId, global::System.String accountName, global::System.String emailAddress, global::System.Int32 accountType, global::System.String incomingServer, global::System.Int32 incomingPort, global::System.String userName, global::System.String password, global::System.String outgoingServer, global::System.Int32 outgoingPort, global::System.String outgoingUserName, global::System.String outgoingPassword, global::System.Boolean useDefaultCredentials, global::System.Boolean useSSL, global::System.Int32 timeout, global::System.Int32 rSVP)
        {
            // The factory takes exactly the non-nullable scalar properties. EmailTemplateId is not
            // a parameter, so a new instance starts with it null and with no related
            // EmailTemplate.
            EmailServer emailServer = new EmailServer();
            // The key setter skips values equal to the current one, and the field starts at 0.
            // Passing emailServerId 0 therefore runs no hooks and no change reports, while passing
            // 5 runs the full sequence once.
            emailServer.EmailServerId = emailServerId;
            // String setters here reject null. Calling the factory with, for example, a null
            // accountName throws a ConstraintException at this line, and no object is returned.
            emailServer.AccountName = accountName;
            emailServer.EmailAddress = emailAddress;
            emailServer.AccountType = accountType;
            emailServer.IncomingServer = incomingServer;
            emailServer.IncomingPort = incomingPort;
            emailServer.UserName = userName;
            // The order of these assignments only matters if a partial Changing or Changed hook
            // reads another property. Such a hook sees the values set above it and defaults for
            // those set below it.
            emailServer.Password = password;
            emailServer.OutgoingServer = outgoingServer;
            emailServer.OutgoingPort = outgoingPort;
            emailServer.OutgoingUserName = outgoingUserName;
            emailServer.OutgoingPassword = outgoingPassword;
            // Boolean and Int32 values cannot be null. SetValidValue passes them through
            // unchanged, so any value is stored as given.
            emailServer.UseDefaultCredentials = useDefaultCredentials;
            emailServer.UseSSL = useSSL;
            emailServer.Timeout = timeout;
            emailServer.RSVP = rSVP;
            // The entity is returned without being added to or attached to any ObjectContext.
            // Change tracking of these assignments only matters once the caller attaches it.
            return emailServer;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 EmailServerId
        {
            get
            {
                return _EmailServerId;
            }
            set
            {
                // Only the key setter compares before reporting, and assigning the current key
                // again does nothing at all. The other setters run their hooks and change reports
                // on every assignment, even when the value is equal.
                if (_EmailServerId != value)
                {
                    // The Changing hook receives the incoming value before anything is reported or
                    // stored. An implementation in another part of this partial class can throw
                    // here to stop the change. Without an implementation, the call does nothing.
                    OnEmailServerIdChanging(value);
                    // ReportPropertyChanging and ReportPropertyChanged must wrap the field write
                    // as a pair, using the same property name. This lets the change tracker
                    // capture the old value before it is overwritten and raise the
                    // PropertyChanging and PropertyChanged events.
                    ReportPropertyChanging("EmailServerId");
                    // For Int32, SetValidValue returns the value unchanged. The call keeps every
                    // scalar setter on the same validation path.
                    _EmailServerId = StructuralObject.SetValidValue(value, "EmailServerId");
                    ReportPropertyChanged("EmailServerId");
                    OnEmailServerIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key. It holds 0 until a value is assigned, which is why the
        /// equality check above skips an initial 0.
        /// </summary>
        private global::System.Int32 _EmailServerId;
        /// <summary>
        /// Partial hook declarations with no body in this file. The Changing hook takes the new
        /// value; the Changed hook takes nothing and runs after the field is written.
        /// </summary>
        partial void OnEmailServerIdChanging(global::System.Int32 value);
        partial void OnEmailServerIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String AccountName
        {
            get
            {
                return _AccountName;
            }
            set
            {
                // There is no equality check here, so the Changing hook and both reports run even
                // when the same AccountName is assigned again.
                OnAccountNameChanging(value);
                ReportPropertyChanging("AccountName");
                // The false argument marks the column as non-nullable. A null value makes
                // SetValidValue throw a ConstraintException before the field is written, so
                // ReportPropertyChanged and the Changed hook are not reached.
                _AccountName = StructuralObject.SetValidValue(value, false, "AccountName");
                ReportPropertyChanged("AccountName");
                OnAccountNameChanged();
            }
        }
        private global::System.String _AccountName;
        partial void OnAccountNameChanging(global::System.String value);
        partial void OnAccountNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String EmailAddress
        {
            get
            {
                return _EmailAddress;
            }
            set
            {
                OnEmailAddressChanging(value);
                ReportPropertyChanging("EmailAddress");
                // Same rule as AccountName: null is rejected, but an empty string passes because
                // only null is checked. No address format is validated here.
                _EmailAddress = StructuralObject.SetValidValue(value, false, "EmailAddress");
                ReportPropertyChanged("EmailAddress");
                OnEmailAddressChanged();
            }
        }
        private global::System.String _EmailAddress;
        partial void OnEmailAddressChanging(global::System.String value);
        partial void OnEmailAddressChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 AccountType
        {
            get
            {
                return _AccountType;
            }
            set
            {
                OnAccountTypeChanging(value);
                ReportPropertyChanging("AccountType");
                // AccountType is a plain Int32 with no range or set of allowed values checked
                // here. Any integer, including negative ones, is stored.
                _AccountType = StructuralObject.SetValidValue(value, "AccountType");
                ReportPropertyChanged("AccountType");
                OnAccountTypeChanged();
            }
        }
        private global::System.Int32 _AccountType;
        partial void OnAccountTypeChanging(global::System.Int32 value);
        partial void OnAccountTypeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String IncomingServer
        {
            get
            {
                return _IncomingServer;
            }
            set
            {
                OnIncomingServerChanging(value);
                ReportPropertyChanging("IncomingServer");
                // Required like every other string in this entity. The port is kept separately in
                // IncomingPort, so this value is stored exactly as given.
                _IncomingServer = StructuralObject.SetValidValue(value, false, "IncomingServer");
                ReportPropertyChanged("IncomingServer");
                OnIncomingServerChanged();
            }
        }
        private global::System.String _IncomingServer;
        partial void OnIncomingServerChanging(global::System.String value);
        partial void OnIncomingServerChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IncomingPort
        {
            get
            {
                return _IncomingPort;
            }
            set
            {
                OnIncomingPortChanging(value);
                ReportPropertyChanging("IncomingPort");
                // Ports get no range check. Values such as 0, -1 or 70000 are stored as given, so
                // any limit must come from callers or the database.
                _IncomingPort = StructuralObject.SetValidValue(value, "IncomingPort");
                ReportPropertyChanged("IncomingPort");
                OnIncomingPortChanged();
            }
        }
        private global::System.Int32 _IncomingPort;
        partial void OnIncomingPortChanging(global::System.Int32 value);
        partial void OnIncomingPortChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                OnUserNameChanging(value);
                ReportPropertyChanging("UserName");
                // Required regardless of UseDefaultCredentials. This setter does not look at that
                // flag, so null throws whatever the flag holds.
                _UserName = StructuralObject.SetValidValue(value, false, "UserName");
                ReportPropertyChanged("UserName");
                OnUserNameChanged();
            }
        }
        private global::System.String _UserName;
        partial void OnUserNameChanging(global::System.String value);
        partial void OnUserNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Password
        {
            get
            {
                return _Password;
            }
            set
            {
                OnPasswordChanging(value);
                ReportPropertyChanging("Password");
                // Same non-null rule as UserName. The value is stored in the backing field exactly
                // as assigned.
                _Password = StructuralObject.SetValidValue(value, false, "Password");
                ReportPropertyChanged("Password");
                OnPasswordChanged();
            }
        }
        private global::System.String _Password;
        partial void OnPasswordChanging(global::System.String value);
        partial void OnPasswordChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String OutgoingServer
        {
            get
            {
                return _OutgoingServer;
            }
            set
            {
                OnOutgoingServerChanging(value);
                ReportPropertyChanging("OutgoingServer");
                _OutgoingServer = StructuralObject.SetValidValue(value, false, "OutgoingServer");
                ReportPropertyChanged("OutgoingServer");
                OnOutgoingServerChanged();
            }
        }
        private global::System.String _OutgoingServer;
        partial void OnOutgoingServerChanging(global::System.String value);
        partial void OnOutgoingServerChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OutgoingPort
        {
            get
            {
                return _OutgoingPort;
            }
            set
            {
                OnOutgoingPortChanging(value);
                ReportPropertyChanging("OutgoingPort");
                // Stored without any range check, like IncomingPort.
                _OutgoingPort = StructuralObject.SetValidValue(value, "OutgoingPort");
                ReportPropertyChanged("OutgoingPort");
                OnOutgoingPortChanged();
            }
        }
        private global::System.Int32 _OutgoingPort;
        partial void OnOutgoingPortChanging(global::System.Int32 value);
        partial void OnOutgoingPortChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String OutgoingUserName
        {
            get
            {
                return _OutgoingUserName;
            }
            set
            {
                OnOutgoingUserNameChanging(value);
                ReportPropertyChanging("OutgoingUserName");
                // The outgoing credentials are separate fields from UserName and Password, and
                // each is required to be non-null on its own.
                _OutgoingUserName = StructuralObject.SetValidValue(value, false, "OutgoingUserName");
                ReportPropertyChanged("OutgoingUserName");
                OnOutgoingUserNameChanged();
            }
        }
        private global::System.String _OutgoingUserName;
        partial void OnOutgoingUserNameChanging(global::System.String value);
        partial void OnOutgoingUserNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String OutgoingPassword
        {
            get
            {
                return _OutgoingPassword;
            }
            set
            {
                OnOutgoingPasswordChanging(value);
                ReportPropertyChanging("OutgoingPassword");
                // Null is rejected here as well, even if OutgoingUserName is empty.
                _OutgoingPassword = StructuralObject.SetValidValue(value, false, "OutgoingPassword");
                ReportPropertyChanged("OutgoingPassword");
                OnOutgoingPasswordChanged();
            }
        }
        private global::System.String _OutgoingPassword;
        partial void OnOutgoingPasswordChanging(global::System.String value);
        partial void OnOutgoingPasswordChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean UseDefaultCredentials
        {
            get
            {
                return _UseDefaultCredentials;
            }
            set
            {
                OnUseDefaultCredentialsChanging(value);
                ReportPropertyChanging("UseDefaultCredentials");
                // Stored as given. No setter in this class ties this flag to the credential
                // strings or clears them when it changes.
                _UseDefaultCredentials = StructuralObject.SetValidValue(value, "UseDefaultCredentials");
                ReportPropertyChanged("UseDefaultCredentials");
                OnUseDefaultCredentialsChanged();
            }
        }
        private global::System.Boolean _UseDefaultCredentials;
        partial void OnUseDefaultCredentialsChanging(global::System.Boolean value);
        partial void OnUseDefaultCredentialsChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean UseSSL
        {
            get
            {
                return _UseSSL;
            }
            set
            {
                OnUseSSLChanging(value);
                ReportPropertyChanging("UseSSL");
                // UseSSL is stored independently of the ports. Changing it does not adjust
                // IncomingPort or OutgoingPort.
                _UseSSL = StructuralObject.SetValidValue(value, "UseSSL");
                ReportPropertyChanged("UseSSL");
                OnUseSSLChanged();
            }
        }
        private global::System.Boolean _UseSSL;
        partial void OnUseSSLChanging(global::System.Boolean value);
        partial void OnUseSSLChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Timeout
        {
            get
            {
                return _Timeout;
            }
            set
            {
                OnTimeoutChanging(value);
                ReportPropertyChanging("Timeout");
                // This class enforces no unit or range for Timeout; zero and negative values are
                // accepted.
                _Timeout = StructuralObject.SetValidValue(value, "Timeout");
                ReportPropertyChanged("Timeout");
                OnTimeoutChanged();
            }
        }
        private global::System.Int32 _Timeout;
        partial void OnTimeoutChanging(global::System.Int32 value);
        partial void OnTimeoutChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> EmailTemplateId
        {
            get
            {
                return _EmailTemplateId;
            }
            set
            {
                // EmailTemplateId is the only nullable scalar in this entity and the only one the
                // factory leaves unset.
                OnEmailTemplateIdChanging(value);
                ReportPropertyChanging("EmailTemplateId");
                // The Nullable<Guid> overload accepts null, so clearing the id is a valid
                // assignment that still runs both change reports.
                _EmailTemplateId = StructuralObject.SetValidValue(value, "EmailTemplateId");
                ReportPropertyChanged("EmailTemplateId");
                OnEmailTemplateIdChanged();
            }
        }
        private Nullable<global::System.Guid> _EmailTemplateId;
        partial void OnEmailTemplateIdChanging(Nullable<global::System.Guid> value);
        partial void OnEmailTemplateIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RSVP
        {
            get
            {
                return _RSVP;
            }
            set
            {
                OnRSVPChanging(value);
                ReportPropertyChanging("RSVP");
                // RSVP is a required Int32 whose values are not constrained here.
                _RSVP = StructuralObject.SetValidValue(value, "RSVP");
                ReportPropertyChanged("RSVP");
                OnRSVPChanged();
            }
        }
        private global::System.Int32 _RSVP;
        partial void OnRSVPChanging(global::System.Int32 value);
        partial void OnRSVPChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("CalendarBookingsModel", "FK_EmailServer_EmailTemplate", "EmailTemplate")]
        public EmailTemplate EmailTemplate
        {
            // The attributes exclude this property from XML and SOAP serialization but keep it as
            // a data member, so only data-contract serialization carries the related template.
            get
            {
                // The reference is looked up by relationship name and role name. These strings
                // must match the FK_EmailServer_EmailTemplate association in the model, or the
                // lookup fails at run time. The getter returns whatever EmailTemplate the
                // reference currently holds, or null if it holds none.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("CalendarBookingsModel.FK_EmailServer_EmailTemplate", "EmailTemplate").Value;
            }
            // Assigning through the same reference lets the relationship change be tracked like a
            // property change. Assigning null removes the link to the template.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("CalendarBookingsModel.FK_EmailServer_EmailTemplate", "EmailTemplate").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EmailTemplate> EmailTemplateReference
        {
            get
            {
                // Exposes the EntityReference itself, so callers can reach members such as Load or
                // EntityKey that the EmailTemplate property does not offer.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("CalendarBookingsModel.FK_EmailServer_EmailTemplate", "EmailTemplate");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null reference is handed to InitializeRelatedReference, which lets a
                // deserializer attach a rebuilt reference object.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplate>("CalendarBookingsModel.FK_EmailServer_EmailTemplate", "EmailTemplate", value);
                }
            }
        }

        #endregion

    }
}
