/*
 * Defines the Entity Framework entity for a document row in the FoxModel model, with helpers that
 * turn its data into display text. Scalar columns sit in private fields and are written only
 * through setters that report each change to change tracking, and navigation properties are read
 * from the entity's RelationshipManager rather than stored on the object. ParseTemplate fills
 * "+Document.X+" placeholders from the scalars, the DocumentType reference and the enabled
 * DocumentStores. DocumentLocationsString reads the linked Locations and folds a child location
 * into its parent when that parent is also linked and enabled. The related reference and
 * collections must be loaded before these helpers read them.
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
    using FenraFen;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Maps this class to the FoxModel Document entity type; IsReference on the data contract keeps
    /// object identity during serialization, so cycles through the navigation properties are
    /// written once rather than repeated.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "Document")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class Document : EntityObject
    {
        /// <summary>
        /// Backing fields for the scalar properties; the code in this class writes them only
        /// through the property setters, so every change is reported to change tracking.
        /// </summary>
        private System.Guid _DocumentId;
        private System.Guid _DocumentTypeId;
        private String _Description;
        private System.Guid _CreatedUserId;
        /// <summary>
        /// Nullable because the model marks ParentDocumentId as optional; CreateDocument leaves it
        /// null.
        /// </summary>
        private Nullable<System.Guid> _ParentDocumentId;
        private Boolean _IsPrivate;
        private Boolean _IsEnabled;
        private Boolean _IsFolder;
        /// <summary>
        /// Both dates may be null; DateString and ParseTemplate each handle the null case rather
        /// than reading Value blindly.
        /// </summary>
        private Nullable<System.DateTime> _CreatedDate;
        private Nullable<System.DateTime> _ExpiryDate;

        public static readonly Guid DeletedDocumentTypeId = new Guid("69197B07-D372-4F7A-B04C-BBDB8A32FF69");

        /// <summary>
        /// Builds a short date label in dd/MM/yyyy with the invariant culture, so the separator is
        /// always "/" whatever the thread culture.
        /// </summary>
        public String DateString
        {
            get
            {
                // Created date with no expiry gives "Created " followed by the created date.
                if (!ExpiryDate.HasValue && CreatedDate.HasValue)
                    return "Created " + CreatedDate.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                else if (CreatedDate.HasValue)
                    return CreatedDate.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + " to " + ExpiryDate.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                // No created date yields an empty label, even when an expiry date is present.
                return String.Empty;
            }
        }

        /// <summary>
        /// Substitutes document values into a template by plain string replacement, one token after
        /// another, and returns the new string; the argument must not be null. Unknown tokens are
        /// left as they are.
        /// </summary>
        public string ParseTemplate(string Template)
        {
            // Each lambda is passed to Return together with a fallback text such as "No Document
            // Id", used as the replacement instead of the lambda's result.
            Template = Template.Replace("+Document.DocumentId+", this.Return(d => d.DocumentId.ToString(), "No Document Id"));
            // Reads through the DocumentType navigation reference, so that reference needs to be
            // loaded for the real description to appear.
            Template = Template.Replace("+Document.Type+", this.Return(d => d.DocumentType.Description, "No Document Type"));
            Template = Template.Replace("+Document.Description+", this.Return(d => d.Description, "No Description"));
            // Formatted with the current culture, unlike DateString, so the "/" follows that
            // culture's date separator; a null date formats as an empty string.
            Template = Template.Replace("+Document.CreatedDate+", String.Format("{0:dd/MM/yyyy}", CreatedDate));
            Template = Template.Replace("+Document.ExpiryDate+", String.Format("{0:dd/MM/yyyy}", ExpiryDate));
            Template = Template.Replace("+Document.ExpiryWarning+", this.Return(d => d.DocumentType.ExpiryWarning.ToString(), ""));
            Template = Template.Replace("+Document.NotifyUserOnExpiry+", this.Return(d => d.DocumentType.NotifyUserOnExpiry.ToString(), ""));

            // Counts only DocumentStores whose IsEnabled is true, so the total matches the list
            // produced for +Document.Filenames+ below.
            Template = Template.Replace("+Document.TotalFilenames+", this.Return(d => d.DocumentStores.Where(ds => ds.IsEnabled).Count().ToString(), "0"));

            // The filenames token carries its own separator: "+Document.Filenames+" followed by
            // any text up to the next "+", which becomes the text between names.
            var regex = "+Document.Filenames+";
            // The pattern escapes each "+" and adds ".*?\+", a lazy match up to the nearest
            // following "+", and "." does not cross a newline. Matches are taken from the template
            // as it stands now; reassigning Template inside the loop does not change them, because
            // the collection keeps the original string.
            foreach (Match match in Regex.Matches(Template, regex.Replace("+", "\\+") + ".*?\\+"))
            {
                // Worked example: a match of "+Document.Filenames+, +" loses the token to give ",
                // +", then the closing "+" is cut to leave the separator ", ".
                var separator = match.Value.Replace(regex, String.Empty);
                separator = separator.Substring(0, separator.Length - 1);

                // Appends each enabled store's DocumentName followed by the separator, so stores
                // "a.pdf" and "b.doc" with ", " give "a.pdf, b.doc, " before trimming.
                var filenames = this.With(d => d.DocumentStores).Where(d => d.IsEnabled)
                    .Return(dss => dss.Aggregate(String.Empty, (str, ds) => string.Format("{0}{1}{2}", str, ds.DocumentName, separator)), "");

                // Removes only the trailing separator, giving "a.pdf, b.doc"; with no enabled
                // stores the string is empty and nothing is cut, and an empty separator (token
                // "+Document.Filenames++") cuts zero characters.
                if (filenames != String.Empty)
                    filenames = filenames.Substring(0, filenames.Length - separator.Length);

                // Rebuilds the exact matched text and replaces every copy of it, so a repeated
                // identical token is filled on the first pass and later passes find nothing to
                // change.
                Template = Template.Replace(String.Format("{0}{1}+", regex, separator), filenames);
            }

            return Template;
        }

        /// <summary>
        /// Copies the Locations collection into a new List on every read, so each access enumerates
        /// the related collection again.
        /// </summary>
        public List<Location> DocumentLocations
        {
            get { return Locations.ToList(); }
        }

        /// <summary>
        /// Produces a comma-separated list of location descriptions in which a linked location is
        /// replaced by its parent when that parent is itself linked to this document and enabled.
        /// </summary>
        public String DocumentLocationsString
        {
            get
            {
                // Ids whose descriptions will be shown; a list of int? so a ParentLocationId can
                // be added without unwrapping it.
                List<int?> loc = new List<int?>();
                // Ids of the linked locations that are enabled; only these can stand in for their
                // children.
                var LocIds = new List<int>();

                LocIds = DocumentLocations.Where(d => d.IsEnabled).Select(d => d.LocationId).ToList();

                foreach (Location l in DocumentLocations)
                {
                    // A location with no parent is listed as itself, and the loop carries on with
                    // the remaining locations.
                    if (l.ParentLocationId == null)
                    {
                        loc.Add(l.LocationId);
                        continue;
                    }

                    // A child whose parent is an enabled linked location is represented by that
                    // parent, which is added at most once; otherwise the child lists itself.
                    // Example: A (id 1, no parent, enabled), B (id 2, parent 1) and C (id 3,
                    // parent 9 not linked) give ids 1 and 3.
                    if (LocIds.Contains(l.ParentLocationId.Value))
                    {
                        if (!loc.Contains(l.ParentLocationId))
                            loc.Add(l.ParentLocationId);
                    }
                    else
                        loc.Add(l.LocationId);
                }

                // Keeps the linked locations whose id was collected, in the order of the Locations
                // collection, and joins their descriptions with ", "; the example above yields "A,
                // C". A parent id only ever refers to a linked location, so every collected id has
                // a description.
                return DocumentLocations != null ? String.Join(", ", DocumentLocations.Where(l => loc.Contains(l.LocationId)).Select(l => l.Description).ToArray()) : "";
            }
        }

        /// <summary>
        /// Create a new Document object.
        /// </summary>
        /// <param name="documentId">Initial value of the DocumentId property.</param>
        /// <param name="documentTypeId">Initial value of the DocumentTypeId property.</param>
        /// <param name="description">Initial value of the Description property.</param>
        /// <param name="createdUserId">Initial value of the CreatedUserId property.</param>
        /// <param name="isPrivate">Initial value of the IsPrivate property.</param>
        /// <param name="isEnabled">Initial value of the IsEnabled property.</param>
        /// <param name="isFolder">Initial value of the IsFolder property.</param>
        public static Document CreateDocument(global::System.Guid documentId, global::System.Guid documentTypeId, global::System.String description,
            global::System.Guid createdUserId, global::System.Boolean isPrivate, global::System.Boolean isEnabled, global::System.Boolean isFolder)
        {
            // Sets only the non-nullable columns; ParentDocumentId and both dates stay null and
            // the navigation collections stay empty until filled.
            Document document = new Document();
            document.DocumentId = documentId;
            document.DocumentTypeId = documentTypeId;
            document.Description = description;
            document.CreatedUserId = createdUserId;
            document.IsPrivate = isPrivate;
            document.IsEnabled = isEnabled;
            document.IsFolder = isFolder;
            return document;
        }
        #region Primitive Properties

        /// <summary>
        /// Entity key of the document; marked EntityKeyProperty, so it identifies the row to the
        /// Entity Framework state manager.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid DocumentId
        {
            get
            {
                return _DocumentId;
            }
            set
            {
                // Notifications are skipped when the new key equals the current one, so assigning
                // the same id to a tracked entity does not raise a key change.
                if (_DocumentId != value)
                {
                    // Changing and Changed bracket the assignment so change tracking sees both the
                    // old and the new value; the same pattern repeats in every scalar setter.
                    ReportPropertyChanging("DocumentId");
                    _DocumentId = StructuralObject.SetValidValue(value, "DocumentId");
                    ReportPropertyChanged("DocumentId");
                }
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid DocumentTypeId
        {
            get
            {
                return _DocumentTypeId;
            }
            set
            {
                // Unlike the key, this and the other scalar setters report a change even when the
                // value is the same.
                ReportPropertyChanging("DocumentTypeId");
                _DocumentTypeId = StructuralObject.SetValidValue(value, "DocumentTypeId");
                ReportPropertyChanged("DocumentTypeId");
            }
        }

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
                ReportPropertyChanging("Description");
                // The false argument marks the value as not nullable, so SetValidValue rejects a
                // null description instead of storing it.
                _Description = StructuralObject.SetValidValue(value, false, "Description");
                ReportPropertyChanged("Description");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid CreatedUserId
        {
            get
            {
                return _CreatedUserId;
            }
            set
            {
                ReportPropertyChanging("CreatedUserId");
                _CreatedUserId = StructuralObject.SetValidValue(value, "CreatedUserId");
                ReportPropertyChanged("CreatedUserId");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> ParentDocumentId
        {
            get
            {
                return _ParentDocumentId;
            }
            set
            {
                ReportPropertyChanging("ParentDocumentId");
                _ParentDocumentId = StructuralObject.SetValidValue(value, "ParentDocumentId");
                ReportPropertyChanged("ParentDocumentId");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsPrivate
        {
            get
            {
                return _IsPrivate;
            }
            set
            {
                ReportPropertyChanging("IsPrivate");
                _IsPrivate = StructuralObject.SetValidValue(value, "IsPrivate");
                ReportPropertyChanged("IsPrivate");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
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

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsFolder
        {
            get
            {
                return _IsFolder;
            }
            set
            {
                ReportPropertyChanging("IsFolder");
                _IsFolder = StructuralObject.SetValidValue(value, "IsFolder");
                ReportPropertyChanged("IsFolder");
            }
        }

        /// <summary>
        /// Read by DateString and by the +Document.CreatedDate+ token in ParseTemplate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CreatedDate
        {
            get
            {
                return _CreatedDate;
            }
            set
            {
                ReportPropertyChanging("CreatedDate");
                _CreatedDate = StructuralObject.SetValidValue(value, "CreatedDate");
                ReportPropertyChanged("CreatedDate");
            }
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ExpiryDate
        {
            get
            {
                return _ExpiryDate;
            }
            set
            {
                ReportPropertyChanging("ExpiryDate");
                _ExpiryDate = StructuralObject.SetValidValue(value, "ExpiryDate");
                ReportPropertyChanged("ExpiryDate");
            }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Single related DocumentType; the ignore attributes leave it out of XML and SOAP
        /// serialization while DataMember keeps it in data contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_Document_DocumentType", "DocumentType")]
        public DocumentType DocumentType
        {
            get
            {
                // Returns the Value of the reference held by the RelationshipManager, which is
                // null when no related type is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DocumentType>("FoxModel.FK_Document_DocumentType", "DocumentType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DocumentType>("FoxModel.FK_Document_DocumentType", "DocumentType").Value = value;
            }
        }

        /// <summary>
        /// Hidden from designers; exposes the reference object itself so callers can check or load
        /// the related DocumentType.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<DocumentType> DocumentTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DocumentType>("FoxModel.FK_Document_DocumentType", "DocumentType");
            }
            set
            {
                // A null assignment is ignored, so the existing reference is kept rather than
                // cleared.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DocumentType>("FoxModel.FK_Document_DocumentType", "DocumentType", value);
                }
            }
        }

        /// <summary>
        /// Stored files of the document; ParseTemplate reads it and keeps only entries with
        /// IsEnabled set.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentStore_Document", "DocumentStore")]
        public EntityCollection<DocumentStore> DocumentStores
        {
            get
            {
                // Each read asks the RelationshipManager for the collection it tracks, so changes
                // to the returned collection become part of the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DocumentStore>("FoxModel.FK_DocumentStore_Document", "DocumentStore");
            }
            set
            {
                // Only a non-null collection is passed to InitializeRelatedCollection; assigning
                // null leaves the current collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DocumentStore>("FoxModel.FK_DocumentStore_Document", "DocumentStore", value);
                }
            }
        }

        /// <summary>
        /// This and the remaining navigation collections follow the same get and set pattern as
        /// DocumentStores, each bound to its own FoxModel association name.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_EmailTemplateDocument_EmailTemplateDocument", "EmailTemplateDocument")]
        public EntityCollection<EmailTemplateDocument> EmailTemplateDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EmailTemplateDocument>("FoxModel.FK_EmailTemplateDocument_EmailTemplateDocument", "EmailTemplateDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EmailTemplateDocument>("FoxModel.FK_EmailTemplateDocument_EmailTemplateDocument", "EmailTemplateDocument", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserDocument_Document", "UserDocument")]
        public EntityCollection<UserDocument> UserDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserDocument>("FoxModel.FK_UserDocument_Document", "UserDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserDocument>("FoxModel.FK_UserDocument_Document", "UserDocument", value);
                }
            }
        }

        /// <summary>
        /// Bound to the FoxModel.DocumentLocation association; DocumentLocations and
        /// DocumentLocationsString read it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "DocumentLocation", "Location")]
        public EntityCollection<Location> Locations
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Location>("FoxModel.DocumentLocation", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Location>("FoxModel.DocumentLocation", "Location", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitDocument_Document", "VisitDocument")]
        public EntityCollection<VisitDocument> VisitDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitDocument>("FoxModel.FK_VisitDocument_Document", "VisitDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitDocument>("FoxModel.FK_VisitDocument_Document", "VisitDocument", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyDocument_Document", "CompanyDocument")]
        public EntityCollection<CompanyDocument> CompanyDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyDocument>("FoxModel.FK_CompanyDocument_Document", "CompanyDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyDocument>("FoxModel.FK_CompanyDocument_Document", "CompanyDocument", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_LocationDocument_Document", "LocationDocument")]
        public EntityCollection<LocationDocument> LocationDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LocationDocument>("FoxModel.FK_LocationDocument_Document", "LocationDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LocationDocument>("FoxModel.FK_LocationDocument_Document", "LocationDocument", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_CompanyPermitDocument_Document", "CompanyPermitDocument")]
        public EntityCollection<CompanyPermitDocument> CompanyPermitDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CompanyPermitDocument>("FoxModel.FK_CompanyPermitDocument_Document", "CompanyPermitDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CompanyPermitDocument>("FoxModel.FK_CompanyPermitDocument_Document", "CompanyPermitDocument", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_UserPermitDocument_Document", "UserPermitDocument")]
        public EntityCollection<UserPermitDocument> UserPermitDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserPermitDocument>("FoxModel.FK_UserPermitDocument_Document", "UserPermitDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserPermitDocument>("FoxModel.FK_UserPermitDocument_Document", "UserPermitDocument", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitPermitDocument_Document", "VisitPermitDocument")]
        public EntityCollection<VisitPermitDocument> VisitPermitDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitPermitDocument>("FoxModel.FK_VisitPermitDocument_Document", "VisitPermitDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitPermitDocument>("FoxModel.FK_VisitPermitDocument_Document", "VisitPermitDocument", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_JobDocument_Document", "JobDocument")]
        public EntityCollection<JobDocument> JobDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JobDocument>("FoxModel.FK_JobDocument_Document", "JobDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JobDocument>("FoxModel.FK_JobDocument_Document", "JobDocument", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyUserPermitDocument_Document", "VisitCompanyUserPermitDocument")]
        public EntityCollection<VisitCompanyUserPermitDocument> VisitCompanyUserPermitDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitCompanyUserPermitDocument>("FoxModel.FK_VisitCompanyUserPermitDocument_Document", "VisitCompanyUserPermitDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitCompanyUserPermitDocument>("FoxModel.FK_VisitCompanyUserPermitDocument_Document", "VisitCompanyUserPermitDocument", value);
                }
            }
        }

        /// <summary>
        /// Last collection; like the others, it holds nothing until the related rows are loaded or
        /// added.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_DocumentNotificationAudit_Document", "DocumentNotificationAudit")]
        public EntityCollection<DocumentNotificationAudit> DocumentNotificationAudits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DocumentNotificationAudit>("FoxModel.FK_DocumentNotificationAudit_Document", "DocumentNotificationAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DocumentNotificationAudit>("FoxModel.FK_DocumentNotificationAudit_Document", "DocumentNotificationAudit", value);
                }
            }
        }

        #endregion
    }
}
