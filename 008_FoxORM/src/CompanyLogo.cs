/*
 * Stores one image per company as an Entity Framework entity keyed by a CompanyId Guid rather than
 * by an id of its own. Setters feed the object context's change tracking through the EntityObject
 * notification calls. Company and CompanyReference both read the same FK_CompanyLogo_Company
 * relationship from the RelationshipManager.
 */
namespace Fox.ORM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, so the
    /// DataMember-marked navigation properties below can serialize shared entities without
    /// duplicating them.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "CompanyLogo")]
    public class CompanyLogo : EntityObject
    {
        /// <summary>
        /// Builds a detached logo with only its key set; Image starts null, which its nullable
        /// mapping allows.
        /// </summary>
        public static CompanyLogo CreateCompanyLogo(Guid companyId)
        {
            CompanyLogo oCompanyLogo = new CompanyLogo();
            oCompanyLogo.CompanyId = companyId;
            return oCompanyLogo;
        }

        private Guid _CompanyId;
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public Guid CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                // Assigning the same key again skips both notifications, so no key change is
                // reported; a different value is reported like any other edit.
                if ((_CompanyId != value))
                {
                    ReportPropertyChanging("CompanyId");
                    _CompanyId = value;
                    ReportPropertyChanged("CompanyId");
                }
            }
        }

        private byte[] _Image;
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public byte[] Image
        {
            get
            {
                return StructuralObject.GetValidValue(_Image);
            }
            set
            {
                ReportPropertyChanging("Image");
                // The true argument marks the value nullable, so a null image is accepted instead
                // of rejected.
                _Image = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Image");
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyLogo_Company", "Company")]
        public Company Company
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyLogo_Company", "Company").Value;
            }
            // Setting null clears the link; an assigned Company is also seen through
            // CompanyReference.Value, since both use the same relationship and role names.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyLogo_Company", "Company").Value = value;
            }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyLogo_Company", "Company");
            }
            set
            {
                // A null assignment is ignored and the existing reference object is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_CompanyLogo_Company", "Company", value);
                }
            }
        }
    }
}
