/*
 * Two Entity Framework complex types in the FoxModel namespace hold the same six nullable values:
 * a location number, a screen GUID, a title, two image byte arrays and a day-of-week color string.
 * Every property setter runs one fixed sequence: a partial changing hook, a change report to the
 * framework, validation through StructuralObject, a changed report, then a partial changed hook.
 * The partial hooks let another part of each partial class inspect or react to a new value; where
 * no part implements them, their calls do nothing. Neither type has a key; each lives inside an
 * owning entity or result, so every property is marked EntityKeyProperty=false.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Fox.ORM
{
    #region Complex Types
    
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="BarcodeScreenList")]
    public partial class BarcodeScreenList : ComplexObject
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BarcodeScreenList()
        {
        }
        
        #region Simple Properties
        
        /// <summary>
        /// Nullable int, and IsNullable=true in the mapping agrees with that, so null is a legal
        /// stored value; DataMember includes the property in data-contract serialization.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                // The changing hook runs before anything is reported or stored, so an
                // implementation sees the incoming value while the field still holds the old one.
                OnLocationIdChanging(value);
                // This report must come before the assignment below so change tracking observes
                // the value still in the field; reordering the two would let it see only the new
                // value.
                ReportPropertyChanging("LocationId");
                // For a Nullable<int> this overload passes the value through unchanged, null
                // included.
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                // Raised only after the field holds the new value, so listeners that read
                // LocationId in response see the update.
                ReportPropertyChanged("LocationId");
                OnLocationIdChanged();
            }
        }
        /// <summary>
        /// Backing field; it stays null until the setter runs, so a freshly constructed object has
        /// no location.
        /// </summary>
        private Nullable<int> _LocationId;
        partial void OnLocationIdChanging(Nullable<int> value);
        partial void OnLocationIdChanged();
    	
        /// <summary>
        /// Nullable GUID with the same setter sequence; like LocationId it defaults to null.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> ScreenId
        {
            get
            {
                return _ScreenId;
            }
            set
            {
                OnScreenIdChanging(value);
                ReportPropertyChanging("ScreenId");
                // The two-argument overload is used for value types; only reference-typed
                // properties below pass the extra nullable flag.
                _ScreenId = StructuralObject.SetValidValue(value, "ScreenId");
                ReportPropertyChanged("ScreenId");
                OnScreenIdChanged();
            }
        }
        private Nullable<global::System.Guid> _ScreenId;
        partial void OnScreenIdChanging(Nullable<global::System.Guid> value);
        partial void OnScreenIdChanged();
    	
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                OnTitleChanging(value);
                ReportPropertyChanging("Title");
                // The true argument declares the property nullable, so a null title is stored
                // instead of being rejected.
                _Title = StructuralObject.SetValidValue(value, true, "Title");
                ReportPropertyChanged("Title");
                OnTitleChanged();
            }
        }
        private string _Title;
        partial void OnTitleChanging(string value);
        partial void OnTitleChanged();
    	
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public byte[] LocationImage
        {
            get
            {
                // GetValidValue returns a copy of the array, so editing the returned bytes in
                // place neither changes the stored image nor skips the change reports that only
                // the setter raises.
                return StructuralObject.GetValidValue(_LocationImage);
            }
            set
            {
                OnLocationImageChanging(value);
                ReportPropertyChanging("LocationImage");
                // Null is accepted here because the nullable flag is true, matching
                // IsNullable=true in the attribute above.
                _LocationImage = StructuralObject.SetValidValue(value, true, "LocationImage");
                ReportPropertyChanged("LocationImage");
                OnLocationImageChanged();
            }
        }
        private byte[] _LocationImage;
        partial void OnLocationImageChanging(byte[] value);
        partial void OnLocationImageChanged();
    	
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public byte[] LocationBackgroundImage
        {
            get
            {
                // Returns a copy like LocationImage; to change the background image, assign a
                // whole new array through the setter.
                return StructuralObject.GetValidValue(_LocationBackgroundImage);
            }
            set
            {
                OnLocationBackgroundImageChanging(value);
                ReportPropertyChanging("LocationBackgroundImage");
                _LocationBackgroundImage = StructuralObject.SetValidValue(value, true, "LocationBackgroundImage");
                ReportPropertyChanged("LocationBackgroundImage");
                OnLocationBackgroundImageChanged();
            }
        }
        private byte[] _LocationBackgroundImage;
        partial void OnLocationBackgroundImageChanging(byte[] value);
        partial void OnLocationBackgroundImageChanged();
    	
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string DayOfWeekColor
        {
            get
            {
                // Stored as free text; nothing in this class checks its format.
                return _DayOfWeekColor;
            }
            set
            {
                OnDayOfWeekColorChanging(value);
                ReportPropertyChanging("DayOfWeekColor");
                // A null color is allowed because the nullable flag is true.
                _DayOfWeekColor = StructuralObject.SetValidValue(value, true, "DayOfWeekColor");
                ReportPropertyChanged("DayOfWeekColor");
                OnDayOfWeekColorChanged();
            }
        }
        private string _DayOfWeekColor;
        partial void OnDayOfWeekColorChanging(string value);
        partial void OnDayOfWeekColorChanged();

        #endregion
    }
    
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="BarcodeScreenListResult")]
    public partial class BarcodeScreenListResult : ComplexObject
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BarcodeScreenListResult()
        {
        }
        
        #region Simple Properties
        
        /// <summary>
        /// BarcodeScreenListResult repeats the six properties, attributes and setter sequence of
        /// BarcodeScreenList, but the two are separate classes, so turning one into the other means
        /// copying each property.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<int> LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                // These hooks belong to this class alone; implementing OnLocationIdChanging for
                // BarcodeScreenList has no effect here.
                OnLocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                // Same pass-through as in the other type: null stays null.
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
                OnLocationIdChanged();
            }
        }
        private Nullable<int> _LocationId;
        partial void OnLocationIdChanging(Nullable<int> value);
        partial void OnLocationIdChanged();
    	
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> ScreenId
        {
            get
            {
                return _ScreenId;
            }
            set
            {
                OnScreenIdChanging(value);
                ReportPropertyChanging("ScreenId");
                // Reported only after the field is set, so listeners read the new GUID.
                _ScreenId = StructuralObject.SetValidValue(value, "ScreenId");
                ReportPropertyChanged("ScreenId");
                OnScreenIdChanged();
            }
        }
        private Nullable<global::System.Guid> _ScreenId;
        partial void OnScreenIdChanging(Nullable<global::System.Guid> value);
        partial void OnScreenIdChanged();
    	
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                OnTitleChanging(value);
                ReportPropertyChanging("Title");
                // The true flag lets a null title through here too.
                _Title = StructuralObject.SetValidValue(value, true, "Title");
                ReportPropertyChanged("Title");
                OnTitleChanged();
            }
        }
        private string _Title;
        partial void OnTitleChanging(string value);
        partial void OnTitleChanged();
    	
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public byte[] LocationImage
        {
            get
            {
                // A copy of the array is returned, so in-place edits by the caller do not reach
                // the stored value.
                return StructuralObject.GetValidValue(_LocationImage);
            }
            set
            {
                OnLocationImageChanging(value);
                ReportPropertyChanging("LocationImage");
                // Null is accepted because the nullable flag is true.
                _LocationImage = StructuralObject.SetValidValue(value, true, "LocationImage");
                ReportPropertyChanged("LocationImage");
                OnLocationImageChanged();
            }
        }
        private byte[] _LocationImage;
        partial void OnLocationImageChanging(byte[] value);
        partial void OnLocationImageChanged();
    	
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public byte[] LocationBackgroundImage
        {
            get
            {
                // Also returns a copy; replace the image only by assigning a new array.
                return StructuralObject.GetValidValue(_LocationBackgroundImage);
            }
            set
            {
                OnLocationBackgroundImageChanging(value);
                ReportPropertyChanging("LocationBackgroundImage");
                _LocationBackgroundImage = StructuralObject.SetValidValue(value, true, "LocationBackgroundImage");
                ReportPropertyChanged("LocationBackgroundImage");
                OnLocationBackgroundImageChanged();
            }
        }
        private byte[] _LocationBackgroundImage;
        partial void OnLocationBackgroundImageChanging(byte[] value);
        partial void OnLocationBackgroundImageChanged();
    	
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public string DayOfWeekColor
        {
            get
            {
                return _DayOfWeekColor;
            }
            set
            {
                OnDayOfWeekColorChanging(value);
                ReportPropertyChanging("DayOfWeekColor");
                // Null is accepted; no format check is applied to the color text.
                _DayOfWeekColor = StructuralObject.SetValidValue(value, true, "DayOfWeekColor");
                ReportPropertyChanged("DayOfWeekColor");
                OnDayOfWeekColorChanged();
            }
        }
        /// <summary>
        /// Backing field that stays null until the setter runs.
        /// </summary>
        private string _DayOfWeekColor;
        partial void OnDayOfWeekColorChanging(string value);
        partial void OnDayOfWeekColorChanged();

        #endregion
    }
    
    #endregion
}
