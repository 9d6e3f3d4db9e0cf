/*
 * Defines the Entity Framework entity for FoxModel's CustomField type. It stores a string
 * DataValue classified by a CustomFieldType and can be related to a company, location, user, visit
 * event, visit user, visit user date and visit. A static lookup joins the context's CustomFields
 * and CustomFieldTypes sets and returns the DataValue of the first field of a given type data type
 * that belongs to a given visit user. The factory fills the key and the two required ints, the
 * scalar setters report each change to the change tracker, and each of the eight navigation pairs
 * goes through the RelationshipManager by relationship and role name.
 */
namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Data;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="CustomField")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CustomField : EntityObject
    {
        /// <summary>
        /// Finds a CustomField whose CustomFieldType has DataType equal to FieldType and whose
        /// VisitUser has vu's VisitUserId, and returns its DataValue, or an empty string when none
        /// matches. The parameter is compared with the type's DataType, not with the field's own
        /// FieldType property. Example: a visit user has two fields whose types have DataType 1 and
        /// 2. With FieldType 2 the second field's DataValue comes back; with FieldType 5 nothing
        /// matches and the result is "".
        /// </summary>
        public static string GetVisitUserCustomFieldData(int FieldType, VisitUser vu, BriroTo db)
        {
            // This is the result when no field matches, so callers get "" rather than null in that
            // case.
            string cData = "";

            // db is the caller's BriroTo context; this method neither creates nor disposes it.
            var CustomFieldObjects = db.CustomFields;

            var CustomFieldTypeObjects = db.CustomFieldTypes;

            // The Join is an inner join on CustomFieldTypeId, so a field whose type id has no
            // matching CustomFieldType is never returned. vu is read for its VisitUserId when the
            // filter is built, so it must not be null. No ordering is applied, so when several
            // fields match, this code does not fix which one FirstOrDefault picks.
            CustomField field = CustomFieldObjects.Join(
                            CustomFieldTypeObjects, cf => cf.CustomFieldTypeId,
                            ctf => ctf.CustomFieldTypeId,
                            (cf, ctf) => new { cf, ctf })
                            .Where(h => h.ctf.DataType == FieldType && h.cf.VisitUser.VisitUserId == vu.VisitUserId)
                            .Select(h => h.cf).FirstOrDefault();

            // field is null only when nothing matched. A match whose DataValue is null still
            // overwrites cData, so the method can return null as well as "".
            if (field != null)
                cData = field.DataValue;

            return cData;
        }

        #region Factory Method
        /// <summary>
        /// Create a new CustomField object.
        /// </summary>
        /// <param name="customFieldId">Initial value of the CustomFieldId property.</param>
        /// <param name="customFieldTypeId">Initial value of the CustomFieldTypeId property.</param>
        /// <param name="fieldType">Initial value of the FieldType property.</param>
        public static CustomField CreateCustomField(global::System.Guid customFieldId, global::System.Int32 customFieldTypeId, global::System.Int32 fieldType)
        {
            // Uses the implicit parameterless constructor, so no key is generated; CustomFieldId
            // takes the caller's value on the next line.
            CustomField customField = new CustomField();
            customField.CustomFieldId = customFieldId;
            // CustomFieldTypeId and FieldType are non-nullable ints, so the factory requires both;
            // the navigation properties stay unset.
            customField.CustomFieldTypeId = customFieldTypeId;
            customField.FieldType = fieldType;
            return customField;
        }
        #endregion

        #region Primitive Properties
    	
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CustomFieldId
        {
            get
            {
                return _CustomFieldId;
            }
            set
            {
                // The key setter is the only one that compares first; assigning the current key
                // raises no change events.
                if (_CustomFieldId != value)
                {
                    ReportPropertyChanging("CustomFieldId");
                    // SetValidValue returns the Guid unchanged; the reports before and after let
                    // tracking record old and new values in order.
                    _CustomFieldId = StructuralObject.SetValidValue(value, "CustomFieldId");
                    ReportPropertyChanged("CustomFieldId");
                }
            }
        }
        private global::System.Guid _CustomFieldId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> GuidId
        {
            get
            {
                return _GuidId;
            }
            set
            {
                // Accepts null as well as any Guid, and every assignment is reported, even of the
                // current value.
                ReportPropertyChanging("GuidId");
                _GuidId = StructuralObject.SetValidValue(value, "GuidId");
                ReportPropertyChanged("GuidId");
            }
        }
        private Nullable<global::System.Guid> _GuidId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> IntId
        {
            get
            {
                return _IntId;
            }
            set
            {
                // Nullable int, reported on every assignment; this setter applies no range check.
                ReportPropertyChanging("IntId");
                _IntId = StructuralObject.SetValidValue(value, "IntId");
                ReportPropertyChanged("IntId");
            }
        }
        private Nullable<global::System.Int32> _IntId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 CustomFieldTypeId
        {
            get
            {
                return _CustomFieldTypeId;
            }
            set
            {
                // GetVisitUserCustomFieldData joins on this id, so the type that lookup pairs with
                // the field comes from this value.
                ReportPropertyChanging("CustomFieldTypeId");
                _CustomFieldTypeId = StructuralObject.SetValidValue(value, "CustomFieldTypeId");
                ReportPropertyChanged("CustomFieldTypeId");
            }
        }
        private global::System.Int32 _CustomFieldTypeId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DataValue
        {
            get
            {
                return _DataValue;
            }
            set
            {
                ReportPropertyChanging("DataValue");
                // This is the string GetVisitUserCustomFieldData returns; the true argument allows
                // null, matching IsNullable=true.
                _DataValue = StructuralObject.SetValidValue(value, true, "DataValue");
                ReportPropertyChanged("DataValue");
            }
        }
        private global::System.String _DataValue;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 FieldType
        {
            get
            {
                return _FieldType;
            }
            set
            {
                // Separate from CustomFieldType.DataType, which is what the lookup filters on, so
                // changing FieldType alone does not change which fields that lookup finds.
                ReportPropertyChanging("FieldType");
                _FieldType = StructuralObject.SetValidValue(value, "FieldType");
                ReportPropertyChanged("FieldType");
            }
        }
        private global::System.Int32 _FieldType;
        #endregion

    
        #region Navigation Properties
    	
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_CustomFieldType", "CustomFieldType")]
        public Fox.ORM.CustomFieldType CustomFieldType
        {
            get
            {
                // Looks up the reference by relationship and role name on each call; Value is null
                // when no type is related or loaded, whatever CustomFieldTypeId holds.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.CustomFieldType>("FoxModel.FK_CustomField_CustomFieldType", "CustomFieldType").Value;
            }
            // Assigning a CustomFieldType relates it to this field; assigning null removes the
            // relation.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.CustomFieldType>("FoxModel.FK_CustomField_CustomFieldType", "CustomFieldType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.CustomFieldType> CustomFieldTypeReference
        {
            get
            {
                // Returns the EntityReference itself, so callers can Load the type or check
                // IsLoaded before reading CustomFieldType.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.CustomFieldType>("FoxModel.FK_CustomField_CustomFieldType", "CustomFieldType");
            }
            set
            {
                // A null value is ignored; a non-null one is attached through
                // InitializeRelatedReference, which a deserializer reaches when it sets this
                // DataMember property.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.CustomFieldType>("FoxModel.FK_CustomField_CustomFieldType", "CustomFieldType", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_Company", "Company")]
        public Fox.ORM.Company Company
        {
            get
            {
                // Returns the related Company from FK_CustomField_Company, or null when none is
                // related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Company>("FoxModel.FK_CustomField_Company", "Company").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Company>("FoxModel.FK_CustomField_Company", "Company").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.Company> CompanyReference
        {
            get
            {
                // Exposes the Company reference for Load or IsLoaded checks.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Company>("FoxModel.FK_CustomField_Company", "Company");
            }
            set
            {
                // Null is ignored here as in the other reference setters, so a deserialized null
                // leaves the relation as it was.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.Company>("FoxModel.FK_CustomField_Company", "Company", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_Location", "Location")]
        public Fox.ORM.Location Location
        {
            get
            {
                // Returns the related Location from FK_CustomField_Location, or null when none is
                // related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Location>("FoxModel.FK_CustomField_Location", "Location").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Location>("FoxModel.FK_CustomField_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.Location> LocationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Location>("FoxModel.FK_CustomField_Location", "Location");
            }
            set
            {
                // Only a non-null reference is attached to the Location relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.Location>("FoxModel.FK_CustomField_Location", "Location", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_User", "User")]
        public Fox.ORM.User User
        {
            get
            {
                // Returns the related User from FK_CustomField_User, or null when none is related
                // or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.User>("FoxModel.FK_CustomField_User", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.User>("FoxModel.FK_CustomField_User", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.User>("FoxModel.FK_CustomField_User", "User");
            }
            set
            {
                // Only a non-null reference is attached to the User relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.User>("FoxModel.FK_CustomField_User", "User", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_VisitEvent", "VisitEvent")]
        public Fox.ORM.VisitEvent VisitEvent
        {
            get
            {
                // Returns the related VisitEvent from FK_CustomField_VisitEvent, or null when none
                // is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.VisitEvent>("FoxModel.FK_CustomField_VisitEvent", "VisitEvent").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.VisitEvent>("FoxModel.FK_CustomField_VisitEvent", "VisitEvent").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.VisitEvent> VisitEventReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.VisitEvent>("FoxModel.FK_CustomField_VisitEvent", "VisitEvent");
            }
            set
            {
                // Only a non-null reference is attached to the VisitEvent relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.VisitEvent>("FoxModel.FK_CustomField_VisitEvent", "VisitEvent", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_VisitUser", "VisitUser")]
        public Fox.ORM.VisitUser VisitUser
        {
            get
            {
                // This is the relationship GetVisitUserCustomFieldData filters through; a field
                // with no related VisitUser is never found by that lookup.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.VisitUser>("FoxModel.FK_CustomField_VisitUser", "VisitUser").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.VisitUser>("FoxModel.FK_CustomField_VisitUser", "VisitUser").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.VisitUser> VisitUserReference
        {
            get
            {
                // Exposes the VisitUser reference so callers can Load it before reading VisitUser
                // outside a query.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.VisitUser>("FoxModel.FK_CustomField_VisitUser", "VisitUser");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.VisitUser>("FoxModel.FK_CustomField_VisitUser", "VisitUser", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_VisitUserDate", "VisitUserDate")]
        public Fox.ORM.VisitUserDate VisitUserDate
        {
            get
            {
                // Returns the related VisitUserDate from FK_CustomField_VisitUserDate, or null
                // when none is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.VisitUserDate>("FoxModel.FK_CustomField_VisitUserDate", "VisitUserDate").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.VisitUserDate>("FoxModel.FK_CustomField_VisitUserDate", "VisitUserDate").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.VisitUserDate> VisitUserDateReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.VisitUserDate>("FoxModel.FK_CustomField_VisitUserDate", "VisitUserDate");
            }
            set
            {
                // Only a non-null reference is attached to the VisitUserDate relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.VisitUserDate>("FoxModel.FK_CustomField_VisitUserDate", "VisitUserDate", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CustomField_Visit", "Visit")]
        public Fox.ORM.Visit Visit
        {
            get
            {
                // Returns the related Visit from FK_CustomField_Visit, or null when none is
                // related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Visit>("FoxModel.FK_CustomField_Visit", "Visit").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Visit>("FoxModel.FK_CustomField_Visit", "Visit").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Fox.ORM.Visit> VisitReference
        {
            get
            {
                // Exposes the Visit reference for Load or IsLoaded checks.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Fox.ORM.Visit>("FoxModel.FK_CustomField_Visit", "Visit");
            }
            set
            {
                // A null value is ignored; a non-null one is attached with
                // InitializeRelatedReference, as with the other seven relationships of this class.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Fox.ORM.Visit>("FoxModel.FK_CustomField_Visit", "Visit", value);
                }
            }
        }

        #endregion

    }
}
