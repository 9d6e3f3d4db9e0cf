/*
 * Entity Framework entity class for FoxModel's CompanyPermitSignature. It ties one company permit,
 * given by a required GUID, to an optional user and an optional signature, and it also holds an
 * optional signature type, name and creation time. Scalar values live in private backing fields.
 * Every setter passes its value through StructuralObject.SetValidValue between
 * ReportPropertyChanging and ReportPropertyChanged, so an attached object context records the
 * edit. Navigation properties hold no fields of their own: they look up the relationship by its
 * name and target role through the RelationshipManager, so an entity and its matching
 * EntityReference always refer to the same tracked end.
 */
namespace Fox.ORM
{
    #region Contexts
    
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    #endregion
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="CompanyPermitSignature")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class CompanyPermitSignature : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new CompanyPermitSignature object.
        /// </summary>
        /// <param name="companyPermitSignatureId">Initial value of the CompanyPermitSignatureId property.</param>
        /// <param name="companyPermitId">Initial value of the CompanyPermitId property.</param>
        public static CompanyPermitSignature CreateCompanyPermitSignature(global::System.Guid companyPermitSignatureId, global::System.Guid companyPermitId)
        {
            // The factory assigns through the property setters, not the fields, so the usual
            // notifications and checks still run. If companyPermitSignatureId is Guid.Empty, the
            // key setter sees no difference from the field's default, reports nothing and leaves
            // the field at Guid.Empty, which gives the same result.
            CompanyPermitSignature companyPermitSignature = new CompanyPermitSignature();
            companyPermitSignature.CompanyPermitSignatureId = companyPermitSignatureId;
            companyPermitSignature.CompanyPermitId = companyPermitId;
            return companyPermitSignature;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CompanyPermitSignatureId
        {
            get
            {
                return _CompanyPermitSignatureId;
            }
            set
            {
                // Entity Framework rejects key changes on an attached entity during the changing
                // notification. This guard lets code assign the key's current value again without
                // raising that notification.
                if (_CompanyPermitSignatureId != value)
                {
                    ReportPropertyChanging("CompanyPermitSignatureId");
                    _CompanyPermitSignatureId = StructuralObject.SetValidValue(value, "CompanyPermitSignatureId");
                    ReportPropertyChanged("CompanyPermitSignatureId");
                }
            }
        }
        /// <summary>
        /// Backing fields should be written only through their properties, because a direct write
        /// skips change reporting and a tracked entity would not see the edit. The Nullable fields
        /// match the properties marked IsNullable=true.
        /// </summary>
        private global::System.Guid _CompanyPermitSignatureId;
        private global::System.Guid _CompanyPermitId;
        private Nullable<global::System.Int32> _SignatureType;
        private Nullable<global::System.Guid> _UserId;
        private Nullable<global::System.Guid> _SignatureId;
        private global::System.String _Name;
        private Nullable<global::System.DateTime> _DateCreated;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CompanyPermitId
        {
            get
            {
                return _CompanyPermitId;
            }
            set
            {
                // Unlike the key, this setter has no equality check, so assigning the value it
                // already holds still raises both notifications.
                ReportPropertyChanging("CompanyPermitId");
                _CompanyPermitId = StructuralObject.SetValidValue(value, "CompanyPermitId");
                ReportPropertyChanged("CompanyPermitId");
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SignatureType
        {
            get
            {
                return _SignatureType;
            }
            set
            {
                ReportPropertyChanging("SignatureType");
                // A null SignatureType is accepted and stored as is, since the column is nullable.
                // The code gives no meaning to its numeric values.
                _SignatureType = StructuralObject.SetValidValue(value, "SignatureType");
                ReportPropertyChanged("SignatureType");
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                // UserId holds a GUID beside the User navigation property. This setter only stores
                // the GUID and does not itself load or replace the related User.
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SignatureId
        {
            get
            {
                return _SignatureId;
            }
            set
            {
                // SignatureId is stored the same way as UserId; the Signature navigation property
                // is handled separately through the RelationshipManager.
                ReportPropertyChanging("SignatureId");
                _SignatureId = StructuralObject.SetValidValue(value, "SignatureId");
                ReportPropertyChanged("SignatureId");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // The true argument marks Name as nullable, so a null string is stored rather than
                // rejected; passing false would make SetValidValue throw on null.
                _Name = StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DateCreated
        {
            get
            {
                return _DateCreated;
            }
            set
            {
                ReportPropertyChanging("DateCreated");
                // A null DateCreated means no creation time is stored. The setter does not fill in
                // the current time, so callers must set it themselves.
                _DateCreated = StructuralObject.SetValidValue(value, "DateCreated");
                ReportPropertyChanged("DateCreated");
            }
        }

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitSignature_CompanyPermit", "CompanyPermit")]
        public CompanyPermit CompanyPermit
        {
            get
            {
                // The reference is found by the full relationship name and the target role
                // "CompanyPermit". Value is null when no permit is related or none has been
                // brought into the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitSignature_CompanyPermit", "CompanyPermit").Value;
            }
            // Assigning Value adds or replaces the link to a permit in the RelationshipManager,
            // and assigning null clears it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitSignature_CompanyPermit", "CompanyPermit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CompanyPermit> CompanyPermitReference
        {
            get
            {
                // This returns the EntityReference object itself, not the related entity, so
                // callers can use members such as Load, IsLoaded or EntityKey.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitSignature_CompanyPermit", "CompanyPermit");
            }
            set
            {
                // The setter lets serialization restore the reference, which is why it carries
                // DataMember. A null value is ignored, so an existing reference stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitSignature_CompanyPermit", "CompanyPermit", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitSignature_Signature", "Signature")]
        public Signature Signature
        {
            get
            {
                // This works like CompanyPermit but uses the FK_CompanyPermitSignature_Signature
                // relationship and the "Signature" role. The relationship and role strings must
                // match the attribute above for the lookup to find the same end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_CompanyPermitSignature_Signature", "Signature").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_CompanyPermitSignature_Signature", "Signature").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Signature> SignatureReference
        {
            get
            {
                // This returns the EntityReference for the Signature end, so callers can load or
                // inspect that link without reading Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_CompanyPermitSignature_Signature", "Signature");
            }
            set
            {
                // InitializeRelatedReference is called only for a non-null reference; a null value
                // leaves the current one unchanged.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Signature>("FoxModel.FK_CompanyPermitSignature_Signature", "Signature", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitSignature_User", "User")]
        public User User
        {
            get
            {
                // The User end is resolved the same way, through the "User" role of
                // FK_CompanyPermitSignature_User. The result may be null, since UserId is
                // nullable.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermitSignature_User", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermitSignature_User", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                // This returns the EntityReference for the User end, kept in step with the User
                // property because both use the same relationship and role strings.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_CompanyPermitSignature_User", "User");
            }
            set
            {
                // As with the other reference setters, a null value is skipped and only a supplied
                // reference is initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_CompanyPermitSignature_User", "User", value);
                }
            }
        }
        #endregion

    }

}
