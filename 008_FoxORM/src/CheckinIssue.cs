/*
 * Defines a closed set of check-in issue values on EnumBaseType. Each value carries an integer
 * key, a name, a category, display text and a DatabaseId. Keys run from 1 to 19 with none
 * repeated. DatabaseId is numbered within a category rather than across all values, so it
 * identifies an issue only together with its Category. GetValues and GetByKey hand off to the base
 * type. GetByCategoryAndDatabaseId filters GetValues by that category and id pair.
 */
namespace Fox.ORM
{
    using System;
    using System.Linq;
    using FenraFen;

    /// <summary>
    /// DatabaseId repeats across categories. UserRequiredField uses 1 to 9 and
    /// VisitUserRequiredField restarts at 1 to 4, so Title and VisitUserType both have DatabaseId
    /// 1.
    /// </summary>
    public class CheckinIssue : EnumBaseType<CheckinIssue>
    {
        public CheckinIssueCategory Category { get; set; }
        /// <summary>
        /// Display text for the issue, for example "Full Name" for FullName and "Visitor is
        /// Banned!" for Banned.
        /// </summary>
        public string FreindlyName { get; set; }
        private int _databaseId;
        /// <summary>
        /// Has a public setter with no checks, so code holding a shared static instance can change
        /// its id for every user of that instance.
        /// </summary>
        public int DatabaseId
        {
            get { return _databaseId; }
            set { _databaseId = value; }
        }
        /// <summary>
        /// Only the key and name go to the base. Category, FreindlyName and DatabaseId keep their
        /// defaults until the object initializer sets them.
        /// </summary>
        public CheckinIssue(int key, string value)
          : base(key, value)
        {
        }

        /// <summary>
        /// For values 1 to 9, the key and DatabaseId are equal.
        /// </summary>
        public static readonly CheckinIssue Title = new CheckinIssue(1, "Title") { Category = CheckinIssueCategory.UserRequiredField, DatabaseId = 1, FreindlyName = "Title" };

        public static readonly CheckinIssue FullName = new CheckinIssue(2, "FullName") { Category = CheckinIssueCategory.UserRequiredField, DatabaseId = 2, FreindlyName = "Full Name" };
        
        public static readonly CheckinIssue Company = new CheckinIssue(3, "Company") { Category = CheckinIssueCategory.UserRequiredField, DatabaseId = 3, FreindlyName = "Company" };
        
        public static readonly CheckinIssue Gender = new CheckinIssue(4, "Gender") { Category = CheckinIssueCategory.UserRequiredField, DatabaseId = 4, FreindlyName = "Gender" };
        
        public static readonly CheckinIssue Nationality = new CheckinIssue(5, "Nationality") { Category = CheckinIssueCategory.UserRequiredField, DatabaseId = 5, FreindlyName = "Nationality" };
        
        public static readonly CheckinIssue PhoneNumbers = new CheckinIssue(6, "PhoneNumbers") { Category = CheckinIssueCategory.UserRequiredField, DatabaseId = 6, FreindlyName = "Phone Numbers" };
        
        public static readonly CheckinIssue Emails = new CheckinIssue(7, "Emails") { Category = CheckinIssueCategory.UserRequiredField, DatabaseId = 7, FreindlyName = "Emails" };

        public static readonly CheckinIssue UserNotes = new CheckinIssue(8, "UserNotes") { Category = CheckinIssueCategory.UserRequiredField, DatabaseId = 8, FreindlyName = "User Notes" };
        
        public static readonly CheckinIssue IssuableItems = new CheckinIssue(9, "IssuableItems") { Category = CheckinIssueCategory.UserRequiredField, DatabaseId = 9, FreindlyName = "Issuable Items" };
        
        /// <summary>
        /// The key continues at 10, but DatabaseId restarts at 1 because the category changes.
        /// </summary>
        public static readonly CheckinIssue VisitUserType = new CheckinIssue(10, "VisitUserType") { Category = CheckinIssueCategory.VisitUserRequiredField, DatabaseId = 1, FreindlyName = "Visitor Type" };
        
        public static readonly CheckinIssue ExpectedTime = new CheckinIssue(11, "ExpectedTime") { Category = CheckinIssueCategory.VisitUserRequiredField, DatabaseId = 2, FreindlyName = "Expected Time" };
        
        public static readonly CheckinIssue VehicleRegistration = new CheckinIssue(12, "VehicleRegistration") { Category = CheckinIssueCategory.VisitUserRequiredField, DatabaseId = 3, FreindlyName = "Vehicle Registration" };
        
        public static readonly CheckinIssue VisitUserNotes = new CheckinIssue(13, "VisitUserNotes") { Category = CheckinIssueCategory.VisitUserRequiredField, DatabaseId = 4, FreindlyName = "Visitor Notes" };
        
        /// <summary>
        /// Values from here on set no DatabaseId, so it stays 0, and only Category tells them apart
        /// when looking up by category and id; VisitSignature, which shares its Category with
        /// MasterSignature, has DatabaseId 1.
        /// </summary>
        public static readonly CheckinIssue Photo = new CheckinIssue(14, "Photo") { Category = CheckinIssueCategory.Photo, FreindlyName = "Requires Photo" };

        public static readonly CheckinIssue MasterSignature = new CheckinIssue(15, "MasterSignature") { Category = CheckinIssueCategory.Signature, FreindlyName = "Requires Master Signature" };
        
        public static readonly CheckinIssue VisitSignature = new CheckinIssue(16, "VisitSignature") { Category = CheckinIssueCategory.Signature, DatabaseId = 1, FreindlyName = "Requires Visit Signature" };
        
        public static readonly CheckinIssue Pass = new CheckinIssue(17, "Pass") { Category = CheckinIssueCategory.Pass, FreindlyName = "Pass needs printing" };

        public static readonly CheckinIssue Banned = new CheckinIssue(18, "Banned") { Category = CheckinIssueCategory.Banned, FreindlyName = "Visitor is Banned!" };

        /// <summary>
        /// The name passed to the base is "NoHost", which differs from the field name MissingHost.
        /// </summary>
        public static readonly CheckinIssue MissingHost = new CheckinIssue(19, "NoHost") { Category = CheckinIssueCategory.MissingHost, FreindlyName = "Missing Host" };

        public static System.Collections.ObjectModel.ReadOnlyCollection<CheckinIssue> GetValues()
        {
            return GetBaseValues();
        }

        public static CheckinIssue GetByKey(int key)
        {
            return GetBaseByKey(key);
        }

        /// <summary>
        /// Returns null when no pair matches. Photo, Pass, Banned, MissingHost and MasterSignature
        /// match only with DatabaseId 0, and VisitSignature with 1.
        /// </summary>
        public static CheckinIssue GetByCategoryAndDatabaseId(CheckinIssueCategory Category, int DatabaseId)
        {
            // Scans every value in a line and returns the first match. For example,
            // VisitUserRequiredField with 3 gives VehicleRegistration, and UserRequiredField with
            // 10 gives null.
            return GetValues().Where(cii =>
                                     cii.Category == Category &&
                                     cii.DatabaseId == DatabaseId
                                     ).FirstOrDefault();
        }
    }
}
