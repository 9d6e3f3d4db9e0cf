using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="EmailTemplateType")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class EmailTemplateType : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EmailTemplateType object.
        /// </summary>
        /// <param name="emailTemplateTypeId">Initial value of the EmailTemplateTypeId property.</param>
        public static EmailTemplateType CreateEmailTemplateType(global::System.Int32 emailTemplateTypeId)
        {
            EmailTemplateType emailTemplateType = new EmailTemplateType();
            emailTemplateType.EmailTemplateTypeId = emailTemplateTypeId;
            return emailTemplateType;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 EmailTemplateTypeId
        {
            get
            {
                return _EmailTemplateTypeId;
            }
            set
            {
                if (_EmailTemplateTypeId != value)
                {
                    OnEmailTemplateTypeIdChanging(value);
                    ReportPropertyChanging("EmailTemplateTypeId");
                    _EmailTemplateTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateTypeId");
                    ReportPropertyChanged("EmailTemplateTypeId");
                    OnEmailTemplateTypeIdChanged();
                }
            }
        }
        private global::System.Int32 _EmailTemplateTypeId;
        partial void OnEmailTemplateTypeIdChanging(global::System.Int32 value);
        partial void OnEmailTemplateTypeIdChanged();
    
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
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplate_EmailTemplateType", "EmailTemplate")]
        public global::System.Data.Objects.DataClasses.EntityCollection<EmailTemplate> EmailTemplates
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EmailTemplate>("FoxModel.FK_EmailTemplate_EmailTemplateType", "EmailTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EmailTemplate>("FoxModel.FK_EmailTemplate_EmailTemplateType", "EmailTemplate", value);
                }
            }
        }
    
        #endregion

    }
}
