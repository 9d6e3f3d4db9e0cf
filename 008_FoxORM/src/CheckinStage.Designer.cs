using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="CheckinStage")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class CheckinStage : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CheckinStage object.
        /// </summary>
        /// <param name="checkinStageId">Initial value of the CheckinStageId property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static CheckinStage CreateCheckinStage(global::System.Int32 checkinStageId, global::System.Boolean isEnabled)
        {
            CheckinStage checkinStage = new CheckinStage();
            checkinStage.CheckinStageId = checkinStageId;
            checkinStage.IsEnabled = isEnabled;
            return checkinStage;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 CheckinStageId
        {
            get
            {
                return _CheckinStageId;
            }
            set
            {
                if (_CheckinStageId != value)
                {
                    OnCheckinStageIdChanging(value);
                    ReportPropertyChanging("CheckinStageId");
                    _CheckinStageId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CheckinStageId");
                    ReportPropertyChanged("CheckinStageId");
                    OnCheckinStageIdChanged();
                }
            }
        }
        private global::System.Int32 _CheckinStageId;
        partial void OnCheckinStageIdChanging(global::System.Int32 value);
        partial void OnCheckinStageIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Description");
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                OnIsEnabledChanging(value);
                ReportPropertyChanging("IsEnabled");
                _IsEnabled = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
                OnIsEnabledChanged();
            }
        }
        private global::System.Boolean _IsEnabled;
        partial void OnIsEnabledChanging(global::System.Boolean value);
        partial void OnIsEnabledChanged();
    
        #endregion

    }
}
