/*
 * Stores a user's preferences as one XML string in the UserSettings column and exposes named
 * sections of it as XElements or as a color dictionary. The sections are list boxes, splitters,
 * advanced filter, prebooking and booker colors. Each section getter and setter reparses the
 * string, so a returned element is a detached copy: edits to it persist only when the caller
 * assigns the section back through its setter. That setter reparses, replaces or adds the section
 * under the UserSettings element, and serializes the whole document back. Root supplies the
 * UserSettings element that the section getters append to, while UserId is the entity key and User
 * the related row, both tracked through Entity Framework's change reporting.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data.Objects.DataClasses;

namespace Fox.ORM
{
    #region Classes
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="UserSetting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class UserSetting : EntityObject
    {
        /// <summary>
        /// Seeds the XML with a UserSettings root holding an empty BookerDesign/Colors pair, which
        /// is the shape the BookerColors setter looks for; the assignment goes through the tracked
        /// UserSettings setter, so it raises change notifications.
        /// </summary>
        public UserSetting()
        {
            UserSettings = @"
                                <UserSettings>
                                    <BookerDesign>
                                        <Colors/>
                                    </BookerDesign>
                                </UserSettings>";
        }
        /// <summary>
        /// Parses the stored XML and returns its UserSettings element, first treating a null string
        /// as an empty UserSettings document. The element belongs to a fresh XDocument built on
        /// each call, so two reads return different objects and changes to either are not written
        /// back by this property.
        /// </summary>
        public System.Xml.Linq.XElement Root
        {
            get
            {
                if (UserSettings == null) { UserSettings = @"<UserSettings></UserSettings>"; }
                System.Xml.Linq.XDocument xDoc = System.Xml.Linq.XDocument.Parse(UserSettings);
                // SingleOrDefault throws if more than one UserSettings element exists anywhere in
                // the document, nested ones included.
                XElement xRoot = xDoc.Descendants("UserSettings").SingleOrDefault();
                if(xRoot == null)
                {
                    xRoot = XElement.Parse("UserSettings");
                    xDoc.Add(xRoot);
                    UserSettings = xDoc.ToString();
                }
                return xRoot;
            }
            set
            {
            }
        }
        /// <summary>
        /// Returns the ListBoxes section, adding an empty one when absent. On that path
        /// UserSettings is rewritten from the root element alone, dropping any declaration. The
        /// setter replaces the existing section, or adds it if none exists.
        /// </summary>
        public XElement ListBoxes
        {
            get
            {
                XElement xRoot = Root;
                // Descendants searches at any depth, so a ListBoxes nested inside another section
                // also counts, and a second one makes SingleOrDefault throw.
                XElement xElem = xRoot.Descendants("ListBoxes").SingleOrDefault();
                if (xElem == null)
                {
                    xElem = XElement.Parse("<ListBoxes/>");
                    xRoot.Add(xElem);
                    UserSettings = xRoot.ToString();
                }
                return xElem;
            }
            set
            {
                XDocument xDoc = XDocument.Parse(UserSettings);
                // Checking Any first keeps Remove from running on a null result when the section
                // is missing; the new value is then appended as the last child of UserSettings.
                if (xDoc.Descendants("UserSettings").Descendants("ListBoxes").Any())
                    xDoc.Descendants("UserSettings").Descendants("ListBoxes").SingleOrDefault().Remove();
                (xDoc.Descendants("UserSettings")).SingleOrDefault().Add(value);
                UserSettings = xDoc.ToString();
            }
        }
        /// <summary>
        /// Reads every Color element anywhere in the document into a dictionary keyed by its Key
        /// attribute, parsing Value with WPF's ColorConverter; a duplicate Key makes ToDictionary
        /// throw. The setter writes the dictionary back under BookerDesign/Colors, replacing the
        /// previous entries.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Windows.Media.Color> BookerColors
        {
            get
            {
                // A null string becomes an empty UserSettings document, which yields an empty
                // dictionary.
                if (UserSettings == null) { UserSettings = @"<UserSettings></UserSettings>"; }
                System.Xml.Linq.XDocument xDoc = System.Xml.Linq.XDocument.Parse(UserSettings);
                Dictionary<string, System.Windows.Media.Color> colors = xDoc.Descendants("Color")
                                           .ToDictionary(c =>(String)c.Attribute("Key"), c => (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString((String)c.Attribute("Value")));
                return colors;
            }
            set
            {
                XDocument xDoc = XDocument.Parse(UserSettings);
                // When BookerDesign is absent, builds BookerDesign with an empty Colors child
                // under the first UserSettings element so the lookup below finds a target.
                if(xDoc.Descendants("BookerDesign").Count() == 0)
                {
                    XElement xUserSettings = xDoc.Descendants("UserSettings").FirstOrDefault();
                    xUserSettings.Add(new XElement("BookerDesign"));
                    XElement xBookerDesign = xUserSettings.Descendants("BookerDesign").FirstOrDefault();
                    xBookerDesign.Add(new XElement("Colors"));
                }
                XElement xClr =  xDoc.Descendants("BookerDesign").Descendants("Colors").Select<XElement, XElement>(item => item).FirstOrDefault();
                // Clearing first makes the stored entries match the assigned dictionary exactly;
                // an empty dictionary leaves Colors empty.
                xClr.RemoveNodes();
                foreach (var color in value)
                {
                    // Color.ToString gives the #AARRGGBB form, e.g. opaque red is written as
                    // #FFFF0000, which ConvertFromString in the getter reads back to the same
                    // color.
                    xClr.Add(XElement.Parse("<Color Key=\"" + color.Key + "\" Value=\"" + color.Value.ToString() + "\" />"));
                }
                // Only this final write changes the stored string; until then all edits live in
                // the local XDocument.
                UserSettings = xDoc.ToString();
            }
        }
        /// <summary>
        /// Same pattern as ListBoxes for the Splitters section: the getter appends an empty section
        /// when missing and stores the root element's text, and the setter swaps in the assigned
        /// element.
        /// </summary>
        public XElement Splitters
        {
            get
            {
                XElement xRoot = Root;
                XElement xElem = xRoot.Descendants("Splitters").SingleOrDefault();
                if (xElem == null)
                {
                    xElem = XElement.Parse("<Splitters/>");
                    xRoot.Add(xElem);
                    UserSettings = xRoot.ToString();
                }
                return xElem;
            }
            set
            {
                XDocument xDoc = XDocument.Parse(UserSettings);
                if (xDoc.Descendants("UserSettings").Descendants("Splitters").Any())
                    xDoc.Descendants("UserSettings").Descendants("Splitters").SingleOrDefault().Remove();
                (xDoc.Descendants("UserSettings")).SingleOrDefault().Add(value);
                UserSettings = xDoc.ToString();
            }
        }
        /// <summary>
        /// Same pattern as ListBoxes for the AdvancedFilter section: a missing section is added
        /// empty by the getter, and the setter replaces or adds the assigned element.
        /// </summary>
        public XElement AdvancedFilter
        {
            get
            {
                XElement xRoot = Root;
                XElement xElem = xRoot.Descendants("AdvancedFilter").SingleOrDefault();
                if (xElem == null)
                {
                    xElem = XElement.Parse("<AdvancedFilter/>");
                    xRoot.Add(xElem);
                    UserSettings = xRoot.ToString();
                }
                return xElem;
            }
            set
            {
                XDocument xDoc = XDocument.Parse(UserSettings);
                if (xDoc.Descendants("UserSettings").Descendants("AdvancedFilter").Any())
                    xDoc.Descendants("UserSettings").Descendants("AdvancedFilter").SingleOrDefault().Remove();
                (xDoc.Descendants("UserSettings")).SingleOrDefault().Add(value);
                UserSettings = xDoc.ToString();
            }
        }
        public XElement Prebooking
        {
            get
            {
                XDocument xDoc = XDocument.Parse(UserSettings);
                // Unlike the other section getters, this looks for Prebooking only beneath a
                // UserSettings element of a freshly parsed document rather than through Root.
                XElement xRoot = xDoc.Descendants("UserSettings").Descendants("Prebooking").SingleOrDefault();
                if (xRoot == null)
                {
                    xRoot = XElement.Parse("<Prebooking/>");
                    Root.Add(xRoot);
                    UserSettings = Root.ToString();
                }
                return xRoot;
            }
            set
            {
                XDocument xDoc = XDocument.Parse(UserSettings);
                // Like the other section setters, this one tolerates a missing Prebooking and
                // simply adds it.
                if(xDoc.Descendants("UserSettings").Descendants("Prebooking").Any())
                    xDoc.Descendants("UserSettings").Descendants("Prebooking").SingleOrDefault().Remove();
                (xDoc.Descendants("UserSettings")).SingleOrDefault().Add(value);
                UserSettings = xDoc.ToString();
            }
        }
        /// <summary>
        /// Create a new UserSetting object.
        /// </summary>
        /// <param name="userId">Initial value of the UserId property.</param>
        public static UserSetting CreateUserSetting(global::System.Guid userId)
        {
            // Goes through the default constructor, so the new entity also starts with the default
            // BookerDesign XML.
            UserSetting userSetting = new UserSetting();
            userSetting.UserId = userId;
            return userSetting;
        }
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                // Change events fire only when the key actually changes, so assigning the same
                // Guid does nothing.
                if (_UserId != value)
                {
                    this.ReportPropertyChanging("UserId");
                    _UserId = StructuralObject.SetValidValue(value, "UserId");
                    this.ReportPropertyChanged("UserId");
                }
            }
        }
        private System.Guid _UserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UserSettings
        {
            get
            {
                return _UserSettings;
            }
            set
            {
                // Unlike UserId, this setter reports a change on every assignment, even with an
                // identical string, and accepts null because SetValidValue is told the column is
                // nullable.
                this.ReportPropertyChanging("UserSettings");
                _UserSettings = StructuralObject.SetValidValue(value, true, "UserSettings");
                this.ReportPropertyChanged("UserSettings");
            }
        }
        private string _UserSettings;
        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserSetting_User", "User")]
        public User User
        {
            get
            {
                // Resolves the related User through the FK_UserSetting_User relationship; Value is
                // null when the reference holds no user.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserSetting_User", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserSetting_User", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_UserSetting_User", "User");
            }
            set
            {
                // A null reference is ignored, so this setter cannot detach the relationship; only
                // a non-null EntityReference is used to initialize it.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_UserSetting_User", "User", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
