using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitDocument")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class VisitDocument : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitDocument object.
        /// </summary>
        /// <param name="visitDocumentId">Initial value of the VisitDocumentId property.</param>
        /// <param name="visitId">Initial value of the VisitId property.</param>
        /// <param name="documentId">Initial value of the DocumentId property.</param>
        /// <param name="sendTo">Initial value of the SendTo property.</param>
        public static VisitDocument CreateVisitDocument(global::System.Guid visitDocumentId, global::System.Guid visitId, global::System.Guid documentId, global::System.Int32 sendTo)
        {
            VisitDocument visitDocument = new VisitDocument();
            visitDocument.VisitDocumentId = visitDocumentId;
            visitDocument.VisitId = visitId;
            visitDocument.DocumentId = documentId;
            visitDocument.SendTo = sendTo;
            return visitDocument;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid VisitDocumentId
        {
            get
            {
                return _VisitDocumentId;
            }
            set
            {
                if (_VisitDocumentId != value)
                {
                    OnVisitDocumentIdChanging(value);
                    ReportPropertyChanging("VisitDocumentId");
                    _VisitDocumentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitDocumentId");
                    ReportPropertyChanged("VisitDocumentId");
                    OnVisitDocumentIdChanged();
                }
            }
        }
        private global::System.Guid _VisitDocumentId;
        partial void OnVisitDocumentIdChanging(global::System.Guid value);
        partial void OnVisitDocumentIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid VisitId
        {
            get
            {
                return _VisitId;
            }
            set
            {
                OnVisitIdChanging(value);
                ReportPropertyChanging("VisitId");
                _VisitId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitId");
                ReportPropertyChanged("VisitId");
                OnVisitIdChanged();
            }
        }
        private global::System.Guid _VisitId;
        partial void OnVisitIdChanging(global::System.Guid value);
        partial void OnVisitIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid DocumentId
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
        private global::System.Guid _DocumentId;
        partial void OnDocumentIdChanging(global::System.Guid value);
        partial void OnDocumentIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 SendTo
        {
            get
            {
                return _SendTo;
            }
            set
            {
                OnSendToChanging(value);
                ReportPropertyChanging("SendTo");
                _SendTo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "SendTo");
                ReportPropertyChanged("SendTo");
                OnSendToChanged();
            }
        }
        private global::System.Int32 _SendTo;
        partial void OnSendToChanging(global::System.Int32 value);
        partial void OnSendToChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitDocument_Visit", "Visit")]
        public Visit Visit
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitDocument_Visit", "Visit").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitDocument_Visit", "Visit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Visit> VisitReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Visit>("FoxModel.FK_VisitDocument_Visit", "Visit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Visit>("FoxModel.FK_VisitDocument_Visit", "Visit", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitDocument_Document", "Document")]
        public Document Document
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_VisitDocument_Document", "Document").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_VisitDocument_Document", "Document").Value = value;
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
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Document>("FoxModel.FK_VisitDocument_Document", "Document");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Document>("FoxModel.FK_VisitDocument_Document", "Document", value);
                }
            }
        }
    
        #endregion

    }
}
