/*
 * Defines the Gender entity for an Entity Framework object context: a byte key, an optional
 * description, and the User entities linked to it through the FK_User_Gender relationship. Each
 * property setter wraps its store in ReportPropertyChanging and ReportPropertyChanged so the
 * context's change tracker sees the edit. The Users collection is fetched from the entity's
 * RelationshipManager rather than held in a field.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Gender")]
    public class Gender : EntityObject
    {
        /// <summary>
        /// Returns the description, so a Gender created only by CreateGender, whose Description is
        /// still null, yields null here rather than a string.
        /// </summary>
        public override string ToString()
        {
            return this.Description;
        }
        /// <summary>
        /// Sets only the key: for example, CreateGender(2) gives GenderId 2 and a null Description.
        /// </summary>
        public static Gender CreateGender(global::System.Byte genderId)
        {
            Gender gender = new Gender();
            gender.GenderId = genderId;
            return gender;
        }

        private global::System.Byte _GenderId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte GenderId
        {
            get
            {
                return _GenderId;
            }
            set
            {
                // Skipping an equal value keeps the tracker from marking an unchanged key as
                // modified.
                if (_GenderId != value)
                {
                    ReportPropertyChanging("GenderId");
                    _GenderId = StructuralObject.SetValidValue(value, "GenderId");
                    ReportPropertyChanged("GenderId");
                }
            }
        }
    
        private global::System.String _Description;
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
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
            }
        }
    
        
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_User_Gender", "User")]
        public EntityCollection<Fox.ORM.User> Users
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.User>("FoxModel.FK_User_Gender", "User");
            }
            set
            {
                // A null assignment is ignored, leaving the existing related collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.User>("FoxModel.FK_User_Gender", "User", value);
                }
            }
        }
    }
}
