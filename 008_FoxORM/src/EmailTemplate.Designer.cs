#pragma warning disable 1591

using System;

namespace Fox.ORM
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="EmailTemplate")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class EmailTemplate : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid EmailTemplateId
        {
            get
            {
                return _EmailTemplateId;
            }
            set
            {
                if (_EmailTemplateId != value)
                {
                    OnEmailTemplateIdChanging(value);
                    ReportPropertyChanging("EmailTemplateId");
                    _EmailTemplateId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateId");
                    ReportPropertyChanged("EmailTemplateId");
                    OnEmailTemplateIdChanged();
                }
            }
        }
        private global::System.Guid _EmailTemplateId;
        partial void OnEmailTemplateIdChanging(global::System.Guid value);
        partial void OnEmailTemplateIdChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 EmailTemplateTypeId
        {
            get
            {
                return _EmailTemplateTypeId;
            }
            set
            {
                OnEmailTemplateTypeIdChanging(value);
                ReportPropertyChanging("EmailTemplateTypeId");
                _EmailTemplateTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateTypeId");
                ReportPropertyChanged("EmailTemplateTypeId");
                OnEmailTemplateTypeIdChanged();
            }
        }
        private global::System.Int32 _EmailTemplateTypeId;
        partial void OnEmailTemplateTypeIdChanging(global::System.Int32 value);
        partial void OnEmailTemplateTypeIdChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                OnLocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                _LocationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
                OnLocationIdChanged();
            }
        }
        private global::System.Int32 _LocationId;
        partial void OnLocationIdChanging(global::System.Int32 value);
        partial void OnLocationIdChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> EmailTemplateSmtpId
        {
            get
            {
                return _EmailTemplateSmtpId;
            }
            set
            {
                OnEmailTemplateSmtpIdChanging(value);
                ReportPropertyChanging("EmailTemplateSmtpId");
                _EmailTemplateSmtpId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateSmtpId");
                ReportPropertyChanged("EmailTemplateSmtpId");
                OnEmailTemplateSmtpIdChanged();
            }
        }
        private Nullable<global::System.Guid> _EmailTemplateSmtpId;
        partial void OnEmailTemplateSmtpIdChanging(Nullable<global::System.Guid> value);
        partial void OnEmailTemplateSmtpIdChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SenderAddress
        {
            get
            {
                return _SenderAddress;
            }
            set
            {
                OnSenderAddressChanging(value);
                ReportPropertyChanging("SenderAddress");
                _SenderAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "SenderAddress");
                ReportPropertyChanged("SenderAddress");
                OnSenderAddressChanged();
            }
        }
        private global::System.String _SenderAddress;
        partial void OnSenderAddressChanging(global::System.String value);
        partial void OnSenderAddressChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CC
        {
            get
            {
                return _CC;
            }
            set
            {
                OnCCChanging(value);
                ReportPropertyChanging("CC");
                _CC = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CC");
                ReportPropertyChanged("CC");
                OnCCChanged();
            }
        }
        private global::System.String _CC;
        partial void OnCCChanging(global::System.String value);
        partial void OnCCChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BCC
        {
            get
            {
                return _BCC;
            }
            set
            {
                OnBCCChanging(value);
                ReportPropertyChanging("BCC");
                _BCC = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "BCC");
                ReportPropertyChanged("BCC");
                OnBCCChanged();
            }
        }
        private global::System.String _BCC;
        partial void OnBCCChanging(global::System.String value);
        partial void OnBCCChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ReplyAddress
        {
            get
            {
                return _ReplyAddress;
            }
            set
            {
                OnReplyAddressChanging(value);
                ReportPropertyChanging("ReplyAddress");
                _ReplyAddress = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ReplyAddress");
                ReportPropertyChanged("ReplyAddress");
                OnReplyAddressChanged();
            }
        }
        private global::System.String _ReplyAddress;
        partial void OnReplyAddressChanging(global::System.String value);
        partial void OnReplyAddressChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Subject
        {
            get
            {
                return _Subject;
            }
            set
            {
                OnSubjectChanging(value);
                ReportPropertyChanging("Subject");
                _Subject = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Subject");
                ReportPropertyChanged("Subject");
                OnSubjectChanged();
            }
        }
        private global::System.String _Subject;
        partial void OnSubjectChanging(global::System.String value);
        partial void OnSubjectChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Template
        {
            get
            {
                return _Template;
            }
            set
            {
                OnTemplateChanging(value);
                ReportPropertyChanging("Template");
                _Template = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Template");
                ReportPropertyChanged("Template");
                OnTemplateChanged();
            }
        }
        private global::System.String _Template;
        partial void OnTemplateChanging(global::System.String value);
        partial void OnTemplateChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> Importance
        {
            get
            {
                return _Importance;
            }
            set
            {
                OnImportanceChanging(value);
                ReportPropertyChanging("Importance");
                _Importance = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Importance");
                ReportPropertyChanged("Importance");
                OnImportanceChanged();
            }
        }
        private Nullable<global::System.Int32> _Importance;
        partial void OnImportanceChanging(Nullable<global::System.Int32> value);
        partial void OnImportanceChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> Notification
        {
            get
            {
                return _Notification;
            }
            set
            {
                OnNotificationChanging(value);
                ReportPropertyChanging("Notification");
                _Notification = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Notification");
                ReportPropertyChanged("Notification");
                OnNotificationChanged();
            }
        }
        private Nullable<global::System.Int32> _Notification;
        partial void OnNotificationChanging(Nullable<global::System.Int32> value);
        partial void OnNotificationChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean AttachICS
        {
            get
            {
                return _AttachICS;
            }
            set
            {
                OnAttachICSChanging(value);
                ReportPropertyChanging("AttachICS");
                _AttachICS = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AttachICS");
                ReportPropertyChanged("AttachICS");
                OnAttachICSChanged();
            }
        }
        private global::System.Boolean _AttachICS;
        partial void OnAttachICSChanging(global::System.Boolean value);
        partial void OnAttachICSChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsBodyHTML
        {
            get
            {
                return _IsBodyHTML;
            }
            set
            {
                OnIsBodyHTMLChanging(value);
                ReportPropertyChanging("IsBodyHTML");
                _IsBodyHTML = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsBodyHTML");
                ReportPropertyChanged("IsBodyHTML");
                OnIsBodyHTMLChanged();
            }
        }
        private global::System.Boolean _IsBodyHTML;
        partial void OnIsBodyHTMLChanging(global::System.Boolean value);
        partial void OnIsBodyHTMLChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> PKPassStyle
        {
            get
            {
                return _PKPassStyle;
            }
            set
            {
                OnPKPassStyleChanging(value);
                ReportPropertyChanging("PKPassStyle");
                _PKPassStyle = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PKPassStyle");
                ReportPropertyChanged("PKPassStyle");
                OnPKPassStyleChanged();
            }
        }
        private Nullable<global::System.Int32> _PKPassStyle;
        partial void OnPKPassStyleChanging(Nullable<global::System.Int32> value);
        partial void OnPKPassStyleChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BackgroundColour
        {
            get
            {
                return _BackgroundColour;
            }
            set
            {
                OnBackgroundColourChanging(value);
                ReportPropertyChanging("BackgroundColour");
                _BackgroundColour = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "BackgroundColour");
                ReportPropertyChanged("BackgroundColour");
                OnBackgroundColourChanged();
            }
        }
        private global::System.String _BackgroundColour;
        partial void OnBackgroundColourChanging(global::System.String value);
        partial void OnBackgroundColourChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ForegroundColour
        {
            get
            {
                return _ForegroundColour;
            }
            set
            {
                OnForegroundColourChanging(value);
                ReportPropertyChanging("ForegroundColour");
                _ForegroundColour = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ForegroundColour");
                ReportPropertyChanged("ForegroundColour");
                OnForegroundColourChanged();
            }
        }
        private global::System.String _ForegroundColour;
        partial void OnForegroundColourChanging(global::System.String value);
        partial void OnForegroundColourChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String LabelColour
        {
            get
            {
                return _LabelColour;
            }
            set
            {
                OnLabelColourChanging(value);
                ReportPropertyChanging("LabelColour");
                _LabelColour = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "LabelColour");
                ReportPropertyChanged("LabelColour");
                OnLabelColourChanged();
            }
        }
        private global::System.String _LabelColour;
        partial void OnLabelColourChanging(global::System.String value);
        partial void OnLabelColourChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> Barcode
        {
            get
            {
                return _Barcode;
            }
            set
            {
                OnBarcodeChanging(value);
                ReportPropertyChanging("Barcode");
                _Barcode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Barcode");
                ReportPropertyChanged("Barcode");
                OnBarcodeChanged();
            }
        }
        private Nullable<global::System.Int32> _Barcode;
        partial void OnBarcodeChanging(Nullable<global::System.Int32> value);
        partial void OnBarcodeChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> BarcodeFormat
        {
            get
            {
                return _BarcodeFormat;
            }
            set
            {
                OnBarcodeFormatChanging(value);
                ReportPropertyChanging("BarcodeFormat");
                _BarcodeFormat = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "BarcodeFormat");
                ReportPropertyChanged("BarcodeFormat");
                OnBarcodeFormatChanged();
            }
        }
        private Nullable<global::System.Int32> _BarcodeFormat;
        partial void OnBarcodeFormatChanging(Nullable<global::System.Int32> value);
        partial void OnBarcodeFormatChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] BackgroundImage
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_BackgroundImage);
            }
            set
            {
                OnBackgroundImageChanging(value);
                ReportPropertyChanging("BackgroundImage");
                _BackgroundImage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "BackgroundImage");
                ReportPropertyChanged("BackgroundImage");
                OnBackgroundImageChanged();
            }
        }
        private global::System.Byte[] _BackgroundImage;
        partial void OnBackgroundImageChanging(global::System.Byte[] value);
        partial void OnBackgroundImageChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> UseBackgroundLocation
        {
            get
            {
                return _UseBackgroundLocation;
            }
            set
            {
                OnUseBackgroundLocationChanging(value);
                ReportPropertyChanging("UseBackgroundLocation");
                _UseBackgroundLocation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UseBackgroundLocation");
                ReportPropertyChanged("UseBackgroundLocation");
                OnUseBackgroundLocationChanged();
            }
        }
        private Nullable<global::System.Boolean> _UseBackgroundLocation;
        partial void OnUseBackgroundLocationChanging(Nullable<global::System.Boolean> value);
        partial void OnUseBackgroundLocationChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] LogoImage
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_LogoImage);
            }
            set
            {
                OnLogoImageChanging(value);
                ReportPropertyChanging("LogoImage");
                _LogoImage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "LogoImage");
                ReportPropertyChanged("LogoImage");
                OnLogoImageChanged();
            }
        }
        private global::System.Byte[] _LogoImage;
        partial void OnLogoImageChanging(global::System.Byte[] value);
        partial void OnLogoImageChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> UseLogoLocation
        {
            get
            {
                return _UseLogoLocation;
            }
            set
            {
                OnUseLogoLocationChanging(value);
                ReportPropertyChanging("UseLogoLocation");
                _UseLogoLocation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UseLogoLocation");
                ReportPropertyChanged("UseLogoLocation");
                OnUseLogoLocationChanged();
            }
        }
        private Nullable<global::System.Boolean> _UseLogoLocation;
        partial void OnUseLogoLocationChanging(Nullable<global::System.Boolean> value);
        partial void OnUseLogoLocationChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] ThumbnailImage
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_ThumbnailImage);
            }
            set
            {
                OnThumbnailImageChanging(value);
                ReportPropertyChanging("ThumbnailImage");
                _ThumbnailImage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ThumbnailImage");
                ReportPropertyChanged("ThumbnailImage");
                OnThumbnailImageChanged();
            }
        }
        private global::System.Byte[] _ThumbnailImage;
        partial void OnThumbnailImageChanging(global::System.Byte[] value);
        partial void OnThumbnailImageChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> UseThumbnailLocation
        {
            get
            {
                return _UseThumbnailLocation;
            }
            set
            {
                OnUseThumbnailLocationChanging(value);
                ReportPropertyChanging("UseThumbnailLocation");
                _UseThumbnailLocation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UseThumbnailLocation");
                ReportPropertyChanged("UseThumbnailLocation");
                OnUseThumbnailLocationChanged();
            }
        }
        private Nullable<global::System.Boolean> _UseThumbnailLocation;
        partial void OnUseThumbnailLocationChanging(Nullable<global::System.Boolean> value);
        partial void OnUseThumbnailLocationChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] IconImage
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_IconImage);
            }
            set
            {
                OnIconImageChanging(value);
                ReportPropertyChanging("IconImage");
                _IconImage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "IconImage");
                ReportPropertyChanged("IconImage");
                OnIconImageChanged();
            }
        }
        private global::System.Byte[] _IconImage;
        partial void OnIconImageChanging(global::System.Byte[] value);
        partial void OnIconImageChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Boolean> UseIconLocation
        {
            get
            {
                return _UseIconLocation;
            }
            set
            {
                OnUseIconLocationChanging(value);
                ReportPropertyChanging("UseIconLocation");
                _UseIconLocation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UseIconLocation");
                ReportPropertyChanged("UseIconLocation");
                OnUseIconLocationChanged();
            }
        }
        private Nullable<global::System.Boolean> _UseIconLocation;
        partial void OnUseIconLocationChanging(Nullable<global::System.Boolean> value);
        partial void OnUseIconLocationChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                OnIsDefaultChanging(value);
                ReportPropertyChanging("IsDefault");
                _IsDefault = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsDefault");
                ReportPropertyChanged("IsDefault");
                OnIsDefaultChanged();
            }
        }
        private global::System.Boolean _IsDefault;
        partial void OnIsDefaultChanging(global::System.Boolean value);
        partial void OnIsDefaultChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> BackgroundImageType
        {
            get
            {
                return _BackgroundImageType;
            }
            set
            {
                OnBackgroundImageTypeChanging(value);
                ReportPropertyChanging("BackgroundImageType");
                _BackgroundImageType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "BackgroundImageType");
                ReportPropertyChanged("BackgroundImageType");
                OnBackgroundImageTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _BackgroundImageType;
        partial void OnBackgroundImageTypeChanging(Nullable<global::System.Int32> value);
        partial void OnBackgroundImageTypeChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> LogoImageType
        {
            get
            {
                return _LogoImageType;
            }
            set
            {
                OnLogoImageTypeChanging(value);
                ReportPropertyChanging("LogoImageType");
                _LogoImageType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LogoImageType");
                ReportPropertyChanged("LogoImageType");
                OnLogoImageTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _LogoImageType;
        partial void OnLogoImageTypeChanging(Nullable<global::System.Int32> value);
        partial void OnLogoImageTypeChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> ThumbnailImageType
        {
            get
            {
                return _ThumbnailImageType;
            }
            set
            {
                OnThumbnailImageTypeChanging(value);
                ReportPropertyChanging("ThumbnailImageType");
                _ThumbnailImageType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ThumbnailImageType");
                ReportPropertyChanged("ThumbnailImageType");
                OnThumbnailImageTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _ThumbnailImageType;
        partial void OnThumbnailImageTypeChanging(Nullable<global::System.Int32> value);
        partial void OnThumbnailImageTypeChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IconImageType
        {
            get
            {
                return _IconImageType;
            }
            set
            {
                OnIconImageTypeChanging(value);
                ReportPropertyChanging("IconImageType");
                _IconImageType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IconImageType");
                ReportPropertyChanged("IconImageType");
                OnIconImageTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _IconImageType;
        partial void OnIconImageTypeChanging(Nullable<global::System.Int32> value);
        partial void OnIconImageTypeChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] StripImage
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_StripImage);
            }
            set
            {
                OnStripImageChanging(value);
                ReportPropertyChanging("StripImage");
                _StripImage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "StripImage");
                ReportPropertyChanged("StripImage");
                OnStripImageChanged();
            }
        }
        private global::System.Byte[] _StripImage;
        partial void OnStripImageChanging(global::System.Byte[] value);
        partial void OnStripImageChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> StripImageType
        {
            get
            {
                return _StripImageType;
            }
            set
            {
                OnStripImageTypeChanging(value);
                ReportPropertyChanging("StripImageType");
                _StripImageType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "StripImageType");
                ReportPropertyChanged("StripImageType");
                OnStripImageTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _StripImageType;
        partial void OnStripImageTypeChanging(Nullable<global::System.Int32> value);
        partial void OnStripImageTypeChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] FooterImage
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_FooterImage);
            }
            set
            {
                OnFooterImageChanging(value);
                ReportPropertyChanging("FooterImage");
                _FooterImage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "FooterImage");
                ReportPropertyChanged("FooterImage");
                OnFooterImageChanged();
            }
        }
        private global::System.Byte[] _FooterImage;
        partial void OnFooterImageChanging(global::System.Byte[] value);
        partial void OnFooterImageChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> FooterImageType
        {
            get
            {
                return _FooterImageType;
            }
            set
            {
                OnFooterImageTypeChanging(value);
                ReportPropertyChanging("FooterImageType");
                _FooterImageType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "FooterImageType");
                ReportPropertyChanged("FooterImageType");
                OnFooterImageTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _FooterImageType;
        partial void OnFooterImageTypeChanging(Nullable<global::System.Int32> value);
        partial void OnFooterImageTypeChanged();
        
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> NotificationType
        {
            get
            {
                return _NotificationType;
            }
            set
            {
                OnNotificationTypeChanging(value);
                ReportPropertyChanging("NotificationType");
                _NotificationType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "NotificationType");
                ReportPropertyChanged("NotificationType");
                OnNotificationTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _NotificationType;
        partial void OnNotificationTypeChanging(Nullable<global::System.Int32> value);
        partial void OnNotificationTypeChanged();
        
        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplate_EmailTemplateSmtp", "EmailTemplateSmtp")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Fox.ORM.EmailTemplateSmtp EmailTemplateSmtp
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.EmailTemplateSmtp>("FoxModel.FK_EmailTemplate_EmailTemplateSmtp", "EmailTemplateSmtp").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.EmailTemplateSmtp>("FoxModel.FK_EmailTemplate_EmailTemplateSmtp", "EmailTemplateSmtp").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Fox.ORM.EmailTemplateSmtp> EmailTemplateSmtpReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.EmailTemplateSmtp>("FoxModel.FK_EmailTemplate_EmailTemplateSmtp", "EmailTemplateSmtp");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.EmailTemplateSmtp>("FoxModel.FK_EmailTemplate_EmailTemplateSmtp", "EmailTemplateSmtp", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplate_EmailTemplateType", "EmailTemplateType")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Fox.ORM.EmailTemplateType EmailTemplateType
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.EmailTemplateType>("FoxModel.FK_EmailTemplate_EmailTemplateType", "EmailTemplateType").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.EmailTemplateType>("FoxModel.FK_EmailTemplate_EmailTemplateType", "EmailTemplateType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Fox.ORM.EmailTemplateType> EmailTemplateTypeReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.EmailTemplateType>("FoxModel.FK_EmailTemplate_EmailTemplateType", "EmailTemplateType");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.EmailTemplateType>("FoxModel.FK_EmailTemplate_EmailTemplateType", "EmailTemplateType", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplate_Location", "Location")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Fox.ORM.Location Location
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Location>("FoxModel.FK_EmailTemplate_Location", "Location").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Location>("FoxModel.FK_EmailTemplate_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Fox.ORM.Location> LocationReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Location>("FoxModel.FK_EmailTemplate_Location", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.Location>("FoxModel.FK_EmailTemplate_Location", "Location", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplateDocument_EmailTemplate", "EmailTemplateDocument")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.EmailTemplateDocument> EmailTemplateDocuments
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.EmailTemplateDocument>("FoxModel.FK_EmailTemplateDocument_EmailTemplate", "EmailTemplateDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.EmailTemplateDocument>("FoxModel.FK_EmailTemplateDocument_EmailTemplate", "EmailTemplateDocument", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplateField_EmailTemplate", "EmailTemplateField")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.EmailTemplateField> EmailTemplateFields
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.EmailTemplateField>("FoxModel.FK_EmailTemplateField_EmailTemplate", "EmailTemplateField");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.EmailTemplateField>("FoxModel.FK_EmailTemplateField_EmailTemplate", "EmailTemplateField", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNotificationAudit_EmailTemplate", "VisitUserNotificationAudit")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.VisitUserNotificationAudit> VisitUserNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.VisitUserNotificationAudit>("FoxModel.FK_VisitUserNotificationAudit_EmailTemplate", "VisitUserNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.VisitUserNotificationAudit>("FoxModel.FK_VisitUserNotificationAudit_EmailTemplate", "VisitUserNotificationAudit", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "VisitUserTypeEmailTemplate", "VisitUserType")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.VisitUserType> VisitUserTypes
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.VisitUserType>("FoxModel.VisitUserTypeEmailTemplate", "VisitUserType");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.VisitUserType>("FoxModel.VisitUserTypeEmailTemplate", "VisitUserType", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNotificationAudit_EmailTemplate", "CompanyNotificationAudit")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.CompanyNotificationAudit> CompanyNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.CompanyNotificationAudit>("FoxModel.FK_CompanyNotificationAudit_EmailTemplate", "CompanyNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.CompanyNotificationAudit>("FoxModel.FK_CompanyNotificationAudit_EmailTemplate", "CompanyNotificationAudit", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitNotificationAudit_EmailTemplate", "CompanyPermitNotificationAudit")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.CompanyPermitNotificationAudit> CompanyPermitNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.CompanyPermitNotificationAudit>("FoxModel.FK_CompanyPermitNotificationAudit_EmailTemplate", "CompanyPermitNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.CompanyPermitNotificationAudit>("FoxModel.FK_CompanyPermitNotificationAudit_EmailTemplate", "CompanyPermitNotificationAudit", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserNotificationAudit_EmailTemplate", "UserNotificationAudit")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.UserNotificationAudit> UserNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.UserNotificationAudit>("FoxModel.FK_UserNotificationAudit_EmailTemplate", "UserNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.UserNotificationAudit>("FoxModel.FK_UserNotificationAudit_EmailTemplate", "UserNotificationAudit", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitNotificationAudit_EmailTemplate", "UserPermitNotificationAudit")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.UserPermitNotificationAudit> UserPermitNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.UserPermitNotificationAudit>("FoxModel.FK_UserPermitNotificationAudit_EmailTemplate", "UserPermitNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.UserPermitNotificationAudit>("FoxModel.FK_UserPermitNotificationAudit_EmailTemplate", "UserPermitNotificationAudit", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitNotificationAudit_EmailTemplate", "VisitCompanyUserPermitNotificationAudit")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.VisitCompanyUserPermitNotificationAudit> VisitCompanyUserPermitNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.VisitCompanyUserPermitNotificationAudit>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_EmailTemplate", "VisitCompanyUserPermitNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.VisitCompanyUserPermitNotificationAudit>("FoxModel.FK_VisitCompanyUserPermitNotificationAudit_EmailTemplate", "VisitCompanyUserPermitNotificationAudit", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitNotificationAudit_EmailTemplate", "VisitPermitNotificationAudit")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.VisitPermitNotificationAudit> VisitPermitNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.VisitPermitNotificationAudit>("FoxModel.FK_VisitPermitNotificationAudit_EmailTemplate", "VisitPermitNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.VisitPermitNotificationAudit>("FoxModel.FK_VisitPermitNotificationAudit_EmailTemplate", "VisitPermitNotificationAudit", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentNotificationAudit_EmailTemplate", "DocumentNotificationAudit")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Fox.ORM.DocumentNotificationAudit> DocumentNotificationAudits
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.DocumentNotificationAudit>("FoxModel.FK_DocumentNotificationAudit_EmailTemplate", "DocumentNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.DocumentNotificationAudit>("FoxModel.FK_DocumentNotificationAudit_EmailTemplate", "DocumentNotificationAudit", value);
                }
            }
        }
        #endregion

    }
    #endregion

    
}
#pragma warning restore 1591
