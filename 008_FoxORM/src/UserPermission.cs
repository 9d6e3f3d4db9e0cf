/*
 * Represents a permission in a tree, where each entry may name a parent by id, and provides
 * helpers to load, prune and expand sets of them. GetTopLevelUserPermissions reduces a set to the
 * entries whose parent lies outside it, either in memory or as a database query.
 * FullUserPermissionListFromTopLevel walks back down from such roots through a complete list to
 * collect their descendants. The remaining members map the table's columns and its link to group
 * permissions, reporting each write to Entity Framework change tracking.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Fox.ORM {
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserPermission")]
    [DataContractAttribute(IsReference=true)]
    public class UserPermission : EntityObject
    {
        public static List<UserPermission> All(BriroTo db)
        {
            // Every row is read into memory at once; an empty table gives an empty list.
            return db.UserPermissions.ToList();
        }
        public static List<UserPermission> GetTopLevelUserPermissions (IEnumerable<UserPermission> UserPermissions)
        {
            // Top level is every entry without a parent or whose parent is not in the given set, so
            // a single root whose descendants are all in the set comes back alone. Entries without a
            // parent are checked first, so .Value is only read when a parent is present.
            IEnumerable<int> UserPermissionIds = UserPermissions.Select(up => up.UserPermissionId);
            // For entries 1 (no parent), 2 (parent 1) and 5 (parent 9), the ids are {1,2,5}: 1 is
            // kept for having no parent, 2 is dropped since 1 is present, and 5 is kept since 9 is
            // absent, giving [1,5].
            return UserPermissions.Where(up => !up.ParentUserPermissionId.HasValue || !UserPermissionIds.Contains(up.ParentUserPermissionId.Value)).ToList();
        }
        public static List<UserPermission> GetTopLevelUserPermissions(List<int> UserPermissionIds, BriroTo db)
        {
            // Filters in the query against db rather than in memory: an entry qualifies if its id
            // is in the list and its parent is null or outside the list, so ids [1,2] with 2 under
            // 1 yield only entry 1, and an empty list yields nothing.
            return db.UserPermissions.Where(up => UserPermissionIds.Contains(up.UserPermissionId)).Where(up => !UserPermissionIds.Contains(up.ParentUserPermissionId.Value) || up.ParentUserPermissionId == null).ToList();
        }
        public static List<UserPermission> FullUserPermissionListFromTopLevel(List<UserPermission> AllUserPermissions, IEnumerable<UserPermission> TopLevel)
        {
            // Result order is depth first, each root followed by its descendants before the next
            // root: roots [1] with 2 under 1 and 3 under 2 give [1,2,3].
            List<UserPermission> Full = new List<UserPermission>();
            // Declared as null first because a lambda cannot refer to the variable being assigned
            // in the same statement; splitting it lets the body call itself.
            Action<List<UserPermission>, List<UserPermission>, UserPermission> GetChildUserPermissionsFromList = null;
            GetChildUserPermissionsFromList = delegate (List<UserPermission> _All, List<UserPermission> _Full, UserPermission _ParentUserPermission)
            {
                // Each call scans all of _All for matching parent ids, so every level costs a pass
                // over the full list.
                foreach (UserPermission CUP in _All.Where(up => up.ParentUserPermissionId == _ParentUserPermission.UserPermissionId))
                {
                    // Add any non-dupes
                    if (!_Full.Contains(CUP))
                    {

                        // The check above also stops the recursion when a cycle leads back to an
                        // entry already collected, such as a root listed as a child of its own
                        // descendant.
                        _Full.Add(CUP);
                        GetChildUserPermissionsFromList(_All, _Full, CUP);
                    }
                }
            };

            foreach (UserPermission up in TopLevel)
            {
                // Roots skip the duplicate check, so a root repeated in TopLevel, or also reached
                // under another root, appears twice.
                Full.Add(up);
                GetChildUserPermissionsFromList(AllUserPermissions, Full, up);
            }

            return Full;
        }
        public override string ToString()
        {
            // Gives text such as "Fox.ORM.UserPermission: 5 - Reports"; a null Description leaves
            // the part after the dash empty.
            return String.Format(@"{0}: {1} - {2}", this.GetType().FullName, UserPermissionId, Description);
        }

        #region Factory Method
        /// <summary>
        /// Create a new UserPermission object.
        /// </summary>
        /// <param name="userPermissionId">Initial value of the UserPermissionId property.</param>
        public static UserPermission CreateUserPermission(global::System.Int32 userPermissionId)
        {
            UserPermission userPermission = new UserPermission();
            userPermission.UserPermissionId = userPermissionId;
            return userPermission;
        }
        #endregion
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 UserPermissionId
        {
            get
            {
                return _UserPermissionId;
            }
            set
            {
                // Assigning the current key value does nothing and reports no change.
                if (_UserPermissionId != value)
                {
                    this.ReportPropertyChanging("UserPermissionId");
                    _UserPermissionId = StructuralObject.SetValidValue(value, "UserPermissionId");
                    this.ReportPropertyChanged("UserPermissionId");
                }
            }
        }
        private global::System.Int32 _UserPermissionId;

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
                this.ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> ParentUserPermissionId
        {
            get
            {
                return _ParentUserPermissionId;
            }
            set
            {
                // A null parent marks a root, which the top-level helpers always keep.
                this.ReportPropertyChanging("ParentUserPermissionId");
                _ParentUserPermissionId = StructuralObject.SetValidValue(value, "ParentUserPermissionId");
                this.ReportPropertyChanged("ParentUserPermissionId");
            }
        }
        private Nullable<global::System.Int32> _ParentUserPermissionId;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> Sequence
        {
            get
            {
                return _Sequence;
            }
            set
            {
                this.ReportPropertyChanging("Sequence");
                _Sequence = StructuralObject.SetValidValue(value, "Sequence");
                this.ReportPropertyChanged("Sequence");
            }
        }
        private Nullable<global::System.Int32> _Sequence;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> NodeType
        {
            get
            {
                return _NodeType;
            }
            set
            {
                this.ReportPropertyChanging("NodeType");
                _NodeType = StructuralObject.SetValidValue(value, "NodeType");
                this.ReportPropertyChanged("NodeType");
            }
        }
        private Nullable<global::System.Int32> _NodeType;
        #endregion


        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserGroupPermission_UserPermission", "UserGroupPermission")]
        public EntityCollection<UserGroupPermission> UserGroupPermissions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserGroupPermission>("FoxModel.FK_UserGroupPermission_UserPermission", "UserGroupPermission");
            }
            set
            {
                // A null assignment is ignored, so the current related collection stays attached.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserGroupPermission>("FoxModel.FK_UserGroupPermission_UserPermission", "UserGroupPermission", value);
                }
            }
        }

        #endregion

    }
}
