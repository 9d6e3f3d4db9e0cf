/*
 * Defines four Entity Framework entity classes of the FoxModel conceptual model, each deriving
 * from EntityObject so an ObjectContext can track it. Every scalar setter writes its private field
 * between ReportPropertyChanging and ReportPropertyChanged, passing the value through
 * StructuralObject.SetValidValue; only the key setters first skip an unchanged value. Navigation
 * properties keep no fields: they fetch references or collections from the RelationshipManager by
 * association and role name, so those strings must match the model. Static Create methods build
 * detached instances whose non-nullable columns are filled in through the same setters.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    // The shortest possible base class name, below: EntityObject, and not System.Data.Objects.DataClasses.EntityObject!
    // Above: System.Runtime.Serialization is the namespace of the DataContractAttribute, and not System or System.Data.Objects.DataClasses
    [Serializable]
    [EdmEntityType(NamespaceName = "FoxModel", Name = "SingleSignOnMapping")]
    [DataContract(IsReference = true)]
    public class SingleSignOnMapping : EntityObject
    {
        /// <summary>
        /// Builds a detached mapping with all four non-nullable columns set. The initializer runs
        /// each property setter, so a null idProviderField throws from SetValidValue inside this
        /// call. Nothing is added to a context, so the caller must add or attach the result before
        /// it is saved.
        /// </summary>
        public static SingleSignOnMapping CreateSingleSignOnMapping(Guid singleSignOnMappingId, Guid singleSignOnId, string idProviderField, int skyVisitorField)
        {
            var singleSignOnMapping = new SingleSignOnMapping
            {
                SingleSignOnMappingId = singleSignOnMappingId,
                SingleSignOnId = singleSignOnId,
                IdProviderField = idProviderField,
                SkyVisitorField = skyVisitorField
            };
            return singleSignOnMapping;
        }

        #region Scalar Properties

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember]
        public Guid SingleSignOnMappingId
        {
            get { return _SingleSignOnMappingId; }
            set
            {
                // Entity Framework refuses a key change on an entity it already tracks, so this
                // equality test lets an assignment of the same Guid return without raising
                // notifications; any different value still goes through them.
                if (_SingleSignOnMappingId != value)
                {
                    // Changing must come before the field write so the change tracker can capture
                    // the value being replaced; Changed then reports the new one.
                    ReportPropertyChanging("SingleSignOnMappingId");
                    _SingleSignOnMappingId = StructuralObject.SetValidValue(value, "SingleSignOnMappingId");
                    ReportPropertyChanged("SingleSignOnMappingId");
                }
            }
        }
        /// <summary>
        /// Holds Guid.Empty until assigned, so an instance made with new rather than the factory
        /// carries that as its key.
        /// </summary>
        private Guid _SingleSignOnMappingId;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public Guid SingleSignOnId
        {
            get
            {
                return _SingleSignOnId;
            }
            set
            {
                // Unlike the key setter there is no equality test, so assigning the current value
                // still raises both notifications.
                ReportPropertyChanging("SingleSignOnId");
                _SingleSignOnId = StructuralObject.SetValidValue(value, "SingleSignOnId");
                ReportPropertyChanged("SingleSignOnId");
            }
        }
        private Guid _SingleSignOnId;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string IdProviderField
        {
            get
            {
                return _IdProviderField;
            }
            set
            {
                ReportPropertyChanging("IdProviderField");
                // The false argument marks the column non-nullable, so a null string makes
                // SetValidValue throw before the field changes, although ReportPropertyChanging
                // has already fired by then.
                _IdProviderField = StructuralObject.SetValidValue(value, false, "IdProviderField");
                ReportPropertyChanged("IdProviderField");
            }
        }
        /// <summary>
        /// Null until IdProviderField is first assigned, even though the column is non-nullable;
        /// only the setter checks for null.
        /// </summary>
        private string _IdProviderField;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public int SkyVisitorField
        {
            get
            {
                return _SkyVisitorField;
            }
            set
            {
                ReportPropertyChanging("SkyVisitorField");
                _SkyVisitorField = StructuralObject.SetValidValue(value, "SkyVisitorField");
                ReportPropertyChanged("SkyVisitorField");
            }
        }
        private int _SkyVisitorField;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related SingleSignOn out of XML and SOAP
        /// serialization, while DataMember still includes it in data-contract serialization, where
        /// IsReference on the class preserves shared and circular references.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_SingleSignOnMapping_SingleSignOn", "SingleSignOn")]
        public SingleSignOn SingleSignOn
        {
            get
            {
                // Reads the EntityReference for this association and returns its Value, which is
                // null when the reference holds no entity. The getter passes the
                // namespace-qualified association name, while the attribute above gives namespace
                // and name separately; both must agree.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SingleSignOn>("FoxModel.FK_SingleSignOnMapping_SingleSignOn", "SingleSignOn").Value;
            }
            // Assigning through Value replaces the related SingleSignOn, and null removes the
            // relationship, unlike the Reference setter below, which ignores null.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SingleSignOn>("FoxModel.FK_SingleSignOnMapping_SingleSignOn", "SingleSignOn").Value = value;
            }
        }

        /// <summary>
        /// Deprecated Method for setting the related object. Use the related object's Reference property instead.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<SingleSignOn> SingleSignOnReference
        {
            get
            {
                // Returns the EntityReference itself, giving access to Load, IsLoaded and
                // EntityKey for the same association the SingleSignOn property reads.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SingleSignOn>("FoxModel.FK_SingleSignOnMapping_SingleSignOn", "SingleSignOn");
            }
            set
            {
                // A null value is ignored, so this setter never clears the reference; a non-null
                // one, for example one rebuilt during data-contract deserialization, is installed
                // with InitializeRelatedReference.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SingleSignOn>("FoxModel.FK_SingleSignOnMapping_SingleSignOn", "SingleSignOn", value);
                }
            }
        }
    
        #endregion
    }
    
    // The shortest possible base class name, below: EntityObject, and not System.Data.Objects.DataClasses.EntityObject!
    // Above: System.Runtime.Serialization is the namespace of the DataContractAttribute, and not System or System.Data.Objects.DataClasses
    [Serializable]
    [EdmEntityType(NamespaceName = "FoxModel", Name = "SingleSignOnUser")]
    [DataContract(IsReference = true)]
    public class SingleSignOnUser : EntityObject
    {
        /// <summary>
        /// Builds a detached user link with its key, single sign-on id, sign-on key and user id set
        /// through the property setters; a null signOnKey throws from SetValidValue. Only the
        /// scalar ids are set; the User and SingleSignOn references are left untouched.
        /// </summary>
        public static SingleSignOnUser CreateSingleSignOnUser(Guid singleSignOnUserId, Guid singleSignOnId, string signOnKey, Guid userId)
        {
            var singleSignOnUser = new SingleSignOnUser
            {
                SingleSignOnUserId = singleSignOnUserId,
                SingleSignOnId = singleSignOnId,
                SignOnKey = signOnKey,
                UserId = userId
            };
            return singleSignOnUser;
        }

        #region Scalar Properties

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember]
        public Guid SingleSignOnUserId
        {
            get { return _SingleSignOnUserId; }
            set
            {
                // Same early return as the other entity keys: assigning the current Guid raises no
                // notifications, which keeps a same-value write legal on a tracked entity.
                if (_SingleSignOnUserId != value)
                {
                    ReportPropertyChanging("SingleSignOnUserId");
                    _SingleSignOnUserId = StructuralObject.SetValidValue(value, "SingleSignOnUserId");
                    ReportPropertyChanged("SingleSignOnUserId");
                }
            }
        }
        private Guid _SingleSignOnUserId;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public Guid SingleSignOnId
        {
            get
            {
                return _SingleSignOnId;
            }
            set
            {
                ReportPropertyChanging("SingleSignOnId");
                _SingleSignOnId = StructuralObject.SetValidValue(value, "SingleSignOnId");
                ReportPropertyChanged("SingleSignOnId");
            }
        }
        private Guid _SingleSignOnId;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string SignOnKey
        {
            get
            {
                return _SignOnKey;
            }
            set
            {
                ReportPropertyChanging("SignOnKey");
                // False makes null invalid for SignOnKey, but an empty string is still accepted,
                // because SetValidValue checks only for null.
                _SignOnKey = StructuralObject.SetValidValue(value, false, "SignOnKey");
                ReportPropertyChanged("SignOnKey");
            }
        }
        /// <summary>
        /// Null until SignOnKey is assigned; the non-nullable rule is enforced only in the setter,
        /// not on construction.
        /// </summary>
        private string _SignOnKey;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public Guid UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
            }
        }
        private Guid _UserId;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// This entity carries two references, to User and to SingleSignOn, each bound to its own
        /// association; the getter and setter of a pair must name the same association and role or
        /// they would address different relationships.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_SingleSignOnUser_User", "User")]
        public User User
        {
            get
            {
                // Returns the related User, or null when the reference holds none; assigning null
                // in the setter removes the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_SingleSignOnUser_User", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_SingleSignOnUser_User", "User").Value = value;
            }
        }

        /// <summary>
        /// Deprecated Method for setting the related object. Use the related object's Reference property instead.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_SingleSignOnUser_User", "User");
            }
            set
            {
                // Null is ignored, so this setter can only install a reference, never remove one.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_SingleSignOnUser_User", "User", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_SingleSignOnUser_SingleSignOn", "SingleSignOn")]
        public SingleSignOn SingleSignOn
        {
            get
            {
                // Uses FK_SingleSignOnUser_SingleSignOn, a different association from the one
                // SingleSignOnMapping uses, though both end at a role named SingleSignOn.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SingleSignOn>("FoxModel.FK_SingleSignOnUser_SingleSignOn", "SingleSignOn").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SingleSignOn>("FoxModel.FK_SingleSignOnUser_SingleSignOn", "SingleSignOn").Value = value;
            }
        }

        /// <summary>
        /// Deprecated Method for setting the related object. Use the related object's Reference property instead.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<SingleSignOn> SingleSignOnReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SingleSignOn>("FoxModel.FK_SingleSignOnUser_SingleSignOn", "SingleSignOn");
            }
            set
            {
                // As with UserReference, a null assignment is ignored and the existing reference
                // is kept.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SingleSignOn>("FoxModel.FK_SingleSignOnUser_SingleSignOn", "SingleSignOn", value);
                }
            }
        }

        #endregion
    }
    
    // The shortest possible base class name, below: EntityObject, and not System.Data.Objects.DataClasses.EntityObject!
    // Above: System.Runtime.Serialization is the namespace of the DataContractAttribute, and not System or System.Data.Objects.DataClasses
    [Serializable]
    [EdmEntityType(NamespaceName = "FoxModel", Name = "SyncLog")]
    [DataContract(IsReference = true)]
    public class SyncLog : EntityObject
    {
        /// <summary>
        /// Sets only the key; every other SyncLog column is nullable, so DatabaseId, DBName,
        /// PhysicalName, Size, LogSize, ComputerName and UserId start as null and may stay that way
        /// when saved.
        /// </summary>
        public static SyncLog CreateSyncLog(Guid syncLogId)
        {
            SyncLog SyncLog1 = new SyncLog();
            SyncLog1.SyncLogId = syncLogId;
            return SyncLog1;
        }

        #region Scalar Properties

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember]
        public Guid SyncLogId
        {
            get { return _SyncLogId; }
            set
            {
                // The key setter returns early on an unchanged Guid, so rewriting the same
                // SyncLogId on a tracked entity is allowed.
                if (_SyncLogId != value)
                {
                    ReportPropertyChanging("SyncLogId");
                    _SyncLogId = StructuralObject.SetValidValue(value, "SyncLogId");
                    ReportPropertyChanged("SyncLogId");
                }
            }
        }
        private Guid _SyncLogId;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public Nullable<Guid> DatabaseId
        {
            get
            {
                return _DatabaseId;
            }
            set
            {
                ReportPropertyChanging("DatabaseId");
                // For a Nullable Guid, SetValidValue accepts null, so DatabaseId can be cleared,
                // matching IsNullable=true on the attribute.
                _DatabaseId = StructuralObject.SetValidValue(value, "DatabaseId");
                ReportPropertyChanged("DatabaseId");
            }
        }
        private Nullable<Guid> _DatabaseId;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string DBName
        {
            get
            {
                return _DBName;
            }
            set
            {
                ReportPropertyChanging("DBName");
                // True marks the column nullable, so unlike the non-nullable strings of the other
                // entities, a null DBName is stored as is.
                _DBName = StructuralObject.SetValidValue(value, true, "DBName");
                ReportPropertyChanged("DBName");
            }
        }
        private string _DBName;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string PhysicalName
        {
            get
            {
                return _PhysicalName;
            }
            set
            {
                ReportPropertyChanging("PhysicalName");
                // PhysicalName follows the same nullable string rule as DBName: null is accepted
                // and stored.
                _PhysicalName = StructuralObject.SetValidValue(value, true, "PhysicalName");
                ReportPropertyChanged("PhysicalName");
            }
        }
        private string _PhysicalName;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public Nullable<int> Size
        {
            get
            {
                return _Size;
            }
            set
            {
                ReportPropertyChanging("Size");
                // Size takes null or any int; the setter applies no range check, so negative
                // values pass through to the field.
                _Size = StructuralObject.SetValidValue(value, "Size");
                ReportPropertyChanged("Size");
            }
        }
        private Nullable<int> _Size;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public Nullable<int> LogSize
        {
            get
            {
                return _LogSize;
            }
            set
            {
                ReportPropertyChanging("LogSize");
                _LogSize = StructuralObject.SetValidValue(value, "LogSize");
                ReportPropertyChanged("LogSize");
            }
        }
        private Nullable<int> _LogSize;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public string ComputerName
        {
            get
            {
                return _ComputerName;
            }
            set
            {
                ReportPropertyChanging("ComputerName");
                // ComputerName is nullable like the other strings in SyncLog, so a null assignment
                // throws nothing.
                _ComputerName = StructuralObject.SetValidValue(value, true, "ComputerName");
                ReportPropertyChanged("ComputerName");
            }
        }
        private string _ComputerName;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public Nullable<Guid> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                ReportPropertyChanging("UserId");
                // Here UserId is a Nullable Guid, unlike the non-nullable Guid of
                // SingleSignOnUser.UserId, so a log entry may carry no user.
                _UserId = StructuralObject.SetValidValue(value, "UserId");
                ReportPropertyChanged("UserId");
            }
        }
        private Nullable<Guid> _UserId;

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Exposes the many side of FK_SyncLogData_SyncLog as an EntityCollection held by the
        /// relationship manager; callers add and remove items on the returned collection rather
        /// than replacing it.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_SyncLogData_SyncLog", "SyncLogData")]
        public EntityCollection<SyncLogData> SyncLogDatas
        {
            get
            {
                // Returns the EntityCollection for this association, which is empty rather than
                // null when no SyncLogData entities are present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SyncLogData>("FoxModel.FK_SyncLogData_SyncLog", "SyncLogData");
            }
            set
            {
                // A null collection is ignored; a non-null one, such as one supplied by a
                // deserializer, is installed with InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SyncLogData>("FoxModel.FK_SyncLogData_SyncLog", "SyncLogData", value);
                }
            }
        }

        #endregion
    }

    // The shortest possible base class name is used below: EntityObject (not System.Data.Objects.DataClasses.EntityObject)
    // andalso: System.Runtime.Serialization is the namespace of the DataContractAttribute, and not System or System.Data.Objects.DataClasses
    [Serializable]
    [EdmEntityType(NamespaceName = "FoxModel", Name = "sysdiagram")]
    [DataContract(IsReference = true)]
    public class sysdiagram : EntityObject
    {
        /// <summary>
        /// Fills the three non-nullable columns; version and definition stay null. For example,
        /// Createsysdiagram("Main", 1, 5) yields an entity keyed by diagram_id 5 with no version or
        /// definition. The key is diagram_id, not name, so this class does not stop two diagrams
        /// from sharing a name.
        /// </summary>
        public static sysdiagram Createsysdiagram(string name, int principal_id, int diagram_id)
        {
            var sysdiagram = new sysdiagram
            {
                name = name,
                principal_id = principal_id,
                diagram_id = diagram_id
            };
            return sysdiagram;
        }

        #region Scalar Properties

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                ReportPropertyChanging("name");
                // The name column is non-nullable, so a null name throws here before _name
                // changes.
                _name = StructuralObject.SetValidValue(value, false, "name");
                ReportPropertyChanged("name");
            }
        }
        private string _name;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember]
        public int principal_id
        {
            get
            {
                return _principal_id;
            }
            set
            {
                ReportPropertyChanging("principal_id");
                _principal_id = StructuralObject.SetValidValue(value, "principal_id");
                ReportPropertyChanged("principal_id");
            }
        }
        private int _principal_id;
    
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember]
        public int diagram_id
        {
            get { return _diagram_id; }
            set
            {
                // Key setter with the same early return on an unchanged value, here for an int
                // key.
                if (_diagram_id != value)
                {
                    ReportPropertyChanging("diagram_id");
                    _diagram_id = StructuralObject.SetValidValue(value, "diagram_id");
                    ReportPropertyChanged("diagram_id");
                }
            }
        }
        /// <summary>
        /// Defaults to 0 until assigned, so a sysdiagram built with new and no key has diagram_id
        /// 0.
        /// </summary>
        private int _diagram_id;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public Nullable<int> version
        {
            get
            {
                return _version;
            }
            set
            {
                ReportPropertyChanging("version");
                _version = StructuralObject.SetValidValue(value, "version");
                ReportPropertyChanged("version");
            }
        }
        private Nullable<int> _version;
    
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember]
        public byte[] definition
        {
            get
            {
                // Definition is the only byte array column; its getter passes the field through
                // StructuralObject.GetValidValue instead of returning it directly.
                return StructuralObject.GetValidValue(_definition);
            }
            set
            {
                ReportPropertyChanging("definition");
                // True allows null, matching IsNullable=true, so a diagram may be saved with no
                // definition.
                _definition = StructuralObject.SetValidValue(value, true, "definition");
                ReportPropertyChanged("definition");
            }
        }
        private byte[] _definition;

        #endregion

    }
}
