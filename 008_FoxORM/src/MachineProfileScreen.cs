/*
 * Maps one row of the FoxModel MachineProfileScreen entity for Entity Framework. Each row links a
 * machine profile to a screen and carries an order value, a process value, two optional visit ids
 * and a set of locations. Scalar values live in private fields, and their setters send every write
 * through EntityObject's change notifications, which is how an attached context learns what to
 * update. Related entities are not stored here: each navigation property asks the inherited
 * RelationshipManager for the end named by an association string and a role. The class serializes
 * by data contract with reference tracking, while XML and SOAP serializers skip the related
 * objects.
 */
using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
namespace Fox.ORM
{
    /// <summary>
    /// IsReference=true makes the data contract serializer write each object once and refer back to
    /// it afterwards, which lets the two-way links between related entities serialize without
    /// looping.
    /// </summary>
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="MachineProfileScreen")]
    [DataContractAttribute(IsReference=true)]
    public class MachineProfileScreen : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Fills only the key and the columns mapped as non-nullable; VisitTypeId and
        /// VisitUserTypeId stay null and no related entity is set. The returned instance is
        /// detached and reaches the database only after it is added to a context.
        /// </summary>
        public static MachineProfileScreen CreateMachineProfileScreen(global::System.Guid machineProfileScreenId, global::System.Guid machineProfileId, global::System.Guid screenId, global::System.Int32 screenOrder, global::System.Int32 process)
        {
            MachineProfileScreen machineProfileScreen = new MachineProfileScreen();
            machineProfileScreen.MachineProfileScreenId = machineProfileScreenId;
            machineProfileScreen.MachineProfileId = machineProfileId;
            machineProfileScreen.ScreenId = screenId;
            machineProfileScreen.ScreenOrder = screenOrder;
            machineProfileScreen.Process = process;
            return machineProfileScreen;
        }
        #endregion
        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MachineProfileScreenId
        {
            get
            {
                return _MachineProfileScreenId;
            }
            set
            {
                // The key setter skips the notifications when the value is unchanged, so
                // reassigning the same id is harmless, while a real change to the key of an entity
                // the context tracks is refused by the change tracker.
                if (_MachineProfileScreenId != value)
                {
                    // Changing must come before the write and Changed after it, so the context can
                    // record the old value before it is replaced.
                    this.ReportPropertyChanging("MachineProfileScreenId");
                    this._MachineProfileScreenId = StructuralObject.SetValidValue(value, "MachineProfileScreenId");
                    this.ReportPropertyChanged("MachineProfileScreenId");
                }
            }
        }
        private global::System.Guid _MachineProfileScreenId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MachineProfileId
        {
            get
            {
                return _MachineProfileId;
            }
            set
            {
                // Unlike the key, non-key setters raise both notifications on every assignment, so
                // writing the current value again still goes through change tracking.
                this.ReportPropertyChanging("MachineProfileId");
                this._MachineProfileId = StructuralObject.SetValidValue(value, "MachineProfileId");
                this.ReportPropertyChanged("MachineProfileId");
            }
        }
        private global::System.Guid _MachineProfileId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ScreenId
        {
            get
            {
                return _ScreenId;
            }
            set
            {
                this.ReportPropertyChanging("ScreenId");
                this._ScreenId = StructuralObject.SetValidValue(value, "ScreenId");
                this.ReportPropertyChanged("ScreenId");
            }
        }
        private global::System.Guid _ScreenId;
    
        /// <summary>
        /// Nullable column left null by the factory; SetValidValue passes null through unchanged
        /// for Nullable&lt;Guid&gt;.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VisitTypeId
        {
            get
            {
                return _VisitTypeId;
            }
            set
            {
                this.ReportPropertyChanging("VisitTypeId");
                this._VisitTypeId = StructuralObject.SetValidValue(value, "VisitTypeId");
                this.ReportPropertyChanged("VisitTypeId");
            }
        }
        private Nullable<global::System.Guid> _VisitTypeId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VisitUserTypeId
        {
            get
            {
                return _VisitUserTypeId;
            }
            set
            {
                this.ReportPropertyChanging("VisitUserTypeId");
                this._VisitUserTypeId = StructuralObject.SetValidValue(value, "VisitUserTypeId");
                this.ReportPropertyChanged("VisitUserTypeId");
            }
        }
        private Nullable<global::System.Guid> _VisitUserTypeId;
    
        /// <summary>
        /// Set by the factory; an instance made with new and never assigned keeps the int default
        /// of 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ScreenOrder
        {
            get
            {
                return _ScreenOrder;
            }
            set
            {
                this.ReportPropertyChanging("ScreenOrder");
                this._ScreenOrder = StructuralObject.SetValidValue(value, "ScreenOrder");
                this.ReportPropertyChanged("ScreenOrder");
            }
        }
        private global::System.Int32 _ScreenOrder;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Process
        {
            get
            {
                return _Process;
            }
            set
            {
                this.ReportPropertyChanging("Process");
                this._Process = StructuralObject.SetValidValue(value, "Process");
                this.ReportPropertyChanged("Process");
            }
        }
        private global::System.Int32 _Process;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related MachineProfile out of XML and SOAP output,
        /// while DataMember still includes it for the data contract serializer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_MachineProfileScreen_MachineProfile", "MachineProfile")]
        public MachineProfile MachineProfile
        {
            get
            {
                // Reads Value from the reference for the FK_MachineProfileScreen_MachineProfile
                // association's MachineProfile role; the getter, the setter and
                // MachineProfileReference must all use the same association and role strings as
                // the model, or the relationship manager cannot resolve the end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MachineProfile>("FoxModel.FK_MachineProfileScreen_MachineProfile", "MachineProfile").Value;
            }
            // Setting Value relates this row to the given profile, and assigning null removes the
            // relationship.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MachineProfile>("FoxModel.FK_MachineProfileScreen_MachineProfile", "MachineProfile").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<MachineProfile> MachineProfileReference
        {
            get
            {
                // Exposes the EntityReference itself, through which callers can load the related
                // profile or read its EntityKey without loading it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MachineProfile>("FoxModel.FK_MachineProfileScreen_MachineProfile", "MachineProfile");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place; a
                // non-null one is handed to InitializeRelatedReference, which is how the data
                // contract serializer can restore this DataMember.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MachineProfile>("FoxModel.FK_MachineProfileScreen_MachineProfile", "MachineProfile", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_MachineProfileScreen_Screen", "Screen")]
        public Screen Screen
        {
            get
            {
                // Same pattern as MachineProfile, but for the FK_MachineProfileScreen_Screen
                // association; setting Value changes which screen this row points to.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_MachineProfileScreen_Screen", "Screen").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_MachineProfileScreen_Screen", "Screen").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Screen> ScreenReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_MachineProfileScreen_Screen", "Screen");
            }
            set
            {
                // As with MachineProfileReference, null is ignored and only a non-null reference
                // is initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Screen>("FoxModel.FK_MachineProfileScreen_Screen", "Screen", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "MachineProfileScreenLocation", "Location")]
        public EntityCollection<Location> Locations
        {
            get
            {
                // Returns the live EntityCollection for the MachineProfileScreenLocation
                // association, so Add and Remove on it change which locations are related to this
                // row.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.MachineProfileScreenLocation", "Location");
            }
            set
            {
                // Null is ignored; a non-null collection is attached with
                // InitializeRelatedCollection rather than copied item by item.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.MachineProfileScreenLocation", "Location", value);
                }
            }
        }

        #endregion

    }
}
