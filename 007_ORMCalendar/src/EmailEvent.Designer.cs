using System;

namespace ORMCalendar
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CalendarBookingsModel", Name="EmailEvent")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public partial class EmailEvent : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EmailEvent object.
        /// </summary>
        /// <param name="emailEventId">Initial value of the EmailEventId property.</param>
        /// <param name="emailId">Initial value of the EmailId property.</param>
        /// <param name="eventUid">Initial value of the EventUid property.</param>
        /// <param name="organizer">Initial value of the Organizer property.</param>
        /// <param name="organizerAddress">Initial value of the OrganizerAddress property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="location">Initial value of the Location property.</param>
        public static EmailEvent CreateEmailEvent(global::System.Guid emailEventId, global::System.Guid emailId, global::System.String eventUid, global::System.String organizer, global::System.String organizerAddress, global::System.String description, global::System.String location)
        {
            EmailEvent emailEvent = new EmailEvent();
            emailEvent.EmailEventId = emailEventId;
            emailEvent.EmailId = emailId;
            emailEvent.EventUid = eventUid;
            emailEvent.Organizer = organizer;
            emailEvent.OrganizerAddress = organizerAddress;
            emailEvent.Description = description;
            emailEvent.Location = location;
            return emailEvent;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid EmailEventId
        {
            get
            {
                return _EmailEventId;
            }
            set
            {
                if (_EmailEventId != value)
                {
                    OnEmailEventIdChanging(value);
                    ReportPropertyChanging("EmailEventId");
                    _EmailEventId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailEventId");
                    ReportPropertyChanged("EmailEventId");
                    OnEmailEventIdChanged();
                }
            }
        }
        private global::System.Guid _EmailEventId;
        partial void OnEmailEventIdChanging(global::System.Guid value);
        partial void OnEmailEventIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid EmailId
        {
            get
            {
                return _EmailId;
            }
            set
            {
                OnEmailIdChanging(value);
                ReportPropertyChanging("EmailId");
                _EmailId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailId");
                ReportPropertyChanged("EmailId");
                OnEmailIdChanged();
            }
        }
        private global::System.Guid _EmailId;
        partial void OnEmailIdChanging(global::System.Guid value);
        partial void OnEmailIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code generator can't know what this method should return")]
        public global::System.String EventUid
        {
            get
            {
                return _EventUid;
            }
            set
            {
                OnEventUidChanging(value);
                ReportPropertyChanging("EventUid");
                _EventUid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "EventUid");
                ReportPropertyChanged("EventUid");
                OnEventUidChanged();
            }
        }
        private global::System.String _EventUid;
        partial void OnEventUidChanging(global::System.String value);
        partial void OnEventUidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code generator can't know what this method should return")]
        public global::System.String Organizer
        {
            get
            {
                return _Organizer;
            }
            set
            {
                OnOrganizerChanging(value);
                ReportPropertyChanging("Organizer");
                _Organizer = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Organizer");
                ReportPropertyChanged("Organizer");
                OnOrganizerChanged();
            }
        }
        private global::System.String _Organizer;
        partial void OnOrganizerChanging(global::System.String value);
        partial void OnOrganizerChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code generator can't know what this method should return")]
        public global::System.String OrganizerAddress
        {
            get
            {
                return _OrganizerAddress;
            }
            set
            {
                OnOrganizerAddressChanging(value);
                ReportPropertyChanging("OrganizerAddress");
                _OrganizerAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "OrganizerAddress");
                ReportPropertyChanged("OrganizerAddress");
                OnOrganizerAddressChanged();
            }
        }
        private global::System.String _OrganizerAddress;
        partial void OnOrganizerAddressChanging(global::System.String value);
        partial void OnOrganizerAddressChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code generator can't know what this method should return")]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> StartTime
        {
            get
            {
                return _StartTime;
            }
            set
            {
                OnStartTimeChanging(value);
                ReportPropertyChanging("StartTime");
                _StartTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "StartTime");
                ReportPropertyChanged("StartTime");
                OnStartTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _StartTime;
        partial void OnStartTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnStartTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                OnEndTimeChanging(value);
                ReportPropertyChanging("EndTime");
                _EndTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EndTime");
                ReportPropertyChanged("EndTime");
                OnEndTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _EndTime;
        partial void OnEndTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnEndTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code generator can't know what this method should return")]
        public global::System.String RecurrenceFrequency
        {
            get
            {
                return _RecurrenceFrequency;
            }
            set
            {
                OnRecurrenceFrequencyChanging(value);
                ReportPropertyChanging("RecurrenceFrequency");
                _RecurrenceFrequency = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "RecurrenceFrequency");
                ReportPropertyChanged("RecurrenceFrequency");
                OnRecurrenceFrequencyChanged();
            }
        }
        private global::System.String _RecurrenceFrequency;
        partial void OnRecurrenceFrequencyChanging(global::System.String value);
        partial void OnRecurrenceFrequencyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> RecurrenceEndDate
        {
            get
            {
                return _RecurrenceEndDate;
            }
            set
            {
                OnRecurrenceEndDateChanging(value);
                ReportPropertyChanging("RecurrenceEndDate");
                _RecurrenceEndDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RecurrenceEndDate");
                ReportPropertyChanged("RecurrenceEndDate");
                OnRecurrenceEndDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _RecurrenceEndDate;
        partial void OnRecurrenceEndDateChanging(Nullable<global::System.DateTime> value);
        partial void OnRecurrenceEndDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code generator can't know what this method should return")]
        public global::System.String Location
        {
            get
            {
                return _Location;
            }
            set
            {
                OnLocationChanging(value);
                ReportPropertyChanging("Location");
                _Location = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Location");
                ReportPropertyChanged("Location");
                OnLocationChanged();
            }
        }
        private global::System.String _Location;
        partial void OnLocationChanging(global::System.String value);
        partial void OnLocationChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> RecurrenceInterval
        {
            get
            {
                return _RecurrenceInterval;
            }
            set
            {
                OnRecurrenceIntervalChanging(value);
                ReportPropertyChanging("RecurrenceInterval");
                _RecurrenceInterval = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "RecurrenceInterval");
                ReportPropertyChanged("RecurrenceInterval");
                OnRecurrenceIntervalChanged();
            }
        }
        private Nullable<global::System.Int32> _RecurrenceInterval;
        partial void OnRecurrenceIntervalChanging(Nullable<global::System.Int32> value);
        partial void OnRecurrenceIntervalChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CalendarBookingsModel", "FK_EmailEventAttendee_EmailEvent", "EmailEventAttendee")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public global::System.Data.Objects.DataClasses.EntityCollection<EmailEventAttendee> EmailEventAttendees
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EmailEventAttendee>("CalendarBookingsModel.FK_EmailEventAttendee_EmailEvent", "EmailEventAttendee");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EmailEventAttendee>("CalendarBookingsModel.FK_EmailEventAttendee_EmailEvent", "EmailEventAttendee", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("CalendarBookingsModel", "FK_EmailEvent_Email", "Email")]
        public Email Email
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Email>("CalendarBookingsModel.FK_EmailEvent_Email", "Email").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Email>("CalendarBookingsModel.FK_EmailEvent_Email", "Email").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Code generator can't know what this method should return")]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Email> EmailReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Email>("CalendarBookingsModel.FK_EmailEvent_Email", "Email");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Email>("CalendarBookingsModel.FK_EmailEvent_Email", "Email", value);
                }
            }
        }

        #endregion

    }
    
    #endregion

}
