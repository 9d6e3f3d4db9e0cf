using System;

namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitCompanyUserPermitAudit")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class VisitCompanyUserPermitAudit : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new VisitCompanyUserPermitAudit object.
        /// </summary>
        /// <param name="visitCompanyUserPermitAuditId">Initial value of the VisitCompanyUserPermitAuditId property.</param>
        public static VisitCompanyUserPermitAudit CreateVisitCompanyUserPermitAudit(global::System.Guid visitCompanyUserPermitAuditId)
        {
            VisitCompanyUserPermitAudit visitCompanyUserPermitAudit = new VisitCompanyUserPermitAudit();
            visitCompanyUserPermitAudit.VisitCompanyUserPermitAuditId = visitCompanyUserPermitAuditId;
            return visitCompanyUserPermitAudit;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid VisitCompanyUserPermitAuditId
        {
            get
            {
                return _VisitCompanyUserPermitAuditId;
            }
            set
            {
                if (_VisitCompanyUserPermitAuditId != value)
                {
                    OnVisitCompanyUserPermitAuditIdChanging(value);
                    ReportPropertyChanging("VisitCompanyUserPermitAuditId");
                    _VisitCompanyUserPermitAuditId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "VisitCompanyUserPermitAuditId");
                    ReportPropertyChanged("VisitCompanyUserPermitAuditId");
                    OnVisitCompanyUserPermitAuditIdChanged();
                }
            }
        }
        private global::System.Guid _VisitCompanyUserPermitAuditId;
        partial void OnVisitCompanyUserPermitAuditIdChanging(global::System.Guid value);
        partial void OnVisitCompanyUserPermitAuditIdChanged();
    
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> AuditAction
        {
            get
            {
                return _AuditAction;
            }
            set
            {
                OnAuditActionChanging(value);
                ReportPropertyChanging("AuditAction");
                _AuditAction = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "AuditAction");
                ReportPropertyChanged("AuditAction");
                OnAuditActionChanged();
            }
        }
        private Nullable<global::System.Int32> _AuditAction;
        partial void OnAuditActionChanging(Nullable<global::System.Int32> value);
        partial void OnAuditActionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> Timestamp
        {
            get
            {
                return _Timestamp;
            }
            set
            {
                OnTimestampChanging(value);
                ReportPropertyChanging("Timestamp");
                _Timestamp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Timestamp");
                ReportPropertyChanged("Timestamp");
                OnTimestampChanged();
            }
        }
        private Nullable<global::System.DateTime> _Timestamp;
        partial void OnTimestampChanging(Nullable<global::System.DateTime> value);
        partial void OnTimestampChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Detail
        {
            get
            {
                return _Detail;
            }
            set
            {
                OnDetailChanging(value);
                ReportPropertyChanging("Detail");
                _Detail = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Detail");
                ReportPropertyChanged("Detail");
                OnDetailChanged();
            }
        }
        private global::System.String _Detail;
        partial void OnDetailChanging(global::System.String value);
        partial void OnDetailChanged();
    
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitAudit_VisitCompanyUserPermit", "VisitCompanyUserPermit")]
        public VisitCompanyUserPermit VisitCompanyUserPermit
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitAudit_VisitCompanyUserPermit", "VisitCompanyUserPermit").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitAudit_VisitCompanyUserPermit", "VisitCompanyUserPermit").Value = value;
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
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitAudit_VisitCompanyUserPermit", "VisitCompanyUserPermit");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitCompanyUserPermit>("FoxModel.FK_VisitCompanyUserPermitAudit_VisitCompanyUserPermit", "VisitCompanyUserPermit", value);
                }
            }
        }
    
        #endregion

    }
}
