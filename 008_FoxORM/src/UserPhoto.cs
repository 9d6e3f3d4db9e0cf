/*
 * Maps the FoxModel UserPhoto entity, a per-user photo row keyed by UserId, onto an Entity
 * Framework EntityObject. Its setters report each change to the change tracker. The single
 * navigation pair reaches the owning User through the FK_UserPhoto_User relationship.
 */
namespace Fox.ORM {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserPhoto")]
    public class UserPhoto : EntityObject {
        private System.Guid _UserId;

        /// <summary>
        /// Raw image bytes. They may be null, since the column is declared IsNullable=true.
        /// </summary>
        private byte[] _Photo;

        private Nullable<System.DateTime> _Updated;

        /// <summary>
        /// The key is the user's own id, so there is at most one UserPhoto row per key value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public System.Guid UserId {
            get {
                return this._UserId;
            }
            set {
                if ((this._UserId != value)) {
                    this.ReportPropertyChanging("UserId");
                    this._UserId = StructuralObject.SetValidValue(value, "UserId");
                    this.ReportPropertyChanged("UserId");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public byte[] Photo {
            get {
                // Reads go through StructuralObject.GetValidValue rather than returning the field
                // directly.
                return StructuralObject.GetValidValue(this._Photo);
            }
            set {
                this.ReportPropertyChanging("Photo");
                // The true argument tells SetValidValue that null is allowed, so clearing the
                // photo with null does not throw.
                this._Photo = StructuralObject.SetValidValue(value, true, "Photo");
                this.ReportPropertyChanged("Photo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<System.DateTime> Updated {
            get {
                return this._Updated;
            }
            set {
                this.ReportPropertyChanging("Updated");
                this._Updated = StructuralObject.SetValidValue(value, "Updated");
                this.ReportPropertyChanged("Updated");
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPhoto_User", "User")]
        public User User {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPhoto_User", "User").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPhoto_User", "User").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<User> UserReference {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserPhoto_User", "User");
            }
            set {
                // Null is ignored here, as in the other reference setters, so this cannot detach
                // the User.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_UserPhoto_User", "User", value);
                }
            }
        }

        /// <summary>
        /// Only the key is set. Photo and Updated start null until assigned.
        /// </summary>
        public static UserPhoto CreateUserPhoto(System.Guid userId) {
            UserPhoto userPhoto = new UserPhoto();
            userPhoto.UserId = userId;
            return userPhoto;
        }
    }
}
