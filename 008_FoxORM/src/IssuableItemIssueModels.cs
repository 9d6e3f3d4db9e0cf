/*
 * Models an issue or reservation of an issuable item as an Entity Framework entity, and adds two
 * plain classes used with it. IssuableItemIssue holds the mapped scalars, and each setter reports
 * changes to the tracker. It also has navigations to the item, a company, two users and two visit
 * dates, plus a collection of audits. On top of these it adds unmapped helpers: times widened by
 * the item's prefix and suffix minutes, text for the numeric Status, and item and category
 * descriptions. The description helpers read the loaded IssuableItem when present and fall back to
 * locally stored values otherwise. ReserveItemDates and ReservedItemGroup are simple property bags
 * with no mapping attributes.
 */
using System;
using System.Data.Objects.DataClasses;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Fox.ORM
{
    [EdmEntityTypeAttribute(NamespaceName = "FoxModel", Name = "IssuableItemIssue")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public partial class IssuableItemIssue: EntityObject
    {
        /// <summary>
        /// IssueToName and the other members without EdmScalarProperty are not part of the FoxModel
        /// mapping. Because they also lack DataMember, they are left out of data contract
        /// serialization, so their values exist only on this in-memory instance.
        /// </summary>
        public string IssueToName {
            get;
            set;
        }

        /// <summary>
        /// Backing value for StartTimeInc; it holds whatever was last assigned or last computed by
        /// the getter.
        /// </summary>
        private DateTime _startTimeInc;
        public DateTime StartTimeInc
        {
            get
            {
                // When the item is loaded, the getter recomputes and caches StartTime minus the
                // item's PrefixIssueTime in minutes. For example, StartTime 10:00 with
                // PrefixIssueTime 15 gives 09:45, and a value set through the setter is
                // overwritten on the next read. Without a loaded item the stored value is
                // returned, which is DateTime.MinValue if nothing was ever set or computed.
                if (this.IssuableItem != null)
                    _startTimeInc = StartTime.AddMinutes((double)-this.IssuableItem.PrefixIssueTime);
                return _startTimeInc;
            }
            set {
              _startTimeInc = value;
            }
        }

        private DateTime? _endTimeInc;
        public DateTime? EndTimeInc
        {
            get
            {
               // Needs both an EndTime and a loaded item; then EndTime plus SuffixIssueTime
               // minutes is cached. For example, EndTime 11:00 with SuffixIssueTime 30 gives
               // 11:30. In any other case the stored value is returned unchanged, which is null
               // unless it was set or computed earlier.
               if(EndTime.HasValue && this.IssuableItem!=null)
                  _endTimeInc = EndTime.Value.AddMinutes((double)this.IssuableItem.SuffixIssueTime);
               return _endTimeInc;
            }
            set{
              _endTimeInc = value;
            }
        }

        /// <summary>
        /// Fallbacks returned by ItemDescription, CategoryDescription and CategoryTypeId when the
        /// related item or its category is not loaded. They start as empty text and zero.
        /// </summary>
        private string _itemDescription = string.Empty;
        private string _categoryDescription = string.Empty;
        private int _categoryTypeId = 0;

        /// <summary>
        /// A new issue gets a random key, a quantity of one and the New status. StatusDescription
        /// therefore reads New and IsIssued is false until Status changes.
        /// </summary>
        public IssuableItemIssue()
        {
            IssuableItemIssueId = Guid.NewGuid();
            Quantity = 1;
            Status = (int)AuditStatus.New;
          }

        /// <summary>
        /// Status is nullable, so a null value matches no case and falls to default, giving
        /// Unknown. Any integer outside the listed AuditStatus members also gives Unknown.
        /// </summary>
        public string StatusDescription {
            get {
                switch (Status) { 
                    case (int)AuditStatus.Cancel:
                    return "Cancelled";
                    case (int)AuditStatus.Complete:
                    return "Completed";
                    case (int)AuditStatus.New:
                    return "New";
                    case (int)AuditStatus.Reserve:
                    return "Reserved";
                    // Lost shares the Issued text with Issue, in line with IsIssued, which treats
                    // both statuses as issued.
                    case (int)AuditStatus.Issue:
                    case (int)AuditStatus.Lost:
                        return "Issued";
                    default: return "Unknown";
                }
            }
        }

        /// <summary>
        /// True only for Issue or Lost; a null Status compares unequal to both and yields false.
        /// </summary>
        public bool IsIssued {
            get { 
               return Status == (int)AuditStatus.Issue || Status ==(int)AuditStatus.Lost;
            }
        }

        public string CategoryDescription
        {
            get
            {
                // Both the item and its category must be loaded for the live description to be
                // read. If either is missing the stored fallback is used, so a value assigned
                // through the setter only shows while the category is absent.
                if (this.IssuableItem != null && this.IssuableItem.IssuableItemCategory != null)
                    return this.IssuableItem.IssuableItemCategory.Description;
                else
                    return _categoryDescription;
            }
            set
            {
                _categoryDescription = value;
            }
        }

        public int CategoryTypeId
        {
            get
            {
                // Same rule as CategoryDescription: the category's IssuableItemCategoryTypeId is
                // used when item and category are both loaded. Otherwise the stored value is
                // returned, which is zero by default.
                if (this.IssuableItem != null && this.IssuableItem.IssuableItemCategory != null)
                    return this.IssuableItem.IssuableItemCategory.IssuableItemCategoryTypeId;
                else
                    return _categoryTypeId;
            }
            set
            {
                _categoryTypeId = value;
            }
        }

        public string ItemDescription {
            get {
                // Only the item needs to be loaded here; the category is not consulted.
                if (this.IssuableItem != null)
                    return this.IssuableItem.Description;
                else
                    return _itemDescription;
            }
            set
            {
                _itemDescription = value;
            }
        }

        /// <summary>
        /// The constructor runs first, so Quantity 1 and the New status are set before Quantity is
        /// replaced; Status keeps New. IssuableItemId sets only the scalar value, and this method
        /// does not assign the IssuableItem navigation that the time and description helpers read.
        /// </summary>
        public static IssuableItemIssue CreateIssuableItemIssue(global::System.Guid issuableItemIssueId, global::System.Guid issuableItemId, global::System.DateTime startTime, global::System.Int32 quantity)
        {
            IssuableItemIssue issuableitemissue = new IssuableItemIssue();
            issuableitemissue.IssuableItemIssueId = issuableItemIssueId;
            issuableitemissue.IssuableItemId = issuableItemId;
            issuableitemissue.StartTime = startTime;
            issuableitemissue.Quantity = quantity;
            return issuableitemissue;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid IssuableItemIssueId
        {
            get
            {
                return _IssuableItemIssueId;
            }
            set
            {
                // As in the audit entity, only the key setter skips assignments of an equal Guid;
                // every other scalar setter reports a change on each assignment.
                if (_IssuableItemIssueId != value)
                {
                    ReportPropertyChanging("IssuableItemIssueId");
                    _IssuableItemIssueId = StructuralObject.SetValidValue(value, "IssuableItemIssueId");
                    ReportPropertyChanged("IssuableItemIssueId");
                }
            }
        }
        private global::System.Guid _IssuableItemIssueId;
        
        /// <summary>
        /// Required Guid of the issued item. Because the type is not nullable, an unset value stays
        /// Guid.Empty rather than null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid IssuableItemId
        {
            get
            {
                return _IssuableItemId;
            }
            set
            {
                ReportPropertyChanging("IssuableItemId");
                _IssuableItemId = StructuralObject.SetValidValue(value, "IssuableItemId");
                ReportPropertyChanged("IssuableItemId");
            }
        }
        private global::System.Guid _IssuableItemId;
        /// <summary>
        /// UserId and VisitUserDateId are separate fields from the User and VisitUserDate
        /// navigations declared below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UserId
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
        private Nullable<global::System.Guid> _UserId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                ReportPropertyChanging("CompanyId");
                _CompanyId = StructuralObject.SetValidValue(value, "CompanyId");
                ReportPropertyChanged("CompanyId");
            }
        }
        private Nullable<global::System.Guid> _CompanyId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VisitUserDateId
        {
            get
            {
                return _VisitUserDateId;
            }
            set
            {
                ReportPropertyChanging("VisitUserDateId");
                _VisitUserDateId = StructuralObject.SetValidValue(value, "VisitUserDateId");
                ReportPropertyChanged("VisitUserDateId");
            }
        }
        private Nullable<global::System.Guid> _VisitUserDateId;
        /// <summary>
        /// Required start time, the base from which StartTimeInc subtracts the prefix minutes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime StartTime
        {
            get
            {
                return _StartTime;
            }
            set
            {
                ReportPropertyChanging("StartTime");
                _StartTime = StructuralObject.SetValidValue(value, "StartTime");
                ReportPropertyChanged("StartTime");
            }
        }
        private global::System.DateTime _StartTime;
        /// <summary>
        /// Optional end time; while it is null, EndTimeInc does not recompute and returns its
        /// stored value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EndTime
        {
            get
            {
                return _EndTime;
            }
            set
            {
                ReportPropertyChanging("EndTime");
                _EndTime = StructuralObject.SetValidValue(value, "EndTime");
                ReportPropertyChanged("EndTime");
            }
        }
        private Nullable<global::System.DateTime> _EndTime;
        /// <summary>
        /// Required count, set to 1 by the constructor unless it is replaced.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                ReportPropertyChanging("Quantity");
                _Quantity = StructuralObject.SetValidValue(value, "Quantity");
                ReportPropertyChanged("Quantity");
            }
        }
        private global::System.Int32 _Quantity;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PerformerUserId
        {
            get
            {
                return _PerformerUserId;
            }
            set
            {
                ReportPropertyChanging("PerformerUserId");
                _PerformerUserId = StructuralObject.SetValidValue(value, "PerformerUserId");
                ReportPropertyChanged("PerformerUserId");
            }
        }
        private Nullable<global::System.Guid> _PerformerUserId;

        /// <summary>
        /// Read-only text taken from the PerformerUser navigation, not from PerformerUserId. It is
        /// empty whenever that user is not loaded, even if the id is set.
        /// </summary>
        public string PerformerName {
            get {
                if (PerformerUser != null)
                    return PerformerUser.FullName;
                else
                    return string.Empty;
            }
        }
      
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> AccessLevelId
        {
            get
            {
                return _AccessLevelId;
            }
            set
            {
                ReportPropertyChanging("AccessLevelId");
                _AccessLevelId = StructuralObject.SetValidValue(value, "AccessLevelId");
                ReportPropertyChanged("AccessLevelId");
            }
        }
        private Nullable<global::System.Int32> _AccessLevelId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                ReportPropertyChanging("Notes");
                // Unlike the other scalars, this calls the string overload of SetValidValue with
                // true, which allows a null Notes value.
                _Notes = StructuralObject.SetValidValue(value, true, "Notes");
                ReportPropertyChanged("Notes");
            }
        }
        private global::System.String _Notes;
        /// <summary>
        /// Stores an AuditStatus value as a nullable integer; StatusDescription and IsIssued
        /// interpret it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value, "Status");
                ReportPropertyChanged("Status");
            }
        }
        private Nullable<global::System.Int32> _Status;

        /// <summary>
        /// Optional id of a company visit date, the company-side counterpart of VisitUserDateId.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VisitCompanyDateId
        {
            get
            {
                return _VisitCompanyDateId;
            }
            set
            {
                ReportPropertyChanging("VisitCompanyDateId");
                _VisitCompanyDateId = StructuralObject.SetValidValue(value, "VisitCompanyDateId");
                ReportPropertyChanged("VisitCompanyDateId");
            }
        }
        private Nullable<global::System.Guid> _VisitCompanyDateId;
        /// <summary>
        /// Navigation to the company over FK_IssuableItemIssue_Company. Like every navigation here,
        /// XmlIgnore and SoapIgnore drop it from XML and SOAP output, while DataMember keeps it in
        /// the data contract.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssue_Company", "Company")]
        public Company Company
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_IssuableItemIssue_Company", "Company").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_IssuableItemIssue_Company", "Company").Value = value;
            }
        }
        /// <summary>
        /// Assigning null to this or any other Reference property in the class is ignored, leaving
        /// the existing reference as it was.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("FoxModel.FK_IssuableItemIssue_Company", "Company");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("FoxModel.FK_IssuableItemIssue_Company", "Company", value);
                }
            }
        }
        /// <summary>
        /// The related item read here drives StartTimeInc, EndTimeInc and the description helpers;
        /// when it is null, those helpers use their stored values.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssue_IssuableItem", "IssuableItem")]
        public IssuableItem IssuableItem
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_IssuableItemIssue_IssuableItem", "IssuableItem").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_IssuableItemIssue_IssuableItem", "IssuableItem").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<IssuableItem> IssuableItemReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IssuableItem>("FoxModel.FK_IssuableItemIssue_IssuableItem", "IssuableItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IssuableItem>("FoxModel.FK_IssuableItemIssue_IssuableItem", "IssuableItem", value);
                }
            }
        }
        /// <summary>
        /// PerformerUser and User both target the User type but through different associations, so
        /// they can refer to two distinct users. Only the association name tells them apart,
        /// because the role name is User for both.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssue_PerformerUser", "User")]
        public User PerformerUser
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_IssuableItemIssue_PerformerUser", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_IssuableItemIssue_PerformerUser", "User").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> PerformerUserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_IssuableItemIssue_PerformerUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_IssuableItemIssue_PerformerUser", "User", value);
                }
            }
        }
        /// <summary>
        /// The issue's own user, reached over FK_IssuableItemIssue_User rather than the performer
        /// association.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssue_User", "User")]
        public User User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_IssuableItemIssue_User", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_IssuableItemIssue_User", "User").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<User> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("FoxModel.FK_IssuableItemIssue_User", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("FoxModel.FK_IssuableItemIssue_User", "User", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssue_VisitUserDate", "VisitUserDate")]
        public VisitUserDate VisitUserDate
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserDate>("FoxModel.FK_IssuableItemIssue_VisitUserDate", "VisitUserDate").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserDate>("FoxModel.FK_IssuableItemIssue_VisitUserDate", "VisitUserDate").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitUserDate> VisitUserDateReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitUserDate>("FoxModel.FK_IssuableItemIssue_VisitUserDate", "VisitUserDate");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitUserDate>("FoxModel.FK_IssuableItemIssue_VisitUserDate", "VisitUserDate", value);
                }
            }
        }
        /// <summary>
        /// The one-to-many side, returning the EntityCollection of audits for this issue. The
        /// setter ignores null and otherwise initializes the collection under the same association
        /// and role names.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssueAudit_IssuableItemIssue", "IssuableItemIssueAudit")]
        public EntityCollection<IssuableItemIssueAudit> IssuableItemIssueAudits
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IssuableItemIssueAudit>("FoxModel.FK_IssuableItemIssueAudit_IssuableItemIssue", "IssuableItemIssueAudit");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IssuableItemIssueAudit>("FoxModel.FK_IssuableItemIssueAudit_IssuableItemIssue", "IssuableItemIssueAudit", value);
                }
            }
        }

        /// <summary>
        /// Navigation to a company visit date, paired with the VisitCompanyDateId scalar above.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssue_VisitCompanyDate", "VisitCompanyDate")]
        public VisitCompanyDate VisitCompanyDate
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyDate>("FoxModel.FK_IssuableItemIssue_VisitCompanyDate", "VisitCompanyDate").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyDate>("FoxModel.FK_IssuableItemIssue_VisitCompanyDate", "VisitCompanyDate").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitCompanyDate> VisitCompanyDateReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompanyDate>("FoxModel.FK_IssuableItemIssue_VisitCompanyDate", "VisitCompanyDate");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitCompanyDate>("FoxModel.FK_IssuableItemIssue_VisitCompanyDate", "VisitCompanyDate", value);
                }
            }
        }
      }

    /// <summary>
    /// Plain holder for a reservation date range with optional user, company and visit ids that
    /// mirror the matching IssuableItemIssue columns. It has no mapping attributes and no change
    /// tracking.
    /// </summary>
    public class ReserveItemDates
    {
        public Guid DateId { get; set; }
        public bool IsEnabled { get; set; }
        public Guid? UserId { get; set; }
        public Guid? VisitUserDateId { get; set; }
        public Guid? CompanyId { get; set; }
        public Guid? VisitCompanyDateId { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Each instance starts enabled and with its own random DateId, so callers need not set
        /// either.
        /// </summary>
        public ReserveItemDates() {
            DateId = Guid.NewGuid();
            IsEnabled = true;
        }
    }

    /// <summary>
    /// Plain summary row carrying an item id and the same descriptive values that IssuableItemIssue
    /// derives: descriptions, category type, access level and IsIssued.
    /// </summary>
    public class ReservedItemGroup
    {
        public Guid IssuableItemId { get; set; }
        public string CategoryDescription { get; set; }
        public string ItemDescription { get; set; }
        public int CategoryTypeId { get; set; }
        public int? AccessLevelId { get; set; }
        public bool IsIssued { get; set; }
    }
}
