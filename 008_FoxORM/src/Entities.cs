/*
 * Defines three change-tracked entity classes for the FoxModel conceptual model. Each derives from
 * EntityObject so an Entity Framework object context can track, save and relate them. Every scalar
 * property follows one setter sequence, in this order: an OnXChanging partial hook,
 * ReportPropertyChanging to the tracker, a store through StructuralObject.SetValidValue,
 * ReportPropertyChanged, then an OnXChanged hook. The static Create methods build a detached
 * instance and set only the non-nullable properties. Navigation properties keep no fields of their
 * own; they read and write through the entity's RelationshipManager by association and role name,
 * so those strings must match the model.
 */
namespace Fox.ORM
{
    #region Entités
    
    /// <summary>
    /// Pas de documentation disponible pour les métadonnées.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="CompanyPhoneNumber")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class CompanyPhoneNumber : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Méthode de fabrique
    
        /// <summary>
        /// Créer un nouvel objet CompanyPhoneNumber.
        /// </summary>
        /// <param name="companyPhoneNumberId">Valeur initiale de la propriété CompanyPhoneNumberId.</param>
        public static CompanyPhoneNumber CreateCompanyPhoneNumber(global::System.Guid companyPhoneNumberId)
        {
            // A new instance starts with the key field at the Guid default and every nullable and
            // string property null until a caller sets it.
            CompanyPhoneNumber companyPhoneNumber = new CompanyPhoneNumber();
            // Assigning through the property rather than the field sends the value through the
            // change-reporting setter. The key is this class's only non-nullable property, so it
            // is the only argument the factory takes.
            companyPhoneNumber.CompanyPhoneNumberId = companyPhoneNumberId;
            // The entity comes back detached; it is tracked only once a caller adds or attaches it
            // to a context.
            return companyPhoneNumber;
        }

        #endregion
        #region Propriétés scalaires
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid CompanyPhoneNumberId
        {
            get
            {
                return _CompanyPhoneNumberId;
            }
            set
            {
                // Key setters compare first, so assigning the value the key already holds runs no
                // hooks and raises no notifications. The non-key setters in this file have no such
                // check.
                if (_CompanyPhoneNumberId != value)
                {
                    // The Changing hook runs before anything is reported. An implementation in
                    // another part of this partial class therefore sees the old value still in
                    // _CompanyPhoneNumberId beside the incoming one. When no part supplies a body,
                    // the call has no effect.
                    OnCompanyPhoneNumberIdChanging(value);
                    // Reporting must come before the field write so the tracker can capture the
                    // original value. If this call or the hook before it throws, the field keeps
                    // its old value.
                    ReportPropertyChanging("CompanyPhoneNumberId");
                    // For a non-nullable struct such as Guid, SetValidValue hands the value back
                    // as given.
                    _CompanyPhoneNumberId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CompanyPhoneNumberId");
                    // Reporting after the write lets the tracker and any PropertyChanged listeners
                    // observe the stored new value rather than the old one.
                    ReportPropertyChanged("CompanyPhoneNumberId");
                    // The Changed hook runs last, after the new value is both stored and reported.
                    OnCompanyPhoneNumberIdChanged();
                }
            }
        }
        private global::System.Guid _CompanyPhoneNumberId;
        /// <summary>
        /// These hook declarations can be implemented elsewhere in the partial class to validate or
        /// react. An exception from the Changing hook stops the assignment before the tracker hears
        /// of it.
        /// </summary>
        partial void OnCompanyPhoneNumberIdChanging(global::System.Guid value);
        partial void OnCompanyPhoneNumberIdChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> PhoneTypeId
        {
            get
            {
                return _PhoneTypeId;
            }
            set
            {
                // There is no equality check here, unlike the key setter. Assigning null over
                // null, or the same number again, still runs both hooks and both notifications.
                OnPhoneTypeIdChanging(value);
                ReportPropertyChanging("PhoneTypeId");
                // The Nullable<int> overload accepts null and returns whatever it receives, so no
                // range is enforced on this property.
                _PhoneTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PhoneTypeId");
                ReportPropertyChanged("PhoneTypeId");
                OnPhoneTypeIdChanged();
            }
        }
        private global::System.Nullable<int> _PhoneTypeId;
        partial void OnPhoneTypeIdChanging(global::System.Nullable<int> value);
        partial void OnPhoneTypeIdChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                // CompanyId is a plain nullable scalar. This setter does not touch the Company
                // navigation property or its RelationshipManager entry.
                OnCompanyIdChanging(value);
                ReportPropertyChanging("CompanyId");
                _CompanyId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "CompanyId");
                ReportPropertyChanged("CompanyId");
                OnCompanyIdChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _CompanyId;
        partial void OnCompanyIdChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnCompanyIdChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Number
        {
            get
            {
                return _Number;
            }
            set
            {
                // Number is a nullable string, so the hooks may receive null as the incoming
                // value.
                OnNumberChanging(value);
                ReportPropertyChanging("Number");
                // The true argument marks the string as nullable, so null is stored without error.
                // Passing false would make SetValidValue reject null with an exception.
                _Number = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Number");
                ReportPropertyChanged("Number");
                OnNumberChanged();
            }
        }
        private string _Number;
        partial void OnNumberChanging(string value);
        partial void OnNumberChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Ext
        {
            get
            {
                return _Ext;
            }
            set
            {
                OnExtChanging(value);
                ReportPropertyChanging("Ext");
                // Same nullable-string rule as Number: SetValidValue only checks for null here, so
                // null and strings of any length are stored as given.
                _Ext = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Ext");
                ReportPropertyChanged("Ext");
                OnExtChanged();
            }
        }
        private string _Ext;
        partial void OnExtChanging(string value);
        partial void OnExtChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<bool> IsMain
        {
            get
            {
                return _IsMain;
            }
            set
            {
                OnIsMainChanging(value);
                ReportPropertyChanging("IsMain");
                // A Nullable<bool> gives three states (null, true and false), and each is stored
                // as given with no rule tying it to other rows.
                _IsMain = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsMain");
                ReportPropertyChanged("IsMain");
                OnIsMainChanged();
            }
        }
        private global::System.Nullable<bool> _IsMain;
        partial void OnIsMainChanging(global::System.Nullable<bool> value);
        partial void OnIsMainChanged();

        #endregion

        #region Propriétés de navigation
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPhoneNumber_Company", "Company")]
        public Company Company
        {
            get
            {
                // Looks up the reference end of association FK_CompanyPhoneNumber_Company at role
                // Company and returns its Value. That Value is null when no Company is currently
                // related to this entity.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyPhoneNumber_Company", "Company").Value;
            }
            // Assigning Value relates this entity to the given Company through the relationship
            // manager. Assigning null removes the existing relationship.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyPhoneNumber_Company", "Company").Value = value;
            }
        }
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Company> CompanyReference
        {
            get
            {
                // Returns the EntityReference itself rather than its target, which exposes members
                // such as Load and IsLoaded that the Company property does not.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_CompanyPhoneNumber_Company", "Company");
            }
            set
            {
                // A null assignment is ignored and the current reference stays in place. Because
                // of the DataMember attribute, data-contract deserialization calls this setter,
                // and a non-null reference is installed with InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_CompanyPhoneNumber_Company", "Company", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Pas de documentation disponible pour les métadonnées.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="ConfigurationType")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class ConfigurationType : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Méthode de fabrique
    
        /// <summary>
        /// Créer un nouvel objet ConfigurationType.
        /// </summary>
        /// <param name="configurationTypeId">Valeur initiale de la propriété ConfigurationTypeId.</param>
        public static ConfigurationType CreateConfigurationType(int configurationTypeId)
        {
            // For CreateConfigurationType(5), the new object's key field holds int's default. That
            // differs from 5, so the setter runs its hooks and notifications and stores 5, while
            // every other property stays null.
            ConfigurationType configurationType = new ConfigurationType();
            configurationType.ConfigurationTypeId = configurationTypeId;
            return configurationType;
        }

        #endregion
        #region Propriétés scalaires
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ConfigurationTypeId
        {
            get
            {
                return _ConfigurationTypeId;
            }
            set
            {
                // Same compare-first rule as the other key setters: assigning the current key
                // value does nothing at all.
                if (_ConfigurationTypeId != value)
                {
                    OnConfigurationTypeIdChanging(value);
                    ReportPropertyChanging("ConfigurationTypeId");
                    // The int overload of SetValidValue returns the value unchanged, so negative
                    // and zero keys pass through this setter.
                    _ConfigurationTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ConfigurationTypeId");
                    ReportPropertyChanged("ConfigurationTypeId");
                    OnConfigurationTypeIdChanged();
                }
            }
        }
        private int _ConfigurationTypeId;
        partial void OnConfigurationTypeIdChanging(int value);
        partial void OnConfigurationTypeIdChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> UserGroupId
        {
            get
            {
                return _UserGroupId;
            }
            set
            {
                OnUserGroupIdChanging(value);
                ReportPropertyChanging("UserGroupId");
                // UserGroupId is held only as a nullable scalar; no navigation property in this
                // class reads or writes it.
                _UserGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserGroupId");
                ReportPropertyChanged("UserGroupId");
                OnUserGroupIdChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _UserGroupId;
        partial void OnUserGroupIdChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnUserGroupIdChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> Sequence
        {
            get
            {
                return _Sequence;
            }
            set
            {
                OnSequenceChanging(value);
                ReportPropertyChanging("Sequence");
                // Any int or null passes SetValidValue unchanged, so neither range nor uniqueness
                // is checked in this setter.
                _Sequence = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Sequence");
                ReportPropertyChanged("Sequence");
                OnSequenceChanged();
            }
        }
        private global::System.Nullable<int> _Sequence;
        partial void OnSequenceChanging(global::System.Nullable<int> value);
        partial void OnSequenceChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                OnDataTypeChanging(value);
                ReportPropertyChanging("DataType");
                // Stored as a plain nullable int, with nothing in this class mapping the number to
                // a meaning.
                _DataType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "DataType");
                ReportPropertyChanged("DataType");
                OnDataTypeChanged();
            }
        }
        private global::System.Nullable<int> _DataType;
        partial void OnDataTypeChanging(global::System.Nullable<int> value);
        partial void OnDataTypeChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataCaption
        {
            get
            {
                return _DataCaption;
            }
            set
            {
                OnDataCaptionChanging(value);
                ReportPropertyChanging("DataCaption");
                // DataCaption, DataSource, DataDefault and ToolTip all pass true to SetValidValue,
                // so each accepts null. None of them is trimmed or validated in these setters.
                _DataCaption = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DataCaption");
                ReportPropertyChanged("DataCaption");
                OnDataCaptionChanged();
            }
        }
        private string _DataCaption;
        partial void OnDataCaptionChanging(string value);
        partial void OnDataCaptionChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSource
        {
            get
            {
                return _DataSource;
            }
            set
            {
                OnDataSourceChanging(value);
                ReportPropertyChanging("DataSource");
                // The hooks around this line are the only place another part of the class could
                // check a DataSource value before it is stored.
                _DataSource = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DataSource");
                ReportPropertyChanged("DataSource");
                OnDataSourceChanged();
            }
        }
        private string _DataSource;
        partial void OnDataSourceChanging(string value);
        partial void OnDataSourceChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataDefault
        {
            get
            {
                return _DataDefault;
            }
            set
            {
                OnDataDefaultChanging(value);
                ReportPropertyChanging("DataDefault");
                // Like the other strings, DataDefault is kept exactly as assigned; nothing here
                // converts it according to DataType.
                _DataDefault = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DataDefault");
                ReportPropertyChanged("DataDefault");
                OnDataDefaultChanged();
            }
        }
        private string _DataDefault;
        partial void OnDataDefaultChanging(string value);
        partial void OnDataDefaultChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ParentConfigurationTypeId
        {
            get
            {
                return _ParentConfigurationTypeId;
            }
            set
            {
                OnParentConfigurationTypeIdChanging(value);
                ReportPropertyChanging("ParentConfigurationTypeId");
                // ParentConfigurationTypeId is a plain nullable scalar. This setter does not
                // update ConfigurationType2 or ConfigurationType1, which change only through the
                // relationship manager.
                _ParentConfigurationTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ParentConfigurationTypeId");
                ReportPropertyChanged("ParentConfigurationTypeId");
                OnParentConfigurationTypeIdChanged();
            }
        }
        private global::System.Nullable<int> _ParentConfigurationTypeId;
        partial void OnParentConfigurationTypeIdChanging(global::System.Nullable<int> value);
        partial void OnParentConfigurationTypeIdChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ToolTip
        {
            get
            {
                return _ToolTip;
            }
            set
            {
                OnToolTipChanging(value);
                ReportPropertyChanging("ToolTip");
                _ToolTip = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ToolTip");
                ReportPropertyChanged("ToolTip");
                OnToolTipChanged();
            }
        }
        private string _ToolTip;
        partial void OnToolTipChanging(string value);
        partial void OnToolTipChanged();

        #endregion

        #region Propriétés de navigation
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Configuration_ConfigurationType", "Configuration")]
        public global::System.Data.Objects.DataClasses.EntityCollection<Configuration> Configurations
        {
            get
            {
                // Returns the tracked collection for FK_Configuration_ConfigurationType at role
                // Configuration. Adding items to it or removing them creates or removes
                // relationships tracked by the relationship manager.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Configuration>("FoxModel.FK_Configuration_ConfigurationType", "Configuration");
            }
            set
            {
                // As with the reference setters, a null collection is ignored. A non-null one is
                // installed with InitializeRelatedCollection, which lets data-contract
                // deserialization restore it.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Configuration>("FoxModel.FK_Configuration_ConfigurationType", "Configuration", value);
                }
            }
        }
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_ConfigurationType_ConfigurationType", "ConfigurationType1")]
        public global::System.Data.Objects.DataClasses.EntityCollection<ConfigurationType> ConfigurationType1
        {
            get
            {
                // Reads the self-referencing association FK_ConfigurationType_ConfigurationType
                // from its collection end, role ConfigurationType1. ConfigurationType2 below reads
                // the same association from its single end, role ConfigurationType.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ConfigurationType>("FoxModel.FK_ConfigurationType_ConfigurationType", "ConfigurationType1");
            }
            set
            {
                // The null guard matches the other navigation setters, so the collection cannot be
                // cleared by assigning null.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ConfigurationType>("FoxModel.FK_ConfigurationType_ConfigurationType", "ConfigurationType1", value);
                }
            }
        }
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_ConfigurationType_ConfigurationType", "ConfigurationType")]
        public ConfigurationType ConfigurationType2
        {
            get
            {
                // Returns the single entity at role ConfigurationType of the same association, or
                // null when none is related. Because both properties are ends of one association,
                // the relationship manager keeps them in step when this one is set.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ConfigurationType>("FoxModel.FK_ConfigurationType_ConfigurationType", "ConfigurationType").Value;
            }
            // Setting this to another ConfigurationType relates the two through the relationship
            // manager; setting null removes the relationship.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ConfigurationType>("FoxModel.FK_ConfigurationType_ConfigurationType", "ConfigurationType").Value = value;
            }
        }
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<ConfigurationType> ConfigurationType2Reference
        {
            get
            {
                // The role name must stay ConfigurationType, matching the ConfigurationType2
                // getter, so the two properties refer to the same reference end.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ConfigurationType>("FoxModel.FK_ConfigurationType_ConfigurationType", "ConfigurationType");
            }
            set
            {
                // A null assignment is ignored; a non-null reference is installed as the related
                // end for role ConfigurationType.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ConfigurationType>("FoxModel.FK_ConfigurationType_ConfigurationType", "ConfigurationType", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Pas de documentation disponible pour les métadonnées.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="ConnectedApplication")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class ConnectedApplication : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Méthode de fabrique
    
        /// <summary>
        /// Créer un nouvel objet ConnectedApplication.
        /// </summary>
        /// <param name="userId">Valeur initiale de la propriété UserId.</param>
        /// <param name="applicationId">Valeur initiale de la propriété ApplicationId.</param>
        /// <param name="applicationTypeId">Valeur initiale de la propriété ApplicationTypeId.</param>
        /// <param name="lastConnection">Valeur initiale de la propriété LastConnection.</param>
        public static ConnectedApplication CreateConnectedApplication(global::System.Guid userId, global::System.Guid applicationId, int applicationTypeId, global::System.DateTime lastConnection)
        {
            // Takes all four non-nullable properties, two of which (UserId and ApplicationId) form
            // the composite key. Info is the only property left null.
            ConnectedApplication connectedApplication = new ConnectedApplication();
            connectedApplication.UserId = userId;
            // Key parts are set one after the other, so each compare-first key setter runs on its
            // own and raises its own notifications.
            connectedApplication.ApplicationId = applicationId;
            connectedApplication.ApplicationTypeId = applicationTypeId;
            // LastConnection is stored as given; its DateTime Kind is not changed by this code.
            connectedApplication.LastConnection = lastConnection;
            return connectedApplication;
        }

        #endregion
        #region Propriétés scalaires
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                // Both key parts use the compare-first setter, so the entity's identity is the
                // pair (UserId, ApplicationId), and each part can be assigned independently.
                if (_UserId != value)
                {
                    OnUserIdChanging(value);
                    ReportPropertyChanging("UserId");
                    _UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UserId");
                    ReportPropertyChanged("UserId");
                    OnUserIdChanged();
                }
            }
        }
        private global::System.Guid _UserId;
        partial void OnUserIdChanging(global::System.Guid value);
        partial void OnUserIdChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ApplicationId
        {
            get
            {
                return _ApplicationId;
            }
            set
            {
                if (_ApplicationId != value)
                {
                    OnApplicationIdChanging(value);
                    ReportPropertyChanging("ApplicationId");
                    // Same Guid overload as UserId: the value is returned unchanged, so no key
                    // part is checked here.
                    _ApplicationId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ApplicationId");
                    ReportPropertyChanged("ApplicationId");
                    OnApplicationIdChanged();
                }
            }
        }
        private global::System.Guid _ApplicationId;
        partial void OnApplicationIdChanging(global::System.Guid value);
        partial void OnApplicationIdChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ApplicationTypeId
        {
            get
            {
                return _ApplicationTypeId;
            }
            set
            {
                // ApplicationTypeId is non-nullable but not part of the key. It therefore has no
                // equality check and raises notifications on every assignment.
                OnApplicationTypeIdChanging(value);
                ReportPropertyChanging("ApplicationTypeId");
                _ApplicationTypeId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ApplicationTypeId");
                ReportPropertyChanged("ApplicationTypeId");
                OnApplicationTypeIdChanged();
            }
        }
        private int _ApplicationTypeId;
        partial void OnApplicationTypeIdChanging(int value);
        partial void OnApplicationTypeIdChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime LastConnection
        {
            get
            {
                return _LastConnection;
            }
            set
            {
                // Every assignment, even of the same timestamp, goes through both hooks and both
                // notifications.
                OnLastConnectionChanging(value);
                ReportPropertyChanging("LastConnection");
                _LastConnection = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "LastConnection");
                ReportPropertyChanged("LastConnection");
                OnLastConnectionChanged();
            }
        }
        private global::System.DateTime _LastConnection;
        partial void OnLastConnectionChanging(global::System.DateTime value);
        partial void OnLastConnectionChanged();
    
        /// <summary>
        /// Pas de documentation disponible pour les métadonnées.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Info
        {
            get
            {
                return _Info;
            }
            set
            {
                OnInfoChanging(value);
                ReportPropertyChanging("Info");
                // Info is the only nullable property of this class; passing true lets it hold
                // null, which is how the factory leaves it.
                _Info = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Info");
                ReportPropertyChanged("Info");
                OnInfoChanged();
            }
        }
        private string _Info;
        partial void OnInfoChanging(string value);
        partial void OnInfoChanged();

        #endregion
    }

    #endregion
}
