/*
 * Defines an Entity Framework entity for the FoxModel type ScreenContent. It carries position,
 * size, order, caption and data fields, and it is linked to a Screen through a relationship. Every
 * scalar setter calls ReportPropertyChanging, stores the value through SetValidValue and then
 * calls ReportPropertyChanged, so change tracking sees each assignment. ContentStyle and
 * ContentStyleCSV keep no state of their own: they parse the Style string on each access, and the
 * ContentStyle setter writes back through Style, so the XML text is the only stored copy.
 * CreateScreenContent fills the required properties, and the nullable ones stay null until they
 * are set.
 */
#pragma warning disable 1591

using System.Linq;

namespace Fox.ORM
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="ScreenContent")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class ScreenContent : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Styling properties (Content Style)

        /// <summary>
        /// Key-to-value view of the Style XML, where each entry is a Component element under the
        /// root with Key and Value attributes.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ContentStyle
        {
            // Builds a new dictionary from the Component elements on every read, so editing the
            // returned dictionary leaves Style unchanged. To store changes, assign a dictionary
            // back to ContentStyle.
            get
            {
                // Null and empty Style are replaced. This assignment goes through the Style setter, so merely
                // reading ContentStyle reports a change on Style.
                if (string.IsNullOrEmpty(Style))
                    Style = "<Style></Style>";
                // XDocument.Parse throws XmlException when Style is not well-formed XML. Only null
                // and empty values are replaced above.
                System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Parse(Style);
                // Component elements are matched at any depth. The key comes from the Key
                // attribute, and the value comes from the element's last attribute, which is Value
                // for elements written by the setter. A repeated key makes ToDictionary throw
                // ArgumentException. An element without Key gives a null key, which ToDictionary
                // rejects with ArgumentNullException. Example: <Style><Component Key="color"
                // Value="red"/></Style> gives {color: red}.
                return (from c in doc.Descendants("Component")
                        select c)
                        .ToDictionary(
                            c => (string)c.Attribute("Key"),
                            c => (string)c.LastAttribute);
            }
            // Replaces every child of the root with one Component per entry, so a key that is
            // absent from the new dictionary is dropped rather than kept.
            set
            {
                // Only null is replaced before parsing. Any other Style must already be
                // well-formed XML with a root element.
                if (Style == null)
                    Style = "<Style></Style>";
                System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Parse(Style);
                // Descendants() yields elements in document order, so the first one is the root
                // element. It is not null here because Parse has already required a root. The
                // root's name and attributes are kept, so a root with a different name keeps that
                // name.
                System.Xml.Linq.XElement docRoot = (from item in doc.Descendants()
                                                    select item)
                                      .FirstOrDefault();
                // RemoveNodes drops all child nodes, including text and comments, but leaves the
                // root's own attributes in place.
                docRoot.RemoveNodes();
                // A null dictionary leaves the root empty, which reads back as an empty
                // dictionary.
                if (value != null)
                {
                    // Elements are added in the dictionary's enumeration order, and
                    // ContentStyleCSV later lists them in that same order.
                    foreach (var c in value)
                    {
                        // Keys and values are written as attributes, escaped where needed. A null
                        // value is written as an empty string.
                        docRoot.Add(new System.Xml.Linq.XElement("Component",
                            new System.Xml.Linq.XAttribute("Key", c.Key),
                            new System.Xml.Linq.XAttribute("Value", c.Value ?? string.Empty)));
                    }
                }
                // XDocument.ToString writes indented XML without an XML declaration. Example:
                // assigning {color: red} when Style is null stores a Style root with one child,
                // <Component Key="color" Value="red" />. Assigning through the Style property
                // reports the change to change tracking.
                Style = doc.ToString();
            }
        }

        /// <summary>
        /// Lists each Component as a Key=Value line ending in a newline, reading straight from
        /// Style. Unlike the ContentStyle getter, it never writes to Style, and it reads the Value
        /// attribute by name rather than taking the last attribute.
        /// </summary>
        public string ContentStyleCSV
        {
            get
            {
                string CSV = string.Empty;
                // A null or empty Style returns an empty string without any parsing.
                if (Style != null && Style != string.Empty)
                {
                    System.Xml.Linq.XDocument ComponentDocument = System.Xml.Linq.XDocument.Parse(Style);

                    // Matches Component elements at any depth, the same way the ContentStyle
                    // getter does.
                    var Components = from item in ComponentDocument.Descendants("Component")
                                     select item;

                    foreach (var Component in Components)
                    {
                        // A Component without a Key or Value attribute makes .Value throw
                        // NullReferenceException. Example: components color=red and size=12 give
                        // "color=red\nsize=12\n". Keys and values are written exactly as stored,
                        // with no quoting.
                        CSV += string.Format("{0}={1}\n",
                            Component.Attribute("Key").Value,
                            Component.Attribute("Value").Value);
                    }

                }

                // An empty result means either that Style was null or empty, or that it held no
                // Component elements.
                return CSV;
            }
        }
        #endregion Styling properties (Content Style)



        #region Factory Method
        
        /// <summary>
        /// Create a new ScreenContent object.
        /// </summary>
        /// <param name="screenContentId">Initial value of the ScreenContentId property.</param>
        /// <param name="screenId">Initial value of the ScreenId property.</param>
        /// <param name="friendlyName">Initial value of the FriendlyName property.</param>
        /// <param name="fieldOrder">Initial value of the FieldOrder property.</param>
        /// <param name="fieldType">Initial value of the FieldType property.</param>
        /// <param name="posX">Initial value of the PosX property.</param>
        /// <param name="posY">Initial value of the PosY property.</param>
        /// <param name="height">Initial value of the Height property.</param>
        /// <param name="width">Initial value of the Width property.</param>
        /// <param name="delay">Initial value of the Delay property.</param>
        /// <param name="caption">Initial value of the Caption property.</param>
        public static ScreenContent CreateScreenContent(global::System.Guid screenContentId, global::System.Guid screenId, global::System.String friendlyName, global::System.Int32 fieldOrder, global::System.Int32 fieldType, global::System.Int32 posX, global::System.Int32 posY, global::System.Int32 height, global::System.Int32 width, global::System.Int32 delay, global::System.String caption)
        {
            // Each assignment below goes through its property setter, so validation and change
            // reporting work as for any other assignment. FriendlyName and Caption must not be
            // null. Info, Style, DataSource, DataDefault, DataResponse, DataAction and the three
            // stage values are not set and stay null.
            ScreenContent screenContent = new ScreenContent();
            screenContent.ScreenContentId = screenContentId;
            screenContent.ScreenId = screenId;
            screenContent.FriendlyName = friendlyName;
            screenContent.FieldOrder = fieldOrder;
            screenContent.FieldType = fieldType;
            screenContent.PosX = posX;
            screenContent.PosY = posY;
            screenContent.Height = height;
            screenContent.Width = width;
            screenContent.Delay = delay;
            screenContent.Caption = caption;
            return screenContent;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ScreenContentId
        {
            get
            {
                return _ScreenContentId;
            }
            set
            {
                // Only the key property skips the reports when the value is unchanged, so
                // assigning the same Guid does nothing. The other setters report on every
                // assignment, even when the value does not change.
                if (_ScreenContentId != value)
                {
                    this.ReportPropertyChanging("ScreenContentId");
                    // For a Guid, SetValidValue returns the value as given.
                    _ScreenContentId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ScreenContentId");
                    this.ReportPropertyChanged("ScreenContentId");
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key; it holds Guid.Empty until it is set.
        /// </summary>
        private global::System.Guid _ScreenContentId;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ScreenId
        {
            get
            {
                return _ScreenId;
            }
            set
            {
                this.ReportPropertyChanging("ScreenId");
                _ScreenId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "ScreenId");
                this.ReportPropertyChanged("ScreenId");
            }
        }
        private global::System.Guid _ScreenId;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FriendlyName
        {
            get
            {
                return _FriendlyName;
            }
            set
            {
                this.ReportPropertyChanging("FriendlyName");
                // Passing false as isNullable makes SetValidValue throw ConstraintException when
                // the value is null, which matches IsNullable=false on the attribute.
                _FriendlyName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "FriendlyName");
                this.ReportPropertyChanged("FriendlyName");
            }
        }
        private global::System.String _FriendlyName;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 FieldOrder
        {
            get
            {
                return _FieldOrder;
            }
            set
            {
                this.ReportPropertyChanging("FieldOrder");
                // Int32 values pass through SetValidValue unchanged and no range is checked, so
                // negative orders, positions, sizes or delays are stored as given.
                _FieldOrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "FieldOrder");
                this.ReportPropertyChanged("FieldOrder");
            }
        }
        private global::System.Int32 _FieldOrder;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 FieldType
        {
            get
            {
                return _FieldType;
            }
            set
            {
                this.ReportPropertyChanging("FieldType");
                _FieldType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "FieldType");
                this.ReportPropertyChanged("FieldType");
            }
        }
        private global::System.Int32 _FieldType;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 PosX
        {
            get
            {
                return _PosX;
            }
            set
            {
                this.ReportPropertyChanging("PosX");
                _PosX = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PosX");
                this.ReportPropertyChanged("PosX");
            }
        }
        private global::System.Int32 _PosX;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 PosY
        {
            get
            {
                return _PosY;
            }
            set
            {
                this.ReportPropertyChanging("PosY");
                _PosY = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "PosY");
                this.ReportPropertyChanged("PosY");
            }
        }
        private global::System.Int32 _PosY;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Height
        {
            get
            {
                return _Height;
            }
            set
            {
                this.ReportPropertyChanging("Height");
                _Height = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Height");
                this.ReportPropertyChanged("Height");
            }
        }
        private global::System.Int32 _Height;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Width
        {
            get
            {
                return _Width;
            }
            set
            {
                this.ReportPropertyChanging("Width");
                _Width = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Width");
                this.ReportPropertyChanged("Width");
            }
        }
        private global::System.Int32 _Width;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Info
        {
            get
            {
                return _Info;
            }
            set
            {
                this.ReportPropertyChanging("Info");
                // Passing true as isNullable lets Info be null; any string is stored as given.
                _Info = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Info");
                this.ReportPropertyChanged("Info");
            }
        }
        private global::System.String _Info;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Style
        {
            get
            {
                return _Style;
            }
            set
            {
                this.ReportPropertyChanging("Style");
                // ContentStyle and ContentStyleCSV parse this value on every access, so it must
                // hold well-formed XML for them to read it. The ContentStyle setter also writes
                // here, which reports a Style change.
                _Style = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Style");
                this.ReportPropertyChanged("Style");
            }
        }
        private global::System.String _Style;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Delay
        {
            get
            {
                return _Delay;
            }
            set
            {
                this.ReportPropertyChanging("Delay");
                // Delay is required by the model but has no initial value other than 0 until it is
                // assigned, for example by CreateScreenContent.
                _Delay = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "Delay");
                this.ReportPropertyChanged("Delay");
            }
        }
        private global::System.Int32 _Delay;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Caption
        {
            get
            {
                return _Caption;
            }
            set
            {
                this.ReportPropertyChanging("Caption");
                // Caption is required in the same way as FriendlyName: a null value throws in
                // SetValidValue.
                _Caption = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Caption");
                this.ReportPropertyChanged("Caption");
            }
        }
        private global::System.String _Caption;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DataSource
        {
            get
            {
                return _DataSource;
            }
            set
            {
                this.ReportPropertyChanging("DataSource");
                // DataSource, DataDefault, DataResponse and DataAction are optional strings stored
                // as given; this class does not parse any of them.
                _DataSource = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DataSource");
                this.ReportPropertyChanged("DataSource");
            }
        }
        private global::System.String _DataSource;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DataDefault
        {
            get
            {
                return _DataDefault;
            }
            set
            {
                this.ReportPropertyChanging("DataDefault");
                _DataDefault = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DataDefault");
                this.ReportPropertyChanged("DataDefault");
            }
        }
        private global::System.String _DataDefault;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DataResponse
        {
            get
            {
                return _DataResponse;
            }
            set
            {
                this.ReportPropertyChanging("DataResponse");
                _DataResponse = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DataResponse");
                this.ReportPropertyChanged("DataResponse");
            }
        }
        private global::System.String _DataResponse;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DataAction
        {
            get
            {
                return _DataAction;
            }
            set
            {
                this.ReportPropertyChanging("DataAction");
                _DataAction = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "DataAction");
                this.ReportPropertyChanged("DataAction");
            }
        }
        private global::System.String _DataAction;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> MandatoryStage
        {
            get
            {
                return _MandatoryStage;
            }
            set
            {
                this.ReportPropertyChanging("MandatoryStage");
                // A Nullable<int> passes through SetValidValue as given, so null is a valid stage
                // value.
                _MandatoryStage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "MandatoryStage");
                this.ReportPropertyChanged("MandatoryStage");
            }
        }
        private global::System.Nullable<global::System.Int32> _MandatoryStage;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> FieldStage
        {
            get
            {
                return _FieldStage;
            }
            set
            {
                this.ReportPropertyChanging("FieldStage");
                _FieldStage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "FieldStage");
                this.ReportPropertyChanged("FieldStage");
            }
        }
        private global::System.Nullable<global::System.Int32> _FieldStage;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> EditableStage
        {
            get
            {
                return _EditableStage;
            }
            set
            {
                this.ReportPropertyChanging("EditableStage");
                // MandatoryStage, FieldStage and EditableStage are stored independently, and no
                // ordering or relation between them is checked here.
                _EditableStage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "EditableStage");
                this.ReportPropertyChanged("EditableStage");
            }
        }
        private global::System.Nullable<global::System.Int32> _EditableStage;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_ScreenContent_Screen", "Screen")]
        public Screen Screen
        {
            get
            {
                // Reads the related Screen through the relationship manager for
                // FK_ScreenContent_Screen. Value is null when no Screen is attached or loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_ScreenContent_Screen", "Screen").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_ScreenContent_Screen", "Screen").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Screen> ScreenReference
        {
            get
            {
                // Returns the EntityReference itself, so callers can check IsLoaded or call Load
                // before reading Screen.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Screen>("FoxModel.FK_ScreenContent_Screen", "Screen");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. A
                // non-null one is passed to InitializeRelatedReference for the same relationship
                // and role.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Screen>("FoxModel.FK_ScreenContent_Screen", "Screen", value);
                }
            }
        }
        #endregion
    }
    
    #endregion
    
}
#pragma warning restore 1591
