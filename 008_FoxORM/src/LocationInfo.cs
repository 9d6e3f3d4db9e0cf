/*
 * Entity Framework entity for one location's settings row, built on EntityObject so that every
 * scalar setter reports changes to the object context through ReportPropertyChanging and
 * ReportPropertyChanged. Four color-dictionary properties keep no state of their own. Each parses
 * the Info string as XML and reads or rewrites the Color elements under one design section:
 * BookerDesign, SkyTouchDesign or WebsiteDesign. BookerColors and BookerColorsDrawing share the
 * BookerDesign section, so writing either one replaces what the other reads. A null Info is seeded
 * with a template on first access, even on a read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using System;
using System.Drawing;
using System.Globalization;

namespace Fox.ORM
{
    /* 
     * Table LocationInfo:
     * This table holds splittable info related to a single location
     */

    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "LocationInfo")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class LocationInfo : EntityObject
    {
        public LocationInfo()
        {
        }

        public Dictionary<int, byte[]> LocationImageWId
        {
            get
            {
                // A new one-entry dictionary is built on every call, pairing LocationId with the
                // current Image. Adding to or changing it has no effect on the entity.
                return new Dictionary<int, byte[]> { { LocationId, Image } };
            }
        }

        #region BookerColors
        /// <summary>
        /// Saves/Loads the booker colors from/to the xml in field: Info.
        /// </summary>
        public Dictionary<string, System.Windows.Media.Color> BookerColors
        {
            get
            {
                // The template is assigned through the Info setter, so merely reading colors from
                // a fresh entity reports an Info change to the context. The template only contains
                // the BookerDesign section; other sections are added later by their own setters.
                if (Info == null) Info = "<LocationSettings> <BookerDesign> <Colors/> </BookerDesign> </LocationSettings>";
                var doc = XDocument.Parse(Info);

                // Descendants finds Color elements at any depth below BookerDesign. Each Value
                // string goes through the WPF ColorConverter, so "#80FF0000" gives alpha 128, red
                // 255, green 0, blue 0. ToDictionary throws on two Color elements with the same
                // Key or on a Color element with no Key attribute.
                return doc
                    .Descendants("BookerDesign")
                    .Descendants("Color")
                    .ToDictionary(c => (string)c.Attribute("Key"), c => (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString((string)c.Attribute("Value")));
            }
            set
            {
                if (Info == null) Info = "<LocationSettings> <BookerDesign> <Colors/> </BookerDesign> </LocationSettings>";
                // The whole document is parsed again on every set, so the result reflects the
                // current Info, including sections written by other properties.
                var doc = XDocument.Parse(Info); // load or create if np

                // This handles an Info that already holds other sections but no BookerDesign, for
                // example after SkyTouchColors seeded its own template. BookerDesign and an empty
                // Colors child are then appended under the LocationSettings root.
                if (doc.Descendants("BookerDesign").Count() == 0)
                {
                    var root = doc.Descendants("LocationSettings").FirstOrDefault();
                    root.Add(new XElement("BookerDesign"));
                    var node1 = root.Descendants("BookerDesign").FirstOrDefault();
                    node1.Add(new XElement("Colors"));
                }
                var BookerDesignNode = doc.Descendants("BookerDesign")
                    .Descendants("Colors")
                    .Select(item => item)
                    .FirstOrDefault();

                // Clearing Colors first makes the assignment a full replacement rather than a
                // merge. Assigning null leaves the Colors element empty, so the getter then
                // returns an empty dictionary.
                BookerDesignNode.RemoveNodes();
                if (value != null)
                    foreach (var c in value)
                        BookerDesignNode.Add(XElement.Parse(string.Format("<Color Key=\"{0}\" Value=\"{1}\" />", c.Key, c.Value.ToString())));

                // The whole document is serialized back in one assignment, so a single Info change
                // is reported no matter how many colors were written.
                Info = doc.ToString();
            }
        }
        #endregion

        #region SkyTouchColors
        /// <summary>
        /// Saves/Loads the SkyTouch colors from/to the xml in field: Info.
        /// </summary>
        public Dictionary<string, System.Windows.Media.Color> SkyTouchColors
        {
            get
            {
                // This is the same lazy seeding as the Booker colors, but the template holds only
                // SkyTouchDesign. A later Booker or Website setter adds its own section through
                // the missing-section branch.
                if (Info == null) Info = "<LocationSettings> <SkyTouchDesign> <Colors/> </SkyTouchDesign> </LocationSettings>";
                var doc = XDocument.Parse(Info);

                // These are read exactly like BookerColors but from SkyTouchDesign, so keys here
                // never collide with Booker keys.
                return doc
                    .Descendants("SkyTouchDesign")
                    .Descendants("Color")
                    .ToDictionary(c => (string)c.Attribute("Key"), c => (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString((string)c.Attribute("Value")));
            }
            set
            {
                if (Info == null) Info = "<LocationSettings> <SkyTouchDesign> <Colors/> </SkyTouchDesign> </LocationSettings>";
                var doc = XDocument.Parse(Info); // load or create if np

                // The section is created under LocationSettings when Info exists but has no
                // SkyTouchDesign yet.
                if (doc.Descendants("SkyTouchDesign").Count() == 0)
                {
                    var root = doc.Descendants("LocationSettings").FirstOrDefault();
                    root.Add(new XElement("SkyTouchDesign"));
                    var node1 = root.Descendants("SkyTouchDesign").FirstOrDefault();
                    node1.Add(new XElement("Colors"));
                }
                var BookerDesignNode = doc.Descendants("SkyTouchDesign")
                    .Descendants("Colors")
                    .Select(item => item)
                    .FirstOrDefault();

                // Old SkyTouch entries are dropped before writing; the Booker and Website sections
                // of the same Info are left untouched.
                BookerDesignNode.RemoveNodes();
                if (value != null)
                    foreach (var c in value)
                        BookerDesignNode.Add(XElement.Parse(string.Format("<Color Key=\"{0}\" Value=\"{1}\" />", c.Key, c.Value.ToString())));

                // The updated document goes back to Info, which reports a single change.
                Info = doc.ToString();
            }
        }
        #endregion


        #region Get/Save into Info XMl -> Booker

        public Dictionary<string, Color> BookerColorsDrawing
        {
            get
            {
                // This reads the same BookerDesign section as BookerColors but produces
                // System.Drawing colors.
                if (Info == null) Info = "<LocationSettings> <BookerDesign> <Colors/> </BookerDesign> </LocationSettings>";
                var doc = XDocument.Parse(Info);
                // Value is sliced by fixed positions in "#AARRGGBB": characters 1–2 are alpha, 3–4
                // red, 5–6 green and 7–8 blue, each parsed as hex. For example "#FF336699" gives
                // FromArgb(255, 51, 102, 153). A value shorter than nine characters makes
                // Substring throw.
                return doc
                    .Descendants("BookerDesign")
                    .Descendants("Color")
                    .ToDictionary(c => (string)c.Attribute("Key"), c => Color.FromArgb(
                        int.Parse(((string)c.Attribute("Value"))
                        .Substring(1, 2), NumberStyles.HexNumber),
                        int.Parse(((string)c.Attribute("Value"))
                        .Substring(3, 2), NumberStyles.HexNumber),
                        int.Parse(((string)c.Attribute("Value"))
                        .Substring(5, 2), NumberStyles.HexNumber),
                        int.Parse(((string)c.Attribute("Value")).Substring(7, 2), NumberStyles.HexNumber)
                        ));
            }
            set
            {
                if (Info == null) Info = "<LocationSettings> <BookerDesign> <Colors/> </BookerDesign> </LocationSettings>";
                // Writing here overwrites whatever BookerColors stored, since both target the same
                // Colors element.
                var doc = XDocument.Parse(Info); // load or create if np

                if (doc.Descendants("BookerDesign").Count() == 0)
                {
                    var root = doc.Descendants("LocationSettings").FirstOrDefault();
                    root.Add(new XElement("BookerDesign"));
                    var node1 = root.Descendants("BookerDesign").FirstOrDefault();
                    node1.Add(new XElement("Colors"));
                }
                var BookerDesignNode = doc.Descendants("BookerDesign")
                    .Descendants("Colors")
                    .Select(item => item)
                    .FirstOrDefault();

                // Clearing then re-adding keeps one Color element per dictionary key, which the
                // getter's ToDictionary relies on.
                BookerDesignNode.RemoveNodes();
                // Alpha is always written as FF and only R, G and B come from the color. A
                // semi-transparent value therefore reads back fully opaque. Red 51, green 102,
                // blue 153 becomes "#FF336699"; ToUpper applies to the value part only, not to the
                // key.
                if (value != null)
                    foreach (var c in value)
                        BookerDesignNode.Add(XElement.Parse(
                            string.Format("<Color Key=\"{0}\" Value=\"", c.Key)
                            + string.Format("#FF{0:x2}{1:x2}{2:x2}\" />", c.Value.R, c.Value.G, c.Value.B).ToUpper()
                            ));
                // The single assignment back to Info is what persists the change and raises
                // property-change notification.
                Info = doc.ToString();
            }
        }
        #endregion

        #region Get/Save into Info XMl -> Website

        public Dictionary<string, Color> WebsiteColorsDrawing
        {
            get
            {
                // The seed template holds only WebsiteDesign. Like the other getters, this
                // assignment reports an Info change even on a read.
                if (Info == null) Info = "<LocationSettings> <WebsiteDesign> <Colors/> </WebsiteDesign> </LocationSettings>";
                var doc = XDocument.Parse(Info);
                // Parsing mirrors BookerColorsDrawing, with fixed hex positions for alpha, red,
                // green and blue, but reads from the WebsiteDesign section.
                return doc
                    .Descendants("WebsiteDesign")
                    .Descendants("Color")
                    .ToDictionary(c => (string)c.Attribute("Key"), c => Color.FromArgb(
                        int.Parse(((string)c.Attribute("Value"))
                        .Substring(1, 2), NumberStyles.HexNumber),
                        int.Parse(((string)c.Attribute("Value"))
                        .Substring(3, 2), NumberStyles.HexNumber),
                        int.Parse(((string)c.Attribute("Value"))
                        .Substring(5, 2), NumberStyles.HexNumber),
                        int.Parse(((string)c.Attribute("Value")).Substring(7, 2), NumberStyles.HexNumber)
                        ));
            }

            set
            {
                if (Info == null) Info = "<LocationSettings> <WebsiteDesign> <Colors/> </WebsiteDesign> </LocationSettings>";
                var doc = XDocument.Parse(Info); // load or create if np


                // When Info was seeded by another property, WebsiteDesign and its empty Colors
                // child are added under the LocationSettings root.
                if (doc.Descendants("WebsiteDesign").Count() == 0)
                {
                    var root = doc.Descendants("LocationSettings").FirstOrDefault();
                    root.Add(new XElement("WebsiteDesign"));
                    var node1 = root.Descendants("WebsiteDesign").FirstOrDefault();
                    node1.Add(new XElement("Colors"));
                }
                var WebsiteDesignNode = doc.Descendants("WebsiteDesign")
                    .Descendants("Colors")
                    .Select(item => item)
                    .FirstOrDefault();

                // Existing website colors are removed so the new dictionary fully replaces them.
                WebsiteDesignNode.RemoveNodes();
                // The same "#FF" plus RGB encoding as the Booker Drawing setter applies, so alpha
                // is not preserved.
                if (value != null)
                    foreach (var c in value)
                        WebsiteDesignNode.Add(XElement.Parse(
                            string.Format("<Color Key=\"{0}\" Value=\"", c.Key)
                            + string.Format("#FF{0:x2}{1:x2}{2:x2}\" />", c.Value.R, c.Value.G, c.Value.B).ToUpper()
                            ));
                // Serializing the full document keeps the Booker and SkyTouch sections intact
                // alongside the new website colors.
                Info = doc.ToString();
            }
        }
        #endregion
        /// <summary>
        /// Create a new LocationInfo object.
        /// </summary>
        /// <param name="locationId">Initial value of the LocationId property.</param>
        /// <param name="customiseWebsite">Initial value of the CustomiseWebsite property.</param>
        /// <param name="customiseBooker">Initial value of the CustomiseBooker property.</param>
        /// <param name="customiseTouch">Initial value of the CustomiseTouch property.</param>
        public static LocationInfo CreateLocationInfo(int locationId, bool customiseWebsite, bool customiseBooker, bool customiseTouch)
        {
            // Only the non-nullable columns are set here; Image, BackgroundImage and Info stay
            // null until assigned. A null Info is later filled by the first color-property access.
            LocationInfo locationInfo = new LocationInfo();
            locationInfo.LocationId = locationId;
            locationInfo.CustomiseWebsite = customiseWebsite;
            locationInfo.CustomiseBooker = customiseBooker;
            locationInfo.CustomiseTouch = customiseTouch;
            return locationInfo;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public int LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                // LocationId is the entity key and reports a change only when the value actually
                // differs. The other scalar setters report on every assignment, even with an equal
                // value.
                if (_LocationId != value)
                {
                    this.ReportPropertyChanging("LocationId");
                    // The result of SetValidValue is stored, rather than the raw value, so that
                    // the property's validation applies before the field changes.
                    _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                    this.ReportPropertyChanged("LocationId");
                }
            }
        }
        private int _LocationId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool CustomiseWebsite
        {
            get
            {
                return _CustomiseWebsite;
            }
            set
            {
                // Notification is raised unconditionally, so assigning the same flag still marks
                // the property as changed.
                this.ReportPropertyChanging("CustomiseWebsite");
                _CustomiseWebsite = StructuralObject.SetValidValue(value, "CustomiseWebsite");
                this.ReportPropertyChanged("CustomiseWebsite");
            }
        }
        private bool _CustomiseWebsite;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool CustomiseBooker
        {
            get
            {
                return _CustomiseBooker;
            }
            set
            {
                // This behaves like CustomiseWebsite: the change is reported on every assignment.
                this.ReportPropertyChanging("CustomiseBooker");
                _CustomiseBooker = StructuralObject.SetValidValue(value, "CustomiseBooker");
                this.ReportPropertyChanged("CustomiseBooker");
            }
        }
        private bool _CustomiseBooker;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public byte[] Image
        {
            get
            {
                return StructuralObject.GetValidValue(_Image);
            }
            set
            {
                this.ReportPropertyChanging("Image");
                // The true argument matches IsNullable = true on this property, so a null image is
                // accepted.
                _Image = StructuralObject.SetValidValue(value, true, "Image");
                this.ReportPropertyChanged("Image");
            }
        }
        private byte[] _Image;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public byte[] BackgroundImage
        {
            get
            {
                return StructuralObject.GetValidValue(_BackgroundImage);
            }
            set
            {
                this.ReportPropertyChanging("BackgroundImage");
                // The same nullable handling as Image applies; this column is not used by
                // LocationImageWId.
                _BackgroundImage = StructuralObject.SetValidValue(value, true, "BackgroundImage");
                this.ReportPropertyChanged("BackgroundImage");
            }
        }
        private byte[] _BackgroundImage;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Info
        {
            get
            {
                return _Info;
            }
            set
            {
                this.ReportPropertyChanging("Info");
                // Every color-dictionary setter ends with a write here, so each of them produces
                // exactly one Info change notification.
                _Info = StructuralObject.SetValidValue(value, true, "Info");
                this.ReportPropertyChanged("Info");
            }
        }
        private string _Info;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public bool CustomiseTouch
        {
            get
            {
                return _CustomiseTouch;
            }
            set
            {
                this.ReportPropertyChanging("CustomiseTouch");
                // This is the same unconditional change reporting as the other Customise flags.
                _CustomiseTouch = StructuralObject.SetValidValue(value, "CustomiseTouch");
                this.ReportPropertyChanged("CustomiseTouch");
            }
        }
        private bool _CustomiseTouch;

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationInfo_Location", "Location")]
        public Location Location
        {
            get
            {
                // The relationship name and role strings must match the model association
                // FK_LocationInfo_Location. The getter returns the Value of the reference that
                // LocationReference exposes.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationInfo_Location", "Location").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationInfo_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Location> LocationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_LocationInfo_Location", "Location");
            }
            set
            {
                // A null assignment is ignored and the existing reference is kept. A non-null
                // reference is attached through InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_LocationInfo_Location", "Location", value);
                }
            }
        }

        #endregion
    }

    #endregion

    
}
