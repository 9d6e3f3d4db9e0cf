/*
 * Defines an Entity Framework entity for one email address of a company, mapped to the
 * CompanyEmail type of the FoxModel model. Each scalar property keeps a private backing field, and
 * its setter wraps the assignment in ReportPropertyChanging and ReportPropertyChanged so the
 * object context's change tracker sees every edit. StructuralObject.SetValidValue checks each
 * value against the nullability the mapping declares. Two check methods combine the general
 * ReceivesNotifications flag with one specific flag. The Company navigation property and its
 * reference both resolve through the relationship manager on the FK_CompanyEmail_Company
 * association.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Fox.ORM
{
	/// <summary>
	/// DataContract with IsReference=true makes the serializer keep object identity, so a Company
	/// and its emails that point back at it are written once instead of looping.
	/// </summary>
	[Serializable]
	[EdmEntityType(NamespaceName="FoxModel", Name="CompanyEmail")]
	[DataContract(IsReference=true)]
    public class CompanyEmail : EntityObject
    {
		public bool CheckPrebookedNotification()
		{
			// Because each flag is a nullable bool, null compared with true gives false, so an
			// unset flag counts as off. For example, ReceivesNotifications null and Notification1
			// true gives true, while both null gives false.
			return (this.ReceivesNotifications == true || this.Notification1 == true ? true : false);
		}
		public bool CheckWarningNotification()
		{
			// Same rule as the prebooked check but with Notification2: ReceivesNotifications false
			// and Notification2 null returns false, and either flag set to true returns true.
			return (this.ReceivesNotifications == true || this.Notification2 == true ? true : false);
		}
		/// <summary>
		/// Create a new CompanyEmail object.
		/// </summary>
		/// <param name="companyEmailId">Initial value of the CompanyEmailId property.</param>
		public static CompanyEmail CreateCompanyEmail(global::System.Guid companyEmailId)
		{
			// Only the key is assigned, so every other property keeps its default: CompanyId,
			// EmailAddress and all flags start as null, and both check methods return false until
			// a flag is set.
			CompanyEmail companyEmail = new CompanyEmail();
			companyEmail.CompanyEmailId = companyEmailId;
			return companyEmail;
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid CompanyEmailId
        {
            get
            {
                return _CompanyEmailId;
            }
            set
            {
                // The key setter returns early when the Guid is unchanged, so assigning the same
                // key raises no change notifications. The other setters have no such check.
                if (_CompanyEmailId != value)
                {
                    // Changing is reported before the field is written so the tracker can capture
                    // the old value, and Changed is reported after so it records the new one;
                    // swapping or skipping either call would leave tracking out of step with the
                    // field.
                    ReportPropertyChanging("CompanyEmailId");
                    _CompanyEmailId = StructuralObject.SetValidValue(value, "CompanyEmailId");
                    ReportPropertyChanged("CompanyEmailId");
                }
            }
        }
        private global::System.Guid _CompanyEmailId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Guid> CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                // With no equality check here, assigning the value the property already holds
                // still reports a change to the tracker.
                ReportPropertyChanging("CompanyId");
                _CompanyId = StructuralObject.SetValidValue(value, "CompanyId");
                ReportPropertyChanged("CompanyId");
            }
        }
        private Nullable<global::System.Guid> _CompanyId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String EmailAddress
        {
            get
            {
                return _EmailAddress;
            }
            set
            {
                ReportPropertyChanging("EmailAddress");
                // The true argument declares the string nullable, so null is accepted, matching
                // IsNullable=true on the attribute.
                _EmailAddress = StructuralObject.SetValidValue(value, true, "EmailAddress");
                ReportPropertyChanged("EmailAddress");
            }
        }
        private global::System.String _EmailAddress;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> ReceivesNotifications
        {
            get
            {
                return _ReceivesNotifications;
            }
            set
            {
                ReportPropertyChanging("ReceivesNotifications");
                _ReceivesNotifications = StructuralObject.SetValidValue(value, "ReceivesNotifications");
                ReportPropertyChanged("ReceivesNotifications");
            }
        }
        private Nullable<global::System.Boolean> _ReceivesNotifications;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> IsMain
        {
            get
            {
                return _IsMain;
            }
            set
            {
                ReportPropertyChanging("IsMain");
                _IsMain = StructuralObject.SetValidValue(value, "IsMain");
                ReportPropertyChanged("IsMain");
            }
        }
        private Nullable<global::System.Boolean> _IsMain;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> Notification1
        {
            get
            {
                return _Notification1;
            }
            set
            {
                // Notification1 is the specific flag that CheckPrebookedNotification reads when
                // ReceivesNotifications is not true.
                ReportPropertyChanging("Notification1");
                _Notification1 = StructuralObject.SetValidValue(value, "Notification1");
                ReportPropertyChanged("Notification1");
            }
        }
        private Nullable<global::System.Boolean> _Notification1;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> Notification2
        {
            get
            {
                return _Notification2;
            }
            set
            {
                // Notification2 is the specific flag that CheckWarningNotification reads when
                // ReceivesNotifications is not true.
                ReportPropertyChanging("Notification2");
                _Notification2 = StructuralObject.SetValidValue(value, "Notification2");
                ReportPropertyChanged("Notification2");
            }
        }
        private Nullable<global::System.Boolean> _Notification2;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> Notification3
        {
            get
            {
                return _Notification3;
            }
            set
            {
                ReportPropertyChanging("Notification3");
                _Notification3 = StructuralObject.SetValidValue(value, "Notification3");
                ReportPropertyChanged("Notification3");
            }
        }
        private Nullable<global::System.Boolean> _Notification3;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> Notification4
        {
            get
            {
                return _Notification4;
            }
            set
            {
                ReportPropertyChanging("Notification4");
                _Notification4 = StructuralObject.SetValidValue(value, "Notification4");
                ReportPropertyChanged("Notification4");
            }
        }
        private Nullable<global::System.Boolean> _Notification4;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.Boolean> Notification5
        {
            get
            {
                return _Notification5;
            }
            set
            {
                ReportPropertyChanging("Notification5");
                _Notification5 = StructuralObject.SetValidValue(value, "Notification5");
                ReportPropertyChanged("Notification5");
            }
        }
        private Nullable<global::System.Boolean> _Notification5;

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
		[XmlIgnore]
		[SoapIgnore]
		[DataMember()]
		[EdmRelationshipNavigationProperty("FoxModel", "FK_CompanyEmail_Company", "Company")]
        public Company Company
        {
            get
            {
                // The reference is looked up by the association's full name and the "Company" end.
                // Value is null when no related Company is attached or loaded, and assigning Value
                // replaces the related entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyEmail_Company", "Company").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyEmail_Company", "Company").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
		[DataMember()]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                // Returns the EntityReference itself rather than the related entity, giving access
                // to members such as Load and IsLoaded for explicit loading.
                // BrowsableAttribute(false) keeps it out of designer property lists.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyEmail_Company", "Company");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null reference, for example one produced by the DataMember deserializer, is
                // wired into this entity's relationship manager through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_CompanyEmail_Company", "Company", value);
                }
            }
        }

        #endregion
    }
}
