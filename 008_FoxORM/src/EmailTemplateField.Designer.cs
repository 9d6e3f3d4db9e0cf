using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="EmailTemplateField")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class EmailTemplateField : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EmailTemplateField object.
        /// </summary>
        /// <param name="emailTemplateFieldId">Initial value of the EmailTemplateFieldId property.</param>
        /// <param name="emailTemplateId">Initial value of the EmailTemplateId property.</param>
        public static EmailTemplateField CreateEmailTemplateField(global::System.Guid emailTemplateFieldId, global::System.Guid emailTemplateId)
        {
            EmailTemplateField emailTemplateField = new EmailTemplateField();
            emailTemplateField.EmailTemplateFieldId = emailTemplateFieldId;
            emailTemplateField.EmailTemplateId = emailTemplateId;
            return emailTemplateField;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid EmailTemplateFieldId
        {
            get
            {
                return _EmailTemplateFieldId;
            }
            set
            {
                if (_EmailTemplateFieldId != value)
                {
                    OnEmailTemplateFieldIdChanging(value);
                    ReportPropertyChanging("EmailTemplateFieldId");
                    _EmailTemplateFieldId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateFieldId");
                    ReportPropertyChanged("EmailTemplateFieldId");
                    OnEmailTemplateFieldIdChanged();
                }
            }
        }
        private global::System.Guid _EmailTemplateFieldId;
        partial void OnEmailTemplateFieldIdChanging(global::System.Guid value);
        partial void OnEmailTemplateFieldIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid EmailTemplateId
        {
            get
            {
                return _EmailTemplateId;
            }
            set
            {
                OnEmailTemplateIdChanging(value);
                ReportPropertyChanging("EmailTemplateId");
                _EmailTemplateId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EmailTemplateId");
                ReportPropertyChanged("EmailTemplateId");
                OnEmailTemplateIdChanged();
            }
        }
        private global::System.Guid _EmailTemplateId;
        partial void OnEmailTemplateIdChanging(global::System.Guid value);
        partial void OnEmailTemplateIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> FieldType
        {
            get
            {
                return _FieldType;
            }
            set
            {
                OnFieldTypeChanging(value);
                ReportPropertyChanging("FieldType");
                _FieldType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "FieldType");
                ReportPropertyChanged("FieldType");
                OnFieldTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _FieldType;
        partial void OnFieldTypeChanging(Nullable<global::System.Int32> value);
        partial void OnFieldTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Label
        {
            get
            {
                return _Label;
            }
            set
            {
                OnLabelChanging(value);
                ReportPropertyChanging("Label");
                _Label = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Label");
                ReportPropertyChanged("Label");
                OnLabelChanged();
            }
        }
        private global::System.String _Label;
        partial void OnLabelChanging(global::System.String value);
        partial void OnLabelChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                OnValueChanging(value);
                ReportPropertyChanging("Value");
                _Value = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Value");
                ReportPropertyChanged("Value");
                OnValueChanged();
            }
        }
        private global::System.String _Value;
        partial void OnValueChanging(global::System.String value);
        partial void OnValueChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplateField_EmailTemplate", "EmailTemplate")]
        public EmailTemplate EmailTemplate
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_EmailTemplateField_EmailTemplate", "EmailTemplate").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_EmailTemplateField_EmailTemplate", "EmailTemplate").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<EmailTemplate> EmailTemplateReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailTemplate>("FoxModel.FK_EmailTemplateField_EmailTemplate", "EmailTemplate");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailTemplate>("FoxModel.FK_EmailTemplateField_EmailTemplate", "EmailTemplate", value);
                }
            }
        }
    
        #endregion

    }
}
