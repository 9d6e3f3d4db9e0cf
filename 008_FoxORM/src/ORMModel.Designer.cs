namespace Fox.ORM
{
    /// <summary>
    /// There are no comments for VisitUserNote in the schema.
    /// </summary>
    /// <KeyProperties>
    /// VisitUserNoteId
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitUserNote")]
    public partial class VisitUserNote : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitUserNote object.
        /// </summary>
        /// <param name="visitUserNoteId">Initial value of the VisitUserNoteId property.</param>
        public static VisitUserNote CreateVisitUserNote(global::System.Guid visitUserNoteId)
        {
            VisitUserNote visitUserNote = new VisitUserNote();
            visitUserNote.VisitUserNoteId = visitUserNoteId;
            return visitUserNote;
        }

        #endregion
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Property VisitUserNoteId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid VisitUserNoteId
        {
            get
            {
                return _VisitUserNoteId;
            }
            set
            {
                if (_VisitUserNoteId != value)
                {
                    this.ReportPropertyChanging("VisitUserNoteId");
                    this._VisitUserNoteId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitUserNoteId");
                    this.ReportPropertyChanged("VisitUserNoteId");
                }
            }
        }
        private global::System.Guid _VisitUserNoteId;

        /// <summary>
        /// There are no comments for Property VisitUserId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> VisitUserId
        {
            get
            {
                return _VisitUserId;
            }
            set
            {
                this.ReportPropertyChanging("VisitUserId");
                this._VisitUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitUserId");
                this.ReportPropertyChanged("VisitUserId");
            }
        }
        private global::System.Nullable<global::System.Guid> _VisitUserId;

        /// <summary>
        /// There are no comments for Property Details in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Details
        {
            get
            {
                return _Details;
            }
            set
            {
                this.ReportPropertyChanging("Details");
                this._Details = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Details");
                this.ReportPropertyChanged("Details");
            }
        }
        private string _Details;

        /// <summary>
        /// There are no comments for Property NoteTypeId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> NoteTypeId
        {
            get
            {
                return _NoteTypeId;
            }
            set
            {
                this.ReportPropertyChanging("NoteTypeId");
                this._NoteTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "NoteTypeId");
                this.ReportPropertyChanged("NoteTypeId");
            }
        }
        private global::System.Nullable<int> _NoteTypeId;

        /// <summary>
        /// There are no comments for Property CreationDate in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> CreationDate
        {
            get
            {
                return _CreationDate;
            }
            set
            {
                this.ReportPropertyChanging("CreationDate");
                this._CreationDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CreationDate");
                this.ReportPropertyChanged("CreationDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _CreationDate;

        /// <summary>
        /// There are no comments for Property PerformerUserId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> PerformerUserId
        {
            get
            {
                return _PerformerUserId;
            }
            set
            {
                this.ReportPropertyChanging("PerformerUserId");
                this._PerformerUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PerformerUserId");
                this.ReportPropertyChanged("PerformerUserId");
            }
        }
        private global::System.Nullable<global::System.Guid> _PerformerUserId;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for NoteType in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNote_NoteType", "NoteType")]
        public NoteType NoteType
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_VisitUserNote_NoteType", "NoteType").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_VisitUserNote_NoteType", "NoteType").Value = value;
            }
        }
        /// <summary>
        /// Gets access to the related value holder of type NoteType
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<NoteType> NoteTypeReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_VisitUserNote_NoteType", "NoteType");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NoteType>("FoxModel.FK_VisitUserNote_NoteType", "NoteType", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for VisitUser in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNote_VisitUser", "VisitUser")]
        public VisitUser VisitUser
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserNote_VisitUser", "VisitUser").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserNote_VisitUser", "VisitUser").Value = value;
            }
        }
        /// <summary>
        /// Gets access to the related value holder of type VisitUser
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<VisitUser> VisitUserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserNote_VisitUser", "VisitUser");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUser>("FoxModel.FK_VisitUserNote_VisitUser", "VisitUser", value);
                }
            }
        }

        #endregion
    }
}
namespace Fox.ORM
{
    /// <summary>
    /// There are no comments for VisitUserNotificationAudit in the schema.
    /// </summary>
    /// <KeyProperties>
    /// VisitUserNotificationAuditId
    /// </KeyProperties>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitUserNotificationAudit")]
    public partial class VisitUserNotificationAudit : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitUserNotificationAudit object.
        /// </summary>
        /// <param name="visitUserNotificationAuditId">Initial value of the VisitUserNotificationAuditId property.</param>
        public static VisitUserNotificationAudit CreateVisitUserNotificationAudit(global::System.Guid visitUserNotificationAuditId)
        {
            VisitUserNotificationAudit visitUserNotificationAudit = new VisitUserNotificationAudit();
            visitUserNotificationAudit.VisitUserNotificationAuditId = visitUserNotificationAuditId;
            return visitUserNotificationAudit;
        }

        #endregion
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Property VisitUserNotificationAuditId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid VisitUserNotificationAuditId
        {
            get
            {
                return _VisitUserNotificationAuditId;
            }
            set
            {
                if (_VisitUserNotificationAuditId != value)
                {
                    this.ReportPropertyChanging("VisitUserNotificationAuditId");
                    this._VisitUserNotificationAuditId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitUserNotificationAuditId");
                    this.ReportPropertyChanged("VisitUserNotificationAuditId");
                }
            }
        }
        private global::System.Guid _VisitUserNotificationAuditId;

        /// <summary>
        /// There are no comments for Property VisitUserId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> VisitUserId
        {
            get
            {
                return _VisitUserId;
            }
            set
            {
                this.ReportPropertyChanging("VisitUserId");
                this._VisitUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitUserId");
                this.ReportPropertyChanged("VisitUserId");
            }
        }
        private global::System.Nullable<global::System.Guid> _VisitUserId;

        /// <summary>
        /// There are no comments for Property EmailTemplateId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> EmailTemplateId
        {
            get
            {
                return _EmailTemplateId;
            }
            set
            {
                this.ReportPropertyChanging("EmailTemplateId");
                this._EmailTemplateId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateId");
                this.ReportPropertyChanged("EmailTemplateId");
            }
        }
        private global::System.Nullable<global::System.Guid> _EmailTemplateId;

        /// <summary>
        /// There are no comments for Property EmailTemplateTypeId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> EmailTemplateTypeId
        {
            get
            {
                return _EmailTemplateTypeId;
            }
            set
            {
                this.ReportPropertyChanging("EmailTemplateTypeId");
                this._EmailTemplateTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateTypeId");
                this.ReportPropertyChanged("EmailTemplateTypeId");
            }
        }
        private global::System.Nullable<int> _EmailTemplateTypeId;

        /// <summary>
        /// There are no comments for Property SentDateTime in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> SentDateTime
        {
            get
            {
                return _SentDateTime;
            }
            set
            {
                this.ReportPropertyChanging("SentDateTime");
                this._SentDateTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "SentDateTime");
                this.ReportPropertyChanged("SentDateTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _SentDateTime;

        /// <summary>
        /// There are no comments for Property PerformerUserId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> PerformerUserId
        {
            get
            {
                return _PerformerUserId;
            }
            set
            {
                this.ReportPropertyChanging("PerformerUserId");
                this._PerformerUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PerformerUserId");
                this.ReportPropertyChanged("PerformerUserId");
            }
        }
        private global::System.Nullable<global::System.Guid> _PerformerUserId;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// There are no comments for EmailTemplateType in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNotificationAudit_EmailTemplateType", "EmailTemplateType")]
        public EmailTemplateType EmailTemplateType
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_VisitUserNotificationAudit_EmailTemplateType", "EmailTemplateType").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_VisitUserNotificationAudit_EmailTemplateType", "EmailTemplateType").Value = value;
            }
        }
        /// <summary>
        /// Gets access to the related value holder of type EmailTemplateType
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<EmailTemplateType> EmailTemplateTypeReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplateType>("FoxModel.FK_VisitUserNotificationAudit_EmailTemplateType", "EmailTemplateType");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplateType>("FoxModel.FK_VisitUserNotificationAudit_EmailTemplateType", "EmailTemplateType", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for User in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNotificationAudit_User", "User")]
        public User User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitUserNotificationAudit_User", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitUserNotificationAudit_User", "User").Value = value;
            }
        }
        /// <summary>
        /// Gets access to the related value holder of type User
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<User> UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitUserNotificationAudit_User", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_VisitUserNotificationAudit_User", "User", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for VisitUser in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNotificationAudit_VisitUser", "VisitUser")]
        public VisitUser VisitUser
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserNotificationAudit_VisitUser", "VisitUser").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserNotificationAudit_VisitUser", "VisitUser").Value = value;
            }
        }
        /// <summary>
        /// Gets access to the related value holder of type VisitUser
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<VisitUser> VisitUserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUser>("FoxModel.FK_VisitUserNotificationAudit_VisitUser", "VisitUser");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUser>("FoxModel.FK_VisitUserNotificationAudit_VisitUser", "VisitUser", value);
                }
            }
        }
    
        /// <summary>
        /// There are no comments for EmailTemplate in the schema.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNotificationAudit_EmailTemplate", "EmailTemplate")]
        public EmailTemplate EmailTemplate
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_VisitUserNotificationAudit_EmailTemplate", "EmailTemplate").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_VisitUserNotificationAudit_EmailTemplate", "EmailTemplate").Value = value;
            }
        }
        /// <summary>
        /// Gets access to the related value holder of type EmailTemplate
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<EmailTemplate> EmailTemplateReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_VisitUserNotificationAudit_EmailTemplate", "EmailTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplate>("FoxModel.FK_VisitUserNotificationAudit_EmailTemplate", "EmailTemplate", value);
                }
            }
        }

        #endregion
    }
}
namespace Fox.ORM
{
    /// <summary>
    /// There are no comments for BarcodeScreenContent in the schema.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="FoxModel", Name="BarcodeScreenContent")]
    public partial class BarcodeScreenContent : global::System.Data.Objects.DataClasses.ComplexObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new BarcodeScreenContent object.
        /// </summary>
        /// <param name="contentType">Initial value of the ContentType property.</param>
        public static BarcodeScreenContent CreateBarcodeScreenContent(global::System.String contentType)
        {
            BarcodeScreenContent barcodeScreenContent = new BarcodeScreenContent();
            barcodeScreenContent.ContentType = contentType;
            return barcodeScreenContent;
        }

        #endregion
        #region Simple Properties
        
        /// <summary>
        /// There are no comments for Property ContentType in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ContentType
        {
            get
            {
                return _ContentType;
            }
            set
            {
                this.ReportPropertyChanging("ContentType");
                this._ContentType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "ContentType");
                this.ReportPropertyChanged("ContentType");
            }
        }
        private global::System.String _ContentType;
        
        /// <summary>
        /// There are no comments for Property Text in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Text
        {
            get
            {
                return _Text;
            }
            set
            {
                this.ReportPropertyChanging("Text");
                this._Text = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Text");
                this.ReportPropertyChanged("Text");
            }
        }
        private global::System.String _Text;
        
        /// <summary>
        /// There are no comments for Property Link in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Link
        {
            get
            {
                return _Link;
            }
            set
            {
                this.ReportPropertyChanging("Link");
                this._Link = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Link");
                this.ReportPropertyChanged("Link");
            }
        }
        private global::System.String _Link;
        
        /// <summary>
        /// There are no comments for Property Image in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Image
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Image);
            }
            set
            {
                this.ReportPropertyChanging("Image");
                this._Image = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Image");
                this.ReportPropertyChanged("Image");
            }
        }
        private byte[] _Image;
        
        /// <summary>
        /// There are no comments for Property BarcodeId in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> BarcodeId
        {
            get
            {
                return _BarcodeId;
            }
            set
            {
                this.ReportPropertyChanging("BarcodeId");
                this._BarcodeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "BarcodeId");
                this.ReportPropertyChanged("BarcodeId");
            }
        }
        private global::System.Nullable<global::System.Guid> _BarcodeId;
        
        /// <summary>
        /// There are no comments for Property AllowCheckIn in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> AllowCheckIn
        {
            get
            {
                return _AllowCheckIn;
            }
            set
            {
                this.ReportPropertyChanging("AllowCheckIn");
                this._AllowCheckIn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AllowCheckIn");
                this.ReportPropertyChanged("AllowCheckIn");
            }
        }
        private global::System.Nullable<global::System.Boolean> _AllowCheckIn;
        
        /// <summary>
        /// There are no comments for Property AllowCheckOut in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> AllowCheckOut
        {
            get
            {
                return _AllowCheckOut;
            }
            set
            {
                this.ReportPropertyChanging("AllowCheckOut");
                this._AllowCheckOut = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AllowCheckOut");
                this.ReportPropertyChanged("AllowCheckOut");
            }
        }
        private global::System.Nullable<global::System.Boolean> _AllowCheckOut;

        #endregion
    
    }
}
