using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    #region Complex Types
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="BarcodeUserScreenDetails")]
    [DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class BarcodeUserScreenDetails : ComplexObject
    {
        #region Complex Type Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, true, "Title");
                ReportPropertyChanged("Title");
            }
        }
        private string _Title;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] LocationImage
        {
            get
            {
                return StructuralObject.GetValidValue(_LocationImage);
            }
            set
            {
                ReportPropertyChanging("LocationImage");
                _LocationImage = StructuralObject.SetValidValue(value, true, "LocationImage");
                ReportPropertyChanged("LocationImage");
            }
        }
        private global::System.Byte[] _LocationImage;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] LocationBackgroundImage
        {
            get
            {
                return StructuralObject.GetValidValue(_LocationBackgroundImage);
            }
            set
            {
                ReportPropertyChanging("LocationBackgroundImage");
                _LocationBackgroundImage = StructuralObject.SetValidValue(value, true, "LocationBackgroundImage");
                ReportPropertyChanged("LocationBackgroundImage");
            }
        }
        private global::System.Byte[] _LocationBackgroundImage;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string DayOfWeekColor
        {
            get
            {
                return _DayOfWeekColor;
            }
            set
            {
                ReportPropertyChanging("DayOfWeekColor");
                _DayOfWeekColor = StructuralObject.SetValidValue(value, true, "DayOfWeekColor");
                ReportPropertyChanged("DayOfWeekColor");
            }
        }
        private string _DayOfWeekColor;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Byte> Scaling
        {
            get
            {
                return _Scaling;
            }
            set
            {
                ReportPropertyChanging("Scaling");
                _Scaling = StructuralObject.SetValidValue(value, "Scaling");
                ReportPropertyChanged("Scaling");
            }
        }
        private Nullable<global::System.Byte> _Scaling;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ThemeData
        {
            get
            {
                return _ThemeData;
            }
            set
            {
                ReportPropertyChanging("ThemeData");
                _ThemeData = StructuralObject.SetValidValue(value, true, "ThemeData");
                ReportPropertyChanged("ThemeData");
            }
        }
        private string _ThemeData;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> VerticalOrientation
        {
            get
            {
                return _VerticalOrientation;
            }
            set
            {
                ReportPropertyChanging("VerticalOrientation");
                _VerticalOrientation = StructuralObject.SetValidValue(value, "VerticalOrientation");
                ReportPropertyChanged("VerticalOrientation");
            }
        }
        private Nullable<global::System.Boolean> _VerticalOrientation;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MirroredOrientation
        {
            get
            {
                return _MirroredOrientation;
            }
            set
            {
                ReportPropertyChanging("MirroredOrientation");
                _MirroredOrientation = StructuralObject.SetValidValue(value, "MirroredOrientation");
                ReportPropertyChanged("MirroredOrientation");
            }
        }
        private Nullable<global::System.Boolean> _MirroredOrientation;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="DocumentTypeRuleDetails")]
    [DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class DocumentTypeRuleDetails : ComplexObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new DocumentTypeRuleDetails object.
        /// </summary>
        /// <param name="ruleId">Initial value of the RuleId property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        public static DocumentTypeRuleDetails CreateDocumentTypeRuleDetails(global::System.Int32 ruleId, string description)
        {
            DocumentTypeRuleDetails documentTypeRuleDetails = new DocumentTypeRuleDetails();
            documentTypeRuleDetails.RuleId = ruleId;
            documentTypeRuleDetails.Description = description;
            return documentTypeRuleDetails;
        }
        #endregion
        #region Complex Type Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 RuleId
        {
            get
            {
                return _RuleId;
            }
            set
            {
                ReportPropertyChanging("RuleId");
                _RuleId = StructuralObject.SetValidValue(value, "RuleId");
                ReportPropertyChanged("RuleId");
            }
        }
        private global::System.Int32 _RuleId;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="GetLocationScreenLayoutDetailResults")]
    [DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class GetLocationScreenLayoutDetailResults : ComplexObject
    {
        #region Complex Type Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ThemeName
        {
            get
            {
                return _ThemeName;
            }
            set
            {
                ReportPropertyChanging("ThemeName");
                _ThemeName = StructuralObject.SetValidValue(value, true, "ThemeName");
                ReportPropertyChanged("ThemeName");
            }
        }
        private string _ThemeName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string OrientationName
        {
            get
            {
                return _OrientationName;
            }
            set
            {
                ReportPropertyChanging("OrientationName");
                _OrientationName = StructuralObject.SetValidValue(value, true, "OrientationName");
                ReportPropertyChanged("OrientationName");
            }
        }
        private string _OrientationName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Scaling
        {
            get
            {
                return _Scaling;
            }
            set
            {
                ReportPropertyChanging("Scaling");
                _Scaling = StructuralObject.SetValidValue(value, "Scaling");
                ReportPropertyChanged("Scaling");
            }
        }
        private Nullable<global::System.Int32> _Scaling;

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="IncidentsSummaryDetails")]
    [DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class IncidentsSummaryDetails : ComplexObject
    {
        #region Complex Type Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> IncidentId
        {
            get
            {
                return _IncidentId;
            }
            set
            {
                ReportPropertyChanging("IncidentId");
                _IncidentId = StructuralObject.SetValidValue(value, "IncidentId");
                ReportPropertyChanged("IncidentId");
            }
        }
        private Nullable<global::System.Guid> _IncidentId;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IncidentType
        {
            get
            {
                return _IncidentType;
            }
            set
            {
                ReportPropertyChanging("IncidentType");
                _IncidentType = StructuralObject.SetValidValue(value, true, "IncidentType");
                ReportPropertyChanged("IncidentType");
            }
        }
        private string _IncidentType;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Location
        {
            get
            {
                return _Location;
            }
            set
            {
                ReportPropertyChanging("Location");
                _Location = StructuralObject.SetValidValue(value, true, "Location");
                ReportPropertyChanged("Location");
            }
        }
        private string _Location;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IncidentDescription
        {
            get
            {
                return _IncidentDescription;
            }
            set
            {
                ReportPropertyChanging("IncidentDescription");
                _IncidentDescription = StructuralObject.SetValidValue(value, true, "IncidentDescription");
                ReportPropertyChanged("IncidentDescription");
            }
        }
        private string _IncidentDescription;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IncidentStatus
        {
            get
            {
                return _IncidentStatus;
            }
            set
            {
                ReportPropertyChanging("IncidentStatus");
                _IncidentStatus = StructuralObject.SetValidValue(value, true, "IncidentStatus");
                ReportPropertyChanged("IncidentStatus");
            }
        }
        private string _IncidentStatus;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IncidentStartedBy
        {
            get
            {
                return _IncidentStartedBy;
            }
            set
            {
                ReportPropertyChanging("IncidentStartedBy");
                _IncidentStartedBy = StructuralObject.SetValidValue(value, true, "IncidentStartedBy");
                ReportPropertyChanged("IncidentStartedBy");
            }
        }
        private string _IncidentStartedBy;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IncidentEndedBy
        {
            get
            {
                return _IncidentEndedBy;
            }
            set
            {
                ReportPropertyChanging("IncidentEndedBy");
                _IncidentEndedBy = StructuralObject.SetValidValue(value, true, "IncidentEndedBy");
                ReportPropertyChanged("IncidentEndedBy");
            }
        }
        private string _IncidentEndedBy;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> StartTime
        {
            get
            {
                return _StartTime;
            }
            set
            {
                ReportPropertyChanging("StartTime");
                _StartTime = StructuralObject.SetValidValue(value, "StartTime");
                ReportPropertyChanged("StartTime");
            }
        }
        private Nullable<global::System.DateTime> _StartTime;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                ReportPropertyChanging("EndTime");
                _EndTime = StructuralObject.SetValidValue(value, "EndTime");
                ReportPropertyChanged("EndTime");
            }
        }
        private Nullable<global::System.DateTime> _EndTime;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LastUpdated
        {
            get
            {
                return _LastUpdated;
            }
            set
            {
                ReportPropertyChanging("LastUpdated");
                _LastUpdated = StructuralObject.SetValidValue(value, "LastUpdated");
                ReportPropertyChanged("LastUpdated");
            }
        }
        private Nullable<global::System.DateTime> _LastUpdated;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IncidentDurationMins
        {
            get
            {
                return _IncidentDurationMins;
            }
            set
            {
                ReportPropertyChanging("IncidentDurationMins");
                _IncidentDurationMins = StructuralObject.SetValidValue(value, "IncidentDurationMins");
                ReportPropertyChanged("IncidentDurationMins");
            }
        }
        private Nullable<global::System.Int32> _IncidentDurationMins;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> VerifiedUsers
        {
            get
            {
                return _VerifiedUsers;
            }
            set
            {
                ReportPropertyChanging("VerifiedUsers");
                _VerifiedUsers = StructuralObject.SetValidValue(value, "VerifiedUsers");
                ReportPropertyChanged("VerifiedUsers");
            }
        }
        private Nullable<global::System.Int32> _VerifiedUsers;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UnverifiedUsers
        {
            get
            {
                return _UnverifiedUsers;
            }
            set
            {
                ReportPropertyChanging("UnverifiedUsers");
                _UnverifiedUsers = StructuralObject.SetValidValue(value, "UnverifiedUsers");
                ReportPropertyChanged("UnverifiedUsers");
            }
        }
        private Nullable<global::System.Int32> _UnverifiedUsers;

        #endregion

    }
    #endregion
    

}
