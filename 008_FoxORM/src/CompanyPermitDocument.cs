namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "CompanyPermitDocument")]
    public class CompanyPermitDocument : EntityObject
    {
        /// <summary>
        /// Creates the row with only its key; both ends start unset, so it links nothing until ids
        /// or navigation properties are assigned.
        /// </summary>
        public static CompanyPermitDocument CreateCompanyPermitDocument(Guid companyPermitDocumentId)
        {
            CompanyPermitDocument oCompanyPermitDocument = new CompanyPermitDocument();
            oCompanyPermitDocument.CompanyPermitDocumentId = companyPermitDocumentId;
            return oCompanyPermitDocument;
        }

        private Guid _CompanyPermitDocumentId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid CompanyPermitDocumentId
        {
            get
            {
                return _CompanyPermitDocumentId;
            }
            set
            {
                // The equality check keeps a same-value key assignment from reporting a change;
                // the nullable id setters below have no such check.
                if ((_CompanyPermitDocumentId != value))
                {
                    ReportPropertyChanging("CompanyPermitDocumentId");
                    _CompanyPermitDocumentId = value;
                    ReportPropertyChanged("CompanyPermitDocumentId");
                }
            }
        }

        /// <summary>
        /// Null is a legal state for both foreign ids, matching IsNullable = true in the mapping
        /// attributes.
        /// </summary>
        private Nullable<Guid> _CompanyPermitId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<Guid> CompanyPermitId
        {
            get
            {
                return _CompanyPermitId;
            }
            set
            {
                ReportPropertyChanging("CompanyPermitId");
                _CompanyPermitId = value;
                ReportPropertyChanged("CompanyPermitId");
            }
        }

        private Nullable<Guid> _DocumentId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<Guid> DocumentId
        {
            get
            {
                return _DocumentId;
            }
            set
            {
                ReportPropertyChanging("DocumentId");
                _DocumentId = value;
                ReportPropertyChanged("DocumentId");
            }
        }

        /// <summary>
        /// The Document navigation and its reference wrapper share the relationship
        /// FoxModel.FK_CompanyPermitDocument_Document and role Document; a rename in the model has
        /// to be made in this attribute and in all four accessor strings together.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitDocument_Document", "Document")]
        public Document Document
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_CompanyPermitDocument_Document", "Document").Value;
            }
            // Assigning null detaches the document from this row; assigning an entity replaces any
            // previous Document.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_CompanyPermitDocument_Document", "Document").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Document> DocumentReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_CompanyPermitDocument_Document", "Document");
            }
            set
            {
                // Null is skipped, leaving the current reference in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Document>("FoxModel.FK_CompanyPermitDocument_Document", "Document", value);
                }
            }
        }

        /// <summary>
        /// XmlIgnore and SoapIgnore leave CompanyPermit out of XML and SOAP serialization, while
        /// DataMember keeps it for data contract serialization, where IsReference on the class
        /// preserves shared instances.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitDocument_CompanyPermit", "CompanyPermit")]
        public CompanyPermit CompanyPermit
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitDocument_CompanyPermit", "CompanyPermit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitDocument_CompanyPermit", "CompanyPermit").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CompanyPermit> CompanyPermitReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitDocument_CompanyPermit", "CompanyPermit");
            }
            set
            {
                // Same guard as DocumentReference: only a non-null EntityReference is handed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CompanyPermit>("FoxModel.FK_CompanyPermitDocument_CompanyPermit", "CompanyPermit", value);
                }
            }
        }
    }
}
