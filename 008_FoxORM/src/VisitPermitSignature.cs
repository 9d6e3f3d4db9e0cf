/*
 * Maps the FoxModel VisitPermitSignature entity onto an Entity Framework EntityObject. It holds a
 * Guid key, the Guid of a visit permit, and an optional signature type, user Guid, signature Guid,
 * name and creation time. Every scalar setter puts its field write between ReportPropertyChanging
 * and ReportPropertyChanged so the object context's change tracking records the edit, and passes
 * the value through StructuralObject.SetValidValue. The Signature, User and VisitPermit links have
 * no backing fields; each is read and written through the RelationshipManager by association name
 * and target role, and a matching Reference property exposes the underlying EntityReference.
 */
namespace Fox.ORM {
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// EdmEntityType binds the class to the conceptual type FoxModel.VisitPermitSignature.
    /// DataContract with IsReference=true makes an object reached twice in a serialized graph be
    /// written once and then referred to.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitPermitSignature")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.Serializable()]
    public class VisitPermitSignature : EntityObject {
        /// <summary>
        /// Create a new VisitPermitSignature object.
        /// </summary>
        /// <param name="visitPermitSignatureId">Initial value of the VisitPermitSignatureId property.</param>
        /// <param name="visitPermitId">Initial value of the VisitPermitId property.</param>
        public static VisitPermitSignature CreateVisitPermitSignature(global::System.Guid visitPermitSignatureId, global::System.Guid visitPermitId) {
            // Only the two non-nullable Guids are set; the nullable scalars stay null and no
            // relationship is linked until assigned. The setters still run here, so change
            // notifications fire on the new object.
            VisitPermitSignature visitPermitSignature = new VisitPermitSignature();
            visitPermitSignature.VisitPermitSignatureId = visitPermitSignatureId;
            visitPermitSignature.VisitPermitId = visitPermitId;
            return visitPermitSignature;
        }
        /// <summary>
        /// This Guid is the entity key, the only property marked EntityKeyProperty=true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitPermitSignatureId {
            get {
                return this._VisitPermitSignatureId;
            }
            set {
                // Only the key setter checks for equality, so assigning the current Guid again
                // raises no notification.
                if ((this._VisitPermitSignatureId != value)) {
                    this.ReportPropertyChanging("VisitPermitSignatureId");
                    this._VisitPermitSignatureId = StructuralObject.SetValidValue(value, "VisitPermitSignatureId");
                    this.ReportPropertyChanged("VisitPermitSignatureId");
                }
            }
        }
        private global::System.Guid _VisitPermitSignatureId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitPermitId {
            get {
                return this._VisitPermitId;
            }
            set {
                // Unlike the key, there is no equality check: assigning the same Guid still
                // reports a change.
                this.ReportPropertyChanging("VisitPermitId");
                this._VisitPermitId = StructuralObject.SetValidValue(value, "VisitPermitId");
                this.ReportPropertyChanged("VisitPermitId");
            }
        }
        private global::System.Guid _VisitPermitId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> SignatureType {
            get {
                return this._SignatureType;
            }
            set {
                this.ReportPropertyChanging("SignatureType");
                this._SignatureType = StructuralObject.SetValidValue(value, "SignatureType");
                this.ReportPropertyChanged("SignatureType");
            }
        }
        private global::System.Nullable<int> _SignatureType;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> UserId {
            get {
                return this._UserId;
            }
            set {
                this.ReportPropertyChanging("UserId");
                this._UserId = StructuralObject.SetValidValue(value, "UserId");
                this.ReportPropertyChanged("UserId");
            }
        }
        private global::System.Nullable<global::System.Guid> _UserId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> SignatureId {
            get {
                return this._SignatureId;
            }
            set {
                this.ReportPropertyChanging("SignatureId");
                this._SignatureId = StructuralObject.SetValidValue(value, "SignatureId");
                this.ReportPropertyChanged("SignatureId");
            }
        }
        private global::System.Nullable<global::System.Guid> _SignatureId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Name {
            get {
                return this._Name;
            }
            set {
                this.ReportPropertyChanging("Name");
                // The true argument permits null, matching IsNullable=true, so a null Name is
                // stored rather than rejected.
                this._Name = StructuralObject.SetValidValue(value, true, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> DateCreated {
            get {
                return this._DateCreated;
            }
            set {
                this.ReportPropertyChanging("DateCreated");
                this._DateCreated = StructuralObject.SetValidValue(value, "DateCreated");
                this.ReportPropertyChanged("DateCreated");
            }
        }
        private global::System.Nullable<global::System.DateTime> _DateCreated;
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitSignature_Signature", "Signature")]
        public Signature Signature {
            get {
                // Reads the Value of the EntityReference found by association
                // FoxModel.FK_VisitPermitSignature_Signature and role Signature, so the result
                // reflects what the context has linked or loaded, not a stored field.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitPermitSignature_Signature", "Signature").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitPermitSignature_Signature", "Signature").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for example to check IsLoaded or call Load.
        /// Browsable(false) keeps it out of designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Signature> SignatureReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Signature>("FoxModel.FK_VisitPermitSignature_Signature", "Signature");
            }
            set {
                // A null assignment is ignored, so this setter only installs an existing reference
                // through InitializeRelatedReference and never unlinks the Signature.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Signature>("FoxModel.FK_VisitPermitSignature_Signature", "Signature", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitSignature_User", "User")]
        public User User {
            get {
                // Same pattern as Signature, over association
                // FoxModel.FK_VisitPermitSignature_User with role User; the User property and the
                // nullable UserId scalar are separate members.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitPermitSignature_User", "User").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitPermitSignature_User", "User").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference {
            get {
                // Returns the reference object for the User link, through which loading state can
                // be inspected.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitPermitSignature_User", "User");
            }
            set {
                // As with SignatureReference, null is skipped, so the link cannot be removed
                // through this setter.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_VisitPermitSignature_User", "User", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitSignature_VisitPermit", "VisitPermit")]
        public VisitPermit VisitPermit {
            get {
                // Goes through association FoxModel.FK_VisitPermitSignature_VisitPermit with role
                // VisitPermit, separately from the non-nullable VisitPermitId scalar above.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitSignature_VisitPermit", "VisitPermit").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitSignature_VisitPermit", "VisitPermit").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitPermit> VisitPermitReference {
            get {
                // Gives direct access to the EntityReference behind VisitPermit.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitSignature_VisitPermit", "VisitPermit");
            }
            set {
                // Null is ignored here too; only a non-null reference is handed to
                // InitializeRelatedReference.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitPermit>("FoxModel.FK_VisitPermitSignature_VisitPermit", "VisitPermit", value);
                }
            }
        }
    }
}
