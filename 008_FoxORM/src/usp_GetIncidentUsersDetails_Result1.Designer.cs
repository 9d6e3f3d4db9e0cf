using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    #region Complex Types
    
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetIncidentUsersDetails_Result1")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class usp_GetIncidentUsersDetails_Result1 : ComplexObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new usp_GetIncidentUsersDetails_Result1 object.
        /// </summary>
        /// <param name="incidentStatus">Initial value of the IncidentStatus property.</param>
        /// <param name="incidentStarted">Initial value of the IncidentStarted property.</param>
        /// <param name="markedSafe">Initial value of the MarkedSafe property.</param>
        /// <param name="verifiedBy">Initial value of the VerifiedBy property.</param>
        public static usp_GetIncidentUsersDetails_Result1 Createusp_GetIncidentUsersDetails_Result1(global::System.String incidentStatus, global::System.DateTime incidentStarted, global::System.String markedSafe, global::System.String verifiedBy)
        {
            usp_GetIncidentUsersDetails_Result1 usp_GetIncidentUsersDetails_Result1 = new usp_GetIncidentUsersDetails_Result1();
            usp_GetIncidentUsersDetails_Result1.IncidentStatus = incidentStatus;
            usp_GetIncidentUsersDetails_Result1.IncidentStarted = incidentStarted;
            usp_GetIncidentUsersDetails_Result1.MarkedSafe = markedSafe;
            usp_GetIncidentUsersDetails_Result1.VerifiedBy = verifiedBy;
            return usp_GetIncidentUsersDetails_Result1;
        }
        #endregion
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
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
                _IncidentStatus = StructuralObject.SetValidValue(value, false, "IncidentStatus");
                ReportPropertyChanged("IncidentStatus");
                OnIncidentStatusChanged();
            }
        }
        private global::System.String _IncidentStatus;
        partial void OnIncidentStatusChanging(global::System.String value);
        partial void OnIncidentStatusChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime IncidentStarted
        {
            get
            {
                return _IncidentStarted;
            }
            set
            {
                OnIncidentStartedChanging(value);
                ReportPropertyChanging("IncidentStarted");
                _IncidentStarted = StructuralObject.SetValidValue(value, "IncidentStarted");
                ReportPropertyChanged("IncidentStarted");
                OnIncidentStartedChanged();
            }
        }
        private global::System.DateTime _IncidentStarted;
        partial void OnIncidentStartedChanging(global::System.DateTime value);
        partial void OnIncidentStartedChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> IncidentEnded
        {
            get
            {
                return _IncidentEnded;
            }
            set
            {
                OnIncidentEndedChanging(value);
                ReportPropertyChanging("IncidentEnded");
                _IncidentEnded = StructuralObject.SetValidValue(value, "IncidentEnded");
                ReportPropertyChanged("IncidentEnded");
                OnIncidentEndedChanged();
            }
        }
        private Nullable<global::System.DateTime> _IncidentEnded;
        partial void OnIncidentEndedChanging(Nullable<global::System.DateTime> value);
        partial void OnIncidentEndedChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                _IncidentDescription = StructuralObject.SetValidValue(value, true, "IncidentDescription");
                ReportPropertyChanged("IncidentDescription");
                OnIncidentDescriptionChanged();
            }
        }
        private global::System.String _IncidentDescription;
        partial void OnIncidentDescriptionChanging(global::System.String value);
        partial void OnIncidentDescriptionChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String IncidentLocation
        {
            get
            {
                return _IncidentLocation;
            }
            set
            {
                OnIncidentLocationChanging(value);
                ReportPropertyChanging("IncidentLocation");
                _IncidentLocation = StructuralObject.SetValidValue(value, true, "IncidentLocation");
                ReportPropertyChanged("IncidentLocation");
                OnIncidentLocationChanged();
            }
        }
        private global::System.String _IncidentLocation;
        partial void OnIncidentLocationChanging(global::System.String value);
        partial void OnIncidentLocationChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VisitorName
        {
            get
            {
                return _VisitorName;
            }
            set
            {
                OnVisitorNameChanging(value);
                ReportPropertyChanging("VisitorName");
                _VisitorName = StructuralObject.SetValidValue(value, true, "VisitorName");
                ReportPropertyChanged("VisitorName");
                OnVisitorNameChanged();
            }
        }
        private global::System.String _VisitorName;
        partial void OnVisitorNameChanging(global::System.String value);
        partial void OnVisitorNameChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VisitorCompany
        {
            get
            {
                return _VisitorCompany;
            }
            set
            {
                OnVisitorCompanyChanging(value);
                ReportPropertyChanging("VisitorCompany");
                _VisitorCompany = StructuralObject.SetValidValue(value, true, "VisitorCompany");
                ReportPropertyChanged("VisitorCompany");
                OnVisitorCompanyChanged();
            }
        }
        private global::System.String _VisitorCompany;
        partial void OnVisitorCompanyChanging(global::System.String value);
        partial void OnVisitorCompanyChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String MarkedSafe
        {
            get
            {
                return _MarkedSafe;
            }
            set
            {
                OnMarkedSafeChanging(value);
                ReportPropertyChanging("MarkedSafe");
                _MarkedSafe = StructuralObject.SetValidValue(value, false, "MarkedSafe");
                ReportPropertyChanged("MarkedSafe");
                OnMarkedSafeChanged();
            }
        }
        private global::System.String _MarkedSafe;
        partial void OnMarkedSafeChanging(global::System.String value);
        partial void OnMarkedSafeChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VisitLocation
        {
            get
            {
                return _VisitLocation;
            }
            set
            {
                OnVisitLocationChanging(value);
                ReportPropertyChanging("VisitLocation");
                _VisitLocation = StructuralObject.SetValidValue(value, true, "VisitLocation");
                ReportPropertyChanged("VisitLocation");
                OnVisitLocationChanged();
            }
        }
        private global::System.String _VisitLocation;
        partial void OnVisitLocationChanging(global::System.String value);
        partial void OnVisitLocationChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HostName
        {
            get
            {
                return _HostName;
            }
            set
            {
                OnHostNameChanging(value);
                ReportPropertyChanging("HostName");
                _HostName = StructuralObject.SetValidValue(value, true, "HostName");
                ReportPropertyChanged("HostName");
                OnHostNameChanged();
            }
        }
        private global::System.String _HostName;
        partial void OnHostNameChanging(global::System.String value);
        partial void OnHostNameChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HostCompany
        {
            get
            {
                return _HostCompany;
            }
            set
            {
                OnHostCompanyChanging(value);
                ReportPropertyChanging("HostCompany");
                _HostCompany = StructuralObject.SetValidValue(value, true, "HostCompany");
                ReportPropertyChanged("HostCompany");
                OnHostCompanyChanged();
            }
        }
        private global::System.String _HostCompany;
        partial void OnHostCompanyChanging(global::System.String value);
        partial void OnHostCompanyChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VisitorCheckInTime
        {
            get
            {
                return _VisitorCheckInTime;
            }
            set
            {
                OnVisitorCheckInTimeChanging(value);
                ReportPropertyChanging("VisitorCheckInTime");
                _VisitorCheckInTime = StructuralObject.SetValidValue(value, "VisitorCheckInTime");
                ReportPropertyChanged("VisitorCheckInTime");
                OnVisitorCheckInTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _VisitorCheckInTime;
        partial void OnVisitorCheckInTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnVisitorCheckInTimeChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String VerifiedBy
        {
            get
            {
                return _VerifiedBy;
            }
            set
            {
                OnVerifiedByChanging(value);
                ReportPropertyChanging("VerifiedBy");
                _VerifiedBy = StructuralObject.SetValidValue(value, false, "VerifiedBy");
                ReportPropertyChanged("VerifiedBy");
                OnVerifiedByChanged();
            }
        }
        private global::System.String _VerifiedBy;
        partial void OnVerifiedByChanging(global::System.String value);
        partial void OnVerifiedByChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VerifiedTime
        {
            get
            {
                return _VerifiedTime;
            }
            set
            {
                OnVerifiedTimeChanging(value);
                ReportPropertyChanging("VerifiedTime");
                _VerifiedTime = StructuralObject.SetValidValue(value, "VerifiedTime");
                ReportPropertyChanged("VerifiedTime");
                OnVerifiedTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _VerifiedTime;
        partial void OnVerifiedTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnVerifiedTimeChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] VerifiedImage
        {
            get
            {
                return StructuralObject.GetValidValue(_VerifiedImage);
            }
            set
            {
                OnVerifiedImageChanging(value);
                ReportPropertyChanging("VerifiedImage");
                _VerifiedImage = StructuralObject.SetValidValue(value, true, "VerifiedImage");
                ReportPropertyChanged("VerifiedImage");
                OnVerifiedImageChanged();
            }
        }
        private global::System.Byte[] _VerifiedImage;
        partial void OnVerifiedImageChanging(global::System.Byte[] value);
        partial void OnVerifiedImageChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VerifiedLocationLat
        {
            get
            {
                return _VerifiedLocationLat;
            }
            set
            {
                OnVerifiedLocationLatChanging(value);
                ReportPropertyChanging("VerifiedLocationLat");
                _VerifiedLocationLat = StructuralObject.SetValidValue(value, true, "VerifiedLocationLat");
                ReportPropertyChanged("VerifiedLocationLat");
                OnVerifiedLocationLatChanged();
            }
        }
        private global::System.String _VerifiedLocationLat;
        partial void OnVerifiedLocationLatChanging(global::System.String value);
        partial void OnVerifiedLocationLatChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VerifiedLocationLong
        {
            get
            {
                return _VerifiedLocationLong;
            }
            set
            {
                OnVerifiedLocationLongChanging(value);
                ReportPropertyChanging("VerifiedLocationLong");
                _VerifiedLocationLong = StructuralObject.SetValidValue(value, true, "VerifiedLocationLong");
                ReportPropertyChanged("VerifiedLocationLong");
                OnVerifiedLocationLongChanged();
            }
        }
        private global::System.String _VerifiedLocationLong;
        partial void OnVerifiedLocationLongChanging(global::System.String value);
        partial void OnVerifiedLocationLongChanged();
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VerificationNotes
        {
            get
            {
                return _VerificationNotes;
            }
            set
            {
                OnVerificationNotesChanging(value);
                ReportPropertyChanging("VerificationNotes");
                _VerificationNotes = StructuralObject.SetValidValue(value, true, "VerificationNotes");
                ReportPropertyChanged("VerificationNotes");
                OnVerificationNotesChanged();
            }
        }
        private global::System.String _VerificationNotes;
        partial void OnVerificationNotesChanging(global::System.String value);
        partial void OnVerificationNotesChanged();
        #endregion
    
    }
    
    #endregion
    
    
}
