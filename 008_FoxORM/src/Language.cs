/*
 * Holds the Language entity of the FoxModel entity model. It keeps a name, a description, an
 * optional image and an XML Definition string that stores key/value strings. The constructor seeds
 * Definition with an empty Definition element. LanguageDefinition converts that XML to a
 * dictionary when read and rebuilds it from a dictionary when assigned. Scalar setters follow the
 * change-reporting pattern, and MachineProfiles is reached through the relationship manager.
 */
namespace Fox.ORM
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.Web.UI;
    using System.ComponentModel;

    /// <summary>
    /// IsReference = true preserves object identity in DataContract serialization, so a Language
    /// shared by several MachineProfiles is written once.
    /// </summary>
    [Serializable, DataContract(IsReference = true), EdmEntityType(NamespaceName = "FoxModel", Name = "Language")]
    public class Language : EntityObject
    {
        public Language()
        {
            // Every new instance, including those built by CreateLanguage, starts with a
            // Definition element that has no String children. The line breaks and spaces inside it
            // are whitespace text nodes only.
            Definition = "<Language>\r\n                                    <Definition>\r\n                                    </Definition>\r\n                                </Language>";
        }
        public string NameAndDescription
        {
            get
            {
                // Example: Name "English" with Description "UK" gives "English (UK)"; an empty
                // Description gives just "English".
                return Description == string.Empty ? Name : Name + " (" + Description + ")";
            }
        }

        /// <summary>
        /// Uses the Language definition, which contains key value pair strings,
        /// to produce a dicionary to alow easy editing in code.
        /// </summary>
        public Dictionary<string, string> LanguageDefinition
        {
            // Replaces the entries rather than merging them. Because the getter returns a new
            // dictionary on each read, editing needs a get, a change to that dictionary, and then
            // an assignment back here.
            set
            {
                // Definition is nullable, so a null value is replaced by a bare skeleton before
                // parsing. Setting it also raises the change notifications.
                if (Definition == null)
                    Definition = "<Language><Definition></Definition></Language>";
                XDocument doc = XDocument.Parse(Definition);
                // Only the first Definition element in the document is used; content outside it is
                // kept as it is.
                var element = (from item in doc.Descendants("Definition")
                               select item).FirstOrDefault();
                // Removing every child first means keys absent from the new dictionary disappear
                // from the XML.
                element.RemoveNodes();
                foreach (var pair in value)
                    element.Add(new XElement("String", new XAttribute("Key", pair.Key), new XAttribute("Value", pair.Value.ToString())));
                // The whole document is serialized back in one assignment, so Definition reports a
                // single change per set.
                Definition = doc.ToString();
            }
            // Reading can write too: a null Definition is replaced with the skeleton, which goes
            // through the change-reporting setter.
            get
            {
                if (Definition == null)
                    Definition = "<Language><Definition></Definition></Language>";
                XDocument doc = XDocument.Parse(Definition);
                // Collects every String element anywhere in the document, not only those under
                // Definition. A repeated Key makes ToDictionary throw an ArgumentException, and a
                // missing Value attribute yields a null value.
                Dictionary<string, string> dic = doc.Descendants("String").ToDictionary(c => (String)c.Attribute("Key"), c => (String)c.Attribute("Value"));
                return dic;
            }
        }

        #region Factory Method

        /// <summary>
        /// Create a new Language object.
        /// </summary>
        /// <param name="languageId">Initial value of LanguageId.</param>
        /// <param name="application">Initial value of Application.</param>
        /// <param name="name">Initial value of Name.</param>
        /// <param name="description">Initial value of Description.</param>
        public static Language CreateLanguage(global::System.Guid languageId, global::System.Int32 application, global::System.String name, global::System.String description)
        {
            // The parameterless constructor runs first, so Definition already holds the empty
            // skeleton; Image stays null.
            Language language = new Language();
            language.LanguageId = languageId;
            language.Application = application;
            language.Name = name;
            language.Description = description;
            return language;
        }

        #endregion
        #region Primitive Properties

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public Guid LanguageId
        {
            get
            {
                return this._LanguageId;
            }
            set
            {
                // Reassigning the current key is a no-op and raises no change notifications.
                if (this._LanguageId != value)
                {
                    this.ReportPropertyChanging("LanguageId");
                    this._LanguageId = StructuralObject.SetValidValue(value, "LanguageId");
                    this.ReportPropertyChanged("LanguageId");
                }
            }
        }
        private Guid _LanguageId;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int Application
        {
            get
            {
                return this._Application;
            }
            set
            {
                this.ReportPropertyChanging("Application");
                this._Application = StructuralObject.SetValidValue(value, "Application");
                this.ReportPropertyChanged("Application");
            }
        }
        private int _Application;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // The false flag makes SetValidValue reject null for this non-nullable column.
                this._Name = StructuralObject.SetValidValue(value, false, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                this._Description = StructuralObject.SetValidValue(value, false, "Description");
                this.ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public byte[] Image
        {
            get
            {
                // The getter passes the stored array through StructuralObject.GetValidValue rather
                // than returning the field directly.
                return StructuralObject.GetValidValue(this._Image);
            }
            set
            {
                this.ReportPropertyChanging("Image");
                this._Image = StructuralObject.SetValidValue(value, true, "Image");
                this.ReportPropertyChanged("Image");
            }
        }
        private byte[] _Image;

        /// <summary>
        /// Raw XML text behind LanguageDefinition; null is allowed here, which is why both
        /// LanguageDefinition accessors fall back to a skeleton.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Definition
        {
            get
            {
                return this._Definition;
            }
            set
            {
                this.ReportPropertyChanging("Definition");
                this._Definition = StructuralObject.SetValidValue(value, true, "Definition");
                this.ReportPropertyChanged("Definition");
            }
        }
        private string _Definition;

        #endregion
        #region Navigation Properties

        [XmlIgnore, SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "MachineProfileLanguage", "MachineProfile")]
        public EntityCollection<MachineProfile> MachineProfiles
        {
            get
            {
                // Looked up by the MachineProfileLanguage association and its MachineProfile role.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MachineProfile>("FoxModel.MachineProfileLanguage", "MachineProfile");
            }
            set
            {
                // A null assignment is ignored, so the current collection stays attached.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MachineProfile>("FoxModel.MachineProfileLanguage", "MachineProfile", value);
                }
            }
        }

        #endregion
    }
}
