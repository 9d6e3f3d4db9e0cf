/*
 * An Entity Framework entity for a custom field definition tied to a location, plus helpers that
 * read its DataSource text as KEY=value settings. GetSourceParameter is the shared parser.
 * GetRandomData reads DIGITS, MINIMUM and MAXIMUM through it to build a padded random number, and
 * the two linked-field getters read ACCESS and EXPIRY. GetNextHighestData scans stored values for
 * the next number after the first unbroken run, UpdateAccessLevelData rewrites DataSource from the
 * access level table, and the static GetReleventCustomFieldTypes overloads build filtered,
 * deferred queries. The primitive property setters report each change to the object context.
 */
using FenraFen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace Fox.ORM
{
	#region Entities

	#region CustomFieldType

	/// <summary>
	/// Custom field type entity.
	/// </summary>
	[EdmEntityType(Name = "CustomFieldType", NamespaceName = "FoxModel")]
	[Serializable()]
	[DataContract(IsReference = true)]
	public partial class CustomFieldType : EntityObject
	{
        #region Fields

        /// <summary>
        /// One generator is shared by every instance. It is created on the first GetRandomData
        /// call, so all later calls from any instance draw from that same generator.
        /// </summary>
        private static Random _random;

        #endregion

        #region Constructor

        /// <summary>
        /// An entity created in code starts out not mandatory and enabled. These assignments go
        /// through the property setters, so they raise the usual change notifications.
        /// CreateCustomFieldType overwrites both flags afterwards.
        /// </summary>
        public CustomFieldType()
        {
            // Initialise default
            this.IsMandatory = false;
            this.IsEnabled = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a random whole number as text, drawn from a range built from DataSource
        /// settings. The default range is 1 to 9999. DIGITS=n replaces it with the n-digit range,
        /// and then MINIMUM and MAXIMUM, when present and numeric, override either bound. A setting
        /// that is missing or is not an integer leaves the current bound alone.
        /// </summary>
        public string GetRandomData()
        {
            
            // The shared generator is created lazily; after the first call every instance reuses
            // it.
            if (_random == null)
                _random = new Random();
            int min_value = 1;
            int max_value = 9999;
            int param_value;

            // Example: DIGITS=3 gives 10^2 = 100 and 10^3 - 1 = 999, so the range becomes 100 to
            // 999. DIGITS is applied first so that MINIMUM or MAXIMUM can still narrow it.
            if (int.TryParse(GetSourceParameter("DIGITS"), out param_value))
            {
                min_value = (int)Math.Pow(10, param_value - 1);
                max_value = (int)Math.Pow(10, param_value) - 1;
            }
            // MINIMUM replaces only the lower bound, so MINIMUM=50 with the default range gives 50
            // to 9999.
            if (int.TryParse(GetSourceParameter("MINIMUM"), out param_value))
            {
                min_value = param_value;
            }
            if (int.TryParse(GetSourceParameter("MAXIMUM"), out param_value))
            {
                max_value = param_value;
            }
            // An inverted range collapses to a single value: MINIMUM=500 with MAXIMUM=100 yields
            // 500 every time.
            if (min_value > max_value)
                max_value = min_value;

            // Random.Next excludes its upper bound, so the + 1 is needed to make max_value
            // reachable. The 0000 format pads to at least four digits: 42 becomes 0042, while
            // 12345 stays 12345.
            return string.Format("{0:0000}", _random.Next(min_value, max_value + 1));

        }

        /// <summary>
        /// Looks up KEY=value in DataSource, where entries are separated by commas or line breaks.
        /// Each entry has all spaces removed and is upper-cased before the comparison, but Key is
        /// not, so callers pass Key in upper case. The value returned keeps its own case and inner
        /// spaces and is trimmed at both ends. The first matching entry wins. Example: DataSource
        /// "Digits = 4, Maximum=5000" with Key DIGITS returns "4".
        /// </summary>
        public string GetSourceParameter(string Key)
         {

            if (DataSource != null)
            {
                // Splitting on both \r and \n leaves empty entries between them for CRLF line
                // endings. Those entries never match because they contain no '='.
                string[] arrParams = DataSource.Split(new char[] { ',', '\n', '\r' });
                foreach (string strParam in arrParams)
                {
                    // Example: the entry " expiry = End Date " is tested as "EXPIRY=ENDDATE", so
                    // Key EXPIRY matches and "End Date" is returned.
                    if (strParam.Replace(" ", "").ToUpper().StartsWith(Key + "="))
                    {
                        // Everything after the first '=' is taken, so a value may itself contain
                        // '='.
                        return strParam.Substring(strParam.IndexOf("=") + 1).Trim();
                        
                    }
                }
            
            }
            // A null DataSource and a missing key both give an empty string. GetRandomData treats
            // that as absent because int.TryParse fails on it.
            return string.Empty;
         }

        /// <summary>
        /// Proposes the next number code for this DataType. It gathers every integer already used
        /// in custom field values of the same DataType and in descriptions of issuable items under
        /// one category type. It then takes the value after the first break in the sorted sequence,
        /// or after the largest value if there is no break. The result is zero-padded to
        /// numberOfDigits, and if it needs more digits it wraps to 1.
        /// </summary>
        public string GetNextHighestData(BriroTo db, int numberOfDigits = 8)
        {
            int next_highest = 1;
            string next_highest_code = "";

            List<int> issuableNumbers = new List<int>();

            // Only issuable items whose category type description equals the fixed text here
            // contribute numbers. Descriptions that TryGetInt gives no value for are dropped.
            var paxtonItems = db.IssuableItems.Where(ii => ii.IssuableItemCategory.IssuableItemCategoryType.Description == "Paxton");
            var paxtonItemsList = paxtonItems.Select(ii => ii.Description).Distinct().ToList();
            if (paxtonItemsList.Count() > 0)
            {
                issuableNumbers = paxtonItemsList.Select(i => ORMTierHelper.TryGetInt(i)).Where(x => x.HasValue).Select(x => (int)x.Value).ToList();
            }


            // Values come from every custom field whose type shares this DataType, not only from
            // fields of this exact type. Null and empty values are excluded inside the query.
            var cfs = db.CustomFields.Where(cf => cf.CustomFieldType.DataType == this.DataType && cf.DataValue != null && cf.DataValue != "");

            var customFieldDataList = cfs.OrderBy(cf => cf.DataValue).Select(cf => cf.DataValue).ToList();
            
            // Distinct is needed because a repeated value would form a pair such as (3,3), which
            // the break search below would treat as a gap and answer with an already-used 4.
            var customFieldNumbers = customFieldDataList.Select(s => ORMTierHelper.TryGetInt(s)).Where(x => x.HasValue).Select(x => (int)x.Value).Distinct().ToList();

            // With no numeric values stored, 0 is seeded so the search starts below 1. If there
            // are no issuable numbers either, the result is 1. If issuable numbers exist, the
            // seeded 0 stays in the union: {0} with issuable {5,6} breaks between 0 and 5 and
            // yields 1.
            if (customFieldNumbers.Count() == 0)
            {
                customFieldNumbers.Add(next_highest - 1);
            }
            if (issuableNumbers.Count() > 0)
            {
                // Union also removes duplicates between and within the two lists, which keeps the
                // consecutive check accurate.
                customFieldNumbers = customFieldNumbers.Union(issuableNumbers).ToList();
            }
            // The list must be sorted because the break search compares each number with its
            // neighbour.
            customFieldNumbers = customFieldNumbers.OrderBy(x => x).ToList();

            if (customFieldNumbers.Count() > 1)
            {
                // Pairs each number with its successor and finds the first pair that is not
                // consecutive. Example: {1,2,3,7,8} pairs to (1,2), (2,3), (3,7), (7,8). Since
                // (3,7) is the first break, the result is 4. With no break, {1,2,3} gives Max + 1
                // = 4.
                var discontinuous = customFieldNumbers.Zip(customFieldNumbers.Skip(1), (f, s) => Tuple.Create(f, s)).FirstOrDefault(tup => !(tup.Item1 + 1 == tup.Item2));
                next_highest = (discontinuous != null ? discontinuous.Item1 : customFieldNumbers.Max()) + 1;
            }
            else
            {
                // A single number n gives n + 1, so the seeded-0 case gives 1.
                next_highest = customFieldNumbers[0] + 1;
            }
            // The D format pads with leading zeros to numberOfDigits: 4 with the default of 8
            // becomes 00000004.
            next_highest_code = next_highest.ToString(String.Concat("D", numberOfDigits));
            // The D format never truncates, so an over-long string means the digit budget is used
            // up and the code restarts at 1. Example: with numberOfDigits 2 and 1 to 99 all in
            // use, 100 is three characters long, so 01 is returned.
            if (next_highest_code.Length > numberOfDigits)
            {
                next_highest = 1;
                next_highest_code = next_highest.ToString(String.Concat("D", numberOfDigits));
            }

            return next_highest_code;
        }

        /// <summary>
        /// Returns the ACCESS setting from DataSource as text, or an empty string when the setting
        /// is absent.
        /// </summary>
        public string GetLinkedAccessLevelCustomField(BriroTo db)
        {
            var cf = GetSourceParameter("ACCESS");
            return cf;
        }

        /// <summary>
        /// Same lookup as the access-level getter, but for the EXPIRY setting.
        /// </summary>
        public string GetLinkedExpiryDateCustomField(BriroTo db)
        {
            var cf = GetSourceParameter("EXPIRY");
            return cf;
        }

        /// <summary>
        /// Builds a query of enabled custom field types whose FieldType is in the given set, across
        /// all locations. Location is included so it loads with each result. The query is deferred
        /// and runs against db only when the caller enumerates it, so the context must still be
        /// alive then. With Public access, only rows whose FieldAccess equals the Public value are
        /// kept. Any other access level returns every matching row, whatever its FieldAccess.
        /// </summary>
        public static IEnumerable<CustomFieldType> GetReleventCustomFieldTypes(IEnumerable<int> FieldType, CustomFieldFieldAccess FieldAccess, BriroTo db)
        {
            var customFieldTypes = db.CustomFieldTypes.Include(cf => cf.Location)
                .Where(cf => cf.IsEnabled == true && FieldType.Contains(cf.FieldType))
                .OrderBy(cf => cf.Location.Description)
                .OrderBy(cf => cf.Sequence);
            // Rows with a null FieldAccess do not satisfy this equality, so they are left out of
            // Public results.
            if (FieldAccess == CustomFieldFieldAccess.Public)
                return customFieldTypes.Where(cf => cf.FieldAccess == (int)CustomFieldFieldAccess.Public);
            else
                return customFieldTypes;
        }
        /// <summary>
        /// Same filters as the first overload, limited to the single LocationId.
        /// </summary>
        public static IEnumerable<CustomFieldType> GetReleventCustomFieldTypes(int LocationId, IEnumerable<int> FieldType, CustomFieldFieldAccess FieldAccess, BriroTo db)
        {
            var customFieldTypes = db.CustomFieldTypes.Include(cf => cf.Location)
                .Where(cf => cf.IsEnabled == true && cf.LocationId == LocationId && FieldType.Contains(cf.FieldType))
                .OrderBy(cf => cf.Location.Description)
                .OrderBy(cf => cf.Sequence);
            if (FieldAccess == CustomFieldFieldAccess.Public)
                return customFieldTypes.Where(cf => cf.FieldAccess == (int)CustomFieldFieldAccess.Public);
            else
                return customFieldTypes;
        }

        /// <summary>
        /// Same filters, limited to any location in LocationIds; an empty LocationIds matches
        /// nothing.
        /// </summary>
        public static IEnumerable<CustomFieldType> GetReleventCustomFieldTypes(IEnumerable<int> LocationIds, IEnumerable<int> FieldType, CustomFieldFieldAccess FieldAccess, BriroTo db)
        {
            var customFieldTypes = db.CustomFieldTypes.Include(cf => cf.Location)
                .Where(cf => cf.IsEnabled == true && LocationIds.Contains(cf.LocationId) && FieldType.Contains(cf.FieldType))
                .OrderBy(cf => cf.Location.Description)
                .OrderBy(cf => cf.Sequence);
            if (FieldAccess == CustomFieldFieldAccess.Public)
                return customFieldTypes.Where(cf => cf.FieldAccess == (int)CustomFieldFieldAccess.Public);
            else
                return customFieldTypes;
        }

        /// <summary>
        /// Adds a visit user type filter. A custom field type with no linked visit user types
        /// applies to everyone; otherwise one of its links must carry VisitUserTypeId.
        /// </summary>
        public static IEnumerable<CustomFieldType> GetReleventCustomFieldTypes(IEnumerable<int> LocationIds, IEnumerable<int> FieldType, Guid VisitUserTypeId, CustomFieldFieldAccess FieldAccess, BriroTo db)
        {
            var customFieldTypes = db.CustomFieldTypes.Include(cf => cf.Location)
                .Where(cf => cf.IsEnabled == true && LocationIds.Contains(cf.LocationId) && FieldType.Contains(cf.FieldType) && (cf.VisitUserTypes.Count == 0 || cf.VisitUserTypes.Any(vt => vt.VisitUserTypeId == VisitUserTypeId)))
                .OrderBy(cf => cf.Location.Description)
                .OrderBy(cf => cf.Sequence);
            if (FieldAccess == CustomFieldFieldAccess.Public)
                return customFieldTypes.Where(cf => cf.FieldAccess == (int)CustomFieldFieldAccess.Public);
            else
                return customFieldTypes;
        }

        /// <summary>
        /// Accepts the visit user type id as any object, parses its string form as a Guid, and
        /// delegates. A null or unparseable value falls back to the overload without the visit user
        /// type filter, so every type passes that test rather than none.
        /// </summary>
        public static IEnumerable<CustomFieldType> GetReleventCustomFieldTypes(IEnumerable<int> LocationIds, IEnumerable<int> FieldType, object VisitUserTypeId, CustomFieldFieldAccess FieldAccess, BriroTo db)
        {
            Guid gVisitUserTypeId;
            if (VisitUserTypeId != null && Guid.TryParse(VisitUserTypeId.ToString(), out gVisitUserTypeId))
                return GetReleventCustomFieldTypes(LocationIds, FieldType, gVisitUserTypeId, FieldAccess, db);
            else
                return GetReleventCustomFieldTypes(LocationIds, FieldType, FieldAccess, db);
        }

        /// <summary>
        /// Filters by a single DataType instead of a FieldType set, with the same location and
        /// access rules.
        /// </summary>
        public static IEnumerable<CustomFieldType> GetReleventCustomFieldTypes(IEnumerable<int> LocationIds, int DataType, CustomFieldFieldAccess FieldAccess, BriroTo db)
        {
            var customFieldTypes = db.CustomFieldTypes.Include(cf => cf.Location)
                .Where(cf => cf.IsEnabled == true && LocationIds.Contains(cf.LocationId) && cf.DataType == DataType)
                .OrderBy(cf => cf.Location.Description)
                .OrderBy(cf => cf.Sequence);
            if (FieldAccess == CustomFieldFieldAccess.Public)
                return customFieldTypes.Where(cf => cf.FieldAccess == (int)CustomFieldFieldAccess.Public);
            else
                return customFieldTypes;
        }

        /// <summary>
        /// DataType variant with the same visit user type rule as the Guid overload above: types
        /// with no links match every visit user type.
        /// </summary>
        public static IEnumerable<CustomFieldType> GetReleventCustomFieldTypes(IEnumerable<int> LocationIds, int DataType, Guid VisitUserTypeId, CustomFieldFieldAccess FieldAccess, BriroTo db)
        {
            var customFieldTypes = db.CustomFieldTypes.Include(cf => cf.Location)
                .Where(cf => cf.IsEnabled == true && LocationIds.Contains(cf.LocationId) && cf.DataType == DataType && (cf.VisitUserTypes.Count == 0 || cf.VisitUserTypes.Any(vt => vt.VisitUserTypeId == VisitUserTypeId)))
                .OrderBy(cf => cf.Location.Description)
                .OrderBy(cf => cf.Sequence);
            if (FieldAccess == CustomFieldFieldAccess.Public)
                return customFieldTypes.Where(cf => cf.FieldAccess == (int)CustomFieldFieldAccess.Public);
            else
                return customFieldTypes;
        }

        /// <summary>
        /// Object-typed entry point for the DataType variants; a null or non-Guid value drops the
        /// visit user type filter.
        /// </summary>
        public static IEnumerable<CustomFieldType> GetReleventCustomFieldTypes(IEnumerable<int> LocationIds, int DataType, object VisitUserTypeId, CustomFieldFieldAccess FieldAccess, BriroTo db)
        {
            Guid gVisitUserTypeId;
            if (VisitUserTypeId != null && Guid.TryParse(VisitUserTypeId.ToString(), out gVisitUserTypeId))
                return GetReleventCustomFieldTypes(LocationIds, DataType, gVisitUserTypeId, FieldAccess, db);
            else
                return GetReleventCustomFieldTypes(LocationIds, DataType, FieldAccess, db);
        }

        /// <summary>
        /// Rebuilds DataSource as a comma-separated list of all access level descriptions, default
        /// levels first, and saves only when the text has changed. Commas inside a description
        /// become " |" so they are not read as separators when DataSource is split. db.SaveChanges
        /// commits every pending change tracked by db, so unrelated edits in the same context are
        /// saved too.
        /// </summary>
        public void UpdateAccessLevelData(BriroTo db)
        {
            string strDataSource = "";
            // OrderByDescending on the boolean IsDefault puts true before false, so default levels
            // lead the list. The order among levels with the same flag is not fixed by this query.
            var details = db.AccessLevels.OrderByDescending(al => al.IsDefault).Select(al => al.Description).ToList();
            if (details != null)
            {
                var sb = new StringBuilder();
                foreach (string item in details)
                {
                    // A separator is added only once the builder already holds text, so no leading
                    // comma appears.
                    if (sb.ToString() != "")
                        sb.Append(",");
                    sb.Append(FormatUpdateAccessLevelData(item, true));
                }
                strDataSource = sb.ToString();
            }
            // Saving is the default and is cancelled only when the existing DataSource exactly
            // equals the rebuilt text. A null DataSource always leads to a save, even when the
            // rebuilt list is empty.
            var Save = true;
            if (DataSource != null)
            {
                string[] arrParams = DataSource.Split(new char[] { ',', '\n', '\r' });
                if (arrParams != null && arrParams.GetLength(0) > 0)
                {
                    if(DataSource == strDataSource)
                        Save = false;
                 }
            }
            if (Save)
            {
                // Assigning through the property setter reports the change, so SaveChanges writes
                // the new text as long as this entity is tracked by db.
                DataSource = strDataSource;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Converts between an access level description and its stored DataSource form. With
        /// ReplaceComma true, every comma becomes " |"; with false, every " |" becomes a comma. The
        /// input is trimmed first and must not be null. Example: "Main, Lobby" becomes "Main |
        /// Lobby", and converting back gives "Main, Lobby".
        /// </summary>
        public static string FormatUpdateAccessLevelData(string input, bool ReplaceComma)
        {
            string find = input.Trim(), repl;
            string Comma = ",";
            string DualPipi = " |";
            if (ReplaceComma)
                repl = find.Replace(Comma, DualPipi);
            else
                repl = find.Replace(DualPipi, Comma);

            return repl;
        }

        /// <summary>
        /// Displays as its caption; the result is null when no caption is set.
        /// </summary>
        public override string ToString()
        {
            return DataCaption;
        }

        #endregion

        #region Factory Method

        /// <summary>
        /// Create a new CustomFieldType object.
        /// </summary>
        /// <param name="customFieldTypeId">Initial value of the CustomFieldTypeId property.</param>
        public static CustomFieldType CreateCustomFieldType(int customFieldTypeId, int locationId, int fieldType, int dataType, bool isMandatory, bool isEnabled, bool isMandatoryCheckIn)
        {
            // The constructor runs first, so its IsMandatory and IsEnabled defaults are then
            // replaced by the arguments. Caption, source, default, sequence, tooltip and access
            // stay unset.
            CustomFieldType customFieldType = new CustomFieldType();
            customFieldType.CustomFieldTypeId = customFieldTypeId;
            customFieldType.LocationId = locationId;
            customFieldType.FieldType = fieldType;
            customFieldType.DataType = dataType;
            customFieldType.IsMandatory = isMandatory;
            customFieldType.IsEnabled = isEnabled;
            customFieldType.IsMandatoryCheckIn = isMandatoryCheckIn;
            return customFieldType;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public int CustomFieldTypeId
        {
            get
            {
                return _CustomFieldTypeId;
            }
            set
            {
                // Only this key property skips notification when the value is unchanged. The other
                // setters below report a change on every assignment, even of the same value.
                if (_CustomFieldTypeId != value)
                {
                    OnCustomFieldTypeIdChanging(value);
                    ReportPropertyChanging("CustomFieldTypeId");
                    // SetValidValue passes the value through the framework's validation before it
                    // is stored.
                    _CustomFieldTypeId = StructuralObject.SetValidValue(value, "CustomFieldTypeId");
                    ReportPropertyChanged("CustomFieldTypeId");
                    OnCustomFieldTypeIdChanged();
                }
            }
        }
        private int _CustomFieldTypeId;
        /// <summary>
        /// Partial hooks that do nothing unless another part of this partial class implements them.
        /// The Changing hook receives the new value before it is stored.
        /// </summary>
        partial void OnCustomFieldTypeIdChanging(int value);
        partial void OnCustomFieldTypeIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                // The change is reported before and after the value is stored, which lets the
                // object context record the original value for change tracking.
                OnLocationIdChanging(value);
                ReportPropertyChanging("LocationId");
                _LocationId = StructuralObject.SetValidValue(value, "LocationId");
                ReportPropertyChanged("LocationId");
                OnLocationIdChanged();
            }
        }
        private int _LocationId;
        partial void OnLocationIdChanging(int value);
        partial void OnLocationIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int FieldType
        {
            get
            {
                return _FieldType;
            }
            set
            {
                OnFieldTypeChanging(value);
                ReportPropertyChanging("FieldType");
                _FieldType = StructuralObject.SetValidValue(value, "FieldType");
                ReportPropertyChanged("FieldType");
                OnFieldTypeChanged();
            }
        }
        private int _FieldType;
        partial void OnFieldTypeChanging(int value);
        partial void OnFieldTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                OnDataTypeChanging(value);
                ReportPropertyChanging("DataType");
                _DataType = StructuralObject.SetValidValue(value, "DataType");
                ReportPropertyChanged("DataType");
                OnDataTypeChanged();
            }
        }
        private int _DataType;
        partial void OnDataTypeChanging(int value);
        partial void OnDataTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string DataCaption
        {
            get
            {
                return _DataCaption;
            }
            set
            {
                OnDataCaptionChanging(value);
                ReportPropertyChanging("DataCaption");
                // The true argument allows null, which matches IsNullable = true on the attribute;
                // the nullable string properties below follow the same pattern.
                _DataCaption = StructuralObject.SetValidValue(value, true, "DataCaption");
                ReportPropertyChanged("DataCaption");
                OnDataCaptionChanged();
            }
        }
        private string _DataCaption;
        partial void OnDataCaptionChanging(string value);
        partial void OnDataCaptionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string DataSource
        {
            get
            {
                return _DataSource;
            }
            set
            {
                OnDataSourceChanging(value);
                ReportPropertyChanging("DataSource");
                // This is the settings text that GetSourceParameter parses and that
                // UpdateAccessLevelData rewrites.
                _DataSource = StructuralObject.SetValidValue(value, true, "DataSource");
                ReportPropertyChanged("DataSource");
                OnDataSourceChanged();
            }
        }
        private string _DataSource;
        partial void OnDataSourceChanging(string value);
        partial void OnDataSourceChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string DataDefault
        {
            get
            {
                return _DataDefault;
            }
            set
            {
                OnDataDefaultChanging(value);
                ReportPropertyChanging("DataDefault");
                _DataDefault = StructuralObject.SetValidValue(value, true, "DataDefault");
                ReportPropertyChanged("DataDefault");
                OnDataDefaultChanged();
            }
        }
        private string _DataDefault;
        partial void OnDataDefaultChanging(string value);
        partial void OnDataDefaultChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public bool IsMandatory
        {
            get
            {
                return _IsMandatory;
            }
            set
            {
                OnIsMandatoryChanging(value);
                ReportPropertyChanging("IsMandatory");
                _IsMandatory = StructuralObject.SetValidValue(value, "IsMandatory");
                ReportPropertyChanged("IsMandatory");
                OnIsMandatoryChanged();
            }
        }
        private bool _IsMandatory;
        partial void OnIsMandatoryChanging(bool value);
        partial void OnIsMandatoryChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                OnIsEnabledChanging(value);
                ReportPropertyChanging("IsEnabled");
                _IsEnabled = StructuralObject.SetValidValue(value, "IsEnabled");
                ReportPropertyChanged("IsEnabled");
                OnIsEnabledChanged();
            }
        }
        private bool _IsEnabled;
        partial void OnIsEnabledChanging(bool value);
        partial void OnIsEnabledChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public Nullable<int> Sequence
        {
            get
            {
                return _Sequence;
            }
            set
            {
                OnSequenceChanging(value);
                ReportPropertyChanging("Sequence");
                // Sequence may be null.
                _Sequence = StructuralObject.SetValidValue(value, "Sequence");
                ReportPropertyChanged("Sequence");
                OnSequenceChanged();
            }
        }
        private Nullable<int> _Sequence;
        partial void OnSequenceChanging(Nullable<int> value);
        partial void OnSequenceChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string ToolTip
        {
            get
            {
                return _ToolTip;
            }
            set
            {
                OnToolTipChanging(value);
                ReportPropertyChanging("ToolTip");
                _ToolTip = StructuralObject.SetValidValue(value, true, "ToolTip");
                ReportPropertyChanged("ToolTip");
                OnToolTipChanged();
            }
        }
        private string _ToolTip;
        partial void OnToolTipChanging(string value);
        partial void OnToolTipChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public bool IsMandatoryCheckIn
        {
            get
            {
                return _IsMandatoryCheckIn;
            }
            set
            {
                OnIsMandatoryCheckInChanging(value);
                ReportPropertyChanging("IsMandatoryCheckIn");
                _IsMandatoryCheckIn = StructuralObject.SetValidValue(value, "IsMandatoryCheckIn");
                ReportPropertyChanged("IsMandatoryCheckIn");
                OnIsMandatoryCheckInChanged();
            }
        }
        private bool _IsMandatoryCheckIn;
        partial void OnIsMandatoryCheckInChanging(bool value);
        partial void OnIsMandatoryCheckInChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public Nullable<int> FieldAccess
        {
            get
            {
                return _FieldAccess;
            }
            set
            {
                OnFieldAccessChanging(value);
                ReportPropertyChanging("FieldAccess");
                // Stored as a nullable int and compared against the Public value of
                // CustomFieldFieldAccess in the query helpers.
                _FieldAccess = StructuralObject.SetValidValue(value, "FieldAccess");
                ReportPropertyChanged("FieldAccess");
                OnFieldAccessChanged();
            }
        }
        private Nullable<int> _FieldAccess;
        partial void OnFieldAccessChanging(Nullable<int> value);
        partial void OnFieldAccessChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_CustomField_CustomFieldType", "CustomField")]
        public EntityCollection<CustomField> CustomFields
        {
            get
            {
                // Resolved on each access through the relationship manager by relationship name
                // and role. It yields the custom fields whose type is this entity; its contents
                // depend on what has been loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CustomField>("FoxModel.FK_CustomField_CustomFieldType", "CustomField");
            }
            set
            {
                // A null assignment is ignored, so the related collection cannot be replaced with
                // null this way.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CustomField>("FoxModel.FK_CustomField_CustomFieldType", "CustomField", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FoxModel", "FK_CustomFieldType_Location", "Location")]
        public Location Location
        {
            get
            {
                // Reads the related Location through the relationship manager; the query helpers
                // Include it so it is present in their results.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_CustomFieldType_Location", "Location").Value;
            }
            // Setting Value changes which location this field type belongs to; assigning null
            // clears the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_CustomFieldType_Location", "Location").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<Location> LocationReference
        {
            get
            {
                // Exposes the underlying reference, so callers can load it or read its key without
                // going through Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Location>("FoxModel.FK_CustomFieldType_Location", "Location");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Location>("FoxModel.FK_CustomFieldType_Location", "Location", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "CustomFieldTypeVisitUserType", "VisitUserType")]
        public EntityCollection<VisitUserType> VisitUserTypes
        {
            get
            {
                // These links drive the visit user type filters: an empty collection means the
                // field type applies to every visit user type.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitUserType>("FoxModel.CustomFieldTypeVisitUserType", "VisitUserType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitUserType>("FoxModel.CustomFieldTypeVisitUserType", "VisitUserType", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("FoxModel", "CustomFieldTypeVisitType", "VisitType")]
        public EntityCollection<VisitType> VisitTypes
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VisitType>("FoxModel.CustomFieldTypeVisitType", "VisitType");
            }
            set
            {
                // As with the other collections, a null assignment is ignored here.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VisitType>("FoxModel.CustomFieldTypeVisitType", "VisitType", value);
                }
            }
        }

        #endregion


    }

	#endregion

	#endregion
}
