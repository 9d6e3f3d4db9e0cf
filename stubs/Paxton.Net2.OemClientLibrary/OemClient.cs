// Stand-in for the Paxton Net2 OEM client library (Paxton.Net2.OemClientLibrary, a vendor SDK that
// no registry serves): the members the product calls, working against the in-memory Net2Server of
// the host and port it is made with. An operator must log on (AuthenticateUser) before the
// server's records can be read or changed.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace Paxton.Net2.OemClientLibrary
{
    public interface IOperators { Dictionary<int, string> UsersDictionary(); }
    public interface IAccessLevels { Dictionary<int, string> AccessLevelsDictionary(); }
    public interface IDepartments { Dictionary<int, string> DepartmentsDictionary(); }
    public interface IUsers { Dictionary<int, IUserView> UsersList(); }
    public interface ICards { List<int> CardNumbers(); }

    public interface IUserView
    {
        int UserId { get; }
        int AccessLevelId { get; }
        string AccessLevel { get; }
        DateTime ActivationDate { get; }
        bool Active { get; }
        bool AlarmUser { get; }
        bool AntiPassbackUser { get; }
        string Department { get; }
        int DepartmentId { get; }
        string DisplayName { get; }
        DateTime ExpiryDate { get; }
        string Extension { get; }
        string Fax { get; }
        string FirstName { get; }
        string MiddleName { get; }
        string Surname { get; }
        string PIN { get; }
        string Picture { get; }
        string Telephone { get; }
        string Field1_100 { get; }
        string Field2_100 { get; }
        string Field3_50 { get; }
        string Field4_50 { get; }
        string Field5_50 { get; }
        string Field6_50 { get; }
        string Field7_50 { get; }
        string Field8_50 { get; }
        string Field9_50 { get; }
        string Field10_50 { get; }
        string Field11_50 { get; }
        string Field12_50 { get; }
        string Field13_Memo { get; }
        string Field14_50 { get; }
    }

    public class ThirdPartyReference
    {
        public int Net2UserId { get; internal set; }
        public int ThirdPartyAppId { get; internal set; }
        public string ThirdPartyRef { get; internal set; }
        public string FirstName { get; internal set; }
        public string Surname { get; internal set; }
    }

    /// <summary>The access levels given to a user made with advanced permissions.</summary>
    public class AccessLevelsSet : DataSet
    {
        public AccessLevelsSet()
        {
            AccessLevel = new AccessLevelDataTable();
            Tables.Add(AccessLevel);
        }

        public AccessLevelDataTable AccessLevel { get; private set; }

        public class AccessLevelDataTable : DataTable
        {
            public AccessLevelDataTable() : base("AccessLevel")
            {
                Columns.Add("AccessLevelID", typeof(int));
                Columns.Add("AccessLevelName", typeof(string));
            }

            public DataRow AddAccessLevelRow(int accessLevelId, string accessLevelName)
            {
                return Rows.Add(accessLevelId, accessLevelName);
            }
        }
    }

    /// <summary>The reader areas given to a user made with advanced permissions.</summary>
    public class IndividualReaderAreasSet : DataSet
    {
        public IndividualReaderAreasSet()
        {
            IndividualReaderAreas = new IndividualReaderAreasDataTable();
            Tables.Add(IndividualReaderAreas);
        }

        public IndividualReaderAreasDataTable IndividualReaderAreas { get; private set; }

        public class IndividualReaderAreasDataTable : DataTable
        {
            public IndividualReaderAreasDataTable() : base("IndividualReaderAreas")
            {
                Columns.Add("AreaID", typeof(int));
                Columns.Add("TimezoneID", typeof(int));
            }
        }
    }

    public class OemClient : IDisposable
    {
        /// <summary>The user record's custom fields, in order.</summary>
        public enum FieldnameFlags
        {
            Field1_100, Field2_100, Field3_50, Field4_50, Field5_50, Field6_50, Field7_50,
            Field8_50, Field9_50, Field10_50, Field11_50, Field12_50, Field13_Memo, Field14_50
        }

        private readonly Net2Server _Server;

        public OemClient(string host, int port)
        {
            _Server = Net2Server.Get(host, port);
            LastErrorMessage = string.Empty;
        }

        public bool IsOperatorLoggedOn { get; private set; }
        public bool CanAuthenticate { get { return _Server != null; } }
        public int CurrentUserID { get; private set; }
        public string LastErrorMessage { get; private set; }
        public bool AdvancedPermissionsEnabled { get { return _Server.AdvancedPermissions; } }

        private DataTable T(string name) { return _Server.Data.Tables[name]; }

        private bool LoggedOn()
        {
            if (!IsOperatorLoggedOn)
                LastErrorMessage = "No operator is logged on.";
            return IsOperatorLoggedOn;
        }

        public IOperators GetListOfOperators()
        {
            return new Lists(T("Operators").AsEnumerable().ToDictionary(r => r.Field<int>("OperatorID"), r => r.Field<string>("Name")));
        }

        /// <summary>
        /// Logs the operator on when the password is theirs; null, with LastErrorMessage set, when not.
        /// </summary>
        public Dictionary<string, int> AuthenticateUser(int operatorId, string password)
        {
            DataRow op = T("Operators").AsEnumerable().FirstOrDefault(r => r.Field<int>("OperatorID") == operatorId);
            if (op == null || op.Field<string>("Password") != password)
            {
                IsOperatorLoggedOn = false;
                LastErrorMessage = op == null ? "Unknown operator." : "Invalid password.";
                return null;
            }
            IsOperatorLoggedOn = true;
            CurrentUserID = operatorId;
            LastErrorMessage = string.Empty;
            return new Dictionary<string, int> { { op.Field<string>("Name"), operatorId } };
        }

        public DataSet QueryDb(string sql)
        {
            if (!LoggedOn())
                return null;
            try
            {
                return _Server.Query(sql);
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                return null;
            }
        }

        public IAccessLevels ViewAccessLevels()
        {
            return LoggedOn() ? new Lists(T("AccessLevels").AsEnumerable().ToDictionary(r => r.Field<int>("AccessLevelID"), r => r.Field<string>("AccessLevelName"))) : null;
        }

        public IDepartments ViewDepartments()
        {
            return LoggedOn() ? new Lists(T("Departments").AsEnumerable().ToDictionary(r => r.Field<int>("DepartmentID"), r => r.Field<string>("DepartmentName"))) : null;
        }

        public bool AddDepartment(string name)
        {
            if (!LoggedOn() || T("Departments").AsEnumerable().Any(r => r.Field<string>("DepartmentName") == name))
                return false;
            T("Departments").Rows.Add(_Server.NextId("Departments", "DepartmentID"), name);
            return true;
        }

        public IUsers ViewUserRecords()
        {
            return ViewUserRecords(null);
        }

        /// <summary>
        /// The user records, all or those the filter (as DataTable.Select reads it) picks.
        /// </summary>
        public IUsers ViewUserRecords(string where)
        {
            if (!LoggedOn())
                return null;
            DataTable users = _Server.View("UsersEx");
            return new UserList(users.Select(where).ToDictionary(r => r.Field<int>("UserID"), r => (IUserView)new UserView(r)));
        }

        public List<int> ViewCards(int userId)
        {
            return LoggedOn() ? T("Cards").AsEnumerable().Where(r => r.Field<int>("UserID") == userId).Select(r => r.Field<int>("CardNumber")).ToList() : null;
        }

        public ICards ViewCardsSet(int userId)
        {
            List<int> cards = ViewCards(userId);
            return cards == null ? null : new Lists(cards);
        }

        /// <summary>
        /// Gives a card to a user; a card number already in use is refused.
        /// </summary>
        public bool AddCard(int cardNumber, int cardType, int userId)
        {
            if (!LoggedOn())
                return false;
            if (T("Cards").AsEnumerable().Any(r => r.Field<int>("CardNumber") == cardNumber) || !T("Users").AsEnumerable().Any(r => r.Field<int>("UserID") == userId))
            {
                LastErrorMessage = "The card is in use or the user does not exist.";
                return false;
            }
            T("Cards").Rows.Add(cardNumber, cardType, userId);
            return true;
        }

        public bool DeleteCard(int cardNumber)
        {
            if (!LoggedOn())
                return false;
            DataRow card = T("Cards").AsEnumerable().FirstOrDefault(r => r.Field<int>("CardNumber") == cardNumber);
            if (card == null)
                return false;
            card.Delete();
            T("Cards").AcceptChanges();
            return true;
        }

        public Dictionary<int, string> ViewThirdPartyApplications()
        {
            return LoggedOn() ? T("ThirdPartyApplications").AsEnumerable().ToDictionary(r => r.Field<int>("ThirdPartyAppID"), r => r.Field<string>("Name")) : null;
        }

        public int AddThirdPartyApplication(string name)
        {
            if (!LoggedOn())
                return -1;
            int id = _Server.NextId("ThirdPartyApplications", "ThirdPartyAppID");
            T("ThirdPartyApplications").Rows.Add(id, name);
            return id;
        }

        /// <summary>
        /// The references of one user (or of all when null) with the given reference (or any when empty).
        /// </summary>
        public ReadOnlyCollection<ThirdPartyReference> ViewThirdPartyUserRefs(int? net2UserId, string thirdPartyRef)
        {
            if (!LoggedOn())
                return null;
            return _Server.View("ThirdPartyUsersEx").AsEnumerable()
                .Where(r => net2UserId == null || r.Field<int>("UserID") == net2UserId)
                .Where(r => string.IsNullOrEmpty(thirdPartyRef) || r.Field<string>("ThirdPartyRef") == thirdPartyRef)
                .Select(r => new ThirdPartyReference
                {
                    Net2UserId = r.Field<int>("UserID"),
                    ThirdPartyAppId = r.Field<int>("ThirdPartyAppID"),
                    ThirdPartyRef = r.Field<string>("ThirdPartyRef"),
                    FirstName = r.Field<string>("FirstName"),
                    Surname = r.Field<string>("Surname")
                }).ToList().AsReadOnly();
        }

        public bool AttachThirdPartyUserRef(int net2UserId, string thirdPartyRef, int thirdPartyAppId)
        {
            if (!LoggedOn() || !T("Users").AsEnumerable().Any(r => r.Field<int>("UserID") == net2UserId))
                return false;
            if (T("ThirdPartyUsers").AsEnumerable().Any(r => r.Field<int>("UserID") == net2UserId && r.Field<string>("ThirdPartyRef") == thirdPartyRef && r.Field<int>("ThirdPartyAppID") == thirdPartyAppId))
                return false;
            T("ThirdPartyUsers").Rows.Add(_Server.NextId("ThirdPartyUsers", "ThirdPartyUserID"), net2UserId, thirdPartyAppId, thirdPartyRef);
            return true;
        }

        public bool DetachThirdPartyUserRef(int net2UserId, string thirdPartyRef, int thirdPartyAppId)
        {
            if (!LoggedOn())
                return false;
            var rows = T("ThirdPartyUsers").AsEnumerable().Where(r => r.Field<int>("UserID") == net2UserId && r.Field<string>("ThirdPartyRef") == thirdPartyRef && r.Field<int>("ThirdPartyAppID") == thirdPartyAppId).ToList();
            rows.ForEach(r => r.Delete());
            T("ThirdPartyUsers").AcceptChanges();
            return rows.Count > 0;
        }

        public int AddNewUser(int accessLevel, int department, bool antiPassback, bool alarmUser, string firstName, string middleName, string surname, string telephone, string extension,
            string pin, string picture, DateTime activationDate, int timeProfile, int liftTimeProfile, bool active, string fax, DateTime expiryDate, string[] customFields)
        {
            if (!LoggedOn())
                return -1;
            int id = _Server.NextId("Users", "UserID");
            DataRow row = T("Users").NewRow();
            row["UserID"] = id;
            row["TimeProfile"] = timeProfile;
            T("Users").Rows.Add(row);
            Fill(row, accessLevel, department, antiPassback, alarmUser, firstName, middleName, surname, telephone, extension, pin, picture, activationDate, active, fax, expiryDate, customFields);
            return id;
        }

        public int AddNewAdvancedPermissionsUser(AccessLevelsSet.AccessLevelDataTable accessLevels, IndividualReaderAreasSet.IndividualReaderAreasDataTable readerAreas, int department,
            bool antiPassback, bool alarmUser, string firstName, string middleName, string surname, string telephone, string extension, string pin, string picture,
            DateTime activationDate, int timeProfile, int liftTimeProfile, bool active, string fax, DateTime expiryDate, string[] customFields, bool startWizard)
        {
            if (!AdvancedPermissionsEnabled)
            {
                LastErrorMessage = "Advanced permissions are not enabled.";
                return -1;
            }
            int accessLevel = accessLevels.Rows.Count > 0 ? (int)accessLevels.Rows[0]["AccessLevelID"] : 0;
            return AddNewUser(accessLevel, department, antiPassback, alarmUser, firstName, middleName, surname, telephone, extension, pin, picture, activationDate, timeProfile, liftTimeProfile, active, fax, expiryDate, customFields);
        }

        public bool UpdateUserRecord(int userId, int accessLevel, int department, bool antiPassback, bool alarmUser, string firstName, string middleName, string surname, string telephone,
            string extension, string pin, string picture, DateTime activationDate, bool active, string fax, DateTime expiryDate, string[] customFields)
        {
            if (!LoggedOn())
                return false;
            DataRow row = T("Users").AsEnumerable().FirstOrDefault(r => r.Field<int>("UserID") == userId);
            if (row == null)
            {
                LastErrorMessage = "Unknown user.";
                return false;
            }
            Fill(row, accessLevel, department, antiPassback, alarmUser, firstName, middleName, surname, telephone, extension, pin, picture, activationDate, active, fax, expiryDate, customFields);
            return true;
        }

        private static void Fill(DataRow row, int accessLevel, int department, bool antiPassback, bool alarmUser, string firstName, string middleName, string surname, string telephone,
            string extension, string pin, string picture, DateTime activationDate, bool active, string fax, DateTime expiryDate, string[] customFields)
        {
            row["AccessLevelID"] = accessLevel;
            row["DepartmentID"] = department;
            row["AntiPassbackUser"] = antiPassback;
            row["AlarmUser"] = alarmUser;
            row["FirstName"] = firstName;
            row["MiddleName"] = middleName;
            row["Surname"] = surname;
            row["Telephone"] = telephone;
            row["Extension"] = extension;
            row["PIN"] = pin;
            row["Picture"] = picture;
            row["ActivationDate"] = activationDate;
            row["Active"] = active;
            row["Fax"] = fax;
            row["ExpiryDate"] = expiryDate;
            for (int i = 0; customFields != null && i < customFields.Length && i < Net2Server.FieldCount; i++)
                if (customFields[i] != null)
                    row[Net2Server.FieldNames[i]] = customFields[i];
        }

        public void Dispose()
        {
            IsOperatorLoggedOn = false;
        }

        private class Lists : IOperators, IAccessLevels, IDepartments, ICards
        {
            private readonly Dictionary<int, string> _Items;
            private readonly List<int> _Cards;
            public Lists(Dictionary<int, string> items) { _Items = items; }
            public Lists(List<int> cards) { _Cards = cards; }
            public Dictionary<int, string> UsersDictionary() { return _Items; }
            public Dictionary<int, string> AccessLevelsDictionary() { return _Items; }
            public Dictionary<int, string> DepartmentsDictionary() { return _Items; }
            public List<int> CardNumbers() { return _Cards; }
        }

        private class UserList : IUsers
        {
            private readonly Dictionary<int, IUserView> _Users;
            public UserList(Dictionary<int, IUserView> users) { _Users = users; }
            public Dictionary<int, IUserView> UsersList() { return _Users; }
        }

        private class UserView : IUserView
        {
            private readonly DataRow _Row;
            public UserView(DataRow row) { _Row = row; }
            private string S(string column) { return _Row[column] as string ?? string.Empty; }
            private DateTime D(string column) { return _Row[column] is DateTime ? (DateTime)_Row[column] : DateTime.MinValue; }
            private bool B(string column) { return _Row[column] is bool && (bool)_Row[column]; }
            private int I(string column) { return _Row[column] is int ? (int)_Row[column] : 0; }
            public int UserId { get { return I("UserID"); } }
            public int AccessLevelId { get { return I("AccessLevelID"); } }
            public string AccessLevel { get { return S("AccessLevelName"); } }
            public DateTime ActivationDate { get { return D("ActivationDate"); } }
            public bool Active { get { return B("Active"); } }
            public bool AlarmUser { get { return B("AlarmUser"); } }
            public bool AntiPassbackUser { get { return B("AntiPassbackUser"); } }
            public string Department { get { return S("DepartmentName"); } }
            public int DepartmentId { get { return I("DepartmentID"); } }
            public string DisplayName { get { return (S("FirstName") + " " + S("Surname")).Trim(); } }
            public DateTime ExpiryDate { get { return D("ExpiryDate"); } }
            public string Extension { get { return S("Extension"); } }
            public string Fax { get { return S("Fax"); } }
            public string FirstName { get { return S("FirstName"); } }
            public string MiddleName { get { return S("MiddleName"); } }
            public string Surname { get { return S("Surname"); } }
            public string PIN { get { return S("PIN"); } }
            public string Picture { get { return S("Picture"); } }
            public string Telephone { get { return S("Telephone"); } }
            public string Field1_100 { get { return S("Field1_100"); } }
            public string Field2_100 { get { return S("Field2_100"); } }
            public string Field3_50 { get { return S("Field3_50"); } }
            public string Field4_50 { get { return S("Field4_50"); } }
            public string Field5_50 { get { return S("Field5_50"); } }
            public string Field6_50 { get { return S("Field6_50"); } }
            public string Field7_50 { get { return S("Field7_50"); } }
            public string Field8_50 { get { return S("Field8_50"); } }
            public string Field9_50 { get { return S("Field9_50"); } }
            public string Field10_50 { get { return S("Field10_50"); } }
            public string Field11_50 { get { return S("Field11_50"); } }
            public string Field12_50 { get { return S("Field12_50"); } }
            public string Field13_Memo { get { return S("Field13_Memo"); } }
            public string Field14_50 { get { return S("Field14_50"); } }
        }
    }
}
