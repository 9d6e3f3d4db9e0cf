namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "CompanyNote")]
    public class CompanyNote : EntityObject
    {
        /// <summary>
        /// Only the key is required; every other column is nullable and starts null, so a note made
        /// here has no company, type or date until callers set them.
        /// </summary>
        public static CompanyNote CreateCompanyNote(Guid companyNoteId)
        {
            CompanyNote oCompanyNote = new CompanyNote();
            oCompanyNote.CompanyNoteId = companyNoteId;
            return oCompanyNote;
        }

        private Guid _CompanyNoteId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid CompanyNoteId
        {
            get
            {
                return _CompanyNoteId;
            }
            set
            {
                // Equal keys skip the notifications; unlike the key, the nullable setters below
                // report a change on every assignment, even of the same value.
                if ((_CompanyNoteId != value))
                {
                    ReportPropertyChanging("CompanyNoteId");
                    _CompanyNoteId = value;
                    ReportPropertyChanged("CompanyNoteId");
                }
            }
        }

        private Nullable<Guid> _CompanyId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<Guid> CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                ReportPropertyChanging("CompanyId");
                _CompanyId = value;
                ReportPropertyChanged("CompanyId");
            }
        }

        private string _Details;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Details
        {
            get
            {
                return _Details;
            }
            set
            {
                ReportPropertyChanging("Details");
                // Passing true lets a null Details through; the getter returns the stored field
                // unchanged.
                _Details = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Details");
            }
        }

        private Nullable<int> _NoteTypeId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> NoteTypeId
        {
            get
            {
                return _NoteTypeId;
            }
            set
            {
                ReportPropertyChanging("NoteTypeId");
                _NoteTypeId = value;
                ReportPropertyChanged("NoteTypeId");
            }
        }

        /// <summary>
        /// Nothing in this class fills CreationDate, so a note made with CreateCompanyNote holds
        /// null here until it is assigned.
        /// </summary>
        private Nullable<System.DateTime> _CreationDate;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> CreationDate
        {
            get
            {
                return _CreationDate;
            }
            set
            {
                ReportPropertyChanging("CreationDate");
                _CreationDate = value;
                ReportPropertyChanged("CreationDate");
            }
        }

        /// <summary>
        /// Only an id is stored for the performer; this entity has no navigation property that
        /// leads to a user record.
        /// </summary>
        private Nullable<Guid> _PerformerUserId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<Guid> PerformerUserId
        {
            get
            {
                return _PerformerUserId;
            }
            set
            {
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = value;
                ReportPropertyChanged("PerformerUserId");
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNote_Company", "Company")]
        public Company Company
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyNote_Company", "Company").Value;
            }
            // Company goes through the same relationship and role as CompanyReference, so both
            // show the same related entity; assigning null removes the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyNote_Company", "Company").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyNote_Company", "Company");
            }
            set
            {
                // Null is ignored so the reference object itself cannot be dropped; a non-null
                // value is passed to InitializeRelatedReference to become this end of the
                // relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_CompanyNote_Company", "Company", value);
                }
            }
        }

        /// <summary>
        /// The relationship string in the accessors below must match the FoxModel namespace and
        /// FK_CompanyNote_NoteType name in this attribute, or the RelationshipManager lookup will
        /// not find this relationship.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyNote_NoteType", "NoteType")]
        public NoteType NoteType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_CompanyNote_NoteType", "NoteType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_CompanyNote_NoteType", "NoteType").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NoteType> NoteTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NoteType>("FoxModel.FK_CompanyNote_NoteType", "NoteType");
            }
            set
            {
                // As with CompanyReference, a null value is skipped and the current NoteType
                // reference stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NoteType>("FoxModel.FK_CompanyNote_NoteType", "NoteType", value);
                }
            }
        }
    }
}
