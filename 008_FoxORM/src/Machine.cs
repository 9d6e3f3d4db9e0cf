/*
 * Defines a Machine entity for the FoxModel conceptual model that the Entity Framework can track,
 * serialize and relate to other entities. Each scalar property keeps its value in a private field
 * and wraps every write in ReportPropertyChanging and ReportPropertyChanged calls so the change
 * tracker sees the edit. The Location and MachineProfile navigation properties keep no state of
 * their own. They read and write through the entity's RelationshipManager, using the named
 * FK_Machine_Location and FK_Machine_MachineProfile relationships. CreateMachine fills in the
 * required values in one call.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Fox.ORM
{
	[Serializable()]
	[EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "Machine")]
	[DataContract(IsReference = true)]
	public class Machine : EntityObject
	{
        #region Factory Method

        /// <summary>
        /// Sets the four values that must not be null; LocationId is left unset, so it stays null.
        /// A null description or machineReference fails in the matching setter, before the machine
        /// is returned.
        /// </summary>
        public static Machine CreateMachine(global::System.Guid machineId, global::System.String description, global::System.String machineReference, global::System.Guid machineProfileId)
        {
            Machine machine = new Machine();
            machine.MachineId = machineId;
            machine.Description = description;
            machine.MachineReference = machineReference;
            machine.MachineProfileId = machineProfileId;
            return machine;
        }
        #endregion
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid MachineId
        {
            get
            {
                return _MachineId;
            }
            set
            {
                // MachineId is the entity key, so change notifications are raised only when the
                // new Guid differs from the current one; assigning the same key is a no-op.
                if (_MachineId != value)
                {
                    ReportPropertyChanging("MachineId");
                    // SetValidValue for a Guid just passes the value through, since a non-nullable
                    // value type needs no null check.
                    _MachineId = StructuralObject.SetValidValue(value, "MachineId");
                    ReportPropertyChanged("MachineId");
                }
            }
        }
        private global::System.Guid _MachineId;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                // Unlike MachineId, this setter reports a change even when the same string is
                // assigned again.
                ReportPropertyChanging("Description");
                // The false argument marks the property as non-nullable, so SetValidValue throws
                // on null instead of storing it.
                _Description = StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.String MachineReference
        {
            get
            {
                return _MachineReference;
            }
            set
            {
                ReportPropertyChanging("MachineReference");
                // Uses the same non-nullable string rule as Description, so assigning null throws.
                _MachineReference = StructuralObject.SetValidValue(value, false, "MachineReference");
                ReportPropertyChanged("MachineReference");
            }
        }
        private global::System.String _MachineReference;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid MachineProfileId
        {
            get
            {
                return _MachineProfileId;
            }
            set
            {
                ReportPropertyChanging("MachineProfileId");
                // There is no equality check here, so writing the current Guid still raises both
                // notifications.
                _MachineProfileId = StructuralObject.SetValidValue(value, "MachineProfileId");
                ReportPropertyChanged("MachineProfileId");
            }
        }
        private global::System.Guid _MachineProfileId;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                // LocationId may be null, so a machine can exist with no location value; null is
                // stored as given.
                ReportPropertyChanging("LocationId");
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
            }
        }
        private Nullable<global::System.Int32> _LocationId;

        #endregion


        #region Navigation Properties

        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Machine_Location", "Location")]
        public Location Location
        {
            get
            {
                // Reads the related Location through the relationship manager. The result is null
                // when no Location is attached or loaded for this machine.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Machine_Location", "Location").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Machine_Location", "Location").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Location> LocationReference
        {
            get
            {
                // Returns the EntityReference itself, which gives callers access to loading and
                // key operations that the plain Location property does not expose.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Machine_Location", "Location");
            }
            set
            {
                // A null value is ignored, so this setter never clears the reference. A non-null
                // value is passed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_Machine_Location", "Location", value);
                }
            }
        }


        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Machine_MachineProfile", "MachineProfile")]
        public MachineProfile MachineProfile
        {
            get
            {
                // Works the same way as Location, but through the FK_Machine_MachineProfile
                // relationship. It returns null when no profile is attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MachineProfile>("FoxModel.FK_Machine_MachineProfile", "MachineProfile").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MachineProfile>("FoxModel.FK_Machine_MachineProfile", "MachineProfile").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<MachineProfile> MachineProfileReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MachineProfile>("FoxModel.FK_Machine_MachineProfile", "MachineProfile");
            }
            set
            {
                // As with LocationReference, null is skipped and only a non-null reference is
                // initialized on this entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MachineProfile>("FoxModel.FK_Machine_MachineProfile", "MachineProfile", value);
                }
            }
        }


        #endregion

    }
}
