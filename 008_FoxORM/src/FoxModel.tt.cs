/*
 * Maps two database-backed entity types, SingleSignOn and UserGroup, onto the Entity Framework
 * ObjectContext model named "FoxModel", and adds query helpers for a hierarchy of user groups. The
 * assembly attributes below register five associations by name and role: one SingleSignOn to many
 * mappings, one SingleSignOn to many users, one UserGroup to many permissions, and two
 * many-to-many links from UserGroup to User and to Company. Each scalar setter runs a partial
 * Changing hook, notifies the change tracker, stores the value through
 * StructuralObject.SetValidValue, notifies again and runs a Changed hook. Each navigation property
 * reaches the related entities through the RelationshipManager, using the association and role
 * names registered here. The static UserGroup helpers load enabled groups through the db
 * argument's UserGroups set, then work on the loaded list in memory to split groups by whether
 * ParentUserGroupId is null and to collect descendants.
 */
#region EDM Relationship Metadata

[assembly: System.Data.Objects.DataClasses.EdmRelationshipAttribute("FoxModel", "FK_SingleSignOnMapping_SingleSignOn", "SingleSignOn", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Fox.ORM.SingleSignOn), "SingleSignOnMapping", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Fox.ORM.SingleSignOnMapping), true)]
[assembly: System.Data.Objects.DataClasses.EdmRelationshipAttribute("FoxModel", "FK_SingleSignOnUser_SingleSignOn", "SingleSignOn", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Fox.ORM.SingleSignOn), "SingleSignOnUser", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Fox.ORM.SingleSignOnUser), true)]
[assembly: System.Data.Objects.DataClasses.EdmRelationshipAttribute("FoxModel", "FK_UserGroupPermission_UserGroup", "UserGroup", System.Data.Metadata.Edm.RelationshipMultiplicity.One, typeof(Fox.ORM.UserGroup), "UserGroupPermission", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Fox.ORM.UserGroupPermission), true)]
[assembly: System.Data.Objects.DataClasses.EdmRelationshipAttribute("FoxModel", "UserUserGroup", "UserGroup", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Fox.ORM.UserGroup), "User", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Fox.ORM.User))]
[assembly: System.Data.Objects.DataClasses.EdmRelationshipAttribute("FoxModel", "CompanyUserGroup", "UserGroup", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Fox.ORM.UserGroup), "Company", System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(Fox.ORM.Company))]

#endregion

namespace Fox.ORM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="SingleSignOn")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SingleSignOn : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new SingleSignOn object.
        /// </summary>
        /// <param name="singleSignOnId">Initial value of the SingleSignOnId property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="idProvider">Initial value of the IdProvider property.</param>
        /// <param name="idProviderBinding">Initial value of the IdProviderBinding property.</param>
        /// <param name="idProviderUrl">Initial value of the IdProviderUrl property.</param>
        /// <param name="idProviderLogoutUrl">Initial value of the IdProviderLogoutUrl property.</param>
        /// <param name="idProviderField">Initial value of the IdProviderField property.</param>
        /// <param name="serviceProviderIssuer">Initial value of the ServiceProviderIssuer property.</param>
        /// <param name="isDefault">Initial value of the IsDefault property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static SingleSignOn CreateSingleSignOn(global::System.Guid singleSignOnId, global::System.String description, global::System.Int32 idProvider, global::System.Int32 idProviderBinding, global::System.String idProviderUrl, global::System.String idProviderLogoutUrl, global::System.String idProviderField, global::System.String serviceProviderIssuer, global::System.Boolean isDefault, global::System.Boolean isEnabled)
        {
            // The factory sets every property marked IsNullable=false in one call, so the object
            // is complete before it is attached; ServiceProviderBinding is the only nullable
            // scalar and is left at null.
            SingleSignOn singleSignOn = new SingleSignOn();
            singleSignOn.SingleSignOnId = singleSignOnId;
            singleSignOn.Description = description;
            singleSignOn.IdProvider = idProvider;
            singleSignOn.IdProviderBinding = idProviderBinding;
            singleSignOn.IdProviderUrl = idProviderUrl;
            singleSignOn.IdProviderLogoutUrl = idProviderLogoutUrl;
            singleSignOn.IdProviderField = idProviderField;
            singleSignOn.ServiceProviderIssuer = serviceProviderIssuer;
            singleSignOn.IsDefault = isDefault;
            singleSignOn.IsEnabled = isEnabled;
            return singleSignOn;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SingleSignOnId
        {
            get
            {
                return _SingleSignOnId;
            }
            set
            {
                // The key setter does its work only when the Guid actually differs, so assigning
                // the current key again raises no Changing or Changed notifications and calls
                // neither partial hook.
                if (_SingleSignOnId != value)
                {
                    // The order matters: the partial hook sees the new value first, and
                    // ReportPropertyChanging runs before the field is written so the tracker can
                    // still read the old value; ReportPropertyChanged then runs after the store.
                    OnSingleSignOnIdChanging(value);
                    ReportPropertyChanging("SingleSignOnId");
                    // For a value type, SetValidValue only hands the value back, so the Guid is
                    // stored as given, including Guid.Empty.
                    _SingleSignOnId = StructuralObject.SetValidValue(value, "SingleSignOnId");
                    ReportPropertyChanged("SingleSignOnId");
                    OnSingleSignOnIdChanged();
                }
            }
        }
        private global::System.Guid _SingleSignOnId;
        /// <summary>
        /// A partial method with no implementation elsewhere is removed by the compiler along with
        /// its call sites, so these hooks cost nothing unless another part of this partial class
        /// defines them.
        /// </summary>
        partial void OnSingleSignOnIdChanging(global::System.Guid value);
        partial void OnSingleSignOnIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                // Unlike the key, this setter has no equality check, so assigning the same text
                // again still raises both notifications and both hooks.
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // The false argument marks the column non-nullable: SetValidValue throws a
                // ConstraintException for null instead of storing it, whereas an empty string is
                // accepted.
                _Description = StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdProvider
        {
            get
            {
                return _IdProvider;
            }
            set
            {
                OnIdProviderChanging(value);
                ReportPropertyChanging("IdProvider");
                // An Int32 needs no check here; any value, including zero or a negative number, is
                // stored as given.
                _IdProvider = StructuralObject.SetValidValue(value, "IdProvider");
                ReportPropertyChanged("IdProvider");
                OnIdProviderChanged();
            }
        }
        private global::System.Int32 _IdProvider;
        partial void OnIdProviderChanging(global::System.Int32 value);
        partial void OnIdProviderChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdProviderBinding
        {
            get
            {
                return _IdProviderBinding;
            }
            set
            {
                OnIdProviderBindingChanging(value);
                ReportPropertyChanging("IdProviderBinding");
                // Stored as a plain Int32 with no range check, so whatever the caller passes is
                // what gets persisted.
                _IdProviderBinding = StructuralObject.SetValidValue(value, "IdProviderBinding");
                ReportPropertyChanged("IdProviderBinding");
                OnIdProviderBindingChanged();
            }
        }
        private global::System.Int32 _IdProviderBinding;
        partial void OnIdProviderBindingChanging(global::System.Int32 value);
        partial void OnIdProviderBindingChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String IdProviderUrl
        {
            get
            {
                return _IdProviderUrl;
            }
            set
            {
                OnIdProviderUrlChanging(value);
                ReportPropertyChanging("IdProviderUrl");
                // Null is rejected here as with Description; the text itself is not checked for
                // being a well-formed address.
                _IdProviderUrl = StructuralObject.SetValidValue(value, false, "IdProviderUrl");
                ReportPropertyChanged("IdProviderUrl");
                OnIdProviderUrlChanged();
            }
        }
        private global::System.String _IdProviderUrl;
        partial void OnIdProviderUrlChanging(global::System.String value);
        partial void OnIdProviderUrlChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String IdProviderLogoutUrl
        {
            get
            {
                return _IdProviderLogoutUrl;
            }
            set
            {
                OnIdProviderLogoutUrlChanging(value);
                ReportPropertyChanging("IdProviderLogoutUrl");
                // The same non-null rule applies to the logout address, so CreateSingleSignOn must
                // receive a non-null value for it too.
                _IdProviderLogoutUrl = StructuralObject.SetValidValue(value, false, "IdProviderLogoutUrl");
                ReportPropertyChanged("IdProviderLogoutUrl");
                OnIdProviderLogoutUrlChanged();
            }
        }
        private global::System.String _IdProviderLogoutUrl;
        partial void OnIdProviderLogoutUrlChanging(global::System.String value);
        partial void OnIdProviderLogoutUrlChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String IdProviderField
        {
            get
            {
                return _IdProviderField;
            }
            set
            {
                OnIdProviderFieldChanging(value);
                ReportPropertyChanging("IdProviderField");
                // Non-null rule again; the factory passes its idProviderField argument straight
                // into this setter.
                _IdProviderField = StructuralObject.SetValidValue(value, false, "IdProviderField");
                ReportPropertyChanged("IdProviderField");
                OnIdProviderFieldChanged();
            }
        }
        private global::System.String _IdProviderField;
        partial void OnIdProviderFieldChanging(global::System.String value);
        partial void OnIdProviderFieldChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ServiceProviderBinding
        {
            get
            {
                return _ServiceProviderBinding;
            }
            set
            {
                OnServiceProviderBindingChanging(value);
                ReportPropertyChanging("ServiceProviderBinding");
                // This is the only nullable scalar on SingleSignOn, so null is stored and later
                // persisted as a database null rather than being rejected.
                _ServiceProviderBinding = StructuralObject.SetValidValue(value, "ServiceProviderBinding");
                ReportPropertyChanged("ServiceProviderBinding");
                OnServiceProviderBindingChanged();
            }
        }
        private Nullable<global::System.Int32> _ServiceProviderBinding;
        partial void OnServiceProviderBindingChanging(Nullable<global::System.Int32> value);
        partial void OnServiceProviderBindingChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String ServiceProviderIssuer
        {
            get
            {
                return _ServiceProviderIssuer;
            }
            set
            {
                OnServiceProviderIssuerChanging(value);
                ReportPropertyChanging("ServiceProviderIssuer");
                // The false argument makes null an error here too, so every SingleSignOn needs an
                // issuer string.
                _ServiceProviderIssuer = StructuralObject.SetValidValue(value, false, "ServiceProviderIssuer");
                ReportPropertyChanged("ServiceProviderIssuer");
                OnServiceProviderIssuerChanged();
            }
        }
        private global::System.String _ServiceProviderIssuer;
        partial void OnServiceProviderIssuerChanging(global::System.String value);
        partial void OnServiceProviderIssuerChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                OnIsDefaultChanging(value);
                ReportPropertyChanging("IsDefault");
                // Booleans pass through unchanged; the flag is not reconciled with any other row,
                // so more than one SingleSignOn could carry it.
                _IsDefault = StructuralObject.SetValidValue(value, "IsDefault");
                ReportPropertyChanged("IsDefault");
                OnIsDefaultChanged();
            }
        }
        private global::System.Boolean _IsDefault;
        partial void OnIsDefaultChanging(global::System.Boolean value);
        partial void OnIsDefaultChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                OnIsEnabledChanging(value);
                ReportPropertyChanging("IsEnabled");
                // Stored as given; nothing else in this class reads IsEnabled.
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
                OnIsEnabledChanged();
            }
        }
        private global::System.Boolean _IsEnabled;
        partial void OnIsEnabledChanging(global::System.Boolean value);
        partial void OnIsEnabledChanged();
        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_SingleSignOnMapping_SingleSignOn", "SingleSignOnMapping")]
        public EntityCollection<SingleSignOnMapping> SingleSignOnMappings
        {
            get
            {
                // The association name must match the first assembly attribute exactly,
                // "FoxModel." prefix included, and the role name picks the many end, so this
                // returns the SingleSignOnMapping rows whose key points at this SingleSignOn.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SingleSignOnMapping>("FoxModel.FK_SingleSignOnMapping_SingleSignOn", "SingleSignOnMapping");
            }
            set
            {
                // A null assignment is skipped, so setting the property to null leaves the
                // existing related collection in place; a non-null collection is handed to
                // InitializeRelatedCollection to be wired to this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SingleSignOnMapping>("FoxModel.FK_SingleSignOnMapping_SingleSignOn", "SingleSignOnMapping", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_SingleSignOnUser_SingleSignOn", "SingleSignOnUser")]
        public EntityCollection<SingleSignOnUser> SingleSignOnUsers
        {
            get
            {
                // Resolves the one-to-many FK_SingleSignOnUser_SingleSignOn association from this
                // entity's side; the returned collection belongs to the RelationshipManager, so
                // adding to it links the user to this SingleSignOn.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SingleSignOnUser>("FoxModel.FK_SingleSignOnUser_SingleSignOn", "SingleSignOnUser");
            }
            set
            {
                // As with the mappings, null is ignored instead of clearing the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SingleSignOnUser>("FoxModel.FK_SingleSignOnUser_SingleSignOn", "SingleSignOnUser", value);
                }
            }
        }
        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserGroup")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class UserGroup : EntityObject, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// IsChecked carries no EDM or DataMember attribute, so it is not a mapped column and takes
        /// no part in data-contract serialization; it only holds in-memory state. The
        /// INotifyPropertyChanged events for mapped properties come from ReportPropertyChanged in
        /// EntityObject's base chain.
        /// </summary>
        public bool IsChecked { get; set; }
        /// <summary>
        /// Each new instance starts enabled; the assignment goes through the IsEnabled setter and
        /// so raises its notifications, and CreateUserGroup overwrites the value afterwards with
        /// its isEnabled argument.
        /// </summary>
        public UserGroup()
        {
            IsEnabled = true;
        }

        /// <summary>
        /// Filters to enabled groups in the query and calls ToList, so the store is queried at once
        /// and every call performs a fresh query; callers get a materialized list they can filter
        /// repeatedly without going back to the store.
        /// </summary>
        public static List<UserGroup> All(BriroTo db)
        {
            return (from ug in db.UserGroups where ug.IsEnabled == true select ug).ToList();
        }

        /// <summary>
        /// Boxing a Nullable Guid gives a null reference when there is no parent, and a boxed Guid
        /// otherwise.
        /// </summary>
        public object ParentGroup()
        {
            return this.ParentUserGroupId;
        }

        public static IEnumerable<Guid> SysAdminGroups(BriroTo db)
        {
            // UserGroup.All(db) runs while this query expression is built, so the database is read
            // here; the null-parent filter is deferred and runs over that loaded list each time
            // the result is enumerated.
            var sysAdminGroups = (from x in UserGroup.All(db)
                                  where x.ParentUserGroupId == null
                                  select x.UserGroupId);
            // Roots of the hierarchy: for A with no parent, B under A and C under B, this yields
            // only A.
            return sysAdminGroups;
        }

        public static IEnumerable<Guid> NonSysAdminGroups(BriroTo db)
        {
            // Computes the roots first and passes them on, so the overload below receives a
            // deferred sequence that re-filters its own loaded list whenever it is enumerated.
            var sysAdminGroups = SysAdminGroups(db);
            return NonSysAdminGroups(db, sysAdminGroups);
        }

        public static IEnumerable<Guid> NonSysAdminGroups(BriroTo db, IEnumerable<Guid> sysAdminGroups)
        {
            var sysAdminGroups1 = sysAdminGroups;
            // Keeps only groups whose parent id appears in sysAdminGroups, which means direct
            // children of the given groups; with A as root, B under A and C under B, this yields B
            // only, and C falls in neither set.
            var nonSysAdminGroups = (
                from x in UserGroup.All(db)
                where (
                    from sysAd in sysAdminGroups1
                    where sysAd == x.ParentUserGroupId
                    select true
                    ).Any()
                select x.UserGroupId
                );
            // The inner sequence is enumerated once per candidate group, so a deferred
            // sysAdminGroups argument is re-evaluated repeatedly; passing a list avoids repeating
            // that work.
            return nonSysAdminGroups;
        }

        /// <summary>
        /// Get a List of UserGroup with sub levels populated
        /// </summary>
        /// <param name="TopLevelUserGroups">Base UserGroups to Build List from</param>
        /// <param name="IncludeTopLevel">Add base UserGroups to the List?</param>
        /// <param name="db">BriroTo</param>
        public static List<UserGroup> UserGroups(List<UserGroup> TopLevelUserGroups, bool IncludeTopLevel, BriroTo db)
        {
            // Collects the result flat; the hierarchy is expressed only by which groups get
            // reached from the top-level ones.
            var userGroups = new List<UserGroup>();
            // All enabled groups are loaded once, and each recursive step searches this in-memory
            // list instead of querying the store again.
            var AllGroups = UserGroup.All(db);
            // The delegate is declared as null first so the lambda body can call AddUserGroup for
            // itself; a lambda cannot reference its own variable in the same declaration.
            Action<UserGroup> AddUserGroup = null;
            AddUserGroup = (_ParentUserGroup) =>
            {
                // Selects the direct children of the given group by comparing ParentUserGroupId
                // with its key; every call scans the whole list, so the cost grows with the number
                // of groups visited times the number loaded.
                foreach (var userGroup in AllGroups.Where(ug => ug.ParentUserGroupId.HasValue && ug.ParentUserGroupId.Value == _ParentUserGroup.UserGroupId))
                {
                    // A child whose IsEnabled is false in memory is skipped along with its whole
                    // subtree, because the recursion below is never reached for it.
                    if (userGroup.IsEnabled == false) continue;
                    // The Contains check stops a group that is reached from two top-level groups
                    // from being added twice; recursion still continues into it either way, so the
                    // parent links must form no cycle, or this would never return.
                    if (!userGroups.Contains(userGroup)) userGroups.Add(userGroup);
                    AddUserGroup(userGroup);
                }
            };
            // With an empty TopLevelUserGroups the loop never runs and an empty list is returned.
            foreach (UserGroup UserGroup in TopLevelUserGroups)
            {
                // Top-level groups are added without the Contains or IsEnabled checks, so a
                // top-level group that is also a descendant of another top-level group appears
                // twice when IncludeTopLevel is true.
                if(IncludeTopLevel) userGroups.Add(UserGroup);
                AddUserGroup(UserGroup);
            }
            // Sorting by Description uses the default string comparer, so groups with a null
            // Description come first; for descriptions "Sales", null and "Admin" the order is
            // null, "Admin", "Sales".
            var uGList = userGroups.OrderBy(ug => ug.Description).ToList();
            return uGList;
        }
        /// <summary>
        /// Create a new UserGroup object.
        /// </summary>
        /// <param name="userGroupId">Initial value of the UserGroupId property.</param>
        /// <param name="systemGroup">Initial value of the SystemGroup property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static UserGroup CreateUserGroup(global::System.Guid userGroupId, global::System.Boolean systemGroup, global::System.Boolean isEnabled)
        {
            // The constructor has already set IsEnabled to true; Description and ParentUserGroupId
            // stay null, so a group made here is a root in the hierarchy helpers above.
            UserGroup userGroup = new UserGroup();
            userGroup.UserGroupId = userGroupId;
            userGroup.SystemGroup = systemGroup;
            userGroup.IsEnabled = isEnabled;
            return userGroup;
        }
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UserGroupId
        {
            get
            {
                return _UserGroupId;
            }
            set
            {
                // As on SingleSignOn, only a different Guid triggers the notifications and hooks.
                if (_UserGroupId != value)
                {
                    OnUserGroupIdChanging(value);
                    ReportPropertyChanging("UserGroupId");
                    _UserGroupId = StructuralObject.SetValidValue(value, "UserGroupId");
                    ReportPropertyChanged("UserGroupId");
                    OnUserGroupIdChanged();
                }
            }
        }
        private global::System.Guid _UserGroupId;
        partial void OnUserGroupIdChanging(global::System.Guid value);
        partial void OnUserGroupIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // The true argument makes Description nullable on UserGroup, unlike
                // SingleSignOn.Description, so null is stored without an exception.
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean SystemGroup
        {
            get
            {
                return _SystemGroup;
            }
            set
            {
                OnSystemGroupChanging(value);
                ReportPropertyChanging("SystemGroup");
                // Stored as given; none of the hierarchy helpers read SystemGroup.
                _SystemGroup = StructuralObject.SetValidValue(value, "SystemGroup");
                ReportPropertyChanged("SystemGroup");
                OnSystemGroupChanged();
            }
        }
        private global::System.Boolean _SystemGroup;
        partial void OnSystemGroupChanging(global::System.Boolean value);
        partial void OnSystemGroupChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> ParentUserGroupId
        {
            get
            {
                return _ParentUserGroupId;
            }
            set
            {
                OnParentUserGroupIdChanging(value);
                ReportPropertyChanging("ParentUserGroupId");
                // This nullable id is the only link the helpers use to build the hierarchy: null
                // makes a group a root for SysAdminGroups, and a value makes it a child of the
                // group with that key.
                _ParentUserGroupId = StructuralObject.SetValidValue(value, "ParentUserGroupId");
                ReportPropertyChanged("ParentUserGroupId");
                OnParentUserGroupIdChanged();
            }
        }
        private Nullable<global::System.Guid> _ParentUserGroupId;
        partial void OnParentUserGroupIdChanging(Nullable<global::System.Guid> value);
        partial void OnParentUserGroupIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                OnIsEnabledChanging(value);
                ReportPropertyChanging("IsEnabled");
                // All and UserGroups filter on this flag, so setting it to false and saving hides
                // the group from every helper above, and UserGroups also drops its descendants.
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
                OnIsEnabledChanged();
            }
        }
        private global::System.Boolean _IsEnabled;
        partial void OnIsEnabledChanging(global::System.Boolean value);
        partial void OnIsEnabledChanged();
        #endregion

    
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserGroupPermission_UserGroup", "UserGroupPermission")]
        public EntityCollection<UserGroupPermission> UserGroupPermissions
        {
            get
            {
                // The one-to-many FK_UserGroupPermission_UserGroup association, resolved from this
                // group's side; the name and role strings must match the assembly attribute.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserGroupPermission>("FoxModel.FK_UserGroupPermission_UserGroup", "UserGroupPermission");
            }
            set
            {
                // Null assignments are ignored, as on every navigation setter in this file.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserGroupPermission>("FoxModel.FK_UserGroupPermission_UserGroup", "UserGroupPermission", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "UserUserGroup", "User")]
        public EntityCollection<User> Users
        {
            get
            {
                // Both ends of UserUserGroup are Many, so the same User can appear under several
                // groups, and the link lives in the association instead of in a column of either
                // entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<User>("FoxModel.UserUserGroup", "User");
            }
            set
            {
                // A non-null collection goes to InitializeRelatedCollection; null leaves the
                // current membership unchanged.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<User>("FoxModel.UserUserGroup", "User", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "CompanyUserGroup", "Company")]
        public EntityCollection<Company> Companies
        {
            get
            {
                // CompanyUserGroup is many-to-many as well, so one group can be related to several
                // companies and each company to several groups.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Company>("FoxModel.CompanyUserGroup", "Company");
            }
            set
            {
                // As with the other navigation setters, null is ignored rather than clearing the
                // company links.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Company>("FoxModel.CompanyUserGroup", "Company", value);
                }
            }
        }
        #endregion
    
    }
    #endregion
    
}
