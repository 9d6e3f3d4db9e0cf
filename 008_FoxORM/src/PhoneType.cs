/*
 * Maps a phone type row of the FoxModel Entity Framework model to an object with change tracking
 * and serialization support. The factory builds an instance with only its key set. The scalar
 * setters report each write to the framework. The two collection properties read the phone numbers
 * and location phone numbers linked to this type through named relationships held by the entity's
 * relationship manager.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data.Objects.DataClasses;

namespace Fox.ORM {
    /// <summary>
    /// IsReference true keeps object identity when serializing, so a graph that loops from a phone
    /// type to its phone numbers and back is written without endless nesting.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "PhoneType")]
    [DataContractAttribute(IsReference = true)]
    public class PhoneType : EntityObject {

        #region Factory Method

        /// <summary>
        /// Create a new PhoneType object.
        /// </summary>
        /// <param name="phoneTypeId">Initial value of the PhoneTypeId property.</param>
        public static PhoneType CreatePhoneType(global::System.Int32 phoneTypeId) {
            // Description stays null here, which its mapping allows.
            PhoneType phoneType = new PhoneType();
            phoneType.PhoneTypeId = phoneTypeId;
            return phoneType;
        }
        #endregion
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Int32 PhoneTypeId {
            get {
                return _PhoneTypeId;
            }
            set {
                // Assigning the current key value does nothing, so no change is reported for it.
                if (_PhoneTypeId != value) {
                    // Changing is reported before the field is written and Changed after, so the
                    // tracker sees the old value and then the new one.
                    this.ReportPropertyChanging("PhoneTypeId");
                    _PhoneTypeId = StructuralObject.SetValidValue(value, "PhoneTypeId");
                    this.ReportPropertyChanged("PhoneTypeId");
                }
            }
        }
        private global::System.Int32 _PhoneTypeId;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public global::System.String Description {
            get {
                return _Description;
            }
            set {
                this.ReportPropertyChanging("Description");
                // The true argument marks the value as nullable, so null is stored rather than
                // rejected; unlike the key, every assignment is reported even when the value is
                // unchanged.
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        #endregion


        #region Navigation Properties

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the collection out of XML and SOAP output, while
        /// DataMember still includes it in data contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PhoneNumber_PhoneType", "PhoneNumber")]
        public EntityCollection<PhoneNumber> PhoneNumbers {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PhoneNumber>("FoxModel.FK_PhoneNumber_PhoneType", "PhoneNumber");
            }
            set {
                // A null value is ignored, leaving the current related collection in place.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PhoneNumber>("FoxModel.FK_PhoneNumber_PhoneType", "PhoneNumber", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationPhoneNumber_PhoneType", "LocationPhoneNumber")]
        public EntityCollection<LocationPhoneNumber> LocationPhoneNumbers {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LocationPhoneNumber>("FoxModel.FK_LocationPhoneNumber_PhoneType", "LocationPhoneNumber");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LocationPhoneNumber>("FoxModel.FK_LocationPhoneNumber_PhoneType", "LocationPhoneNumber", value);
                }
            }
        }

        #endregion

    }
}
