/*
 * Maps one FailedImport entity of CalendarBookingsModel onto an Entity Framework EntityObject. It
 * records a failed import by its time, sender address, reason and message text. Only the integer
 * key is required, and CreateFailedImport sets just that; every other property accepts null. Each
 * setter runs the same sequence as the other entities: a Changing hook, ReportPropertyChanging,
 * SetValidValue, ReportPropertyChanged, then a Changed hook. Assignments are therefore tracked
 * once the object is attached to a context.
 */
namespace ORMCalendar
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CalendarBookingsModel", Name="FailedImport")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class FailedImport : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new FailedImport object.
        /// </summary>
        /// <param name="failedImportId">Initial value of the FailedImportId property.</param>
        public static FailedImport CreateFailedImport(global::System.Int32 failedImportId)
        {
            // A new record carries only its key. ImportTime, FromAddress, Reason and Message stay
            // null until assigned, which the model allows.
            FailedImport failedImport = new FailedImport();
            // The field starts at 0, so passing failedImportId 0 leaves the key setter's body
            // unrun. Any other value runs the hooks and change reports once.
            failedImport.FailedImportId = failedImportId;
            // Returned without being attached to any ObjectContext.
            return failedImport;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FailedImportId
        {
            get
            {
                return _FailedImportId;
            }
            set
            {
                // Only the key compares before reporting, so assigning the current id again is a
                // no-op without hooks or reports.
                if (_FailedImportId != value)
                {
                    OnFailedImportIdChanging(value);
                    ReportPropertyChanging("FailedImportId");
                    _FailedImportId = StructuralObject.SetValidValue(value, "FailedImportId");
                    ReportPropertyChanged("FailedImportId");
                    OnFailedImportIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key. It holds 0 until a value is assigned.
        /// </summary>
        private global::System.Int32 _FailedImportId;
        partial void OnFailedImportIdChanging(global::System.Int32 value);
        partial void OnFailedImportIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ImportTime
        {
            get
            {
                return _ImportTime;
            }
            set
            {
                OnImportTimeChanging(value);
                ReportPropertyChanging("ImportTime");
                // The Nullable<DateTime> overload accepts null as well as any DateTime. No range
                // or time-zone check is made here.
                _ImportTime = StructuralObject.SetValidValue(value, "ImportTime");
                ReportPropertyChanged("ImportTime");
                OnImportTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _ImportTime;
        partial void OnImportTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnImportTimeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // The true argument marks the column as nullable, so null is stored without error.
                // This differs from the string setters of EmailServer, which throw on null.
                _FromAddress = StructuralObject.SetValidValue(value, true, "FromAddress");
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Reason
        {
            get
            {
                return _Reason;
            }
            set
            {
                OnReasonChanging(value);
                ReportPropertyChanging("Reason");
                // Null and empty strings are both accepted. No length limit is enforced in this
                // setter.
                _Reason = StructuralObject.SetValidValue(value, true, "Reason");
                ReportPropertyChanged("Reason");
                OnReasonChanged();
            }
        }
        private global::System.String _Reason;
        partial void OnReasonChanging(global::System.String value);
        partial void OnReasonChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Message
        {
            get
            {
                return _Message;
            }
            set
            {
                OnMessageChanging(value);
                ReportPropertyChanging("Message");
                // Same nullable rule as Reason: any string, or null, is stored as given.
                _Message = StructuralObject.SetValidValue(value, true, "Message");
                ReportPropertyChanged("Message");
                OnMessageChanged();
            }
        }
        private global::System.String _Message;
        partial void OnMessageChanging(global::System.String value);
        partial void OnMessageChanged();

        #endregion

    }
}
