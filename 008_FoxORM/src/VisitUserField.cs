/*
 * Maps the FoxModel VisitUserField entity: an int key, optional Name and FriendlyName strings, and
 * a collection of Location entities reached through the LocationVisitUserRequiredField
 * association. Scalar setters put each write between ReportPropertyChanging and
 * ReportPropertyChanged so the object context tracks edits. The Locations collection is kept by
 * the RelationshipManager, not in a field.
 */
namespace Fox.ORM {
    using System.Data.Objects.DataClasses;
    using System.Data.EntityClient;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitUserField")]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.Serializable()]
    public class VisitUserField : EntityObject {
        /// <summary>
        /// Create a new VisitUserField object.
        /// </summary>
        /// <param name="visitUserFieldId">Initial value of the VisitUserFieldId property.</param>
        public static VisitUserField CreateVisitUserField(int visitUserFieldId) {
            // Only the key is set; Name, FriendlyName and Locations start empty or null until
            // assigned.
            VisitUserField visitUserField = new VisitUserField();
            visitUserField.VisitUserFieldId = visitUserFieldId;
            return visitUserField;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int VisitUserFieldId {
            get {
                return this._VisitUserFieldId;
            }
            set {
                // The key setter skips notification when the int is unchanged, so setting it to
                // its current value does nothing.
                if ((this._VisitUserFieldId != value)) {
                    this.ReportPropertyChanging("VisitUserFieldId");
                    this._VisitUserFieldId = StructuralObject.SetValidValue(value, "VisitUserFieldId");
                    this.ReportPropertyChanged("VisitUserFieldId");
                }
            }
        }
        private int _VisitUserFieldId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Name {
            get {
                return this._Name;
            }
            set {
                this.ReportPropertyChanging("Name");
                // The true argument allows null, consistent with IsNullable=true on Name.
                this._Name = StructuralObject.SetValidValue(value, true, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string FriendlyName {
            get {
                return this._FriendlyName;
            }
            set {
                this.ReportPropertyChanging("FriendlyName");
                // FriendlyName is a second nullable string, validated the same way as Name.
                this._FriendlyName = StructuralObject.SetValidValue(value, true, "FriendlyName");
                this.ReportPropertyChanged("FriendlyName");
            }
        }
        private string _FriendlyName;
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "LocationVisitUserRequiredField", "Location")]
        public EntityCollection<Location> Locations {
            get {
                // Returns the live EntityCollection, so adding or removing a Location through it
                // changes the relationship itself rather than a copy.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.LocationVisitUserRequiredField", "Location");
            }
            set {
                // A null assignment is ignored, so this setter cannot clear the collection; it
                // only installs a non-null one through InitializeRelatedCollection.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.LocationVisitUserRequiredField", "Location", value);
                }
            }
        }
    }
}
