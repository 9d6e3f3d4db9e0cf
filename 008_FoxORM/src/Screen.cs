/*
 * Maps one Screen row of the FoxModel entity model to an Entity Framework EntityObject. Each
 * scalar property stores its value in a private field. Each setter sends it through
 * StructuralObject.SetValidValue, between ReportPropertyChanging and ReportPropertyChanged, so the
 * change tracker sees the edit. Navigation properties hold no fields; they read and write through
 * the entity's RelationshipManager by relationship name. Hand-written helpers unpack two digits of
 * ScreenStyle, build a display label from the related Location, and query screens by location.
 */
namespace Fox.ORM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="Screen")]
    public class Screen : EntityObject
    {
    	/// <summary>
    	/// Reads the ones digit of ScreenStyle, and a zero digit reads as 1. For example,
    	/// ScreenStyle 23 gives 3, and ScreenStyle 20 gives 1. The setter clears the ones digit and
    	/// adds value, so setting 5 on 23 stores 25. The value is added without masking, so a value
    	/// of 10 or more also changes the tens digit. A negative ScreenStyle gives a non-positive
    	/// remainder, so it reads as 1.
    	/// </summary>
    	public int BackgroundStretch { get { return ScreenStyle % 10 > 0 ? ScreenStyle % 10 : 1; } set { ScreenStyle = ScreenStyle / 10 * 10 + value; } }
    
    	/// <summary>
    	/// Reads the tens digit of ScreenStyle scaled by 10, and a zero digit reads as 10. For
    	/// example, ScreenStyle 23 gives 20, and ScreenStyle 3 gives 10. The setter keeps only the
    	/// ones digit and adds value, so it expects a value already scaled by 10, as the getter
    	/// returns it. Setting 40 on 123 stores 43, which drops the hundreds digit.
    	/// </summary>
    	public int BackgroundTile { get { return ScreenStyle / 10 % 10 > 0 ? (ScreenStyle / 10 % 10) * 10 : 10; } set { ScreenStyle = ScreenStyle % 10 + value; } }
    
    	public string DescriptionLocation
    	{
    		// Dereferences Location, whose getter returns the reference's Value. If no Location is
    		// attached or loaded, this throws a NullReferenceException, so callers need the
    		// relationship loaded first.
    		get { return Description + " (" + Location.Description + ")"; }
    	}
    
    	/// <summary>
    	/// Filters on the LocationId foreign key rather than the Location navigation, and sorts by
    	/// Description. The query is lazy, so LocationIds is read when the result is enumerated,
    	/// not when this method returns. An empty LocationIds yields no screens.
    	/// </summary>
    	public static IEnumerable<Screen> GetReleventScreens(IEnumerable<int> LocationIds, BriroTo db)
    	{
    		return db.Screens.Where(s => LocationIds.Contains(s.LocationId)).OrderBy(s => s.Description);
    	}
    
        #region Factory Method
        
        /// <summary>
        /// Create a new Screen object.
        /// </summary>
        /// <param name="screenId">Initial value of the ScreenId property.</param>
        /// <param name="screenType">Initial value of the ScreenType property.</param>
        /// <param name="screenStyle">Initial value of the ScreenStyle property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="screenDelay">Initial value of the ScreenDelay property.</param>
        /// <param name="screenTime">Initial value of the ScreenTime property.</param>
        /// <param name="locationId">Initial value of the LocationId property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        public static Screen CreateScreen(global::System.Guid screenId, global::System.Int32 screenType, global::System.Int32 screenStyle, global::System.String description, global::System.Int32 screenDelay, global::System.Int32 screenTime, global::System.Int32 locationId, global::System.Boolean isEnabled)
        {
            // Sets only the properties marked IsNullable=false. BackgroundImage, Info and Template
            // stay null. The new object is not attached to any context, and LocationId is set as a
            // bare key without loading the Location entity.
            Screen screen = new Screen();
            screen.ScreenId = screenId;
            screen.ScreenType = screenType;
            screen.ScreenStyle = screenStyle;
            screen.Description = description;
            screen.ScreenDelay = screenDelay;
            screen.ScreenTime = screenTime;
            screen.LocationId = locationId;
            screen.IsEnabled = isEnabled;
            return screen;
        }

        #endregion
        #region Primitive Properties
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ScreenId
        {
            get
            {
                return _ScreenId;
            }
            set
            {
                // ScreenId is the entity key. Only this setter skips notification when the value
                // is unchanged, so assigning the current key again raises no change events.
                if (_ScreenId != value)
                {
                    ReportPropertyChanging("ScreenId");
                    _ScreenId = StructuralObject.SetValidValue(value, "ScreenId");
                    ReportPropertyChanged("ScreenId");
                }
            }
        }
        private global::System.Guid _ScreenId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ScreenType
        {
            get
            {
                return _ScreenType;
            }
            set
            {
                // Changing is reported before the field is written and Changed after it, so the
                // tracker can see the old value before the new one lands. The same order is kept
                // in every scalar setter below.
                ReportPropertyChanging("ScreenType");
                _ScreenType = StructuralObject.SetValidValue(value, "ScreenType");
                ReportPropertyChanged("ScreenType");
            }
        }
        private global::System.Int32 _ScreenType;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ScreenStyle
        {
            get
            {
                return _ScreenStyle;
            }
            set
            {
                // The BackgroundStretch and BackgroundTile setters both write through this setter.
                // Each such write raises the ScreenStyle change events, not events for the helper
                // property names.
                ReportPropertyChanging("ScreenStyle");
                _ScreenStyle = StructuralObject.SetValidValue(value, "ScreenStyle");
                ReportPropertyChanged("ScreenStyle");
            }
        }
        private global::System.Int32 _ScreenStyle;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // The false argument marks the string as non-nullable, so assigning null is
                // rejected here rather than at save time. Info and Template pass true and accept
                // null.
                _Description = StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ScreenDelay
        {
            get
            {
                return _ScreenDelay;
            }
            set
            {
                ReportPropertyChanging("ScreenDelay");
                _ScreenDelay = StructuralObject.SetValidValue(value, "ScreenDelay");
                ReportPropertyChanged("ScreenDelay");
            }
        }
        private global::System.Int32 _ScreenDelay;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ScreenTime
        {
            get
            {
                return _ScreenTime;
            }
            set
            {
                ReportPropertyChanging("ScreenTime");
                _ScreenTime = StructuralObject.SetValidValue(value, "ScreenTime");
                ReportPropertyChanged("ScreenTime");
            }
        }
        private global::System.Int32 _ScreenTime;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] BackgroundImage
        {
            get
            {
                // The byte array goes through GetValidValue on read as well as SetValidValue on
                // write. This is the only scalar getter in this class that does not return its
                // field directly.
                return StructuralObject.GetValidValue(_BackgroundImage);
            }
            set
            {
                ReportPropertyChanging("BackgroundImage");
                // True allows null, which matches IsNullable=true in the attribute above.
                _BackgroundImage = StructuralObject.SetValidValue(value, true, "BackgroundImage");
                ReportPropertyChanged("BackgroundImage");
            }
        }
        private global::System.Byte[] _BackgroundImage;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Info
        {
            get
            {
                return _Info;
            }
            set
            {
                ReportPropertyChanging("Info");
                _Info = StructuralObject.SetValidValue(value, true, "Info");
                ReportPropertyChanged("Info");
            }
        }
        private global::System.String _Info;
        
        /// <summary>
        /// This holds the foreign key column of the FK_Screen_Location relationship, which Location
        /// and LocationReference navigate. GetReleventScreens filters on this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                ReportPropertyChanging("LocationId");
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
            }
        }
        private global::System.Int32 _LocationId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Template
        {
            get
            {
                return _Template;
            }
            set
            {
                ReportPropertyChanging("Template");
                _Template = StructuralObject.SetValidValue(value, true, "Template");
                ReportPropertyChanged("Template");
            }
        }
        private global::System.String _Template;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                ReportPropertyChanging("IsEnabled");
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
            }
        }
        private global::System.Boolean _IsEnabled;

        #endregion

        #region Navigation Properties
        
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_MachineProfileScreen_Screen", "MachineProfileScreen")]
        public EntityCollection<MachineProfileScreen> MachineProfileScreens
        {
            get
            {
                // The collection comes from the RelationshipManager under the
                // FK_MachineProfileScreen_Screen relationship, with MachineProfileScreen as the
                // target role. This entity keeps no field for it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MachineProfileScreen>("FoxModel.FK_MachineProfileScreen_Screen", "MachineProfileScreen");
            }
            set
            {
                // A null assignment is ignored, so the existing related collection is left as it
                // is. A non-null collection is handed to InitializeRelatedCollection, mainly for
                // use by serializers. The other collection setters below follow the same rule.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MachineProfileScreen>("FoxModel.FK_MachineProfileScreen_Screen", "MachineProfileScreen", value);
                }
            }
        }
        
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Screen_Location", "Location")]
        public Location Location
        {
            get
            {
                // Returns the Value of the FK_Screen_Location reference, which is null when no
                // related Location is attached or loaded. The setter assigns through the same
                // reference, so it changes the relationship rather than a field.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Screen_Location", "Location").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Screen_Location", "Location").Value = value;
            }
        }

        /// <summary>
        /// Browsable(false) hides this reference from property grids. Unlike Location, it carries
        /// no XmlIgnore or SoapIgnore, so it stays serializable alongside DataMember.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Location> LocationReference
        {
            get
            {
                // Returns the EntityReference object itself rather than its Value. Callers use it
                // to load or inspect the Location relationship without dereferencing Location.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_Screen_Location", "Location");
            }
            set
            {
                // As with the collections, a null assignment is ignored, and a non-null reference
                // goes to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_Screen_Location", "Location", value);
                }
            }
        }
        
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_ScreenContent_Screen", "ScreenContent")]
        public EntityCollection<ScreenContent> ScreenContents
        {
            get
            {
                // Returns the ScreenContent entities related through FK_ScreenContent_Screen,
                // fetched from the RelationshipManager on each access.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ScreenContent>("FoxModel.FK_ScreenContent_Screen", "ScreenContent");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ScreenContent>("FoxModel.FK_ScreenContent_Screen", "ScreenContent", value);
                }
            }
        }
        
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_JobTypeScreen_Screen", "JobTypeScreen")]
        public EntityCollection<JobTypeScreen> JobTypeScreens
        {
            get
            {
                // Returns the JobTypeScreen entities related through FK_JobTypeScreen_Screen,
                // resolved in the same way as the other collections.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JobTypeScreen>("FoxModel.FK_JobTypeScreen_Screen", "JobTypeScreen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JobTypeScreen>("FoxModel.FK_JobTypeScreen_Screen", "JobTypeScreen", value);
                }
            }
        }
        
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitScreen_Screen", "PermitScreen")]
        public EntityCollection<PermitScreen> PermitScreens
        {
            get
            {
                // Returns the PermitScreen entities related through FK_PermitScreen_Screen, again
                // resolved by relationship and role name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PermitScreen>("FoxModel.FK_PermitScreen_Screen", "PermitScreen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PermitScreen>("FoxModel.FK_PermitScreen_Screen", "PermitScreen", value);
                }
            }
        }
        
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_PermitVersionScreen_Screen", "PermitVersionScreen")]
        public EntityCollection<PermitVersionScreen> PermitVersionScreens
        {
            get
            {
                // Returns the PermitVersionScreen entities related through
                // FK_PermitVersionScreen_Screen. The relationship and role strings must match the
                // FoxModel model exactly, or the lookup fails.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PermitVersionScreen>("FoxModel.FK_PermitVersionScreen_Screen", "PermitVersionScreen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PermitVersionScreen>("FoxModel.FK_PermitVersionScreen_Screen", "PermitVersionScreen", value);
                }
            }
        }

        #endregion
    }
}
