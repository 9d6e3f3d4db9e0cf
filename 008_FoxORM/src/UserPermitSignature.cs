/*
 * Defines the Entity Framework entity for the FoxModel UserPermitSignature type, with Guid and
 * optional scalar values plus links to a Signature, a User and a UserPermit entity. Scalar values
 * sit in private backing fields, and every setter wraps its write in ReportPropertyChanging and
 * ReportPropertyChanged so that an attached ObjectContext records the change. Navigation
 * properties keep no state of their own. They go through the RelationshipManager, keyed by
 * association name and target role, so each entity property and its matching Reference property
 * read and write the same relationship end.
 */
namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// EdmEntityType binds the class to the conceptual model type. DataContract with
    /// IsReference=true keeps object identity when serializing, so a graph reached through the
    /// navigation properties can contain shared or cyclic references.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserPermitSignature")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class UserPermitSignature : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new UserPermitSignature object.
        /// </summary>
        /// <param name="userPermitSignatureId">Initial value of the UserPermitSignatureId property.</param>
        /// <param name="userPermitId">Initial value of the UserPermitId property.</param>
        public static UserPermitSignature CreateUserPermitSignature(global::System.Guid userPermitSignatureId, global::System.Guid userPermitId)
        {
            // Only the two non-nullable Guids are set here. SignatureType, UserId, SignatureId,
            // Name and DateCreated stay null until a caller assigns them.
            UserPermitSignature userPermitSignature = new UserPermitSignature();
            userPermitSignature.UserPermitSignatureId = userPermitSignatureId;
            userPermitSignature.UserPermitId = userPermitId;
            return userPermitSignature;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// UserPermitSignatureId is the only entity key on this type. It is the value the context
        /// uses to identify the row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UserPermitSignatureId
        {
            get
            {
                return _UserPermitSignatureId;
            }
            set
            {
                // The equality guard makes reassigning the current key a no-op with no change
                // notification. Only a real key change reaches the tracker.
                if (_UserPermitSignatureId != value)
                {
                    this.ReportPropertyChanging("UserPermitSignatureId");
                    this._UserPermitSignatureId = StructuralObject.SetValidValue(value, "UserPermitSignatureId");
                    this.ReportPropertyChanged("UserPermitSignatureId");
                }
            }
        }
        private global::System.Guid _UserPermitSignatureId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UserPermitId
        {
            get
            {
                return _UserPermitId;
            }
            set
            {
                // Unlike the key, this setter has no equality check, so assigning the same Guid
                // still raises both notifications.
                this.ReportPropertyChanging("UserPermitId");
                this._UserPermitId = StructuralObject.SetValidValue(value, "UserPermitId");
                this.ReportPropertyChanged("UserPermitId");
            }
        }
        private global::System.Guid _UserPermitId;
        
        /// <summary>
        /// A nullable int column. A null value is stored as null and is not replaced by zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> SignatureType
        {
            get
            {
                return _SignatureType;
            }
            set
            {
                this.ReportPropertyChanging("SignatureType");
                this._SignatureType = StructuralObject.SetValidValue(value, "SignatureType");
                this.ReportPropertyChanged("SignatureType");
            }
        }
        private Nullable<Int32> _SignatureType;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                this.ReportPropertyChanging("UserId");
                // UserId is a nullable scalar, set separately from the User navigation property
                // below.
                this._UserId = StructuralObject.SetValidValue(value, "UserId");
                this.ReportPropertyChanged("UserId");
            }
        }
        private Nullable<Guid> _UserId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> SignatureId
        {
            get
            {
                return _SignatureId;
            }
            set
            {
                this.ReportPropertyChanging("SignatureId");
                this._SignatureId = StructuralObject.SetValidValue(value, "SignatureId");
                this.ReportPropertyChanged("SignatureId");
            }
        }
        private Nullable<Guid> _SignatureId;
        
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
                this.ReportPropertyChanging("Name");
                // The true argument lets Name be null. Passing false would make SetValidValue
                // reject a null string.
                this._Name = StructuralObject.SetValidValue(value, true, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> DateCreated
        {
            get
            {
                return _DateCreated;
            }
            set
            {
                this.ReportPropertyChanging("DateCreated");
                // The factory does not fill DateCreated, so it stays null unless a caller sets it.
                this._DateCreated = StructuralObject.SetValidValue(value, "DateCreated");
                this.ReportPropertyChanged("DateCreated");
            }
        }
        private Nullable<DateTime> _DateCreated;
        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related entity out of XML and SOAP output, while
        /// DataMember still includes it in data-contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitSignature_Signature", "Signature")]
        public Signature Signature
        {
            get
            {
                // Reads the Value of the same EntityReference that SignatureReference returns.
                // Assigning the property sets that Value and so changes which Signature the
                // relationship points to.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_UserPermitSignature_Signature", "Signature").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_UserPermitSignature_Signature", "Signature").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Signature> SignatureReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_UserPermitSignature_Signature", "Signature");
            }
            set
            {
                // A null assignment is ignored, so the reference cannot be cleared this way. A
                // non-null one is handed to InitializeRelatedReference, which wires a supplied
                // EntityReference, for example one rebuilt by deserialization, into this entity's
                // relationships.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Signature>("FoxModel.FK_UserPermitSignature_Signature", "Signature", value);
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitSignature_User", "User")]
        public User User
        {
            get
            {
                // Works the same as Signature but uses the FK_UserPermitSignature_User association
                // and the User role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPermitSignature_User", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPermitSignature_User", "User").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPermitSignature_User", "User");
            }
            set
            {
                // The same null-skipping rule as SignatureReference applies to the User
                // association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_UserPermitSignature_User", "User", value);
                }
            }
        }
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitSignature_UserPermit", "UserPermit")]
        public UserPermit UserPermit
        {
            get
            {
                // Uses the FK_UserPermitSignature_UserPermit association. The factory does not set
                // this navigation property, only the UserPermitId scalar.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitSignature_UserPermit", "UserPermit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitSignature_UserPermit", "UserPermit").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<UserPermit> UserPermitReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserPermit>("FoxModel.FK_UserPermitSignature_UserPermit", "UserPermit");
            }
            set
            {
                // Null is ignored here as well. Only a non-null reference initializes the
                // UserPermit end.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UserPermit>("FoxModel.FK_UserPermitSignature_UserPermit", "UserPermit", value);
                }
            }
        }

        #endregion

    }
}
