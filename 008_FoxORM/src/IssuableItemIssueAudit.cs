/*
 * An Entity Framework entity for one audit record of an issuable item issue, holding a Guid key,
 * an optional issue id, a performer user id, a transaction time and a direction id. Each scalar
 * setter runs the same sequence: a partial Changing hook, ReportPropertyChanging,
 * StructuralObject.SetValidValue, ReportPropertyChanged, then a partial Changed hook, so the
 * object's change tracking records every assignment. The navigation members both go through the
 * RelationshipManager using the relationship name
 * FoxModel.FK_IssuableItemIssueAudit_IssuableItemIssue. The constructor fills in the key and the
 * time, so a new record has both before any caller sets them.
 */
namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="FoxModel", Name="IssuableItemIssueAudit")]
    public partial class IssuableItemIssueAudit : EntityObject
    {
        /// <summary>
        /// Both values are assigned through their property setters, so the change-reporting
        /// sequence runs here too. TransactionTime takes DateTime.Now, which is local time rather
        /// than UTC.
        /// </summary>
        public IssuableItemIssueAudit()
        {
            IssuableItemIssueAuditId = global::System.Guid.NewGuid();
            TransactionTime = global::System.DateTime.Now;
        }

        #region Factory Method
        /// <summary>
        /// Create a new IssuableItemIssueAudit object.
        /// </summary>
        /// <param name="issuableItemIssueAuditId">Initial value of the IssuableItemIssueAuditId property.</param>
        public static IssuableItemIssueAudit CreateIssuableItemIssueAudit(global::System.Guid issuableItemIssueAuditId)
        {
            // The constructor has already generated a random key and stamped TransactionTime. This
            // line overwrites only the key, so the returned object keeps the construction time.
            IssuableItemIssueAudit issuableItemIssueAudit = new IssuableItemIssueAudit();
            issuableItemIssueAudit.IssuableItemIssueAuditId = issuableItemIssueAuditId;
            return issuableItemIssueAudit;
        }
        #endregion
        #region Primitive Properties
        private global::System.Guid _IssuableItemIssueAuditId;
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid IssuableItemIssueAuditId
        {
            get
            {
                return _IssuableItemIssueAuditId;
            }
            set
            {
                // Only the key setter has this equality guard. Assigning the key its current value
                // raises no hooks or notifications, while the setters below report a change even
                // when the value is unchanged.
                if (_IssuableItemIssueAuditId != value)
                {
                    OnIssuableItemIssueAuditIdChanging(value);
                    ReportPropertyChanging("IssuableItemIssueAuditId");
                    // The value passes through SetValidValue before it is stored, with the
                    // property name supplied for any error it reports.
                    _IssuableItemIssueAuditId = StructuralObject.SetValidValue(value, "IssuableItemIssueAuditId");
                    ReportPropertyChanged("IssuableItemIssueAuditId");
                    OnIssuableItemIssueAuditIdChanged();
                }
            }
        }
        
        /// <summary>
        /// These partial hooks have no body in this code. If no other part of the partial class
        /// implements them, C# drops their calls, so by default they do nothing.
        /// </summary>
        partial void OnIssuableItemIssueAuditIdChanging(global::System.Guid value);
        partial void OnIssuableItemIssueAuditIdChanged();

        /// <summary>
        /// This is nullable, so an audit record can exist with no issue id. The IssuableItemIssue
        /// navigation property below has its own storage through the RelationshipManager.
        /// </summary>
        private Nullable<global::System.Guid> _IssuableItemIssueId;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> IssuableItemIssueId
        {
            get
            {
                return _IssuableItemIssueId;
            }
            set
            {
                // There is no equality check, so assigning the same value still fires the
                // Changing/Changed hooks and the change notifications.
                OnIssuableItemIssueIdChanging(value);
                ReportPropertyChanging("IssuableItemIssueId");
                _IssuableItemIssueId = StructuralObject.SetValidValue(value, "IssuableItemIssueId");
                ReportPropertyChanged("IssuableItemIssueId");
                OnIssuableItemIssueIdChanged();
            }
        }
        
        partial void OnIssuableItemIssueIdChanging(Nullable<global::System.Guid> value);
        partial void OnIssuableItemIssueIdChanged();

        private Nullable<global::System.Guid> _PerformerUserId;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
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
                _PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
                OnPerformerUserIdChanged();
            }
        }
        
        partial void OnPerformerUserIdChanging(Nullable<global::System.Guid> value);
        partial void OnPerformerUserIdChanged();

        /// <summary>
        /// This is declared nullable even though the constructor always sets it. A caller can still
        /// clear it later by assigning null.
        /// </summary>
        private Nullable<global::System.DateTime> _TransactionTime;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> TransactionTime
        {
            get
            {
                return _TransactionTime;
            }
            set
            {
                OnTransactionTimeChanging(value);
                ReportPropertyChanging("TransactionTime");
                _TransactionTime = StructuralObject.SetValidValue(value, "TransactionTime");
                ReportPropertyChanged("TransactionTime");
                OnTransactionTimeChanged();
            }
        }
        
        partial void OnTransactionTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnTransactionTimeChanged();

        private Nullable<int> _IssuableItemAuditDirectionId;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> IssuableItemAuditDirectionId
        {
            get
            {
                return _IssuableItemAuditDirectionId;
            }
            set
            {
                OnIssuableItemAuditDirectionIdChanging(value);
                ReportPropertyChanging("IssuableItemAuditDirectionId");
                _IssuableItemAuditDirectionId = StructuralObject.SetValidValue(value, "IssuableItemAuditDirectionId");
                ReportPropertyChanged("IssuableItemAuditDirectionId");
                OnIssuableItemAuditDirectionIdChanged();
            }
        }
        
        partial void OnIssuableItemAuditDirectionIdChanging(Nullable<int> value);
        partial void OnIssuableItemAuditDirectionIdChanged();

        #endregion

        #region Navigation Properties
        /// <summary>
        /// XmlIgnore and SoapIgnore leave this related object out of XML and SOAP serialization,
        /// while DataMember keeps it in data-contract serialization. There, IsReference=true on the
        /// class writes an object reached more than once as a single reference.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_IssuableItemIssueAudit_IssuableItemIssue", "IssuableItemIssue")]
        public global::Fox.ORM.IssuableItemIssue IssuableItemIssue
        {
            get
            {
                // The reference end is looked up on every access, and its Value is returned. That
                // value is null when no related issue is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.IssuableItemIssue>("FoxModel.FK_IssuableItemIssueAudit_IssuableItemIssue", "IssuableItemIssue").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.IssuableItemIssue>("FoxModel.FK_IssuableItemIssueAudit_IssuableItemIssue", "IssuableItemIssue").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference object itself, not the related entity, so callers can work
        /// with the relationship directly. Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<global::Fox.ORM.IssuableItemIssue> IssuableItemIssueReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::Fox.ORM.IssuableItemIssue>("FoxModel.FK_IssuableItemIssueAudit_IssuableItemIssue", "IssuableItemIssue");
            }
            set
            {
                // Assigning null is ignored without error, so the existing reference stays in
                // place. A non-null reference is passed to InitializeRelatedReference under the
                // same relationship name and role that the getters use.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::Fox.ORM.IssuableItemIssue>("FoxModel.FK_IssuableItemIssueAudit_IssuableItemIssue", "IssuableItemIssue", value);
                }
            }
        }
        #endregion
    }
}
