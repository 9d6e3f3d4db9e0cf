using System;

namespace Fox.ORM
{
    public partial class CustomField
    {
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> AddedAt
        {
            get
            {
                return _AddedAt;
            }
            set
            {
                OnAddedAtChanging(value);
                ReportPropertyChanging("AddedAt");
                _AddedAt = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AddedAt");
                ReportPropertyChanged("AddedAt");
                OnAddedAtChanged();
            }
        }
        private Nullable<global::System.DateTime> _AddedAt;
        partial void OnAddedAtChanging(Nullable<global::System.DateTime> value);
        partial void OnAddedAtChanged();
    
        #endregion
    }
}
