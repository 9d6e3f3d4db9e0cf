/*
 * Represents a dated occurrence of a VisitCompany as an Entity Framework entity object. Scalar
 * properties store their values through StructuralObject.SetValidValue and raise change
 * notifications around each write. Navigation properties are resolved through the
 * RelationshipManager. Computed properties derive an end time from Status, today's remaining
 * quantity and summaries of reserved issues. GetVisitVisibleFields loads and caches matching user
 * fields, and VisibleFieldWithValue then reads the properties those fields name through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data.Objects;
using System.Data.EntityClient;

namespace Fox.ORM
{
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FoxModel", Name="VisitCompanyDate")]
    public class VisitCompanyDate : EntityObject, INotifyPropertyChanged {
        /// <summary>
        /// Backing cache for GetVisitVisibleFields. Null means not yet loaded, so assigning null
        /// through CachedVisibleFields makes the next call query again.
        /// </summary>
        List<VisitUserField> _CachedVisibleFields;
        public List<VisitUserField> CachedVisibleFields { 
            get { return _CachedVisibleFields; } 
            set { _CachedVisibleFields = value; } 
        }
        // Primary Key
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitCompanyDateId
        {
            get
            {
                return _VisitCompanyDateId;
            }
            set
            {
                // Only this key setter skips equal values; the other setters report a change on
                // every assignment, even when the value is the same.
                if (_VisitCompanyDateId != value)
                {
                    ReportPropertyChanging("VisitCompanyDateId");
                    _VisitCompanyDateId = StructuralObject.SetValidValue(value, "VisitCompanyDateId");
                    ReportPropertyChanged("VisitCompanyDateId");
                }
            }
        }
        private global::System.Guid _VisitCompanyDateId;
        #region Default Constructor
    
        /// <summary>
        /// Default constructor for the VisitCompanyDate object.
        /// </summary>
        public VisitCompanyDate()
        {
            // Every new instance gets a fresh key, a check-in quantity of 0 and the New status;
            // CreateVisitCompanyDate then overwrites the key and status.
            VisitCompanyDateId = Guid.NewGuid();
            LastCheckInQuantity = 0;
            Status = (int)DateInproduction.TheStatus.New;
        }
    
        #endregion
        #region Complex Properties

        public DateTime? EndTimeOrRecurrance
        {
            get
            {
                // New returns EndTime as is, which may be null; Recurring combines dates as below;
                // every other status yields null.
                if (Status == (int)DateInproduction.TheStatus.New)
                    return EndTime; // for New opps, it's based on the EndTime
                else if (Status == (int)DateInproduction.TheStatus.Recurring)
                {
                    // EndTime's hour and minute are added to RecurrenceEndDate, e.g. an end date
                    // at midnight with EndTime 17:30 gives that date at 17:30; a null EndTime adds
                    // nothing, and a missing end date means open-ended (DateTime.MaxValue).
                    if (RecurrenceEndDate.HasValue)
                        return RecurrenceEndDate.Value.AddHours(EndTime.GetValueOrDefault().Hour).AddMinutes(EndTime.GetValueOrDefault().Minute); // for Recurring opps, it's based on the RecurrenceEndDate
                    else
                        return DateTime.MaxValue;
                }
                else
                    return null;
            }
        }

        public DateTime ExpectedDate
        {
            get { return ExpectedTime.Date; }
            // Replaces only the calendar date and keeps hour, minute and second of ExpectedTime;
            // milliseconds are dropped and the resulting Kind is Unspecified.
            set { ExpectedTime = new DateTime(value.Year, value.Month, value.Day, ExpectedTime.Hour, ExpectedTime.Minute, ExpectedTime.Second); }
        }

        public List<VisitUserField> GetVisitVisibleFields(BriroTo db)
        {
            try
            {
                // The query runs at most once per instance; later calls return the cached list
                // whatever context is passed.
                if (_CachedVisibleFields == null)
                {
                    // FOR QUICK PERFORMANCE BEWARE THAT YOU ARE MAKING THE LIST OF VisitUserFields ACCORDING TO THE LOCATION OF COMPANY's LOCATION
                    IEnumerable<int> LocationIds = VisitCompany.Visit.GetLocationIds(db, null, HierarchicalDirection.AncestorDescendent);

                    // Keeps fields linked to any of the location ids, with ids from 301 to 399
                    // inclusive and names beginning "Visible-"; Distinct removes repeats of the
                    // same field.
                    IQueryable<VisitUserField> q =
                        db.VisitUserFields.Where(vuf => vuf.Locations.Any(l => LocationIds.Contains(l.LocationId)))
                        .Where(vuf => vuf.VisitUserFieldId > 300 && vuf.VisitUserFieldId < 400)
                        .Where(vuf => vuf.Name.StartsWith("Visible-")).
                        Distinct();


                    // ToList executes the query against the database, so failures surface here and
                    // not when the query is built.
                    _CachedVisibleFields = q.ToList();
                }
            }
            catch
            {
                // Any failure caches an empty list, so later calls return it without retrying
                // unless CachedVisibleFields is set back to null.
                _CachedVisibleFields = new List<VisitUserField>();
            }
            return _CachedVisibleFields;

        }

        /// <summary>
        /// Maps each field's name to a property of this object: "Visible-ReservedItemDescriptions"
        /// splits into two parts, the second names the property, and its string value is paired
        /// with the field's FriendlyName.
        /// </summary>
        public List<KeyValuePair<string, string>> VisibleFieldWithValue(List<VisitUserField> VisibleFields)
        {
            List<KeyValuePair<string, string>> KVPs = new List<KeyValuePair<string, string>>();

            // A null list throws here; an empty list returns an empty result.
            foreach (VisitUserField vuf in VisibleFields)
            {
                string[] properties = vuf.Name.Split('-');
                // Names without a '-' are skipped; parts after the second are ignored.
                if (properties.Length > 1)
                {
                    // The lookup is by exact, case-sensitive name on the runtime type; unknown
                    // names return null and are skipped.
                    System.Reflection.PropertyInfo propertie = GetType().GetProperty(properties[1]);
                    if (propertie != null)
                    {
                        Object value = propertie.GetValue(this, null);
                        // Only string values are kept: null values and non-string properties such
                        // as Guid or DateTime produce no entry.
                        if (value is string)
                            KVPs.Add(new KeyValuePair<string, string>(vuf.FriendlyName, value.ToString()));
                    }
                }
            }
            return KVPs;
        }

        public string ExpectedTimeString
        {
            get { return FenraFen.DateTimeHelper.ToNiceTimeString(ExpectedTime, false); }
        }

        public int RemainingExpectedQuantity
        {
            get
            {
                // note that this is for the day only
                int checkedInQuantity = ((LastCheckInQuantity != null && LastCheckInTime != null && LastCheckInTime.Value.Date == DateTime.Now.Date) ? LastCheckInQuantity.Value : 0);
                // Requires VisitCompany to be loaded; a missing expected quantity counts as 0, so
                // the result is then 0.
                int expetedQuantity = (VisitCompany.ExpectedQuantity != null ? VisitCompany.ExpectedQuantity.Value : 0);
                // The result is clamped at zero so over-delivery never yields a negative
                // remainder.
                if (expetedQuantity - checkedInQuantity > 0)
                    return expetedQuantity - checkedInQuantity;
                else
                    return 0;
            }
        }

        public string ReservedItemDescriptions
        {
            get
            {
                string result = string.Empty;
                // Joins the item descriptions of Reserved issues with ", ", e.g. "Badge, Key";
                // with no reserved issues the result is the empty string.
                foreach (IssuableItemIssue iii in IssuableItemIssues.Where(iii => iii.Status == (int)IssuableItemIssue.TheStatus.Reserved))
                {
                    if (result == string.Empty)
                        result = iii.IssuableItem.Description;
                    else
                        result += ", " + iii.IssuableItem.Description;
                }
                return result;
            }
        }

        public List<Guid> ReservedItemIds
        {
            get
            {
                // Returns the ids of the issue records themselves, not of their IssuableItems, in
                // the collection's order.
                return IssuableItemIssues.Where(iii => iii.Status == (int)IssuableItemIssue.TheStatus.Reserved).Select(iii => iii.IssuableItemIssueId).ToList();
            }
        }
        
        #endregion
        #region Factory Method
            /// <summary>
            /// Create a new VisitCompanyDate object.
            /// </summary>
            /// <param name="visitCompanyDateId">Initial value of the VisitCompanyDateId property.</param>
            /// <param name="visitCompanyId">Initial value of the VisitCompanyId property.</param>
            /// <param name="expectedTime">Initial value of the ExpectedTime property.</param>
            /// <param name="status">Initial value of the Status property.</param>
            public static VisitCompanyDate CreateVisitCompanyDate(global::System.Guid visitCompanyDateId, global::System.Guid visitCompanyId, global::System.DateTime expectedTime, int status)
            {
                // The constructor's generated key and New status exist only briefly; every
                // assignment below raises its own change notifications.
                VisitCompanyDate visitCompanyDate = new VisitCompanyDate();
                visitCompanyDate.VisitCompanyDateId = visitCompanyDateId;
                visitCompanyDate.VisitCompanyId = visitCompanyId;
                visitCompanyDate.ExpectedTime = expectedTime;
                visitCompanyDate.Status = status;
                return visitCompanyDate;
            }

        #endregion

        #region Simple Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VisitCompanyId
        {
            get
            {
                return _VisitCompanyId;
            }
            set
            {
                // The change is reported even when the value is unchanged, unlike the primary key
                // setter.
                ReportPropertyChanging("VisitCompanyId");
                _VisitCompanyId = StructuralObject.SetValidValue(value, "VisitCompanyId");
                ReportPropertyChanged("VisitCompanyId");
            }
        }
        private global::System.Guid _VisitCompanyId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> DateGroup
        {
            get
            {
                return _DateGroup;
            }
            set
            {
                ReportPropertyChanging("DateGroup");
                _DateGroup = StructuralObject.SetValidValue(value, "DateGroup");
                ReportPropertyChanged("DateGroup");
            }
        }
        private global::System.Nullable<global::System.Guid> _DateGroup;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime ExpectedTime
        {
            get
            {
                return _ExpectedTime;
            }
            set
            {
                ReportPropertyChanging("ExpectedTime");
                _ExpectedTime = StructuralObject.SetValidValue(value, "ExpectedTime");
                ReportPropertyChanged("ExpectedTime");
            }
        }
        private global::System.DateTime _ExpectedTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> EndTime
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
        private global::System.Nullable<global::System.DateTime> _EndTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> RecurrenceDayFrequency
        {
            get
            {
                return _RecurrenceDayFrequency;
            }
            set
            {
                ReportPropertyChanging("RecurrenceDayFrequency");
                _RecurrenceDayFrequency = StructuralObject.SetValidValue(value, "RecurrenceDayFrequency");
                ReportPropertyChanged("RecurrenceDayFrequency");
            }
        }
        private global::System.Nullable<int> _RecurrenceDayFrequency;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> RecurrenceEndDate
        {
            get
            {
                return _RecurrenceEndDate;
            }
            set
            {
                ReportPropertyChanging("RecurrenceEndDate");
                _RecurrenceEndDate = StructuralObject.SetValidValue(value, "RecurrenceEndDate");
                ReportPropertyChanged("RecurrenceEndDate");
            }
        }
        private global::System.Nullable<global::System.DateTime> _RecurrenceEndDate;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> LastCheckInTime
        {
            get
            {
                return _LastCheckInTime;
            }
            set
            {
                ReportPropertyChanging("LastCheckInTime");
                _LastCheckInTime = StructuralObject.SetValidValue(value, "LastCheckInTime");
                ReportPropertyChanged("LastCheckInTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _LastCheckInTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int Status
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
        private int _Status;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> LastCheckInQuantity
        {
            get
            {
                return _LastCheckInQuantity;
            }
            set
            {
                ReportPropertyChanging("LastCheckInQuantity");
                _LastCheckInQuantity = StructuralObject.SetValidValue(value, "LastCheckInQuantity");
                ReportPropertyChanged("LastCheckInQuantity");
            }
        }
        private global::System.Nullable<int> _LastCheckInQuantity;

        #endregion

        #region Navigation Properties
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_VisitCompanyDate_VisitCompany", "VisitCompany")]
        public VisitCompany VisitCompany
        {
            get
            {
                // Reads the single related VisitCompany through the named relationship; Value is
                // null when none is loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompany>("FoxModel.FK_VisitCompanyDate_VisitCompany", "VisitCompany").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompany>("FoxModel.FK_VisitCompanyDate_VisitCompany", "VisitCompany").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VisitCompany> VisitCompanyReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VisitCompany>("FoxModel.FK_VisitCompanyDate_VisitCompany", "VisitCompany");
            }
            set
            {
                // A null assignment is ignored, so the reference object cannot be cleared this
                // way.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VisitCompany>("FoxModel.FK_VisitCompanyDate_VisitCompany", "VisitCompany", value);
                }
            }
        }
    
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FoxModel", "FK_IssuableItemIssue_VisitCompanyDate", "IssuableItemIssue")]
        public EntityCollection<IssuableItemIssue> IssuableItemIssues
        {
            get
            {
                // Returns the related IssuableItemIssue collection; ReservedItemDescriptions and
                // ReservedItemIds filter it by status.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IssuableItemIssue>("FoxModel.FK_IssuableItemIssue_VisitCompanyDate", "IssuableItemIssue");
            }
            set
            {
                // A null assignment is ignored here as well, leaving the existing collection in
                // place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IssuableItemIssue>("FoxModel.FK_IssuableItemIssue_VisitCompanyDate", "IssuableItemIssue", value);
                }
            }
        }
        #endregion
    }
}
