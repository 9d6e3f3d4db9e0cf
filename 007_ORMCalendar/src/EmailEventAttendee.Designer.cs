namespace ORMCalendar
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CalendarBookingsModel", Name="EmailEventAttendee")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public partial class EmailEventAttendee : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EmailEventAttendee object.
        /// </summary>
        /// <param name="emailEventAttendeeId">Initial value of the EmailEventAttendeeId property.</param>
        /// <param name="emailEventId">Initial value of the EmailEventId property.</param>
        /// <param name="isHost">Initial value of the IsHost property.</param>
        public static EmailEventAttendee CreateEmailEventAttendee(global::System.Guid emailEventAttendeeId, global::System.Guid emailEventId, global::System.Boolean isHost)
        {
            EmailEventAttendee emailEventAttendee = new EmailEventAttendee();
            emailEventAttendee.EmailEventAttendeeId = emailEventAttendeeId;
            emailEventAttendee.EmailEventId = emailEventId;
            emailEventAttendee.IsHost = isHost;
            return emailEventAttendee;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid EmailEventAttendeeId
        {
            get
            {
                return _EmailEventAttendeeId;
            }
            set
            {
                if (_EmailEventAttendeeId != value)
                {
                    OnEmailEventAttendeeIdChanging(value);
                    ReportPropertyChanging("EmailEventAttendeeId");
                    _EmailEventAttendeeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailEventAttendeeId");
                    ReportPropertyChanged("EmailEventAttendeeId");
                    OnEmailEventAttendeeIdChanged();
                }
            }
        }
        private global::System.Guid _EmailEventAttendeeId;
        partial void OnEmailEventAttendeeIdChanging(global::System.Guid value);
        partial void OnEmailEventAttendeeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid EmailEventId
        {
            get
            {
                return _EmailEventId;
            }
            set
            {
                OnEmailEventIdChanging(value);
                ReportPropertyChanging("EmailEventId");
                _EmailEventId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailEventId");
                ReportPropertyChanged("EmailEventId");
                OnEmailEventIdChanged();
            }
        }
        private global::System.Guid _EmailEventId;
        partial void OnEmailEventIdChanging(global::System.Guid value);
        partial void OnEmailEventIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code generator can't know what this method should return")]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code generator can't know what this method should return")]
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
                _EmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "EmailAddress");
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsHost
        {
            get
            {
                return _IsHost;
            }
            set
            {
                OnIsHostChanging(value);
                ReportPropertyChanging("IsHost");
                _IsHost = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsHost");
                ReportPropertyChanged("IsHost");
                OnIsHostChanged();
            }
        }
        private global::System.Boolean _IsHost;
        partial void OnIsHostChanging(global::System.Boolean value);
        partial void OnIsHostChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CalendarBookingsModel", "FK_EmailEventAttendee_EmailEvent", "EmailEvent")]
        public EmailEvent EmailEvent
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailEvent>("CalendarBookingsModel.FK_EmailEventAttendee_EmailEvent", "EmailEvent").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailEvent>("CalendarBookingsModel.FK_EmailEventAttendee_EmailEvent", "EmailEvent").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code generator can't know what this method should return")]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<EmailEvent> EmailEventReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailEvent>("CalendarBookingsModel.FK_EmailEventAttendee_EmailEvent", "EmailEvent");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailEvent>("CalendarBookingsModel.FK_EmailEventAttendee_EmailEvent", "EmailEvent", value);
                }
            }
        }

        #endregion

    }
    
    #endregion

}
