using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitCompanyUserPermitDocument")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class VisitCompanyUserPermitDocument : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitCompanyUserPermitDocument object.
        /// </summary>
        /// <param name="visitCompanyUserPermitDocumentId">Initial value of the VisitCompanyUserPermitDocumentId property.</param>
        public static VisitCompanyUserPermitDocument CreateVisitCompanyUserPermitDocument(global::System.Guid visitCompanyUserPermitDocumentId)
        {
            VisitCompanyUserPermitDocument visitCompanyUserPermitDocument = new VisitCompanyUserPermitDocument();
            visitCompanyUserPermitDocument.VisitCompanyUserPermitDocumentId = visitCompanyUserPermitDocumentId;
            return visitCompanyUserPermitDocument;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid VisitCompanyUserPermitDocumentId
        {
            get
            {
                return _VisitCompanyUserPermitDocumentId;
            }
            set
            {
                if (_VisitCompanyUserPermitDocumentId != value)
                {
                    OnVisitCompanyUserPermitDocumentIdChanging(value);
                    ReportPropertyChanging("VisitCompanyUserPermitDocumentId");
                    _VisitCompanyUserPermitDocumentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitCompanyUserPermitDocumentId");
                    ReportPropertyChanged("VisitCompanyUserPermitDocumentId");
                    OnVisitCompanyUserPermitDocumentIdChanged();
                }
            }
        }
        private global::System.Guid _VisitCompanyUserPermitDocumentId;
        partial void OnVisitCompanyUserPermitDocumentIdChanging(global::System.Guid value);
        partial void OnVisitCompanyUserPermitDocumentIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> VisitCompanyUserPermitId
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
        private Nullable<global::System.Guid> _VisitCompanyUserPermitId;
        partial void OnVisitCompanyUserPermitIdChanging(Nullable<global::System.Guid> value);
        partial void OnVisitCompanyUserPermitIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> DocumentId
        {
            get
            {
                return _DocumentId;
            }
            set
            {
                OnDocumentIdChanging(value);
                ReportPropertyChanging("DocumentId");
                _DocumentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DocumentId");
                ReportPropertyChanged("DocumentId");
                OnDocumentIdChanged();
            }
        }
        private Nullable<global::System.Guid> _DocumentId;
        partial void OnDocumentIdChanging(Nullable<global::System.Guid> value);
        partial void OnDocumentIdChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitDocument_VisitCompanyUserPermit", "VisitCompanyUserPermit")]
        public VisitCompanyUserPermit VisitCompanyUserPermit
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitDocument_VisitCompanyUserPermit", "VisitCompanyUserPermit").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitDocument_VisitCompanyUserPermit", "VisitCompanyUserPermit").Value = value;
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
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitDocument_VisitCompanyUserPermit", "VisitCompanyUserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitDocument_VisitCompanyUserPermit", "VisitCompanyUserPermit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitDocument_Document", "Document")]
        public Document Document
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_VisitCompanyUserPermitDocument_Document", "Document").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_VisitCompanyUserPermitDocument_Document", "Document").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Document> DocumentReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_VisitCompanyUserPermitDocument_Document", "Document");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Document>("FoxModel.FK_VisitCompanyUserPermitDocument_Document", "Document", value);
                }
            }
        }
    
        #endregion

    }
}
