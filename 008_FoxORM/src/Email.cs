/*
 * Maps the Email entity, an address row optionally tied to a User. It has a master
 * ReceivesNotifications switch and five nullable per-event flags stored as Notification1 through
 * Notification5. Named wrapper properties turn each numbered flag into a plain bool, reading null
 * as false. The Check methods combine each wrapper with the master switch, so
 * ReceivesNotifications set to true turns every event on. The constructor starts all these flags
 * at false through their tracking setters, and CreateEmail then overwrites the two non-nullable
 * ones with the supplied values.
 */
namespace Fox.ORM {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Email")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Email : EntityObject
    {
        #region constructor
        /// <summary>
        /// Gives each flag a non-null false, so a newly constructed Email holds false rather than
        /// null. These assignments go through the tracking setters and raise change notifications.
        /// When the framework materializes a row, it runs this constructor first and then sets
        /// stored values, so a stored null still replaces these defaults. That is why the wrappers
        /// below test for null.
        /// </summary>
        public Email()
        {
            this.ReceivesNotifications = false;

            this.IsMain = false;

            this.Notification1 = false;

            this.Notification2 = false;

            this.Notification3 = false;

            this.Notification4 = false;

            this.Notification5 = false;
        }

        #endregion
        #region Primitive Properties

        /// <summary>
        /// Wraps Notification1. Null reads as false, and the setter writes a non-null value, so
        /// this property cannot put the flag back to null.
        /// </summary>
        public bool PrebookedHostNotification
        {
            get
            {
                return Notification1 != null ? Notification1.Value : false;
            }
            set
            {
                Notification1 = value;
            }
        }

        /// <summary>
        /// Wraps Notification2 with the same null-as-false rule.
        /// </summary>
        public bool PrebookedVisitorNotification
        {
            get
            {
                return Notification2 != null ? Notification2.Value : false;
            }
            set
            {
                Notification2 = value;
            }
        }

        /// <summary>
        /// Wraps Notification3 with the same null-as-false rule.
        /// </summary>
        public bool VisitorCheckedInNotification
        {
            get
            {
                return Notification3 != null ? Notification3.Value : false;
            }
            set
            {
                Notification3 = value;
            }
        }

        /// <summary>
        /// Wraps Notification4 with the same null-as-false rule.
        /// </summary>
        public bool VisitorNotification
        {
            get
            {
                return Notification4 != null ? Notification4.Value : false;
            }
            set
            {
                Notification4 = value;
            }
        }

        /// <summary>
        /// Wraps Notification5 with the same null-as-false rule.
        /// </summary>
        public bool VisitorCheckedOutNotification
        {
            get
            {
                return Notification5 != null ? Notification5.Value : false;
            }
            set
            {
                Notification5 = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// ReceivesNotifications is checked first and wins, whatever Notification1 holds; otherwise
        /// the result follows PrebookedHostNotification. For example, ReceivesNotifications false
        /// with Notification1 null gives false, and ReceivesNotifications true with Notification1
        /// false gives true.
        /// </summary>
        public bool CheckPrebookedHostNotification()
        {
            if (this.ReceivesNotifications == true)
            {
                return true;
            }
            else if (this.PrebookedHostNotification == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Master switch first, then PrebookedVisitorNotification, which is Notification2 with null
        /// read as false.
        /// </summary>
        public bool CheckPrebookedVisitorNotification()
        {
            if (this.ReceivesNotifications == true)
            {
                return true;
            }
            else if (this.PrebookedVisitorNotification == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Master switch first, then VisitorCheckedInNotification, which is Notification3 with null
        /// read as false.
        /// </summary>
        public bool CheckVisitorCheckedInNotification()
        {
            if (this.ReceivesNotifications == true)
            {
                return true;
            }
            else if (this.VisitorCheckedInNotification == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Master switch first, then VisitorNotification, which is Notification4 with null read as
        /// false.
        /// </summary>
        public bool CheckVisitorNotification()
        {
            if (this.ReceivesNotifications == true)
            {
                return true;
            }
            else if (this.VisitorNotification == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Master switch first, then VisitorCheckedOutNotification, which is Notification5 with
        /// null read as false.
        /// </summary>
        public bool CheckVisitorCheckedOutNotification()
        {
            if (this.ReceivesNotifications == true)
            {
                return true;
            }
            else if (this.VisitorCheckedOutNotification == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Factory Method
        /// <summary>
        /// Create a new Email object.
        /// </summary>
        /// <param name="emailId">Initial value of the EmailId property.</param>
        /// <param name="receivesNotifications">Initial value of the ReceivesNotifications property.</param>
        /// <param name="isMain">Initial value of the IsMain property.</param>
        public static Email CreateEmail(global::System.Guid emailId, global::System.Boolean receivesNotifications, global::System.Boolean isMain)
        {
            // The constructor has already set every flag to false. The next two lines replace
            // ReceivesNotifications and IsMain, while Notification1 to Notification5 keep false
            // and UserId and EmailAddress stay null.
            Email email = new Email();
            email.EmailId = emailId;
            email.ReceivesNotifications = receivesNotifications;
            email.IsMain = isMain;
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
                // Key setter. Assigning the current id is a no-op with no change events, unlike
                // the non-key setters below.
                if (_EmailId != value)
                {
                    OnEmailIdChanging(value);
                    ReportPropertyChanging("EmailId");
                    _EmailId = StructuralObject.SetValidValue(value, "EmailId");
                    ReportPropertyChanged("EmailId");
                    OnEmailIdChanged();
                }
            }
        }
        private global::System.Guid _EmailId;
        partial void OnEmailIdChanging(global::System.Guid value);
        partial void OnEmailIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                // Nullable user id, so an Email can exist without a linked user. It is reported on
                // every assignment.
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _UserId;
        partial void OnUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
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
                // The true argument marks EmailAddress nullable, so null is stored without error.
                // No format check is made here.
                _EmailAddress = StructuralObject.SetValidValue(value, true, "EmailAddress");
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
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Boolean ReceivesNotifications
        {
            get
            {
                return _ReceivesNotifications;
            }
            set
            {
                OnReceivesNotificationsChanging(value);
                ReportPropertyChanging("ReceivesNotifications");
                // Every Check method reads this first, and true makes them all return true
                // regardless of the individual flags.
                _ReceivesNotifications = StructuralObject.SetValidValue(value, "ReceivesNotifications");
                ReportPropertyChanged("ReceivesNotifications");
                OnReceivesNotificationsChanged();
            }
        }
        private global::System.Boolean _ReceivesNotifications;
        partial void OnReceivesNotificationsChanging(global::System.Boolean value);
        partial void OnReceivesNotificationsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsMain
        {
            get
            {
                return _IsMain;
            }
            set
            {
                OnIsMainChanging(value);
                ReportPropertyChanging("IsMain");
                // Non-nullable, so the constructor and the factory both give it a value.
                _IsMain = StructuralObject.SetValidValue(value, "IsMain");
                ReportPropertyChanged("IsMain");
                OnIsMainChanged();
            }
        }
        private global::System.Boolean _IsMain;
        partial void OnIsMainChanging(global::System.Boolean value);
        partial void OnIsMainChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Notification1
        {
            get
            {
                return _Notification1;
            }
            set
            {
                OnNotification1Changing(value);
                ReportPropertyChanging("Notification1");
                // Notification1 to Notification5 are nullable, so a value loaded from storage can
                // be null. Reading them through the named wrappers gives false for null.
                _Notification1 = StructuralObject.SetValidValue(value, "Notification1");
                ReportPropertyChanged("Notification1");
                OnNotification1Changed();
            }
        }
        private Nullable<global::System.Boolean> _Notification1;
        partial void OnNotification1Changing(Nullable<global::System.Boolean> value);
        partial void OnNotification1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Notification2
        {
            get
            {
                return _Notification2;
            }
            set
            {
                OnNotification2Changing(value);
                ReportPropertyChanging("Notification2");
                _Notification2 = StructuralObject.SetValidValue(value, "Notification2");
                ReportPropertyChanged("Notification2");
                OnNotification2Changed();
            }
        }
        private Nullable<global::System.Boolean> _Notification2;
        partial void OnNotification2Changing(Nullable<global::System.Boolean> value);
        partial void OnNotification2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Notification3
        {
            get
            {
                return _Notification3;
            }
            set
            {
                OnNotification3Changing(value);
                ReportPropertyChanging("Notification3");
                _Notification3 = StructuralObject.SetValidValue(value, "Notification3");
                ReportPropertyChanged("Notification3");
                OnNotification3Changed();
            }
        }
        private Nullable<global::System.Boolean> _Notification3;
        partial void OnNotification3Changing(Nullable<global::System.Boolean> value);
        partial void OnNotification3Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Notification4
        {
            get
            {
                return _Notification4;
            }
            set
            {
                OnNotification4Changing(value);
                ReportPropertyChanging("Notification4");
                _Notification4 = StructuralObject.SetValidValue(value, "Notification4");
                ReportPropertyChanged("Notification4");
                OnNotification4Changed();
            }
        }
        private Nullable<global::System.Boolean> _Notification4;
        partial void OnNotification4Changing(Nullable<global::System.Boolean> value);
        partial void OnNotification4Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Notification5
        {
            get
            {
                return _Notification5;
            }
            set
            {
                OnNotification5Changing(value);
                ReportPropertyChanging("Notification5");
                _Notification5 = StructuralObject.SetValidValue(value, "Notification5");
                ReportPropertyChanged("Notification5");
                OnNotification5Changed();
            }
        }
        private Nullable<global::System.Boolean> _Notification5;
        partial void OnNotification5Changing(Nullable<global::System.Boolean> value);
        partial void OnNotification5Changed();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Email_User", "User")]
        public User User
        {
            get
            {
                // Returns Value of the User reference, which is null when the reference holds no
                // user.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_Email_User", "User").Value;
            }
            // Assigns through the reference's Value, and null removes the link to the user.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_Email_User", "User").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                // Exposes the raw EntityReference for the Email–User relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_Email_User", "User");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is passed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_Email_User", "User", value);
                }
            }
        }

        #endregion
    }
}
