#pragma warning disable 1591

namespace Fox.ORM
{
    using System;
    using System.Data.Entity;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.ComponentModel;
    using System.Data.Metadata.Edm;
    using System.Data.SqlTypes;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// There are no comments for FoxModel.VisitUser in the schema.
    /// </summary>
    [Serializable]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitUser")]
    public partial class VisitUser : EntityObject, INotifyPropertyChanged
    {
        #region Navigation Properties

        /// <summary>
        /// There are no comments for VisitUserNotes in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNote_VisitUser", "VisitUserNote")]
        public EntityCollection<VisitUserNote> VisitUserNotes
        {
            get
            {
                // The relationship string must match an association in the FoxModel metadata, and
                // the second argument names the target role. GetRelatedCollection returns the
                // collection the manager holds for that pair and creates an empty one on first
                // access, so this getter does not return null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserNote>("FoxModel.FK_VisitUserNote_VisitUser", "VisitUserNote");
            }
            // The DataMember attribute lets DataContractSerializer assign a deserialized
            // collection through this setter. XmlIgnore and SoapIgnore keep the XML and SOAP
            // serializers away from it.
            set
            {
                // A null value is skipped rather than clearing the relationship, so assigning null
                // leaves the current collection as it was.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserNote>("FoxModel.FK_VisitUserNote_VisitUser", "VisitUserNote", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for VisitUserPasses in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserPass_VisitUser", "VisitUserPass")]
        public EntityCollection<VisitUserPass> VisitUserPasses
        {
            get
            {
                // Follows the same pattern as VisitUserNotes, keyed by FK_VisitUserPass_VisitUser
                // with VisitUserPass as the target role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserPass>("FoxModel.FK_VisitUserPass_VisitUser", "VisitUserPass");
            }
            set
            {
                // A null assignment is ignored here as well, so the pass collection cannot be
                // detached by setting null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserPass>("FoxModel.FK_VisitUserPass_VisitUser", "VisitUserPass", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for User in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUser_User", "User")]
        public User User
        {
            get
            {
                // For a single-ended link the getter reads Value from the EntityReference. It is
                // null when no User is related or the related User has not been loaded into the
                // context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitUser_User", "User").Value;
            }
            // Assigning Value relates this VisitUser to the given User and replaces any earlier
            // one. Unlike the collection setters, null is passed through and removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitUser_User", "User").Value = value;
            }
        }

        /// <summary>
        /// There are no comments for User in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                // Returns the EntityReference itself rather than its Value, so callers can call
                // Load or read its EntityKey. It uses the same relationship and role as the User
                // property, so a change made through either one shows in both.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_VisitUser_User", "User");
            }
            // Browsable(false) hides this property from property grids, while DataMember keeps it
            // in data-contract serialization.
            set
            {
                // Only a non-null reference is installed; a null assignment does nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_VisitUser_User", "User", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for CustomFields in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_VisitUser", "CustomField")]
        public EntityCollection<CustomField> CustomFields
        {
            get
            {
                // Collection of CustomField entities linked through FK_CustomField_VisitUser. The
                // empty-on-first-access behaviour is the same as for the other collections.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomField>("FoxModel.FK_CustomField_VisitUser", "CustomField");
            }
            set
            {
                // A null assignment is ignored, matching the other collection setters.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomField>("FoxModel.FK_CustomField_VisitUser", "CustomField", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for CheckinStage in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUser_VisitUser", "CheckinStage")]
        public CheckinStage CheckinStage
        {
            get
            {
                // This reference uses the relationship name FK_VisitUser_VisitUser with
                // CheckinStage as the role. CheckinStageReference below uses the identical pair,
                // since both properties are views of one reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_VisitUser_VisitUser", "CheckinStage").Value;
            }
            // Setting null clears the check-in stage link; any other value replaces the current
            // stage.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_VisitUser_VisitUser", "CheckinStage").Value = value;
            }
        }

        /// <summary>
        /// There are no comments for CheckinStage in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<CheckinStage> CheckinStageReference
        {
            get
            {
                // Exposes the raw reference so the stage can be loaded or its key inspected
                // without touching the related entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CheckinStage>("FoxModel.FK_VisitUser_VisitUser", "CheckinStage");
            }
            set
            {
                // As with the other reference setters, null is ignored rather than detaching the
                // reference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CheckinStage>("FoxModel.FK_VisitUser_VisitUser", "CheckinStage", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for VisitUserNotificationAudits in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUserNotificationAudit_VisitUser", "VisitUserNotificationAudit")]
        public EntityCollection<VisitUserNotificationAudit> VisitUserNotificationAudits
        {
            get
            {
                // Collection of VisitUserNotificationAudit entities linked through
                // FK_VisitUserNotificationAudit_VisitUser.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserNotificationAudit>("FoxModel.FK_VisitUserNotificationAudit_VisitUser", "VisitUserNotificationAudit");
            }
            set
            {
                // A null assignment leaves the audit collection unchanged.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserNotificationAudit>("FoxModel.FK_VisitUserNotificationAudit_VisitUser", "VisitUserNotificationAudit", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for VisitUserType in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitUser_VisitUserType", "VisitUserType")]
        public VisitUserType VisitUserType
        {
            get
            {
                // Returns the related VisitUserType, or null when none is related or it is not
                // loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_VisitUser_VisitUserType", "VisitUserType").Value;
            }
            // Assigning a type relates it to this VisitUser; assigning null removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_VisitUser_VisitUserType", "VisitUserType").Value = value;
            }
        }

        /// <summary>
        /// There are no comments for VisitUserType in the schema.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitUserType> VisitUserTypeReference
        {
            get
            {
                // Same relationship and role as the VisitUserType property, exposed as an
                // EntityReference for loading and key access.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserType>("FoxModel.FK_VisitUser_VisitUserType", "VisitUserType");
            }
            set
            {
                // Only a non-null reference is installed.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUserType>("FoxModel.FK_VisitUser_VisitUserType", "VisitUserType", value);
                }
            }
        }

        /// <summary>
        /// There are no comments for UserPermits in the schema.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermit_VisitUser", "UserPermit")]
        public EntityCollection<UserPermit> UserPermits
        {
            get
            {
                // Collection of UserPermit entities linked through FK_UserPermit_VisitUser,
                // created empty on first access like the other collections.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_VisitUser", "UserPermit");
            }
            set
            {
                // A null assignment is ignored, so the permit collection can only be replaced by a
                // non-null collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserPermit>("FoxModel.FK_UserPermit_VisitUser", "UserPermit", value);
                }
            }
        }

        #endregion
    }
}
#pragma warning restore 1591
