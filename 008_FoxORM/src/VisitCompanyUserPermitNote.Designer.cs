using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitCompanyUserPermitNote")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class VisitCompanyUserPermitNote : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitCompanyUserPermitNote object.
        /// </summary>
        /// <param name="visitCompanyUserPermitNoteId">Initial value of the VisitCompanyUserPermitNoteId property.</param>
        public static VisitCompanyUserPermitNote CreateVisitCompanyUserPermitNote(global::System.Guid visitCompanyUserPermitNoteId)
        {
            VisitCompanyUserPermitNote visitCompanyUserPermitNote = new VisitCompanyUserPermitNote();
            visitCompanyUserPermitNote.VisitCompanyUserPermitNoteId = visitCompanyUserPermitNoteId;
            return visitCompanyUserPermitNote;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid VisitCompanyUserPermitNoteId
        {
            get
            {
                return _VisitCompanyUserPermitNoteId;
            }
            set
            {
                if (_VisitCompanyUserPermitNoteId != value)
                {
                    OnVisitCompanyUserPermitNoteIdChanging(value);
                    ReportPropertyChanging("VisitCompanyUserPermitNoteId");
                    _VisitCompanyUserPermitNoteId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitCompanyUserPermitNoteId");
                    ReportPropertyChanged("VisitCompanyUserPermitNoteId");
                    OnVisitCompanyUserPermitNoteIdChanged();
                }
            }
        }
        private global::System.Guid _VisitCompanyUserPermitNoteId;
        partial void OnVisitCompanyUserPermitNoteIdChanging(global::System.Guid value);
        partial void OnVisitCompanyUserPermitNoteIdChanged();
    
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
        public global::System.String Details
        {
            get
            {
                return _Details;
            }
            set
            {
                OnDetailsChanging(value);
                ReportPropertyChanging("Details");
                _Details = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Details");
                ReportPropertyChanged("Details");
                OnDetailsChanged();
            }
        }
        private global::System.String _Details;
        partial void OnDetailsChanging(global::System.String value);
        partial void OnDetailsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> CreationDate
        {
            get
            {
                return _CreationDate;
            }
            set
            {
                OnCreationDateChanging(value);
                ReportPropertyChanging("CreationDate");
                _CreationDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CreationDate");
                ReportPropertyChanged("CreationDate");
                OnCreationDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _CreationDate;
        partial void OnCreationDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCreationDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Guid> PerformerUserId
        {
            get
            {
                return _PerformerUserId;
            }
            set
            {
                OnPerformerUserIdChanging(value);
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
                OnPerformerUserIdChanged();
            }
        }
        private Nullable<global::System.Guid> _PerformerUserId;
        partial void OnPerformerUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnPerformerUserIdChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitNote_VisitCompanyUserPermit", "VisitCompanyUserPermit")]
        public VisitCompanyUserPermit VisitCompanyUserPermit
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitNote_VisitCompanyUserPermit", "VisitCompanyUserPermit").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitNote_VisitCompanyUserPermit", "VisitCompanyUserPermit").Value = value;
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
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitNote_VisitCompanyUserPermit", "VisitCompanyUserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitNote_VisitCompanyUserPermit", "VisitCompanyUserPermit", value);
                }
            }
        }
    
        #endregion

    }
}
