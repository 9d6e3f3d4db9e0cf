/*
 * Holds one result row of the FoxModel complex type GetLocationScreenContentResult, combining
 * content fields (id, type, text, link, image, enabled flag) with screen fields (id, enabled
 * flag). Every property is nullable, so the class has no factory method and an instance made with
 * the parameterless constructor starts with all values null. Each setter follows the same order:
 * partial Changing hook, ReportPropertyChanging, StructuralObject.SetValidValue,
 * ReportPropertyChanged, partial Changed hook, letting the ComplexObject base record and broadcast
 * every assignment. DataContract with IsReference=true keeps shared object references as
 * references when the object is serialized by data contract.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    /// <summary>
    /// There are no comments for Fox.ORM.GetLocationScreenContentResult in the schema.
    /// </summary>
    [Serializable]
    [EdmComplexType(NamespaceName = "FoxModel", Name = "GetLocationScreenContentResult")]
        [DataContract(IsReference = true)]
    public partial class GetLocationScreenContentResult: ComplexObject
    {
        #region Complex Type Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> ContentId
        {
            get
            {
                return _ContentId;
            }
            set
            {
                // The Changing hook receives the new value before anything is reported or stored;
                // it does nothing unless another part of this partial class gives it a body, which
                // could inspect or refuse the value.
                OnContentIdChanging(value);
                // This call must precede the field write and ReportPropertyChanged must follow it;
                // that pairing is what lets the base class observe the old and new values in
                // order, so both calls and their order should be kept when the setter is edited.
                ReportPropertyChanging("ContentId");
                // Nullable Guid overload: null is a legal value and is stored as is, which is how
                // a row without content reports no ContentId.
                _ContentId = StructuralObject.SetValidValue(value, "ContentId");
                ReportPropertyChanged("ContentId");
                OnContentIdChanged();
            }
        }
        private Nullable<global::System.Guid> _ContentId;
        partial void OnContentIdChanging(Nullable<global::System.Guid> value);
        partial void OnContentIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String ContentType
        {
            get
            {
                return _ContentType;
            }
            set
            {
                OnContentTypeChanging(value);
                ReportPropertyChanging("ContentType");
                // The true argument allows null, matching IsNullable=true on the attribute, so
                // missing content type is stored as null rather than rejected.
                _ContentType = StructuralObject.SetValidValue(value, true, "ContentType");
                ReportPropertyChanged("ContentType");
                OnContentTypeChanged();
            }
        }
        private global::System.String _ContentType;
        partial void OnContentTypeChanging(global::System.String value);
        partial void OnContentTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Text
        {
            get
            {
                return _Text;
            }
            set
            {
                OnTextChanging(value);
                ReportPropertyChanging("Text");
                // Same nullable string rule as ContentType: null is accepted, and the string is
                // stored without trimming or length checks in this class.
                _Text = StructuralObject.SetValidValue(value, true, "Text");
                ReportPropertyChanged("Text");
                OnTextChanged();
            }
        }
        private global::System.String _Text;
        partial void OnTextChanging(global::System.String value);
        partial void OnTextChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Link
        {
            get
            {
                return _Link;
            }
            set
            {
                OnLinkChanging(value);
                ReportPropertyChanging("Link");
                // Link follows the same nullable string rule, so any string or null is stored as
                // given here.
                _Link = StructuralObject.SetValidValue(value, true, "Link");
                ReportPropertyChanged("Link");
                OnLinkChanged();
            }
        }
        private global::System.String _Link;
        partial void OnLinkChanging(global::System.String value);
        partial void OnLinkChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Byte[] Image
        {
            get
            {
                // Reads the image bytes through StructuralObject.GetValidValue rather than
                // returning the field directly, mirroring the helper the setter uses.
                return StructuralObject.GetValidValue(_Image);
            }
            set
            {
                OnImageChanging(value);
                ReportPropertyChanging("Image");
                // The true argument permits a null image, matching IsNullable=true, so content
                // with no picture carries null here.
                _Image = StructuralObject.SetValidValue(value, true, "Image");
                ReportPropertyChanged("Image");
                OnImageChanged();
            }
        }
        private global::System.Byte[] _Image;
        partial void OnImageChanging(global::System.Byte[] value);
        partial void OnImageChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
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
                // Nullable Guid: null is accepted, so rows that have no matching screen can carry
                // a null ScreenId alongside their content fields.
                _ScreenId = StructuralObject.SetValidValue(value, "ScreenId");
                ReportPropertyChanged("ScreenId");
                OnScreenIdChanged();
            }
        }
        private Nullable<global::System.Guid> _ScreenId;
        partial void OnScreenIdChanging(Nullable<global::System.Guid> value);
        partial void OnScreenIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> ContentEnabled
        {
            get
            {
                return _ContentEnabled;
            }
            set
            {
                OnContentEnabledChanging(value);
                ReportPropertyChanging("ContentEnabled");
                // Nullable Boolean with three states: true, false, or null when no enabled value
                // is present; callers testing the flag need to handle null as well as false.
                _ContentEnabled = StructuralObject.SetValidValue(value, "ContentEnabled");
                ReportPropertyChanged("ContentEnabled");
                OnContentEnabledChanged();
            }
        }
        private Nullable<global::System.Boolean> _ContentEnabled;
        partial void OnContentEnabledChanging(Nullable<global::System.Boolean> value);
        partial void OnContentEnabledChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> ScreenEnabled
        {
            get
            {
                return _ScreenEnabled;
            }
            set
            {
                OnScreenEnabledChanging(value);
                ReportPropertyChanging("ScreenEnabled");
                // Same three-state rule as ContentEnabled, kept as a separate flag so content and
                // screen can be enabled or disabled independently.
                _ScreenEnabled = StructuralObject.SetValidValue(value, "ScreenEnabled");
                ReportPropertyChanged("ScreenEnabled");
                OnScreenEnabledChanged();
            }
        }
        private Nullable<global::System.Boolean> _ScreenEnabled;
        partial void OnScreenEnabledChanging(Nullable<global::System.Boolean> value);
        /// <summary>
        /// Like every Changed hook here, this runs only after the new value is stored and reported,
        /// so a body added in another part of the partial class reads the updated ScreenEnabled.
        /// </summary>
        partial void OnScreenEnabledChanged();

        #endregion

    }
}
