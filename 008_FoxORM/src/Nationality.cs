/*
 * Defines the Nationality entity, with an int key, an optional description, and the
 * UserNationality entities that reference it through FK_UserNationality_Nationality. Each scalar
 * setter reports the change to the object context before and after storing the value. The
 * UserNationalities collection is read and initialised through the entity's RelationshipManager,
 * so the related items are held there rather than in a field of this class.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Nationality")]
    public class Nationality : EntityObject
    {
        /// <summary>
        /// Returns Description directly, so the result is null until a description is set, as it is
        /// right after CreateNationality.
        /// </summary>
        public override string ToString()
        {
            return this.Description;
        }
        public static Nationality CreateNationality(int nationalityId)
        {
            Nationality nationality = new Nationality();
            nationality.NationalityId = nationalityId;
            return nationality;
        }

        private global::System.Int32 _NationalityId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 NationalityId
        {
            get
            {
                return _NationalityId;
            }
            set
            {
                // Only a real change to the key is reported to the change tracker.
                if (_NationalityId != value)
                {
                    ReportPropertyChanging("NationalityId");
                    _NationalityId = StructuralObject.SetValidValue(value, "NationalityId");
                    ReportPropertyChanged("NationalityId");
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
                // Passing true accepts null, matching IsNullable=true on the attribute above.
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
            }
        }
    
        
        /// <summary>
        /// XML and SOAP serializers ignore this collection, but data-contract serialization keeps
        /// it, and IsReference=true writes an entity that appears more than once as a reference
        /// rather than a copy.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserNationality_Nationality", "UserNationality")]
        public EntityCollection<Fox.ORM.UserNationality> UserNationalities
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Fox.ORM.UserNationality>("FoxModel.FK_UserNationality_Nationality", "UserNationality");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Fox.ORM.UserNationality>("FoxModel.FK_UserNationality_Nationality", "UserNationality", value);
                }
            }
        }
    }
}
