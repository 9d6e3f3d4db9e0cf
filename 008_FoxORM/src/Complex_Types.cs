/*
 * Defines three Entity Framework complex types (ObjectContext style), each a bag of scalar values
 * that reports changes to the framework's tracking. Every property follows one path. The getter
 * returns its backing field. The setter raises a changing notification, passes the value through
 * StructuralObject.SetValidValue, stores the result and raises a changed notification. Only the
 * first class has a static factory, and it fills the properties whose attribute says
 * IsNullable=false. The other two classes have only nullable properties and are built with new and
 * their setters. The DataContract attributes with IsReference=true and DataMember make the types
 * serializable by the data contract serializer with object references kept.
 */
using System;

namespace Fox.ORM
{
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_GetCompanyCustomFields_Result")]
    public class usp_GetCompanyCustomFields_Result : global::System.Data.Objects.DataClasses.ComplexObject
    {
        /// <summary>
        /// Takes exactly the three properties marked IsNullable=false and leaves the five nullable
        /// ones at null. For example, calling it with (3, 1, true) gives CustomFieldTypeId 3,
        /// FieldType 1 and IsMandatory true, while CustomFieldId, CompanyId, DataCaption, DataValue
        /// and DataType stay null.
        /// </summary>
        public static usp_GetCompanyCustomFields_Result Createusp_GetCompanyCustomFields_Result(int customFieldTypeId, int fieldType, bool isMandatory)
        {
            // The public parameterless constructor leaves the int fields at 0, the bool at false
            // and the nullable and string fields at null before anything is assigned.
            usp_GetCompanyCustomFields_Result usp_GetCompanyCustomFields_Result = new usp_GetCompanyCustomFields_Result();
            // Assigns through the property setters rather than the backing fields, so each value
            // raises the changing and changed notifications and goes through SetValidValue, just
            // as a later assignment would.
            usp_GetCompanyCustomFields_Result.CustomFieldTypeId = customFieldTypeId;
            usp_GetCompanyCustomFields_Result.FieldType = fieldType;
            usp_GetCompanyCustomFields_Result.IsMandatory = isMandatory;
            // The caller gets a new instance; nothing in this method attaches it to a context or
            // an owning entity.
            return usp_GetCompanyCustomFields_Result;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> CustomFieldId
        {
            // Returns the backing field without any notification, so reading never affects change
            // tracking.
            get
            {
                return _CustomFieldId;
            }
            set
            {
                // The changing notification is raised before the field is overwritten, so the base
                // class can still see the old value; reporting it after the assignment would
                // present the new value as the original.
                this.ReportPropertyChanging("CustomFieldId");
                // For a Nullable<Guid>, SetValidValue returns the value as given, so null is
                // accepted, which matches IsNullable=true on the attribute.
                _CustomFieldId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CustomFieldId");
                // There is no equality check before this point, so assigning the same Guid again
                // still raises both notifications.
                this.ReportPropertyChanged("CustomFieldId");
            }
        }
        /// <summary>
        /// Holds the value behind CustomFieldId and starts as null until the setter or the
        /// framework fills it.
        /// </summary>
        private Nullable<global::System.Guid> _CustomFieldId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                this.ReportPropertyChanging("CompanyId");
                // Follows the same changing, validate, changed sequence as CustomFieldId, and null
                // passes through because the type is Nullable<Guid>.
                _CompanyId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CompanyId");
                this.ReportPropertyChanged("CompanyId");
            }
        }
        /// <summary>
        /// Starts as null, and the factory does not set it.
        /// </summary>
        private Nullable<global::System.Guid> _CompanyId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CustomFieldTypeId
        {
            get
            {
                return _CustomFieldTypeId;
            }
            set
            {
                // The value is a plain int, so it can never be null; this matches IsNullable=false
                // and is why the factory requires it.
                this.ReportPropertyChanging("CustomFieldTypeId");
                // SetValidValue for an int returns the value unchanged, so any int, including
                // negatives and zero, is stored as given.
                _CustomFieldTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CustomFieldTypeId");
                this.ReportPropertyChanged("CustomFieldTypeId");
            }
        }
        /// <summary>
        /// If an instance is made with new instead of the factory, this stays 0, and an unset value
        /// cannot be told apart from a real 0.
        /// </summary>
        private int _CustomFieldTypeId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataCaption
        {
            get
            {
                return _DataCaption;
            }
            set
            {
                this.ReportPropertyChanging("DataCaption");
                // The true argument is the isNullable flag of the string overload of SetValidValue
                // and lets null through, matching IsNullable=true. With false, a null string would
                // be rejected with an exception. Only null is checked, and there is no length or
                // content check.
                _DataCaption = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DataCaption");
                this.ReportPropertyChanged("DataCaption");
            }
        }
        private string _DataCaption;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataValue
        {
            get
            {
                return _DataValue;
            }
            set
            {
                this.ReportPropertyChanging("DataValue");
                // Same string handling as DataCaption: null is allowed by the true flag, and any
                // other text is stored as given.
                _DataValue = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DataValue");
                this.ReportPropertyChanged("DataValue");
            }
        }
        private string _DataValue;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FieldType
        {
            get
            {
                return _FieldType;
            }
            set
            {
                this.ReportPropertyChanging("FieldType");
                // A non-nullable int like CustomFieldTypeId; its value is stored without any range
                // check.
                _FieldType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "FieldType");
                this.ReportPropertyChanged("FieldType");
            }
        }
        /// <summary>
        /// Defaults to 0 when the object is not built through the factory.
        /// </summary>
        private int _FieldType;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMandatory
        {
            get
            {
                return _IsMandatory;
            }
            set
            {
                this.ReportPropertyChanging("IsMandatory");
                // For a bool, SetValidValue returns the value as given, so both true and false are
                // stored.
                _IsMandatory = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsMandatory");
                this.ReportPropertyChanged("IsMandatory");
            }
        }
        /// <summary>
        /// Defaults to false, so an instance made with new reads as not mandatory until it is set.
        /// </summary>
        private bool _IsMandatory;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                this.ReportPropertyChanging("DataType");
                // Despite its name this is an ordinary string property, and the true flag lets
                // null through just as for DataCaption.
                _DataType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DataType");
                this.ReportPropertyChanged("DataType");
            }
        }
        private string _DataType;

    }
    /// <summary>
    /// Object Type Documentation Unavailable
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="UnverifiedUserDetails")]
    public class UnverifiedUserDetails : global::System.Data.Objects.DataClasses.ComplexObject
    {
        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> IncidentVisitUserId
        {
            // Every property in this class is nullable, so there is no factory method; callers
            // construct it with new and set only the values they have, and the rest stay null.
            get
            {
                return _IncidentVisitUserId;
            }
            set
            {
                // Follows the same three steps as the other setters: report changing with the old
                // value still in place, store the value returned by SetValidValue, then report
                // changed.
                this.ReportPropertyChanging("IncidentVisitUserId");
                _IncidentVisitUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IncidentVisitUserId");
                this.ReportPropertyChanged("IncidentVisitUserId");
            }
        }
        /// <summary>
        /// Starts as null, and no constructor logic here assigns it.
        /// </summary>
        private Nullable<global::System.Guid> _IncidentVisitUserId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitLocation
        {
            get
            {
                return _VisitLocation;
            }
            set
            {
                this.ReportPropertyChanging("VisitLocation");
                // The true flag allows a null location; a non-null string is stored without
                // trimming or a length check.
                _VisitLocation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitLocation");
                this.ReportPropertyChanged("VisitLocation");
            }
        }
        private string _VisitLocation;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorName
        {
            get
            {
                return _VisitorName;
            }
            set
            {
                this.ReportPropertyChanging("VisitorName");
                _VisitorName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorName");
                this.ReportPropertyChanged("VisitorName");
            }
        }
        private string _VisitorName;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorCompany
        {
            get
            {
                return _VisitorCompany;
            }
            set
            {
                this.ReportPropertyChanging("VisitorCompany");
                _VisitorCompany = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorCompany");
                this.ReportPropertyChanged("VisitorCompany");
            }
        }
        private string _VisitorCompany;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> VisitorCheckInTime
        {
            get
            {
                return _VisitorCheckInTime;
            }
            set
            {
                this.ReportPropertyChanging("VisitorCheckInTime");
                // For Nullable<DateTime>, SetValidValue returns the value as given, so null and
                // any DateTime are accepted, with no range or time zone handling in this setter.
                _VisitorCheckInTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitorCheckInTime");
                this.ReportPropertyChanged("VisitorCheckInTime");
            }
        }
        /// <summary>
        /// Starts as null.
        /// </summary>
        private Nullable<global::System.DateTime> _VisitorCheckInTime;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorEmailAddress
        {
            get
            {
                return _VisitorEmailAddress;
            }
            set
            {
                this.ReportPropertyChanging("VisitorEmailAddress");
                // No format check is done on the address here, because SetValidValue for strings
                // only compares null against the flag.
                _VisitorEmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorEmailAddress");
                this.ReportPropertyChanged("VisitorEmailAddress");
            }
        }
        private string _VisitorEmailAddress;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string VisitorPhoneNumber
        {
            get
            {
                return _VisitorPhoneNumber;
            }
            set
            {
                this.ReportPropertyChanging("VisitorPhoneNumber");
                // The phone number is stored exactly as passed, and null is allowed by the true
                // flag.
                _VisitorPhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "VisitorPhoneNumber");
                this.ReportPropertyChanged("VisitorPhoneNumber");
            }
        }
        private string _VisitorPhoneNumber;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HostName
        {
            get
            {
                return _HostName;
            }
            set
            {
                this.ReportPropertyChanging("HostName");
                // The host fields use the same nullable string handling as the visitor fields, so
                // each can be set on its own in any order.
                _HostName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostName");
                this.ReportPropertyChanged("HostName");
            }
        }
        private string _HostName;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HostCompany
        {
            get
            {
                return _HostCompany;
            }
            set
            {
                this.ReportPropertyChanging("HostCompany");
                _HostCompany = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostCompany");
                this.ReportPropertyChanged("HostCompany");
            }
        }
        /// <summary>
        /// Starts as null.
        /// </summary>
        private string _HostCompany;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HostEmailAddress
        {
            get
            {
                return _HostEmailAddress;
            }
            set
            {
                this.ReportPropertyChanging("HostEmailAddress");
                // As with VisitorEmailAddress, only null-ness is checked, and the text is kept
                // unchanged.
                _HostEmailAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostEmailAddress");
                this.ReportPropertyChanged("HostEmailAddress");
            }
        }
        private string _HostEmailAddress;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string HostPhoneNumber
        {
            get
            {
                return _HostPhoneNumber;
            }
            set
            {
                this.ReportPropertyChanging("HostPhoneNumber");
                // Assigning an unchanged value still raises both notifications, because the setter
                // does not compare old and new values.
                _HostPhoneNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "HostPhoneNumber");
                this.ReportPropertyChanged("HostPhoneNumber");
            }
        }
        /// <summary>
        /// The last backing field of the class; like the others it is null until set.
        /// </summary>
        private string _HostPhoneNumber;

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="usp_CreateUpdateSingleUserDetails_Result")]
    public class usp_CreateUpdateSingleUserDetails_Result : global::System.Data.Objects.DataClasses.ComplexObject
    {
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> UserId
        {
            // As in UnverifiedUserDetails, every property here is nullable and there is no factory
            // method, so a freshly constructed instance has all three values null.
            get
            {
                return _UserId;
            }
            set
            {
                // Reporting changing first and changed last frames the assignment, so tracking
                // sees the value both before and after the update.
                this.ReportPropertyChanging("UserId");
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                this.ReportPropertyChanged("UserId");
            }
        }
        /// <summary>
        /// Starts as null, and a null UserId is a valid state under IsNullable=true.
        /// </summary>
        private Nullable<global::System.Guid> _UserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {
                this.ReportPropertyChanging("FirstName");
                // The true flag lets a null first name through; any other string is stored as
                // given.
                _FirstName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "FirstName");
                this.ReportPropertyChanged("FirstName");
            }
        }
        private string _FirstName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName
        {
            get
            {
                return _LastName;
            }
            set
            {
                this.ReportPropertyChanging("LastName");
                // Same handling as FirstName, with null allowed and no check on length or content.
                _LastName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "LastName");
                this.ReportPropertyChanged("LastName");
            }
        }
        /// <summary>
        /// Starts as null.
        /// </summary>
        private string _LastName;
    }
}
