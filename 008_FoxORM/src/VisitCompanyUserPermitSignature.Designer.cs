using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitCompanyUserPermitSignature")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class VisitCompanyUserPermitSignature : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitCompanyUserPermitSignature object.
        /// </summary>
        /// <param name="visitCompanyUserPermitSignatureId">Initial value of the VisitCompanyUserPermitSignatureId property.</param>
        /// <param name="visitCompanyUserPermitId">Initial value of the VisitCompanyUserPermitId property.</param>
        public static VisitCompanyUserPermitSignature CreateVisitCompanyUserPermitSignature(global::System.Guid visitCompanyUserPermitSignatureId, global::System.Guid visitCompanyUserPermitId)
        {
            VisitCompanyUserPermitSignature visitCompanyUserPermitSignature = new VisitCompanyUserPermitSignature();
            visitCompanyUserPermitSignature.VisitCompanyUserPermitSignatureId = visitCompanyUserPermitSignatureId;
            visitCompanyUserPermitSignature.VisitCompanyUserPermitId = visitCompanyUserPermitId;
            return visitCompanyUserPermitSignature;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid VisitCompanyUserPermitSignatureId
        {
            get
            {
                return _VisitCompanyUserPermitSignatureId;
            }
            set
            {
                if (_VisitCompanyUserPermitSignatureId != value)
                {
                    OnVisitCompanyUserPermitSignatureIdChanging(value);
                    ReportPropertyChanging("VisitCompanyUserPermitSignatureId");
                    _VisitCompanyUserPermitSignatureId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitCompanyUserPermitSignatureId");
                    ReportPropertyChanged("VisitCompanyUserPermitSignatureId");
                    OnVisitCompanyUserPermitSignatureIdChanged();
                }
            }
        }
        private global::System.Guid _VisitCompanyUserPermitSignatureId;
        partial void OnVisitCompanyUserPermitSignatureIdChanging(global::System.Guid value);
        partial void OnVisitCompanyUserPermitSignatureIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid VisitCompanyUserPermitId
        {
            get
            {
                return _VisitCompanyUserPermitId;
            }
            set
            {
                OnVisitCompanyUserPermitIdChanging(value);
                ReportPropertyChanging("VisitCompanyUserPermitId");
                _VisitCompanyUserPermitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitCompanyUserPermitId");
                ReportPropertyChanged("VisitCompanyUserPermitId");
                OnVisitCompanyUserPermitIdChanged();
            }
        }
        private global::System.Guid _VisitCompanyUserPermitId;
        partial void OnVisitCompanyUserPermitIdChanging(global::System.Guid value);
        partial void OnVisitCompanyUserPermitIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> SignatureType
        {
            get
            {
                return _SignatureType;
            }
            set
            {
                OnSignatureTypeChanging(value);
                ReportPropertyChanging("SignatureType");
                _SignatureType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "SignatureType");
                ReportPropertyChanged("SignatureType");
                OnSignatureTypeChanged();
            }
        }
        private Nullable<global::System.Int32> _SignatureType;
        partial void OnSignatureTypeChanging(Nullable<global::System.Int32> value);
        partial void OnSignatureTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _UserId;
        partial void OnUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> SignatureId
        {
            get
            {
                return _SignatureId;
            }
            set
            {
                OnSignatureIdChanging(value);
                ReportPropertyChanging("SignatureId");
                _SignatureId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "SignatureId");
                ReportPropertyChanged("SignatureId");
                OnSignatureIdChanged();
            }
        }
        private Nullable<global::System.Guid> _SignatureId;
        partial void OnSignatureIdChanging(Nullable<global::System.Guid> value);
        partial void OnSignatureIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> DateCreated
        {
            get
            {
                return _DateCreated;
            }
            set
            {
                OnDateCreatedChanging(value);
                ReportPropertyChanging("DateCreated");
                _DateCreated = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DateCreated");
                ReportPropertyChanged("DateCreated");
                OnDateCreatedChanged();
            }
        }
        private Nullable<global::System.DateTime> _DateCreated;
        partial void OnDateCreatedChanging(Nullable<global::System.DateTime> value);
        partial void OnDateCreatedChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitSignature_VisitCompanyUserPermit", "VisitCompanyUserPermit")]
        public VisitCompanyUserPermit VisitCompanyUserPermit
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitSignature_VisitCompanyUserPermit", "VisitCompanyUserPermit").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitSignature_VisitCompanyUserPermit", "VisitCompanyUserPermit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<VisitCompanyUserPermit> VisitCompanyUserPermitReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitSignature_VisitCompanyUserPermit", "VisitCompanyUserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitSignature_VisitCompanyUserPermit", "VisitCompanyUserPermit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitSignature_Signature", "Signature")]
        public Signature Signature
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermitSignature_Signature", "Signature").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermitSignature_Signature", "Signature").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Signature> SignatureReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermitSignature_Signature", "Signature");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Signature>("FoxModel.FK_VisitCompanyUserPermitSignature_Signature", "Signature", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitSignature_User", "User")]
        public User User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitSignature_User", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitSignature_User", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<User> UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitSignature_User", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_VisitCompanyUserPermitSignature_User", "User", value);
                }
            }
        }
    
        #endregion

    }
}
