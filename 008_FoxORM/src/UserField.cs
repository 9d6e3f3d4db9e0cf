/*
 * Defines an Entity Framework entity for a user field: an integer key plus two nullable text
 * properties, with a many-to-many style link to Location entities. Each scalar setter is wrapped
 * in ReportPropertyChanging and ReportPropertyChanged calls, so the object context's change
 * tracker sees every edit. The related locations are not stored in a field. They are read from and
 * initialized through the entity's RelationshipManager under the
 * FoxModel.LocationUserRequiredField relationship.
 */
using Fox;
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Fox.ORM
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserField")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class UserField : EntityObject
    {
        /// <summary>
        /// Create a new UserField object.
        /// </summary>
        /// <param name="userFieldId">Initial value of the UserFieldId property.</param>
        public static UserField CreateUserField(global::System.Int32 userFieldId)
        {
            // Only the key is set here; Name and FriendlyName stay null, which their
            // IsNullable=true mapping permits.
            UserField userField = new UserField();
            userField.UserFieldId = userFieldId;
            return userField;
        }

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 UserFieldId
        {
            get
            {
                return _UserFieldId;
            }
            set
            {
                // Assigning the same key again raises no change notifications, so the tracker sees
                // no edit for it.
                if (_UserFieldId != value)
                {
                    // The changing report must come before the field write and the changed report
                    // after it, because the pair brackets the edit for the change tracker.
                    ReportPropertyChanging("UserFieldId");
                    _UserFieldId = StructuralObject.SetValidValue(value, "UserFieldId");
                    ReportPropertyChanged("UserFieldId");
                }
            }
        }
        private global::System.Int32 _UserFieldId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // Passing true lets null through validation; unlike the key, this setter reports a
                // change even when the new value equals the old one.
                _Name = StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String FriendlyName
        {
            get
            {
                return _FriendlyName;
            }
            set
            {
                ReportPropertyChanging("FriendlyName");
                _FriendlyName = StructuralObject.SetValidValue(value, true, "FriendlyName");
                ReportPropertyChanged("FriendlyName");
            }
        }
        private global::System.String _FriendlyName;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "LocationUserRequiredField", "Location")]
        public EntityCollection<Location> Locations
        {
            get
            {
                // Each read asks the RelationshipManager for the collection by relationship name
                // and the "Location" role, so all callers share the manager's instance.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.LocationUserRequiredField", "Location");
            }
            set
            {
                // A null assignment is ignored and keeps the current collection; a non-null one,
                // such as one built by data-contract deserialization, is handed to the manager to
                // initialize the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.LocationUserRequiredField", "Location", value);
                }
            }
        }

        #endregion
    
    }
}
