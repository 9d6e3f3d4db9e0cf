/*
 * Defines an Entity Framework entity for a machine profile: a keyed row of mapped scalar settings
 * plus navigation collections to machines, languages, locations, visit types, hosts, screens and
 * visit user types. Apart from the mapped columns, a group of plain public fields holds further
 * settings that are stored only inside the nullable Style column, as an XML document rooted at a
 * MachineProfile element. LoadStyle parses that XML into the fields. Callers then read or change
 * the fields, and UpdateStyle or UpdateStyleQR rebuild their elements and write the XML back into
 * Style. Field changes stay on the instance unless one of those update methods runs.
 * GetWelcomeScreens queries a supplied context for the profile's ordered screens, and
 * CreateMachineProfile builds an instance with every required column set.
 */
namespace Fox.ORM
{
    using System;
    using System.Collections.Generic;
    using System.Data.Objects.DataClasses;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Maps to the FoxModel MachineProfile entity type. IsReference=true makes the data-contract
    /// serializer keep object identity, so shared or cyclic references among related entities
    /// serialize as references rather than as repeated copies.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="MachineProfile")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class MachineProfile : EntityObject
    {
        #region Primitive Properties
        /// <summary>
        /// Entity key of the profile. Its setter raises change notifications only when the new
        /// value differs, so reassigning the current key does nothing. The other scalar setters
        /// below notify on every assignment, even when the value is equal.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MachineProfileId
        {
            get
            {
                return this._MachineProfileId;
            }
            set
            {
                if (this._MachineProfileId != value)
                {
                    this.ReportPropertyChanging("MachineProfileId");
                    this._MachineProfileId = StructuralObject.SetValidValue(value, "MachineProfileId");
                    this.ReportPropertyChanged("MachineProfileId");
                }
            }
        }
        private global::System.Guid _MachineProfileId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                // Required column: SetValidValue with isNullable false throws on null instead of
                // storing it. SettingPIN and SystemMaintenance follow the same rule.
                this._Description = StructuralObject.SetValidValue(value, false, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private string _Description;
    
        /// <summary>
        /// For value-type columns such as this flag, SetValidValue returns the value unchanged;
        /// only the change notifications around it matter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool ExpectedList
        {
            get
            {
                return this._ExpectedList;
            }
            set
            {
                this.ReportPropertyChanging("ExpectedList");
                this._ExpectedList = StructuralObject.SetValidValue(value, "ExpectedList");
                this.ReportPropertyChanged("ExpectedList");
            }
        }
        private bool _ExpectedList;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool AllowWalkIn
        {
            get
            {
                return this._AllowWalkIn;
            }
            set
            {
                this.ReportPropertyChanging("AllowWalkIn");
                this._AllowWalkIn = StructuralObject.SetValidValue(value, "AllowWalkIn");
                this.ReportPropertyChanged("AllowWalkIn");
            }
        }
        private bool _AllowWalkIn;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool OpenVisits
        {
            get
            {
                return this._OpenVisits;
            }
            set
            {
                this.ReportPropertyChanging("OpenVisits");
                this._OpenVisits = StructuralObject.SetValidValue(value, "OpenVisits");
                this.ReportPropertyChanged("OpenVisits");
            }
        }
        private bool _OpenVisits;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool ShowHosts
        {
            get
            {
                return this._ShowHosts;
            }
            set
            {
                this.ReportPropertyChanging("ShowHosts");
                this._ShowHosts = StructuralObject.SetValidValue(value, "ShowHosts");
                this.ReportPropertyChanged("ShowHosts");
            }
        }
        private bool _ShowHosts;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int SyncInterval
        {
            get
            {
                return this._SyncInterval;
            }
            set
            {
                this.ReportPropertyChanging("SyncInterval");
                this._SyncInterval = StructuralObject.SetValidValue(value, "SyncInterval");
                this.ReportPropertyChanged("SyncInterval");
            }
        }
        private int _SyncInterval;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Timeout
        {
            get
            {
                return this._Timeout;
            }
            set
            {
                this.ReportPropertyChanging("Timeout");
                this._Timeout = StructuralObject.SetValidValue(value, "Timeout");
                this.ReportPropertyChanged("Timeout");
            }
        }
        private int _Timeout;
    
        /// <summary>
        /// Mapped integer column. It is separate from the ShowOnScreenKeyboard field and from the X
        /// and Y position fields, which live only in the Style XML.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int OnScreenKeyboard
        {
            get
            {
                return this._OnScreenKeyboard;
            }
            set
            {
                this.ReportPropertyChanging("OnScreenKeyboard");
                this._OnScreenKeyboard = StructuralObject.SetValidValue(value, "OnScreenKeyboard");
                this.ReportPropertyChanged("OnScreenKeyboard");
            }
        }
        private int _OnScreenKeyboard;

        /// <summary>
        /// Keyboard position, read from and written to the OnScreenKeyboard element named Position.
        /// The values 0 and 20 hold only until LoadStyle finds that element. After that, an
        /// unparsable X or Y becomes 0, because int.TryParse writes 0 to its out argument on
        /// failure.
        /// </summary>
        public int OnScreenKeyboardX = 0;
        public int OnScreenKeyboardY = 20;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TimeoutDelay
        {
            get
            {
                return this._TimeoutDelay;
            }
            set
            {
                this.ReportPropertyChanging("TimeoutDelay");
                this._TimeoutDelay = StructuralObject.SetValidValue(value, "TimeoutDelay");
                this.ReportPropertyChanged("TimeoutDelay");
            }
        }
        private int _TimeoutDelay;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string SettingPIN
        {
            get
            {
                return this._SettingPIN;
            }
            set
            {
                this.ReportPropertyChanging("SettingPIN");
                this._SettingPIN = StructuralObject.SetValidValue(value, false, "SettingPIN");
                this.ReportPropertyChanged("SettingPIN");
            }
        }
        private string _SettingPIN;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int LocationImage
        {
            get
            {
                return this._LocationImage;
            }
            set
            {
                this.ReportPropertyChanging("LocationImage");
                this._LocationImage = StructuralObject.SetValidValue(value, "LocationImage");
                this.ReportPropertyChanged("LocationImage");
            }
        }
        private int _LocationImage;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int HostPhoto
        {
            get
            {
                return this._HostPhoto;
            }
            set
            {
                this.ReportPropertyChanging("HostPhoto");
                this._HostPhoto = StructuralObject.SetValidValue(value, "HostPhoto");
                this.ReportPropertyChanged("HostPhoto");
            }
        }
        private int _HostPhoto;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int VisitorPhoto
        {
            get
            {
                return this._VisitorPhoto;
            }
            set
            {
                this.ReportPropertyChanging("VisitorPhoto");
                this._VisitorPhoto = StructuralObject.SetValidValue(value, "VisitorPhoto");
                this.ReportPropertyChanged("VisitorPhoto");
            }
        }
        private int _VisitorPhoto;

        /// <summary>
        /// The only nullable string column; it carries the XML document behind the unmapped style
        /// fields. LoadStyle, UpdateStyle and UpdateStyleQR each replace null with an empty
        /// MachineProfile root before parsing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Style
        {
            get
            {
                return this._Style;
            }
            set
            {
                this.ReportPropertyChanging("Style");
                this._Style = StructuralObject.SetValidValue(value, true, "Style");
                this.ReportPropertyChanged("Style");
            }
        }
        private string _Style;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string SystemMaintenance
        {
            get
            {
                return this._SystemMaintenance;
            }
            set
            {
                this.ReportPropertyChanging("SystemMaintenance");
                this._SystemMaintenance = StructuralObject.SetValidValue(value, false, "SystemMaintenance");
                this.ReportPropertyChanged("SystemMaintenance");
            }
        }
        private string _SystemMaintenance;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool CreateUsers
        {
            get
            {
                return this._CreateUsers;
            }
            set
            {
                this.ReportPropertyChanging("CreateUsers");
                this._CreateUsers = StructuralObject.SetValidValue(value, "CreateUsers");
                this.ReportPropertyChanged("CreateUsers");
            }
        }
        private bool _CreateUsers;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int CheckInProcess
        {
            get
            {
                return this._CheckInProcess;
            }
            set
            {
                this.ReportPropertyChanging("CheckInProcess");
                this._CheckInProcess = StructuralObject.SetValidValue(value, "CheckInProcess");
                this.ReportPropertyChanged("CheckInProcess");
            }
        }
        private int _CheckInProcess;

        /// <summary>
        /// Unmapped fields from here on take no part in change tracking. Their values reach Style
        /// only when UpdateStyle or UpdateStyleQR serializes them. The initializers are the values
        /// in effect until LoadStyle reads a matching element. These three come from the MainBorder
        /// element named Type.
        /// </summary>
        public int MainBorderLeft = 2;
        public int MainBorderMiddle = 4;
        public int MainBorderRight = 1;

        /// <summary>
        /// Filled from the MainBorder element named HorizontalAlignment, attributes Left, Middle
        /// and Right.
        /// </summary>
        public int MainBorderHAlignmentLeft = 1;
        public int MainBorderHAlignmentMiddle = 1;
        public int MainBorderHAlignmentRight = 1;
        
        /// <summary>
        /// CameraDelay comes from the Camera element's Delay attribute, and HostFilterCharacters
        /// from the Host element's Characters attribute.
        /// </summary>
        public int CameraDelay = 5;
        public int HostFilterCharacters = 0;
        /// <summary>
        /// LoadStyle passes these backing fields directly as out arguments to int.TryParse, which
        /// the wrapping properties below could not be. The properties are plain pass-throughs with
        /// no mapping or notification.
        /// </summary>
        public int _VisitorList = 9;
        public int _CompanyList = 9;
        public int _OnsiteList = 9;

        /// <summary>
        /// Character counts read from the Characters attribute of the Expected, Visitors and
        /// Company elements respectively.
        /// </summary>
        public int SelectExpectedCharacters = 0;
        public int SelectVisitorCharacters = 0;
        public int SelectCompanyCharacters = 0;

        /// <summary>
        /// Both come from the Checkout element: Checkout from its Mode attribute,
        /// CheckoutCharacters from its Characters attribute.
        /// </summary>
        public int Checkout = 0;
        public int CheckoutCharacters = 0;

        public int VisitorList
        {
            get { return _VisitorList; }
            set { _VisitorList = value; }
        }

        public int CompanyList
        {
            get { return _CompanyList; }
            set { _CompanyList = value; }
        }

        public int OnsiteList
        {
            get { return _OnsiteList; }
            set { _OnsiteList = value; }
        }

        /// <summary>
        /// QR code identifiers kept in the QRCode element, and only UpdateStyleQR writes them. An
        /// unparsable value in the XML reads back as Guid.Empty, which is also the default.
        /// </summary>
        public Guid SettingsAccess = Guid.Empty;
        public Guid SettingsWebsite = Guid.Empty;
        public Guid SettingViewFireReport = Guid.Empty;
        public Guid SettingPrintFireReport = Guid.Empty;
        public Guid SettingLogout = Guid.Empty;
        public Guid SettingExit = Guid.Empty;

        /// <summary>
        /// UseCompany reads the Company element's Visible attribute, and CreateCompanies reads its
        /// optional Create attribute.
        /// </summary>
        public bool UseCompany = true;
        public bool CreateCompanies = true;

        /// <summary>
        /// These come from the Passes, Checkin and Warning elements respectively.
        /// </summary>
        public bool ConfirmScan = false;
        public bool MultipleVisitor = true;
        public bool DisplayWarning = true;

        /// <summary>
        /// Stored under the attribute name SearchLocation in the Search element, not under the
        /// field's own name.
        /// </summary>
        public bool DisplayLocationSearchBox = false;

        /// <summary>
        /// Not part of the Style XML: LoadStyle and UpdateStyle leave it alone, so it holds only
        /// what code sets on this instance.
        /// </summary>
        public bool ShowOnScreenKeyboard = true;
        #endregion

        #region Navigation Properties
        /// <summary>
        /// The ignore attributes keep navigation collections out of XML and SOAP serialization,
        /// while DataMember includes them in data-contract serialization. The getter resolves the
        /// collection through the relationship manager by relationship name and target role. The
        /// setter ignores null, so assigning null leaves the current collection in place.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Machine_MachineProfile", "Machine")]
        public EntityCollection<Machine> Machines
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Machine>("FoxModel.FK_Machine_MachineProfile", "Machine");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Machine>("FoxModel.FK_Machine_MachineProfile", "Machine", value);
                }
            }
        }
        #endregion
        #region Navigation Properties
        /// <summary>
        /// Same getter pattern and null-ignoring setter as Machines, keyed by the
        /// MachineProfileLanguage relationship and the Language role.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "MachineProfileLanguage", "Language")]
        public EntityCollection<Language> Languages
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Language>("FoxModel.MachineProfileLanguage", "Language");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Language>("FoxModel.MachineProfileLanguage", "Language", value);
                }
            }
        }

        #endregion
        #region Navigation Properties
        /// <summary>
        /// Same pattern, over the MachineProfileLocation relationship with the Location role.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "MachineProfileLocation", "Location")]
        public EntityCollection<Location> Locations
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.MachineProfileLocation", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.MachineProfileLocation", "Location", value);
                }
            }
        }
        #endregion
        #region Navigation Properties
        /// <summary>
        /// Same pattern, over the MachineProfileVisitType relationship with the VisitType role.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "MachineProfileVisitType", "VisitType")]
        public EntityCollection<VisitType> VisitTypes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitType>("FoxModel.MachineProfileVisitType", "VisitType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitType>("FoxModel.MachineProfileVisitType", "VisitType", value);
                }
            }
        }
        #endregion
        #region Navigation Properties
        /// <summary>
        /// Same pattern, over the FK_MachineProfileHost_MachineProfile relationship with the
        /// MachineProfileHost role.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_MachineProfileHost_MachineProfile", "MachineProfileHost")]
        public EntityCollection<MachineProfileHost> MachineProfileHosts
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MachineProfileHost>("FoxModel.FK_MachineProfileHost_MachineProfile", "MachineProfileHost");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MachineProfileHost>("FoxModel.FK_MachineProfileHost_MachineProfile", "MachineProfileHost", value);
                }
            }
        }
        #endregion
        #region Navigation Properties
        /// <summary>
        /// Link rows between this profile and screens. GetWelcomeScreens does not read this
        /// collection; it queries the context directly, so it works whether or not this collection
        /// has been loaded.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_MachineProfileScreen_MachineProfile", "MachineProfileScreen")]
        public EntityCollection<MachineProfileScreen> MachineProfileScreens
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MachineProfileScreen>("FoxModel.FK_MachineProfileScreen_MachineProfile", "MachineProfileScreen");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MachineProfileScreen>("FoxModel.FK_MachineProfileScreen_MachineProfile", "MachineProfileScreen", value);
                }
            }
        }
        #endregion
        #region Navigation Properties
        /// <summary>
        /// Same pattern, over the MachineProfileVisitUserType relationship with the VisitUserType
        /// role.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "MachineProfileVisitUserType", "VisitUserType")]
        public EntityCollection<VisitUserType> VisitUserTypes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserType>("FoxModel.MachineProfileVisitUserType", "VisitUserType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserType>("FoxModel.MachineProfileVisitUserType", "VisitUserType", value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Get the welcome screens for this profile
        /// </summary>
        /// <param name="Db"></param>
        /// <returns></returns>
        public List<Screen> GetWelcomeScreens(BriroTo Db)
        {

            // Runs against the supplied context, filters link rows by this profile's key, sorts
            // them ascending by ScreenOrder and projects each row to its Screen. ToList runs the
            // query at once. A profile with no links gives an empty list, and rows that share a
            // ScreenOrder come back in no defined order.
            return (from s in Db.MachineProfileScreens
                    where s.MachineProfileId == this.MachineProfileId
                    orderby s.ScreenOrder
                    select s.Screen).ToList();

        }

        /// <summary>
		/// Retrieve style values from xml.
		/// </summary>
        public void LoadStyle()
        {

            // Null is replaced through the Style setter. Calling LoadStyle on a profile with no
            // style therefore raises a Style change notification and leaves that minimal root
            // stored on the entity.
            if (Style == null)
                Style = "<MachineProfile></MachineProfile>";

            // XDocument.Parse throws on malformed text, so Style must hold a well-formed document
            // before any field is read.
            XDocument xdoc = XDocument.Parse(Style);

            // Each lookup takes direct children of a MachineProfile element with one tag and keeps
            // the first whose Name attribute matches; later duplicates are ignored. Every child
            // with that tag needs a Name attribute for the filter to evaluate. When no element
            // matches, the fields keep whatever values they already had.
            var el = xdoc.Descendants("MachineProfile").Elements("OnScreenKeyboard").Where(e => e.Attribute("Name").Value == "Position").FirstOrDefault();
            if (el != null)
            {
                // Attributes read without a null check, such as X and Y here, must be present once
                // the element exists. Y="abc" turns the default 20 into 0, because a failed
                // int.TryParse still assigns its out argument.
                int.TryParse(el.Attributes("X").SingleOrDefault().Value, out OnScreenKeyboardX);
                int.TryParse(el.Attributes("Y").SingleOrDefault().Value, out OnScreenKeyboardY);
            }

            // Two MainBorder elements are told apart by Name: Type supplies the border values read
            // here, and HorizontalAlignment supplies the alignment values read next.
            el = xdoc.Descendants("MachineProfile").Elements("MainBorder").Where(e => e.Attribute("Name").Value == "Type").FirstOrDefault();
            if (el != null)
            {
                int.TryParse(el.Attributes("Left").SingleOrDefault().Value, out MainBorderLeft);
                int.TryParse(el.Attributes("Middle").SingleOrDefault().Value, out MainBorderMiddle);
                int.TryParse(el.Attributes("Right").SingleOrDefault().Value, out MainBorderRight);
            }

            el = xdoc.Descendants("MachineProfile").Elements("MainBorder").Where(e => e.Attribute("Name").Value == "HorizontalAlignment").FirstOrDefault();
            if (el != null)
            {
                int.TryParse(el.Attributes("Left").SingleOrDefault().Value, out MainBorderHAlignmentLeft);
                int.TryParse(el.Attributes("Middle").SingleOrDefault().Value, out MainBorderHAlignmentMiddle);
                int.TryParse(el.Attributes("Right").SingleOrDefault().Value, out MainBorderHAlignmentRight);
            }

            // A single required Delay attribute. The same zero-on-failure rule applies, so
            // Delay="" turns the default 5 into 0.
            el = xdoc.Descendants("MachineProfile").Elements("Camera").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
            {
                int.TryParse(el.Attributes("Delay").SingleOrDefault().Value, out CameraDelay);
            }

            // All six attributes are required once the QRCode element exists. Each failed
            // Guid.TryParse stores Guid.Empty in its field.
            el = xdoc.Descendants("MachineProfile").Elements("QRCode").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
            {
                Guid.TryParse(el.Attributes("Access").SingleOrDefault().Value, out SettingsAccess);
                Guid.TryParse(el.Attributes("Website").SingleOrDefault().Value, out SettingsWebsite);
                Guid.TryParse(el.Attributes("ViewFireReport").SingleOrDefault().Value, out SettingViewFireReport);
                Guid.TryParse(el.Attributes("PrintFireReport").SingleOrDefault().Value, out SettingPrintFireReport);
                Guid.TryParse(el.Attributes("Logout").SingleOrDefault().Value, out SettingLogout);
                Guid.TryParse(el.Attributes("Exit").SingleOrDefault().Value, out SettingExit);
            }

            el = xdoc.Descendants("MachineProfile").Elements("Company").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
            {
                // Visible is required. Create, CompanyList and Characters are optional; when one
                // is missing, its field keeps its value. bool.TryParse ignores case, so "true" and
                // "True" both give true, while any other text gives false.
                bool.TryParse(el.Attributes("Visible").SingleOrDefault().Value, out UseCompany);
                if (el.Attributes("Create").SingleOrDefault() != null)
                    bool.TryParse(el.Attributes("Create").SingleOrDefault().Value, out CreateCompanies);
                if (el.Attributes("CompanyList").SingleOrDefault() != null)
                    int.TryParse(el.Attributes("CompanyList").SingleOrDefault().Value, out _CompanyList);

                if (el.Attributes("Characters").SingleOrDefault() != null)
                    int.TryParse(el.Attributes("Characters").SingleOrDefault().Value, out SelectCompanyCharacters); 
            }

            // ConfirmScan must be present when the Passes element exists. Text other than a true
            // or false value clears the field.
            el = xdoc.Descendants("MachineProfile").Elements("Passes").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
                bool.TryParse(el.Attributes("ConfirmScan").SingleOrDefault().Value, out ConfirmScan);

            // DisplayWarning is required in the Warning element. A failed parse sets the default
            // true to false.
            el = xdoc.Descendants("MachineProfile").Elements("Warning").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
                bool.TryParse(el.Attributes("DisplayWarning").SingleOrDefault().Value, out DisplayWarning);

            // SearchLocation is required in the Search element and fills DisplayLocationSearchBox.
            el = xdoc.Descendants("MachineProfile").Elements("Search").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
                bool.TryParse(el.Attributes("SearchLocation").SingleOrDefault().Value, out DisplayLocationSearchBox);


            // Characters is required in the Host element.
            el = xdoc.Descendants("MachineProfile").Elements("Host").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
                int.TryParse(el.Attributes("Characters").SingleOrDefault().Value, out HostFilterCharacters);

            el = xdoc.Descendants("MachineProfile").Elements("Checkout").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
            {
                // Mode and Characters are both required when the Checkout element exists.
                int.TryParse(el.Attributes("Mode").SingleOrDefault().Value, out Checkout);
                int.TryParse(el.Attributes("Characters").SingleOrDefault().Value, out CheckoutCharacters);

                // ShowOnsiteVisitors is compared with the exact string "True", so unlike the
                // bool.TryParse reads it is case-sensitive, and "true" is ignored. A match sets
                // OnsiteList to 1. An OnsiteList attribute, read next, wins:
                // ShowOnsiteVisitors="True" with OnsiteList="3" ends at 3, and with OnsiteList="x"
                // ends at 0.
                if (el.Attributes("ShowOnsiteVisitors").SingleOrDefault() != null && el.Attributes("ShowOnsiteVisitors").SingleOrDefault().Value == "True")
                    OnsiteList = 1;
                if (el.Attributes("OnsiteList").SingleOrDefault() != null)
                    int.TryParse(el.Attributes("OnsiteList").SingleOrDefault().Value, out _OnsiteList);
            }

            el = xdoc.Descendants("MachineProfile").Elements("Visitors").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
            {
                // Characters is required here. SelectVisitors and VisitorList follow the same
                // exact-"True" and later-attribute-wins pattern as the Checkout element:
                // SelectVisitors="True" with no VisitorList attribute gives 1 instead of the
                // default 9.
                int.TryParse(el.Attributes("Characters").SingleOrDefault().Value, out SelectVisitorCharacters);
                if (el.Attributes("SelectVisitors").SingleOrDefault() != null && el.Attributes("SelectVisitors").SingleOrDefault().Value == "True")
                    VisitorList = 1;
                if (el.Attributes("VisitorList").SingleOrDefault() != null)
                    int.TryParse(el.Attributes("VisitorList").SingleOrDefault().Value, out _VisitorList);
            }

            // MultipleVisitor is required in the Checkin element.
            el = xdoc.Descendants("MachineProfile").Elements("Checkin").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
                bool.TryParse(el.Attributes("MultipleVisitor").SingleOrDefault().Value, out MultipleVisitor);

            // Characters is required in the Expected element and fills SelectExpectedCharacters.
            el = xdoc.Descendants("MachineProfile").Elements("Expected").Where(e => e.Attribute("Name").Value == "Settings").FirstOrDefault();
            if (el != null)
                int.TryParse(el.Attributes("Characters").SingleOrDefault().Value, out SelectExpectedCharacters);

        }

        /// <summary>
		/// Udate style with values.
		/// </summary>
        public void UpdateStyle()
        {

            // Null is handled as in LoadStyle, so the rebuilt document always has a MachineProfile
            // root to add to.
            if (Style == null)
                Style = "<MachineProfile></MachineProfile>";

            XDocument xdoc = XDocument.Parse(Style);

            // Each block is rebuilt by removing every element with that tag anywhere under
            // MachineProfile and adding one fresh direct child from the current fields, so
            // repeated calls never pile up duplicates. Elements with tags this method does not
            // touch, QRCode among them, stay as they were.
            xdoc.Descendants("MachineProfile").Descendants("OnScreenKeyboard").Remove();
            // SingleOrDefault needs exactly one MachineProfile element for the Add to succeed. The
            // markup is formatted only from numbers, booleans and GUIDs, so no value needs XML
            // escaping.
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<OnScreenKeyboard Name=\"Position\" X=\"{0}\" Y=\"{1}\"/>", OnScreenKeyboardX, OnScreenKeyboardY)));


            // A single Remove drops both MainBorder elements, so both are added back: Type first,
            // then HorizontalAlignment.
            xdoc.Descendants("MachineProfile").Descendants("MainBorder").Remove();
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<MainBorder Name=\"Type\" Left=\"{0}\" Middle=\"{1}\" Right=\"{2}\"/>", MainBorderLeft, MainBorderMiddle, MainBorderRight)));
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<MainBorder Name=\"HorizontalAlignment\" Left=\"{0}\" Middle=\"{1}\" Right=\"{2}\"/>", MainBorderHAlignmentLeft, MainBorderHAlignmentMiddle, MainBorderHAlignmentRight)));

            xdoc.Descendants("MachineProfile").Descendants("Camera").Remove();
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<Camera Name=\"Settings\" Delay=\"{0}\" />", CameraDelay)));

            xdoc.Descendants("MachineProfile").Descendants("Company").Remove();
            // Booleans format as True or False, which bool.TryParse reads back. Writing Create,
            // CompanyList and Characters means a later LoadStyle finds all the optional Company
            // attributes.
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<Company Name=\"Settings\" Visible=\"{0}\" Create=\"{1}\" CompanyList=\"{2}\" Characters=\"{3}\" />", UseCompany, CreateCompanies,CompanyList, SelectCompanyCharacters)));

            xdoc.Descendants("MachineProfile").Descendants("Passes").Remove();
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<Passes Name=\"Settings\" ConfirmScan=\"{0}\" />", ConfirmScan)));

            xdoc.Descendants("MachineProfile").Descendants("Host").Remove();
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<Host Name=\"Settings\" Characters=\"{0}\" />", HostFilterCharacters)));

            xdoc.Descendants("MachineProfile").Descendants("Checkout").Remove();
            // Only OnsiteList is written, not ShowOnsiteVisitors. After an update, the onsite
            // setting is carried by that attribute alone.
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<Checkout Name=\"Settings\" Mode=\"{0}\" OnsiteList=\"{1}\" Characters=\"{2}\" />", Checkout, OnsiteList, CheckoutCharacters)));

            xdoc.Descendants("MachineProfile").Descendants("Visitors").Remove();
            // Likewise, only VisitorList is written, not SelectVisitors.
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<Visitors Name=\"Settings\" VisitorList=\"{0}\" Characters=\"{1}\" />", VisitorList, SelectVisitorCharacters)));

            xdoc.Descendants("MachineProfile").Descendants("Checkin").Remove();
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<Checkin Name=\"Settings\" MultipleVisitor=\"{0}\" />", MultipleVisitor)));

            xdoc.Descendants("MachineProfile").Descendants("Expected").Remove();
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<Expected Name=\"Settings\" Characters=\"{0}\" />", SelectExpectedCharacters)));

            xdoc.Descendants("MachineProfile").Descendants("Warning").Remove();
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<Warning Name=\"Settings\" DisplayWarning=\"{0}\" />", DisplayWarning)));

            xdoc.Descendants("MachineProfile").Descendants("Search").Remove();
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(XElement.Parse(String.Format("<Search Name=\"Settings\" SearchLocation=\"{0}\" />", DisplayLocationSearchBox)));



            // Assigning through the Style setter raises change notifications, so the rebuilt XML
            // is tracked like any mapped value. XDocument.ToString gives indented text without an
            // XML declaration.
            Style = xdoc.ToString();

        }

        /// <summary>
		/// Udate QR Codes values.
		/// </summary>
        public void UpdateStyleQR()
        {

            // Null is handled as in the other style methods.
            if (Style == null)
                Style = "<MachineProfile></MachineProfile>";

            XDocument xdoc = XDocument.Parse(Style);

            // Rewrites only the QRCode element and leaves every other block untouched. UpdateStyle
            // never writes QRCode, so QR identifiers change in Style only through this method.
            // Guids format in the hyphenated form, which Guid.TryParse in LoadStyle accepts.
            xdoc.Descendants("MachineProfile").Descendants("QRCode").Remove();
            xdoc.Descendants("MachineProfile").SingleOrDefault().Add(
            XElement.Parse(String.Format("<QRCode Name=\"Settings\" Access=\"{0}\" Website=\"{1}\" ViewFireReport=\"{2}\" PrintFireReport=\"{3}\" Logout=\"{4}\" Exit=\"{5}\"/>",
                SettingsAccess, SettingsWebsite, SettingViewFireReport, SettingPrintFireReport, SettingLogout, SettingExit)));

            Style = xdoc.ToString();
        }

        /// <summary>
        /// Create a new MachineProfile object.
        /// </summary>
        /// <param name="machineProfileId">Initial value of the MachineProfileId property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="expectedList">Initial value of the ExpectedList property.</param>
        /// <param name="allowWalkIn">Initial value of the AllowWalkIn property.</param>
        /// <param name="openVisits">Initial value of the OpenVisits property.</param>
        /// <param name="showHosts">Initial value of the ShowHosts property.</param>
        /// <param name="syncInterval">Initial value of the SyncInterval property.</param>
        /// <param name="timeout">Initial value of the Timeout property.</param>
        /// <param name="onScreenKeyboard">Initial value of the OnScreenKeyboard property.</param>
        /// <param name="timeoutDelay">Initial value of the TimeoutDelay property.</param>
        /// <param name="settingPIN">Initial value of the SettingPIN property.</param>
        /// <param name="locationImage">Initial value of the LocationImage property.</param>
        /// <param name="hostPhoto">Initial value of the HostPhoto property.</param>
        /// <param name="visitorPhoto">Initial value of the VisitorPhoto property.</param>
        /// <param name="systemMaintenance">Initial value of the SystemMaintenance property.</param>
        /// <param name="createUsers">Initial value of the CreateUsers property.</param>
        /// <param name="checkInProcess">Initial value of the CheckInProcess property.</param>
        public static MachineProfile CreateMachineProfile(global::System.Guid machineProfileId, string description, bool expectedList, bool allowWalkIn, bool openVisits, bool showHosts, int syncInterval, int timeout, int onScreenKeyboard, int timeoutDelay, string settingPIN, int locationImage, int hostPhoto, int visitorPhoto, string systemMaintenance, bool createUsers, int checkInProcess)
        {
            // Sets every non-nullable mapped column through its setter, so description, settingPIN
            // and systemMaintenance must not be null. Style stays null, navigation collections
            // start empty, and the unmapped fields keep their initializers until LoadStyle runs. A
            // machineProfileId of Guid.Empty matches the default, so the key setter raises no
            // notification.
            MachineProfile machineProfile = new MachineProfile();
            machineProfile.MachineProfileId = machineProfileId;
            machineProfile.Description = description;
            machineProfile.ExpectedList = expectedList;
            machineProfile.AllowWalkIn = allowWalkIn;
            machineProfile.OpenVisits = openVisits;
            machineProfile.ShowHosts = showHosts;
            machineProfile.SyncInterval = syncInterval;
            machineProfile.Timeout = timeout;
            machineProfile.OnScreenKeyboard = onScreenKeyboard;
            machineProfile.TimeoutDelay = timeoutDelay;
            machineProfile.SettingPIN = settingPIN;
            machineProfile.LocationImage = locationImage;
            machineProfile.HostPhoto = hostPhoto;
            machineProfile.VisitorPhoto = visitorPhoto;
            machineProfile.SystemMaintenance = systemMaintenance;
            machineProfile.CreateUsers = createUsers;
            machineProfile.CheckInProcess = checkInProcess;
            return machineProfile;
        }
    }
    
}
