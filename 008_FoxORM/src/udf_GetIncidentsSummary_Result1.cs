using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="udf_GetIncidentsSummary_Result1")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class udf_GetIncidentsSummary_Result1 : global::System.Data.Objects.DataClasses.ComplexObject
    {
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> IncidentId
        {
            get
            {
                return _IncidentId;
            }
            set
            {
                OnIncidentIdChanging(value);
                ReportPropertyChanging("IncidentId");
                _IncidentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IncidentId");
                ReportPropertyChanged("IncidentId");
                OnIncidentIdChanged();
            }
        }
        private Nullable<global::System.Guid> _IncidentId;
        partial void OnIncidentIdChanging(Nullable<global::System.Guid> value);
        partial void OnIncidentIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IncidentType
        {
            get
            {
                return _IncidentType;
            }
            set
            {
                OnIncidentTypeChanging(value);
                ReportPropertyChanging("IncidentType");
                _IncidentType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "IncidentType");
                ReportPropertyChanged("IncidentType");
                OnIncidentTypeChanged();
            }
        }
        private global::System.String _IncidentType;
        partial void OnIncidentTypeChanging(global::System.String value);
        partial void OnIncidentTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _Location = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Location");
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IncidentDescription
        {
            get
            {
                return _IncidentDescription;
            }
            set
            {
                OnIncidentDescriptionChanging(value);
                ReportPropertyChanging("IncidentDescription");
                _IncidentDescription = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "IncidentDescription");
                ReportPropertyChanged("IncidentDescription");
                OnIncidentDescriptionChanged();
            }
        }
        private global::System.String _IncidentDescription;
        partial void OnIncidentDescriptionChanging(global::System.String value);
        partial void OnIncidentDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IncidentStatus
        {
            get
            {
                return _IncidentStatus;
            }
            set
            {
                OnIncidentStatusChanging(value);
                ReportPropertyChanging("IncidentStatus");
                _IncidentStatus = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "IncidentStatus");
                ReportPropertyChanged("IncidentStatus");
                OnIncidentStatusChanged();
            }
        }
        private global::System.String _IncidentStatus;
        partial void OnIncidentStatusChanging(global::System.String value);
        partial void OnIncidentStatusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IncidentStartedBy
        {
            get
            {
                return _IncidentStartedBy;
            }
            set
            {
                OnIncidentStartedByChanging(value);
                ReportPropertyChanging("IncidentStartedBy");
                _IncidentStartedBy = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "IncidentStartedBy");
                ReportPropertyChanged("IncidentStartedBy");
                OnIncidentStartedByChanged();
            }
        }
        private global::System.String _IncidentStartedBy;
        partial void OnIncidentStartedByChanging(global::System.String value);
        partial void OnIncidentStartedByChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IncidentEndedBy
        {
            get
            {
                return _IncidentEndedBy;
            }
            set
            {
                OnIncidentEndedByChanging(value);
                ReportPropertyChanging("IncidentEndedBy");
                _IncidentEndedBy = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "IncidentEndedBy");
                ReportPropertyChanged("IncidentEndedBy");
                OnIncidentEndedByChanged();
            }
        }
        private global::System.String _IncidentEndedBy;
        partial void OnIncidentEndedByChanging(global::System.String value);
        partial void OnIncidentEndedByChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastUpdated
        {
            get
            {
                return _LastUpdated;
            }
            set
            {
                OnLastUpdatedChanging(value);
                ReportPropertyChanging("LastUpdated");
                _LastUpdated = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LastUpdated");
                ReportPropertyChanged("LastUpdated");
                OnLastUpdatedChanged();
            }
        }
        private Nullable<global::System.DateTime> _LastUpdated;
        partial void OnLastUpdatedChanging(Nullable<global::System.DateTime> value);
        partial void OnLastUpdatedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IncidentDurationMins
        {
            get
            {
                return _IncidentDurationMins;
            }
            set
            {
                OnIncidentDurationMinsChanging(value);
                ReportPropertyChanging("IncidentDurationMins");
                _IncidentDurationMins = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IncidentDurationMins");
                ReportPropertyChanged("IncidentDurationMins");
                OnIncidentDurationMinsChanged();
            }
        }
        private Nullable<global::System.Int32> _IncidentDurationMins;
        partial void OnIncidentDurationMinsChanging(Nullable<global::System.Int32> value);
        partial void OnIncidentDurationMinsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> VerifiedUsers
        {
            get
            {
                return _VerifiedUsers;
            }
            set
            {
                OnVerifiedUsersChanging(value);
                ReportPropertyChanging("VerifiedUsers");
                _VerifiedUsers = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VerifiedUsers");
                ReportPropertyChanged("VerifiedUsers");
                OnVerifiedUsersChanged();
            }
        }
        private Nullable<global::System.Int32> _VerifiedUsers;
        partial void OnVerifiedUsersChanging(Nullable<global::System.Int32> value);
        partial void OnVerifiedUsersChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> UnverifiedUsers
        {
            get
            {
                return _UnverifiedUsers;
            }
            set
            {
                OnUnverifiedUsersChanging(value);
                ReportPropertyChanging("UnverifiedUsers");
                _UnverifiedUsers = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UnverifiedUsers");
                ReportPropertyChanged("UnverifiedUsers");
                OnUnverifiedUsersChanged();
            }
        }
        private Nullable<global::System.Int32> _UnverifiedUsers;
        partial void OnUnverifiedUsersChanging(Nullable<global::System.Int32> value);
        partial void OnUnverifiedUsersChanged();
    
        #endregion
    }
}
