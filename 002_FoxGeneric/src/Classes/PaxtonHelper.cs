/*
 * Keeps local users, visitors and issued cards in step with user records on a Paxton Net2
 * access-control server, reached through the OEM client library instance held in SessionVariables.
 * Each Net2 user is linked to a local GUID by a third-party reference tagged with
 * SessionVariables.PaxtonApplicationId, and most lookups go through that link. The public issue
 * and clear methods first run CheckConnection, which authenticates with its own short-lived
 * OemClient; when that check fails, the request is added to a session cache with the configured
 * timeout and a dialog is shown. New card tokens are found by merging Net2 card numbers with
 * tokens already recorded locally and taking the first gap in the sorted sequence. Static fields
 * hold a five-second cache of Net2 tokens and a retry counter that UpdateToken and IssueCard
 * share.
 */
using FoxGeneric;
using FoxMessage;
using Fox.ORM;
using Paxton.Net2.OemClientLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace FoxGeneric.Classes
{
  /// <summary>
  /// Every member is static, so all state lives either in SessionVariables or in the private static
  /// fields at the end of the class.
  /// </summary>
  public class PaxtonHelper
  {
    /// <summary>
    /// Matched by name against ViewThirdPartyApplications in GetAllPaxtonUsers to find the
    /// application key used to filter references.
    /// </summary>
    public static string ThirdPartyAppName = "SkyVisitor";
    public static string ThirdPartyItemName = "SkyItem";
    #region Token Handling
    /// <summary>
    /// Empty when there is no session client or it holds no last error. UpdatePin reads it straight
    /// after IssuePaxtonPIN to detect a PIN collision reported by the server.
    /// </summary>
    public static string ErrorMessage
    {
      get
      {
        if (SessionVariables.PaxtonOemClient != null && SessionVariables.PaxtonOemClient.LastErrorMessage != null) return SessionVariables.PaxtonOemClient.LastErrorMessage;
        return String.Empty;
      }
    }

    //********
    // Updates PIN and Paxton Token (Ignores Access Level Mapping)
    //********
    public static string UpdatePin(BriroTo db, VisitUser VisitUser, bool SaveChanges = true, ContentControl parent = null)
    {
      // This message is returned to the caller and is also passed by ref to UpdateToken and
      // UpdatePaxtonCustomFields. Those methods assign it rather than append to it, so a later
      // message replaces an earlier one.
      string errorMessage = String.Empty;
      // The visit's locations are expanded from the top level down. The relevant custom field
      // types are those valid at any of these location ids for this visit user type, with
      // restricted access.
      List<int> locationsIds = Location.FullLocationListFromTopLevel(Location.All(db), VisitUser.Visit.Locations).Select(l => l.LocationId).ToList();
      IEnumerable<CustomFieldType> lcft = CustomFieldType.GetReleventCustomFieldTypes(locationsIds,
                                                                                     new List<int>() { (int)CustomFieldTypeTypes.Host_Visit_Mobile, (int)CustomFieldTypeTypes.Host_Visit,
                                                                                                       (int)CustomFieldTypeTypes.Visit_Mobile
                                                                                     },
                                                                                     VisitUser.VisitUserTypeId,
                                                                                     CustomFieldFieldAccess.Restricted, db);
      IEnumerable<CustomFieldType> paxtonCustomFieldTypes = lcft.Where(cf => cf.DataType == (int)CustomFieldDataType.PaxtonToken);
      // Several PaxtonToken-typed field types may apply. The one with the lowest CustomFieldTypeId
      // holds the PIN, so adding a field type with a lower id changes which field is used.
      CustomFieldType paxtonCustomFieldType = paxtonCustomFieldTypes.OrderBy(x => x.CustomFieldTypeId).FirstOrDefault();
      // When no PIN field type applies, only the PIN step is skipped; UpdateToken and
      // UpdatePaxtonCustomFields still run afterwards.
      if (paxtonCustomFieldType != null)
      {
        CustomField currentCustomField = null;
        Guid userGuidId = Guid.Empty;
        // FieldType 1 and 2 keep the value on the User and key it by UserId, while 6 keeps it on
        // the VisitUser and keys it by VisitUserId. Any other FieldType leaves userGuidId empty,
        // so no field is found or created and the PIN step is skipped.
        switch (paxtonCustomFieldType.FieldType)
        {
          case 1:
          case 2:
            currentCustomField = VisitUser.User.CustomFields.Where(cf => cf.CustomFieldTypeId == paxtonCustomFieldType.CustomFieldTypeId).FirstOrDefault();
            userGuidId = VisitUser.User.UserId;
            break;
          case 6:
            currentCustomField = VisitUser.CustomFields.Where(cf => cf.CustomFieldTypeId == paxtonCustomFieldType.CustomFieldTypeId).FirstOrDefault();
            userGuidId = VisitUser.VisitUserId;
            break;
        }
        // A new field starts with random data from its field type, so the visitor has a PIN before
        // the first issue attempt.
        if (currentCustomField == null && userGuidId != Guid.Empty) // No custom field so we add one
        {
          currentCustomField = new CustomField
          {
            CustomFieldId = Guid.NewGuid(),
            GuidId = userGuidId,
            FieldType = paxtonCustomFieldType.FieldType,
            CustomFieldTypeId = paxtonCustomFieldType.CustomFieldTypeId,
            DataValue = paxtonCustomFieldType.GetRandomData()
          };
          switch (paxtonCustomFieldType.FieldType)
          {
            case 1:
            case 2:
              VisitUser.User.CustomFields.Add(currentCustomField);
              break;
            case 6:
              VisitUser.CustomFields.Add(currentCustomField);
              break;
          }
          // With SaveChanges false the new field is only attached to its collection, and the
          // caller's own later save writes it.
          if (SaveChanges) db.SaveChanges();
        }
        if (currentCustomField != null)
        {
          // A field cleared after repeated collisions has an empty value and gets a fresh random
          // PIN here on the next run.
          if (currentCustomField.DataValue == string.Empty)
          {
            currentCustomField.DataValue = paxtonCustomFieldType.GetRandomData(); // assuming user-random is first
            if (SaveChanges) db.SaveChanges();
          }
          // The end time of the closest visit date becomes the Net2 expiry. A visitor with no
          // dates falls back to the main host's closest date, and with neither the PIN is not
          // sent.
          VisitUserDate VisitUserDate = VisitUser.ClosestVisitUserDate;
          if (VisitUserDate == null) VisitUserDate = VisitUser.Visit.MainHost.ClosestVisitUserDate;
          int retries = 0;
          if (VisitUserDate != null)
          {
            // Each pass sends the current PIN. When the OEM client's last error says the PIN is
            // already in use, a new random value is stored and sent again. Any other outcome
            // leaves the loop through the break below.
            while (IssuePaxtonPIN(db, VisitUser.User, currentCustomField.DataValue, VisitUserDate.EndTime, null, parent) != PaxtonConnectionResult.Error)
            {
              if (ErrorMessage.Contains("PIN is already in use"))
              {
                currentCustomField.DataValue = paxtonCustomFieldType.GetRandomData(); // assuming user-random is first
                if (SaveChanges) db.SaveChanges();
                retries++;
                // retries reaches 11 on the eleventh collision. The field is then emptied, so it
                // does not keep a PIN the server rejected, and the message names the user.
                if (retries > 10)
                {
                  currentCustomField.DataValue = string.Empty;
                  if (SaveChanges) db.SaveChanges();
                  errorMessage = $"{VisitUser.User.FullName} unable to find a valid Paxton PIN\n";
                  break;
                }
                continue;
              }
              break; // So that either we have another error to display or its successful
            }
          }
          else errorMessage = $"{VisitUser.User.FullName} missing visit end time\n";
        }
      }
      // Update Token - needs to take access level into consideration
      UpdateToken(db, VisitUser, ref errorMessage, locationsIds, SaveChanges, parent);
      // Update Paxton Custom Fields
      UpdatePaxtonCustomFields(db, VisitUser, ref errorMessage, locationsIds, SaveChanges, parent);
      return errorMessage;
    }
    //********
    // Updates Paxton Custom Fields (Ignores Access Level Mapping)
    //********
    public static void UpdatePaxtonCustomFields(BriroTo db, VisitUser visitUser, ref string errorMessage, List<int> locationsIds, bool saveChanges = true, ContentControl parent = null)
    {
      // A null visit user, or no date on either the visit user or the main host, sends nothing and
      // leaves errorMessage as it is. Visit and MainHost are null-checked in this method.
      if (visitUser != null)
      {
        VisitUserDate VisitUserDate = visitUser.ClosestVisitUserDate;
        if (VisitUserDate == null) VisitUserDate = visitUser.Visit?.MainHost?.ClosestVisitUserDate;
        // Dynamic fields are sent before static ones. Each pass goes through UpdatePaxtonUser and
        // GetOrCreateUser, which rewrite an existing Net2 record only under the conditions tested
        // in GetPaxtonUserId.
        if (VisitUserDate != null)
        {
          // Update Dynamic Custom Fields
          UpdatePaxtonCustomField(true, locationsIds, visitUser, db, VisitUserDate.EndTime, parent);
          // Update Static Custom Fields
          UpdatePaxtonCustomField(false, locationsIds, visitUser, db, VisitUserDate.EndTime, parent);
        }
      }
    }
    /// <summary>
    /// Builds the Net2 custom field list for one kind, dynamic or static. Nothing is sent when the
    /// visit user has no value for any field of that kind.
    /// </summary>
    private static void UpdatePaxtonCustomField(bool Dynamic, List<int> locationsIds, VisitUser visitUser, BriroTo db, DateTime? endTime, ContentControl parent)
    {
      PaxtonCustomFieldList pcfl = GetPaxtonCustomFieldValue(Dynamic, locationsIds, visitUser, db);
      if (pcfl != null)
      {
        UpdatePaxtonUser(db, visitUser.User, endTime, pcfl, parent);
      }
    }
    //********
    // Paxton Access Level Settings
    //********
    public static int? GetAccessLevel(string accessLevel)
    {
      // A value is only read when a session client exists and an operator is logged on, because
      // ViewAccessLevels needs an operator. Otherwise the result stays null.
      int? returnValue = null;
      if (SessionVariables.PaxtonOemClient != null)
      {
        if (SessionVariables.PaxtonOemClient.IsOperatorLoggedOn)
        {
          var accessLevels = SessionVariables.PaxtonOemClient.ViewAccessLevels(); // needs operator
          if (accessLevels != null)
          {
            Dictionary<int, string> accessDictionary = accessLevels.AccessLevelsDictionary();
            if (accessDictionary != null)
            {
              // The name must match exactly, including case. When the dictionary is readable but
              // holds no such name, FirstOrDefault over int keys yields 0, so the result is 0
              // rather than null.
              returnValue = accessDictionary.Where(al => (al.Value == accessLevel)).Select(al => al.Key).FirstOrDefault();
            }
          }
        }
      }
      // The log line only appears when the dictionary could not be read at all, since an absent
      // name already gave 0 above.
      if (returnValue == null)
      {
        Console.WriteLine($"{DateTime.Now.ToShortTimeString()} GetAccessLevel: No matching level: {accessLevel}");
      }
      return returnValue;
    }
    public static void UpdateToken(BriroTo db, VisitUser VisitUser, ref string errorMessage, List<int> locationsIds, bool SaveChanges = true, ContentControl parent = null)
    {
      // A missing token field is created, or an empty one is filled with the next free token, so a
      // token exists before the card is issued.
      CustomField cf = GetPaxtonTokenCustomField(db, VisitUser, locationsIds, SaveChanges); // Shows the current data or gets the next highest one creating the CF as necessary
      if (cf != null)
      {
        string tokenNumber = cf.DataValue;
        // An empty token skips card issue without setting errorMessage. This happens when no
        // reusable token field type applies, or when no free token fits in eight digits.
        if (!string.IsNullOrEmpty(tokenNumber))
        {
          VisitUserDate VisitUserDate = VisitUser.ClosestVisitUserDate;
          if (VisitUserDate == null) VisitUserDate = VisitUser.Visit.MainHost.ClosestVisitUserDate;
          if (VisitUserDate != null)
          {
            // Null when there is no linked access-level field or value. GetOrCreateUser then uses
            // SessionVariables.DefaultAccessLevelId for a new Net2 user and keeps the current
            // level for an existing one.
            int? accessLevelId = GetPaxtonTokenAccessLevel(db, VisitUser, locationsIds, cf.CustomFieldType); // Shows the access level as per the data or gets the base access level - Mapping
            // retry is the class-wide static counter. IssueCard, which IssuePaxtonCard reaches
            // inside this loop, also changes it and resets it to 0.
            retry = 0;
            // Repeats while the issue reports Error. Once retry passes 10, it gives up and sets a
            // message naming the user.
            while (IssuePaxtonCard(db, VisitUser.User, tokenNumber, accessLevelId, VisitUserDate.EndTime, parent) == PaxtonConnectionResult.Error)
            {
              retry++;
              if (retry > 10)
              {
                errorMessage = $"{VisitUser.User.FullName} unable to allocate a valid Paxton Token\n";
                break;
              }
            }
          }
          else
          {
            errorMessage = $"{VisitUser.User.FullName} missing visit end time\n";
          }
        }
      }
    }
    private static int? GetPaxtonTokenAccessLevel(BriroTo db, VisitUser visitUser, List<int> locationsIds, CustomFieldType customFieldType)
    {
      int? returnValue = null;
      CustomField alcf = GetPaxtonTokenAccessLevelCustomField(db, visitUser, locationsIds, customFieldType);
      if (alcf != null)
      {
        if (!string.IsNullOrEmpty(alcf.DataValue))
        {
          // The stored value is turned back into an access level name by
          // FormatUpdateAccessLevelData with false. That name is then matched against local
          // AccessLevels descriptions, ignoring case.
          string AccessLevelName = CustomFieldType.FormatUpdateAccessLevelData(alcf.DataValue, false);
          // When no description matches, FirstOrDefault returns the default value of the id type
          // instead of throwing.
          returnValue = db.AccessLevels.Where(al => 0 == string.Compare(al.Description, AccessLevelName, true)).Select(al => al.AccessLevelId).FirstOrDefault();
        }
      }
      return returnValue;
    }
    /// <summary>
    /// Follows the token field type's link: the caption it names must belong to a relevant
    /// AccessLevel-typed field type, and the visit user must hold that field. Any missing step
    /// returns null.
    /// </summary>
    private static CustomField GetPaxtonTokenAccessLevelCustomField(BriroTo db, VisitUser visitUser, List<int> locationsIds, CustomFieldType customFieldType)
    {
      CustomField returnValue = null;
      if (customFieldType == null) return returnValue;
      string AccessLevelCF = customFieldType.GetLinkedAccessLevelCustomField(db);
      if (string.IsNullOrEmpty(AccessLevelCF)) return returnValue;
      IEnumerable<CustomFieldType> lcft = CustomFieldType.GetReleventCustomFieldTypes(locationsIds,
                                                                                     new List<int>() { (int)CustomFieldTypeTypes.Host_Visit_Mobile, (int)CustomFieldTypeTypes.Host_Visit, (int)CustomFieldTypeTypes.Visit_Mobile },
                                                                                     visitUser.VisitUserTypeId,
                                                                                     CustomFieldFieldAccess.Restricted, db);
      CustomFieldType cft = lcft.Where(cf => cf.DataType == (int)CustomFieldDataType.AccessLevel)
                                .Where(x => x.DataCaption == AccessLevelCF).FirstOrDefault();
      if (cft == null) return returnValue;
      // Only FieldType 1 or 2 (stored on the user) and 6 (stored on the visit user) are looked up;
      // any other type returns null.
      switch (cft.FieldType)
      {
        case 1:
        case 2:
          returnValue = visitUser.User.CustomFields
                                      .Where(cf => cf.CustomFieldTypeId == cft.CustomFieldTypeId).FirstOrDefault();
          break;
        case 6:
          returnValue = visitUser.CustomFields.Where(cf => cf.CustomFieldTypeId == cft.CustomFieldTypeId).FirstOrDefault();
          break;
      }
      return returnValue;
    }
    /// <summary>
    /// Follows the same chain of links as the access-level lookup, but uses the linked expiry-date
    /// caption. It filters by the user's DefaultVisitUserTypeId with Everyone access, and reads
    /// only user-level fields (FieldType 1 or 2).
    /// </summary>
    private static CustomField GetPaxtonTokenExpiryDateCustomField(BriroTo db, User user, List<int> locationsIds, CustomFieldType customFieldType)
    {
      CustomField returnValue = null;
      if (customFieldType == null) return returnValue;
      string AccessLevelCF = customFieldType.GetLinkedExpiryDateCustomField(db);
      if (string.IsNullOrEmpty(AccessLevelCF)) return returnValue;
      IEnumerable<CustomFieldType> lcft = CustomFieldType.GetReleventCustomFieldTypes(locationsIds,
                                                                                     new List<int>() { (int)CustomFieldTypeTypes.Host_Visit_Mobile, (int)CustomFieldTypeTypes.Host_Visit, (int)CustomFieldTypeTypes.Visit_Mobile },
                                                                                     user.DefaultVisitUserTypeId,
                                                                                     CustomFieldFieldAccess.Everyone, db);
      CustomFieldType cft = lcft.Where(cf => cf.DataType == (int)CustomFieldDataType.ExpiryDate)
                                .Where(x => x.DataCaption == AccessLevelCF).FirstOrDefault();
      if (cft == null) return returnValue;
      switch (cft.FieldType)
      {
        case 1:
        case 2:
          returnValue = user.CustomFields
                                      .Where(cf => cf.CustomFieldTypeId == cft.CustomFieldTypeId).FirstOrDefault();
          break;
      }
      return returnValue;
    }
    /// <summary>
    /// Covers every location and uses the overload without a visit user type, so all reusable-token
    /// field types in the system take part.
    /// </summary>
    public static void UpdatePaxtonTokenAccessLevelData(BriroTo db)
    {
      List<int> locationsIds = Lookup.GetAllLocations(db).Select(l => l.LocationId).ToList();
      IEnumerable<CustomFieldType> acf = CustomFieldType.GetReleventCustomFieldTypes(locationsIds,
                                                                                     new List<int>() { (int)CustomFieldTypeTypes.Host_Visit_Mobile, (int)CustomFieldTypeTypes.Host_Visit,
                                                                                                        (int)CustomFieldTypeTypes.Visit_Mobile },
                                                                                     CustomFieldFieldAccess.Restricted, db);
      // Only reusable-token field types with a non-empty DataSource are considered.
      var accessLevelList = acf.Where(acft => acft.DataType == (int)CustomFieldDataType.ReuseablePaxtonTokenAccess && acft.DataSource != "").ToList();
      if (accessLevelList != null)
      {
        // This Select is deferred, so the linked captions are recomputed each time Contains below
        // tests a candidate field type.
        IEnumerable<string> LinkedCustomFields = accessLevelList.Select(acft => acft.GetLinkedAccessLevelCustomField(db));
        if (LinkedCustomFields != null)
        {
          // The targets are the AccessLevel-typed field types whose caption some reusable-token
          // field type names as its linked access-level field.
          List<CustomFieldType> TokenDestList = CustomFieldType.GetReleventCustomFieldTypes(locationsIds,
                                                                                    new List<int>() { (int)CustomFieldTypeTypes.Host_Visit_Mobile, (int)CustomFieldTypeTypes.Host_Visit,
                                                                                                        (int)CustomFieldTypeTypes.Visit_Mobile },
                                                                                    CustomFieldFieldAccess.Restricted, db)
                                                           .Where(addt => (addt.DataType == (int)CustomFieldDataType.AccessLevel) && LinkedCustomFields.Contains(addt.DataCaption)).ToList();
          if (TokenDestList != null)
          {
            foreach (CustomFieldType tokenCustomFieldType in TokenDestList)
            {
              // Each target refreshes its own access level data from db.
              tokenCustomFieldType.UpdateAccessLevelData(db);
            }
          }
        }
      }
    }
    #endregion
    #region Token Support
    /// <summary>
    /// With CreateNewValue false this is a plain lookup, as used by ClearPaxtonToken. With true, a
    /// missing field is created, or an empty one is filled with the next free token.
    /// </summary>
    private static CustomField GetPaxtonTokenCustomField(BriroTo db, VisitUser visitUser, List<int> locationsIds, bool saveChanges, bool CreateNewValue = true)
    {
      CustomField returnValue = null;
      IEnumerable<CustomFieldType> lcft = CustomFieldType.GetReleventCustomFieldTypes(locationsIds,
                                                                                     new List<int>() { (int)CustomFieldTypeTypes.Host_Visit_Mobile, (int)CustomFieldTypeTypes.Host_Visit,
                                                                                                       (int)CustomFieldTypeTypes.Visit_Mobile
                                                                                     },
                                                                                     visitUser.VisitUserTypeId,
                                                                                     CustomFieldFieldAccess.Restricted, db);
      // No ordering is applied here, so the first reusable-token field type that
      // GetReleventCustomFieldTypes returns is the one used.
      CustomFieldType paxtonCustomFieldType = lcft.Where(cf => cf.DataType == (int)CustomFieldDataType.ReuseablePaxtonTokenAccess)
                                                  .FirstOrDefault();
      if (paxtonCustomFieldType != null)
      {
        switch (paxtonCustomFieldType.FieldType)
        {
          case 1:
          case 2:
            returnValue = visitUser.User.CustomFields
                                                .Where(cf => cf.CustomFieldTypeId == paxtonCustomFieldType.CustomFieldTypeId).FirstOrDefault();
            break;
          case 6:
            returnValue = visitUser.CustomFields.Where(cf => cf.CustomFieldTypeId == paxtonCustomFieldType.CustomFieldTypeId).FirstOrDefault();
            break;
        }
        if (CreateNewValue)
        {
          if (returnValue == null) // No custom field so we add one
          {
            // GuidId is the visit user's UserId for every FieldType, including 6.
            // GetNextHighestPaxtonTokenInSync blocks until the Net2 and local token lists are
            // merged, and returns an empty string when no token fits in eight digits.
            CustomField newCustomField = new CustomField
            {
              CustomFieldId = Guid.NewGuid(),
              GuidId = visitUser.UserId,
              FieldType = paxtonCustomFieldType.FieldType,
              CustomFieldTypeId = paxtonCustomFieldType.CustomFieldTypeId,
              DataValue = GetNextHighestPaxtonTokenInSync(db)
            };
            switch (paxtonCustomFieldType.FieldType)
            {
              case 1:
              case 2:
                visitUser.User.CustomFields.Add(newCustomField);
                break;
              case 6:
                visitUser.CustomFields.Add(newCustomField);
                break;
              // For any other FieldType the new field is not added to either collection, but it is
              // still returned to the caller.
              default:
                break;
            }
            if (saveChanges) db.SaveChanges();
            returnValue = newCustomField;
          }
          else
          {
            // An existing field with an empty value gets a fresh token; a non-empty value is
            // reused unchanged.
            if (string.IsNullOrEmpty(returnValue.DataValue))
            {
              returnValue.DataValue = GetNextHighestPaxtonTokenInSync(db);
              if (saveChanges) db.SaveChanges();
            }
          }
        }
      }
      return returnValue;
    }
    /// <summary>
    /// Walks every relevant field type of the chosen kind and gathers the visit user's values into
    /// one PaxtonCustomFieldList, using each field type's caption as the title.
    /// </summary>
    private static PaxtonCustomFieldList GetPaxtonCustomFieldValue(bool UseDynamic, List<int> locationsIds, VisitUser visitUser, BriroTo db)
    {
      CustomFieldDataType cfdt = CustomFieldDataType.PaxtonCustomFieldDynamic;
      // The static data type replaces the dynamic default when UseDynamic is false.
      if (!UseDynamic) cfdt = CustomFieldDataType.PaxtonCustomFieldStatic;
      PaxtonCustomFieldList pcfl = null;
      List<CustomFieldType> lcft = CustomFieldType.GetReleventCustomFieldTypes(locationsIds,
                                                                  new List<int>() { (int)CustomFieldTypeTypes.Host_Visit_Mobile, (int)CustomFieldTypeTypes.Host_Visit,
                                                                                                       (int)CustomFieldTypeTypes.Visit_Mobile
                                                                                     },
                                                                  visitUser.VisitUserTypeId,
                                                                  CustomFieldFieldAccess.Restricted, db)
                                         .Where(cf => cf.DataType == (int)cfdt).ToList();
      if (lcft != null)
      {
        foreach (CustomFieldType paxtonCustomFieldType in lcft)
        {
          string customFieldValue = null;
          if (paxtonCustomFieldType != null)
          {
            CustomField currentCustomField = null;
            switch (paxtonCustomFieldType.FieldType)
            {
              case 1:
              case 2:
                currentCustomField = visitUser.User.CustomFields
                                                  .Where(cf => cf.CustomFieldTypeId == paxtonCustomFieldType.CustomFieldTypeId)
                                                  .FirstOrDefault();
                break;
              case 6:
                currentCustomField = visitUser.CustomFields
                                  .Where(cf => cf.CustomFieldTypeId == paxtonCustomFieldType.CustomFieldTypeId)
                                  .FirstOrDefault();
                break;
            }
            if (currentCustomField != null)
            {
              customFieldValue = currentCustomField.DataValue;
              string CustomFieldTitle = paxtonCustomFieldType.DataCaption;
              // The first value found creates the list and later ones are added through Parse. The
              // result is therefore null only when the visit user holds none of these fields.
              if (pcfl == null) pcfl = new PaxtonCustomFieldList(CustomFieldTitle, currentCustomField.DataValue, UseDynamic);
              else pcfl.Parse(CustomFieldTitle, currentCustomField.DataValue);
            }
          }
        }
      }
      return pcfl;
    }
    public static int? GetOrCreateUser(BriroTo db, Guid SkyVisitorUserId, int? AccessLevelId,
                                      string FirstName, string LastName, string Telephone, string Extension, DateTime? ExpiryDate, string PIN,
                                      PaxtonCustomFieldList PaxtonCustomFieldList = null, bool ShowError = true)
    {
      // GetPaxtonUserId both finds an existing linked Net2 user and brings its record up to date.
      // The create path below runs only when no link is found, which also happens when there is no
      // session client or the lookup throws.
      int? paxtonUserId = GetPaxtonUserId(SkyVisitorUserId, AccessLevelId, ExpiryDate, PIN, PaxtonCustomFieldList);
      if (!paxtonUserId.HasValue)
      {
        // A null access level is replaced by the session default only when a new user is created.
        if (!AccessLevelId.HasValue) AccessLevelId = SessionVariables.DefaultAccessLevelId;
        try
        {
          PaxtonCustomFieldList pcfl = new PaxtonCustomFieldList(PaxtonCustomFieldList);
          // With advanced permissions, the single access level is wrapped in an AccessLevelsSet
          // and no individual reader areas are given. The level's name is read from the server's
          // Dictionary; an unknown id makes the indexer throw, and the catch below handles it.
          if (SessionVariables.PaxtonOemClient.AdvancedPermissionsEnabled)
          {
            string accessLevel = SessionVariables.PaxtonOemClient.ViewAccessLevels().AccessLevelsDictionary()[AccessLevelId.Value];
            AccessLevelsSet accessLevelsSet = new AccessLevelsSet();
            accessLevelsSet.AccessLevel.AddAccessLevelRow(AccessLevelId.Value, accessLevel);
            IndividualReaderAreasSet individualReaderAreasSet = new IndividualReaderAreasSet();
            // A missing expiry is sent as the far-future value that GetPaxtonUserId treats as
            // indefinite. The activation date is the current time.
            paxtonUserId = SessionVariables.PaxtonOemClient.AddNewAdvancedPermissionsUser(
                                                             accessLevelsSet.AccessLevel,
                                                             individualReaderAreasSet.IndividualReaderAreas,
                                                             SessionVariables.PaxtonDepartment,
                                                             false, // Anti Pass back
                                                             false, // Alarm User
                                                             FirstName,
                                                             string.Empty, // middle name
                                                             LastName, // surname
                                                             string.Empty, // Telephone
                                                             string.Empty, // extension
                                                             PIN,          // PIN
                                                             string.Empty, // Picture
                                                             DateTime.Now, // Activation date
                                                             -1, // time profile
                                                             -1, // lift time profile
                                                             true,   // active
                                                             string.Empty, // fax
                                                             !ExpiryDate.HasValue ? new DateTime(2100, 12, 31) : ExpiryDate.Value, // expiry date
                                                             pcfl.CustomFields, // custom fields
                                                             false // Start wizard
                                                             );
          }
          else
          {
            // The plain path passes only the access level id, with the same argument layout as the
            // advanced call minus the reader sets and wizard flag.
            paxtonUserId = SessionVariables.PaxtonOemClient.AddNewUser(
                                                             AccessLevelId.Value,
                                                             SessionVariables.PaxtonDepartment,
                                                             false, // Anti Passback
                                                             false, // Alarm User
                                                             FirstName,
                                                             string.Empty, // middle name
                                                             LastName, // surname
                                                             string.Empty, // Telephone
                                                             string.Empty, // extension
                                                             PIN,    // PIN
                                                             string.Empty, // Picture
                                                             DateTime.Now, // Activation date
                                                             -1, // time profile
                                                             -1, // lift time profile
                                                             true,   // active
                                                             string.Empty, // fax
                                                             !ExpiryDate.HasValue ? new DateTime(2100, 12, 31) : ExpiryDate.Value, // expiry date
                                                             pcfl.CustomFields // custom fields
                                                             );
          }
          // The library reports failure with a negative id. A created user is linked to the GUID
          // through a third-party reference for this application, and every later lookup by GUID
          // relies on that link.
          if (paxtonUserId > -1)
          {
            bool AttachedSuccess = SessionVariables.PaxtonOemClient.AttachThirdPartyUserRef(paxtonUserId.Value, SkyVisitorUserId.ToString(), SessionVariables.PaxtonApplicationId);
          }
          else
          {
            paxtonUserId = null; // error signifier
          }
        }
        catch (Exception err)
        {
          // A failure is logged to the console and to the database, shown in a dialog only when
          // ShowError is true, and reported to the caller as null.
          Console.WriteLine("GetOrCreateUser Exception: {0}", err.Message);
          Error.LogErrorInDatabase(db, err, SessionVariables.LoggedInDomainUserName);
          if (ShowError)
          {
            MessageDialog.Show("Failed to create new Paxton user", "Create Paxton User", DialogMode.Error, DialogIcon.Error);
          }
          return null;
        }
      }
      return paxtonUserId;
    }
    public static int? GetPaxtonUserId(Guid SkyVisitorUserId, int? AccessLevelId = null, DateTime? ExpiryDate = null, string PIN = "", PaxtonCustomFieldList PaxtonCustomFieldList = null)
    {
      int? paxtonUserId = null;
      if (SessionVariables.PaxtonOemClient != null)
      {
        try
        {
          OemClient oc = SessionVariables.PaxtonOemClient;
          // Only references for this application count, and the first match wins when there are
          // several.
          System.Collections.ObjectModel.ReadOnlyCollection<ThirdPartyReference> rc = oc.ViewThirdPartyUserRefs(null, SkyVisitorUserId.ToString());
          foreach ( ThirdPartyReference tpr in rc)
          {
            if (tpr.ThirdPartyAppId == SessionVariables.PaxtonApplicationId)
            {
              paxtonUserId = tpr.Net2UserId;
              break;
            }
          }
          if (paxtonUserId != null)
          {
            // A linked id is returned even when the user record cannot be read; the record is only
            // updated when it can be read.
            IUserView user = GetPaxtonUser(paxtonUserId.Value);
            if (user != null)
            {
              // By the code, a requested expiry is dropped when it is earlier than the current one
              // and the current one is not the indefinite value. For example, with the current
              // expiry 10 days away, a request for 5 days is dropped and 10 stays. A request for
              // 20 days is applied. With the current expiry indefinite, a request for 5 days is
              // applied.
              if (ExpiryDate.HasValue &&
                  user.ExpiryDate != ExpiryDate &&
                  ExpiryDate < user.ExpiryDate &&  // Only allow changes to earlier
                  user.ExpiryDate != new DateTime(2100, 12, 31)) // Dont allow change from indefinite
              {
                ExpiryDate = null;  // Wish to change the expiry date - ignore
              }
              // The record is rewritten only when it is inactive, or when the access level,
              // expiry or PIN actually changes.
              if (!user.Active || (AccessLevelId != null && AccessLevelId != user.AccessLevelId) || (ExpiryDate != null && ExpiryDate != user.ExpiryDate) || (!string.IsNullOrEmpty(PIN) && PIN != user.PIN))
              {
                // Custom fields are not part of that test, so a change to custom fields alone
                // never reaches an existing record. The list sent is built from the user's current
                // values together with the caller's list.
                PaxtonCustomFieldList pcfl = new PaxtonCustomFieldList(user, PaxtonCustomFieldList);
                // The department is always set to the session department. An empty PIN keeps the
                // stored one, and Active is forced to true.
                bool updated = SessionVariables.PaxtonOemClient.UpdateUserRecord(
                                              user.UserId,
                                              AccessLevelId.HasValue ? AccessLevelId.Value : user.AccessLevelId,
                                              SessionVariables.PaxtonDepartment,
                                              user.AntiPassbackUser,
                                              user.AlarmUser,
                                              user.FirstName,
                                              user.MiddleName,
                                              user.Surname,
                                              user.Telephone,
                                              user.Extension,
                                              PIN != string.Empty ? PIN : user.PIN,
                                              user.Picture,
                                              !user.Active ? DateTime.Now : user.ActivationDate, // Paxton library won't re-activate without a new activation date
                                              true,  // Active
                                              user.Fax,
                                              !ExpiryDate.HasValue ? user.ExpiryDate : ExpiryDate.Value,
                                              pcfl.CustomFields
                                              );
              }
            }
          }
        }
        catch
        {
        }
      }
      // An exception during the update is swallowed, and the id found so far is still returned.
      return paxtonUserId;
    }
    // System External
    public static bool DeletePaxtonUser(BriroTo db, Guid SkyVisitorUserId, bool CheckCards = true, string UserFirstName = "", string UserLastName = "", string PIN = "", int? PaxtonUserId = null)
    {
      // Without an explicit id, the user is found by name first, then by PIN, then by the GUID
      // link, through GetPaxtonUserIdEx.
      if (PaxtonUserId == null) PaxtonUserId = GetPaxtonUserIdEx(db, SkyVisitorUserId, UserFirstName, UserLastName, PIN);
      if (PaxtonUserId.HasValue)
      {
        // With CheckCards, a user that still holds any card is left untouched and false is
        // returned.
        if (CheckCards && SessionVariables.PaxtonOemClient.ViewCards(PaxtonUserId.Value).Count > 0) return false;
        IUserView userView = GetPaxtonUser(PaxtonUserId.Value);
        if (userView != null)
        {
          // Cards can only remain here when CheckCards is false. Every card is then deleted before
          // the link is removed.
          System.Collections.Generic.List<int> cardList = SessionVariables.PaxtonOemClient.ViewCards(userView.UserId);
          foreach (int card in cardList)
          {
            SessionVariables.PaxtonOemClient.DeleteCard(card);
          }
          SessionVariables.PaxtonOemClient.DetachThirdPartyUserRef(userView.UserId, SkyVisitorUserId.ToString(), SessionVariables.PaxtonApplicationId);
          // The Net2 record is kept but made inactive, with its PIN cleared and its fourteen
          // custom fields written back as they were read. True is returned whatever
          // UpdateUserRecord reports.
          bool updated = SessionVariables.PaxtonOemClient.UpdateUserRecord(
                                        userView.UserId,
                                        userView.AccessLevelId,
                                        userView.DepartmentId,
                                        userView.AntiPassbackUser,
                                        userView.AlarmUser,
                                        userView.FirstName,
                                        userView.MiddleName,
                                        userView.Surname,
                                        userView.Telephone,
                                        userView.Extension,
                                        string.Empty,
                                        userView.Picture,
                                        userView.ActivationDate,
                                        false,  // Active
                                        userView.Fax,
                                        userView.ExpiryDate,
                                        new string[] {userView.Field1_100,
                                                      userView.Field2_100, userView.Field3_50, userView.Field4_50,
                                                      userView.Field5_50, userView.Field6_50, userView.Field7_50,
                                                      userView.Field8_50, userView.Field9_50, userView.Field10_50,
                                                      userView.Field11_50, userView.Field12_50, userView.Field13_Memo,
                                                      userView.Field14_50 }
                                        );
          return true;
        }
      }
      return false;
    }
    // Pass through
    public static IUserView GetPaxtonUser(Guid SkyVisitorUserId)
    {
      // GetPaxtonUserId rewrites an inactive record as active even with no other arguments, so
      // this lookup also reactivates such a user.
      int? paxtonUserId = GetPaxtonUserId(SkyVisitorUserId);
      if (paxtonUserId != null)
      {
        return GetPaxtonUser(paxtonUserId.Value);
      }
      return null;
    }
    public static List<ThirdPartyReference> GetAllPaxtonUsers()
    {
      List<ThirdPartyReference> retValue;
      if (SessionVariables.PaxtonOemClient != null)
      {
        try
        {
          // When no application has this name, FirstOrDefault gives a pair with key 0, so only
          // references with application id 0 would pass the filter below.
          KeyValuePair<int, string> paxtonApplication = SessionVariables.PaxtonOemClient.ViewThirdPartyApplications().Where(x => x.Value == ThirdPartyAppName).FirstOrDefault();
          // Operator accounts are left out of the result through this list of operator ids.
          List<int> operatorIds = SessionVariables.PaxtonOemClient.GetListOfOperators().UsersDictionary().Select(x => x.Key).ToList();
          if (operatorIds != null)
          {
            retValue = SessionVariables.PaxtonOemClient.ViewThirdPartyUserRefs(null, string.Empty)
                                                       .Where(x => x.ThirdPartyAppId == paxtonApplication.Key &&
                                                                   !operatorIds.Contains(x.Net2UserId)).ToList();
          }
          else
          {
            retValue = new List<ThirdPartyReference>();
          }
        }
        catch
        {
          // Any library failure yields an empty list rather than an exception.
          retValue = new List<ThirdPartyReference>();
        }
      }
      else
      {
        retValue = new List<ThirdPartyReference>();
      }
      return retValue;
    }
    public static List<Tuple<int, string>> GetAllPaxtonUsers(List<int> PaxtonUserIds)
    {
      List<Tuple<int, string>> retValue = new List<Tuple<int, string>>();
      List<ThirdPartyReference> users = GetAllPaxtonUsers();
      if (users != null)
      {
        // Users whose Net2 id is already in PaxtonUserIds are left out. Each name is the first
        // name, a space, and the surname.
        retValue = users.Where(u => !PaxtonUserIds.Contains(u.Net2UserId))
                        .Select(u => new Tuple<int, string>(u.Net2UserId, u.FirstName + " " + u.Surname))
                        .ToList();
      }
      return retValue;
    }
    public static IUserView GetPaxtonUser(int PaxtonUserId)
    {
      try
      {
        if (SessionVariables.PaxtonOemClient != null)
        {
          // The filter text selects one user id. A missing client, an exception, or any count
          // other than exactly one match returns null.
          IUsers users = SessionVariables.PaxtonOemClient.ViewUserRecords(String.Format("UserID = '{0}'", PaxtonUserId));
          if (users != null)
          {
            Dictionary<int, IUserView> userDictionary = users.UsersList();
            return userDictionary.Count == 1 ? userDictionary.First().Value : null;
          }
        }
      }
      catch
      {
      }
      return null;
    }
    public static bool AttachThirdPartyUserRefs(Dictionary<int?, Guid> ThirdPatyRefList)
    {
      // Returns false when there is no client or no operator is logged on. Once an operator is
      // logged on the result starts as true, and an exception caught below leaves it true.
      bool retSuccess = false;
      if (SessionVariables.PaxtonOemClient != null)
      {
        try
        {
          if (SessionVariables.PaxtonOemClient.IsOperatorLoggedOn)
          {
            retSuccess = true;
            foreach (KeyValuePair<int?, Guid> keyValue in ThirdPatyRefList)
            {
              // Entries with a null Net2 id are skipped without affecting the result.
              if (keyValue.Key != null)
              {
                // A failed attach is handled by detaching every reference this application holds
                // on that Net2 user and then attaching once more.
                if (!SessionVariables.PaxtonOemClient.AttachThirdPartyUserRef(keyValue.Key.Value, keyValue.Value.ToString(), SessionVariables.PaxtonApplicationId))
                {
                  System.Collections.ObjectModel.ReadOnlyCollection<ThirdPartyReference> ThirdPartyReferenceList;
                  ThirdPartyReferenceList = SessionVariables.PaxtonOemClient.ViewThirdPartyUserRefs(keyValue.Key, "");

                  if (ThirdPartyReferenceList != null && ThirdPartyReferenceList.Count > 0)
                  {
                    List<string> useGuids = ThirdPartyReferenceList.Where(tpr => tpr.ThirdPartyAppId == SessionVariables.PaxtonApplicationId).Select(tpr => tpr.ThirdPartyRef).ToList();
                    foreach (string guidString in useGuids)
                    {
                      SessionVariables.PaxtonOemClient.DetachThirdPartyUserRef(keyValue.Key.Value, guidString, SessionVariables.PaxtonApplicationId);
                    }
                    if (!SessionVariables.PaxtonOemClient.AttachThirdPartyUserRef(keyValue.Key.Value, keyValue.Value.ToString(), SessionVariables.PaxtonApplicationId))
                    {
                      // An early return leaves the entries processed before this one attached.
                      return false;
                    }
                  }
                  else
                  {
                    return false;
                  }
                }
              }
            }
          }
        }
        catch (Exception err)
        {
          Console.WriteLine("AttachThirdPartyUserRefs Exception: " + err.Message);
        }
      }
      return retSuccess;
    }
    public static List<Guid> CreateSkyVisitorUsersFromPaxtonUsers(BriroTo db, string customFieldName = "", string userTemplateName = "",
                                                    List<string> checkDepartment = null, bool hasEmail = true, bool hasDepartment = true, bool notExpired = true,
                                                    bool hasSkyVisitorLink = false, bool hasCard = true, int checkTimeOffset = 5, bool isHost = true,
                                                    bool isHostByOthers = true, bool isHostWalkin = true, bool changePassword = true, bool isVIP = false,
                                                    string password = "", Guid? defaultVisitUserTypeId = null, Guid? hostAuthoriserUserID = null, Guid? visitorAuthoriserUserID = null)
    {
      // Holds the GUIDs of the users created; the list is cleared when saving fails.
      List<Guid> newSkyVisitorUserList = new List<Guid>();
      // With the default hasSkyVisitorLink false, only unlinked Net2 users come back.
      // checkTimeOffset 5 rejects users whose activation is at or after five seconds from now.
      List<IMatchedPaxtonUserDetails> PaxtonUserDetails = GetPaxtonUsersAndCards(hasEmail, hasDepartment, checkDepartment, notExpired, hasSkyVisitorLink,
                                                          hasCard, checkTimeOffset);
      if (PaxtonUserDetails != null && PaxtonUserDetails.Count > 0)
      {
        // The template is matched on FirstName and LastName joined with no separator, and only
        // when userTemplateName is non-empty. When found, it overrides the flag, password, visit
        // type and authoriser arguments. An empty template password keeps the password argument.
        User templateUser = db.Users.Where(u => userTemplateName != "" && u.FirstName + u.LastName == userTemplateName).FirstOrDefault();
        if (templateUser != null)
        {
          isHost = templateUser.IsHost;
          isHostByOthers = templateUser.IsHostByOthers;
          isHostWalkin = templateUser.IsHostWalkin;
          isVIP = templateUser.IsVIP;
          changePassword = templateUser.ChangePassword == null ? changePassword : (bool)templateUser.ChangePassword;
          password = templateUser.Password != "" ? templateUser.Password : password;
          defaultVisitUserTypeId = templateUser.DefaultVisitUserTypeId;
          hostAuthoriserUserID = templateUser.HostAuthoriserUserID;
          visitorAuthoriserUserID = templateUser.VisitorAuthoriserUserID;
        }
        // The token field type is found by caption among enabled types, ignoring case. Its linked
        // access-level caption, if there is one, selects cft2; without it, cft2 is null.
        IQueryable<CustomFieldType> cft = db.CustomFieldTypes.Where(c => 0 == string.Compare(c.DataCaption, customFieldName, true))
                                                             .Where(c => c.IsEnabled == true);
        var tokenFieldType = cft.Select(c => new { Key = c.CustomFieldTypeId, Value = c.FieldType, CustomField = c })
                                 .FirstOrDefault();
        string cfAccess = null;
        if (tokenFieldType != null) // get the access level CF assuming there is one
        {
          cfAccess = tokenFieldType.CustomField.GetLinkedAccessLevelCustomField(db);
        }
        var cft2 = db.CustomFieldTypes.Where(c => (cfAccess != null && 0 == string.Compare(c.DataCaption, cfAccess, true)))
                                     .Select(c => new { Key = c.CustomFieldTypeId, Value = c.FieldType })
                                     .FirstOrDefault();

        Dictionary<int?, Guid> ThirdPartyPaxtonUserList = new Dictionary<int?, Guid>();
        // Add new skyvisitor users as necessary
        foreach (IMatchedPaxtonUserDetails iAddUser in PaxtonUserDetails.Where(p => p.UserId == null))
        {
          // Each Net2 department must name a local company, compared ignoring case, that has at
          // least one location. Otherwise the Net2 user is skipped without a message.
          IQueryable<Company> c1 = db.Companies.Where(c => 0 == string.Compare(c.Name, iAddUser.Department, true));
          var bareCompany = c1.Select(c => new { Key = c.CompanyId, Value = c.Locations }).FirstOrDefault();
          if (bareCompany != null && bareCompany.Key != null && bareCompany.Value != null && bareCompany.Value.Count > 0)
          {
            try
            {
              Guid newUserId = Guid.NewGuid();
              User uiAddUser = new User
              {
                UserId = newUserId,
                FirstName = iAddUser.FirstName != "" ? iAddUser.FirstName + " " : "",
                LastName = iAddUser.LastName,
                CompanyId = bareCompany.Key,
                Login = iAddUser.FullName.Replace(' ', '.'),
                ChangePassword = changePassword,
                IsHost = isHost,
                IsHostByOthers = isHostByOthers,
                IsHostWalkin = isHostWalkin,
                IsVIP = isVIP,
                IsBanned = false,
                IsEnabled = true,
                IsTemplate = false,
                DefaultVisitUserTypeId = defaultVisitUserTypeId,
                HostAuthoriserUserID = hostAuthoriserUserID,
                VisitorAuthoriserUserID = visitorAuthoriserUserID,
              };
              List<Location> UserLocations = new List<Location>();
              if (bareCompany.Value != null && bareCompany.Value.Count > 0) // Check if there's a default location to be used
              {
                UserLocations = bareCompany.Value.ToList();
              }
              else if (templateUser != null && templateUser.UserLocations.Count > 0) // Alternatively there's a template user
              {
                UserLocations = templateUser.UserLocations.ToList();
              }
              foreach (Location l in UserLocations)
              {
                uiAddUser.UserLocations.Add(l);
              }
              List<Location> HostLocations = new List<Location>();
              List<Location> HomeLocations = new List<Location>();
              List<Location> SelfCheckinHostLocations = new List<Location>();
              // Host, home and self-check-in locations come only from the template user, when one
              // was found.
              if (templateUser != null) // There's a template user
              {
                if (templateUser.HostLocations.Count > 0) HostLocations = templateUser.HostLocations.ToList();
                if (templateUser.HomeLocations.Count > 0) HomeLocations = templateUser.HomeLocations.ToList();
                if (templateUser.SelfCheckinHostLocations.Count > 0) SelfCheckinHostLocations = templateUser.SelfCheckinHostLocations.ToList();
              }
              foreach (Location l in HostLocations)
              {
                uiAddUser.HostLocations.Add(l);
              }
              foreach (Location l in HomeLocations)
              {
                uiAddUser.HomeLocations.Add(l);
              }
              foreach (Location l in SelfCheckinHostLocations)
              {
                uiAddUser.SelfCheckinHostLocations.Add(l);
              }
              // The Net2 email (Field9_50, see GetPaxtonUsersAndCards) becomes the user's main
              // email, with notifications turned on.
              if (!string.IsNullOrEmpty(iAddUser.EmailAddress))
              {
                Email email = new Email { EmailId = Guid.NewGuid(), EmailAddress = iAddUser.EmailAddress,
                                          IsMain = true, ReceivesNotifications = true };
                uiAddUser.Emails.Add(email);
              }
              // The field's DataType is compared with a CustomFieldDataType value here.
              if (tokenFieldType != null && iAddUser.CardNumber != null && tokenFieldType.CustomField.DataType == (int)CustomFieldDataType.PaxtonToken)
              {
                // The value stored is the Net2 user's highest card number, already padded to eight
                // digits by GetPaxtonUsersAndCards.
                CustomField CF = CustomField.CreateCustomField(Guid.NewGuid(), tokenFieldType.Key, tokenFieldType.Value);
                CF.DataValue = iAddUser.CardNumber;
                CF.GuidId = newUserId;

                db.CustomFields.AddObject(CF);
              }
              // The Net2 access level name is matched against local descriptions, ignoring case,
              // and stored with the local spelling. A name that is not known adds no field.
              if (cft2 != null && cft2.Value == (int)CustomFieldDataType.AccessLevel) // Update the access level if applicable
              {
                // Locate Access Level
                string accessLevel = db.AccessLevels.Where(al => 0 == string.Compare(al.Description, iAddUser.AccessLevel, true))
                                                    .Select(al => al.Description)
                                                    .FirstOrDefault();
                if (accessLevel != null)
                {
                  CustomField CF = CustomField.CreateCustomField(Guid.NewGuid(), cft2.Key, cft2.Value);
                  CF.DataValue = accessLevel;
                  CF.GuidId = newUserId;

                  db.CustomFields.AddObject(CF);
                }
              }
              // Pairs the Net2 id with the new GUID for the attach step that follows the loop.
              ThirdPartyPaxtonUserList.Add(iAddUser.PaxtonId, newUserId);
              db.Users.AddObject(uiAddUser);
              newSkyVisitorUserList.Add(uiAddUser.UserId);
            }
            catch (Exception err)
            {
              // A failure for one Net2 user is logged, and the loop moves on to the next one.
              Console.WriteLine("CreateSkyVisitorUsersFromPaxtonUsers Create Users Exception: " + err.Message);
            }
          }
        }
        // Associate new users with their Paxton records
        try
        {
          // References are attached before anything is saved, and the save happens only when every
          // attach succeeded.
          bool attachedSuccess = AttachThirdPartyUserRefs(ThirdPartyPaxtonUserList);
          if (attachedSuccess)
          {
            db.SaveChanges();
          }
        }
        catch (Exception err)
        {
          Console.WriteLine("CreateSkyVisitorUsersFromPaxtonUsers Save Data Exception: " + err.Message);
          // An exception during attach or save empties the list that is returned.
          newSkyVisitorUserList.Clear();
        }
      }
      return newSkyVisitorUserList;
    }
    public static List<Guid> CreatePaxtonUsersFromSkyVisitorUsers(BriroTo db, string TokenCustomFieldName, string ExpiryDateCustomFieldName,
                                                                 List<string> checkDepartment = null, bool hasDepartment = true,
                                                                 bool hasCard = true, int checkTimeOffset = 5)
    {
      List<Guid> newPaxtonUserList = new List<Guid>();
      // Asks for linked Net2 users (hasSkyVisitorLink true), with no email or expiry filter.
      List<IMatchedPaxtonUserDetails> PaxtonUserDetails = GetPaxtonUsersAndCards(false, hasDepartment, checkDepartment, null, true,
                                                          hasCard, checkTimeOffset);
      IEnumerable<Guid?> alreadySlavedToSkyVisitorUser = PaxtonUserDetails.Select(p => p.UserId);
      // Local candidates are users that are enabled, not banned and not templates.
      var SkyVisitorUsers = db.Users.Where(u => u.IsEnabled)
                                     .Where(u => !u.IsBanned)
                                     .Where(u => u.IsTemplate == null || !(bool)u.IsTemplate);
      // A left join on the linked GUID, so User is null for a Net2 user whose link matches no
      // candidate.
      var addSkyVisitorUsers = from p in PaxtonUserDetails
                               join skyU in SkyVisitorUsers on p.UserId equals (Guid?)skyU.UserId into split
                               from a in split.DefaultIfEmpty()
                               select new { p.PaxtonId, p.UserId, p.FullName, User = a };
      var matchedUsers = addSkyVisitorUsers.ToList();
      return newPaxtonUserList;
    }
    #region Token Generation Related
    private static async Task<List<int>> GetCurrentNet2PaxtonTokens()
    {
      // Adding caching to limit usage heavy call
      bool CallNet2 = true;
      // A call within five seconds of the previous start returns the cached list instance itself,
      // not a copy.
      if (_LastCallTimeGetPaxtonTokens != null)
      {
        TimeSpan tsDiff = DateTime.Now - _LastCallTimeGetPaxtonTokens.Value;
        if (tsDiff.TotalSeconds < 5) CallNet2 = false;
      }
      if (!CallNet2)
      {
        return _CachedPaxtonTokenList;
      }
      List<int> outputList = await Task.Run(() =>
      {
        // The timestamp is set when the read starts, so the five seconds count from the start of
        // the last read, even if that read failed.
        _LastCallTimeGetPaxtonTokens = DateTime.Now;

        List<int> CombinedList = new List<int>();
        try
        {
          if (SessionVariables.PaxtonOemClient != null)
          {
            if (SessionVariables.PaxtonOemClient.IsOperatorLoggedOn)
            {
              // A direct query of distinct card numbers is tried first. A row that does not
              // convert makes the whole conversion fail, which leaves the list empty and sends the
              // code to the per-user fallback.
              DataSet ds = SessionVariables.PaxtonOemClient.QueryDb("SELECT DISTINCT CardNumber FROM cards");
              if (ds != null && ds.Tables.Count > 0)
              {
                try
                {
                  CombinedList = ds.Tables[0].Rows.Cast<System.Data.DataRow>()
                    .Where(row => row.ItemArray.Count() > 0)
                    .Select(row => Convert.ToInt32(row.ItemArray[0].ToString()) )
                    .ToList();
                }
                catch
                {
                }
              }
              // The query result is cached and returned as it was read, without the sort applied
              // at the end; GetNextHighestPaxtonTokens sorts it anyway.
              if (CombinedList.Count > 0)
              {
                _CachedPaxtonTokenList = CombinedList;
                return CombinedList;
              }
              // The fallback lists cards one user at a time, making one server call per user; card
              // text that TryGetInt cannot read is dropped.
              var usersView = SessionVariables.PaxtonOemClient.ViewUserRecords();
              if (usersView != null)
              {
                System.Collections.Generic.Dictionary<int, IUserView> net2Users = usersView.UsersList();
                foreach (var user in net2Users)
                {
                  int userId = user.Key;
                  IUserView userView = user.Value;
                  System.Collections.Generic.List<int> cards = SessionVariables.PaxtonOemClient.ViewCards(userId);
                  if (cards != null && cards.Count > 0)
                  {
                    var cardsString = cards.Select(c => c.ToString()).ToList();
                    var cardsInt = cardsString.Select(cs => cs.TryGetInt()).Where(x => x.HasValue).Select(x => x.Value).ToList();
                    CombinedList.AddRange(cardsInt);
                  }
                }
              }
            }
          }
        }
        catch (Exception err)
        {
          // An error is logged, and whatever was gathered before it is still de-duplicated, sorted
          // and cached.
          Console.WriteLine("GetCurrentNet2PaxtonTokens Exception: " + err.Message);
        }
        CombinedList = CombinedList.Distinct().OrderBy(x => x).ToList();
        _CachedPaxtonTokenList = CombinedList;
        return CombinedList;
      }
      );
      return outputList;
    }
    private static async Task<List<int>> GetCurrentSkyVisitorPaxtonTokens(BriroTo db)
    {
      List<int> outputList = await Task.Run(() =>
      {
        List<int> CombinedList = new List<int>();
        List<int> IssuableItemCardTokenList = new List<int>();
        List<int> CustomFieldCardTokenList = new List<int>();
        try
        {
          // Local tokens come from the descriptions of issuable items in the Paxton category. Text
          // that TryGetInt cannot read is dropped.
          var cardsString = db.IssuableItems.Where(ii => ii.IssuableItemCategory.IssuableItemCategoryType.Description == IssuableItemCategoryType.PAXTON)
                                            .Where(ii => ii.Description != null && ii.Description != "")
                                            .Select(ii => ii.Description).Distinct().ToList();
          if (cardsString.Count() > 0)
          {
            IssuableItemCardTokenList = cardsString.Select(i => i.TryGetInt())
                                                   .Where(x => x.HasValue)
                                                   .Select(x => x.Value)
                                                   .ToList();
          }
          // Also counts PaxtonToken field values held by enabled, unbanned, non-template users.
          // The join is GuidId to UserId, so only values stored against a user id are included.
          var cardCustomField = db.CustomFields.Where(cf => cf.CustomFieldType.DataType == (int)CustomFieldDataType.PaxtonToken)
                                               .Where(cf => cf.DataValue != null && cf.DataValue != "")
                                               .Join(
                                                  db.Users,
                                                  cf => cf.GuidId,
                                                  u => u.UserId,
                                                  (cf, u) => new { cf = cf, u = u })
                                               .Where(h => h.u.IsEnabled && !h.u.IsBanned)
                                               .Where(h => h.u.IsTemplate == null || !(bool)h.u.IsTemplate)
                                               .Select(h => h.cf.DataValue)
                                               .OrderBy(h => h).ToList();
          if (cardCustomField.Count() > 0)
          {
            CustomFieldCardTokenList = cardCustomField.Select(i => i.TryGetInt())
                                              .Where(x => x.HasValue)
                                              .Select(x => x.Value)
                                              .ToList();
          }
          // Both lists are merged only after both queries succeed. An exception before this point
          // returns an empty list.
          CombinedList.AddRange(IssuableItemCardTokenList);
          CombinedList.AddRange(CustomFieldCardTokenList);
        }
        catch (Exception err)
        {
          Console.WriteLine("GetCurrentSkyVisitorPaxtonTokens Exception: " + err.Message);
        }
        CombinedList = CombinedList.Distinct().OrderBy(x => x).ToList();
        return CombinedList;
      }
      );
      return outputList;
    }
    /// <summary>
    /// Hands out up to NumberOfTokensToGet tokens as zero-padded strings, adding each one back to
    /// the list so the next pass finds the next gap. For example, with zeroPad 8 and known tokens
    /// 5, 6 and 8, the first pass gives 00000007; the list 5, 6, 7, 8 then gives 00000009.
    /// </summary>
    public static async Task<List<string>> GetNextHighestPaxtonTokens(BriroTo db, int NumberOfTokensToGet = 1, int zeroPad = 8)
    {
      List<String> nextPaxtonTokens = new List<string> { };
      List<int> CombinedList = await GetCombinedPaxtonTokens(db);
      for (int i = 0; i < NumberOfTokensToGet; i++)
      {
        CombinedList = CombinedList.OrderBy(t => t).Distinct().ToList();
        int? nextHighestToken = GetNextHighestPaxtonToken(CombinedList);  // Deal with empty token list or one token only
        if (nextHighestToken != null)
        {
          string szToken = nextHighestToken.Value.ToString("D" + zeroPad.ToString());
          // A value wider than zeroPad digits ends the run; with 8, that is any value of 100000000
          // or more. The tokens found so far are returned.
          if (szToken.Length <= zeroPad)
          {
            nextPaxtonTokens.Add(szToken);
          }
          else
          {
            szToken = "";
            //assume all cards are used up. report none available
            return nextPaxtonTokens;
          }
          CombinedList.Add(nextHighestToken.Value);
        }
        else
        {
          return nextPaxtonTokens;
        }
      }
      return nextPaxtonTokens;
    }
    private static async Task<List<int>> GetCombinedPaxtonTokens(BriroTo db)
    {
      // A task is needed to get the next highest paxton token because we need some asynchronous calls
      List<int> CombinedList = new List<int>();
      // Both tasks start before the await, so the Net2 read and the database read overlap.
      List<Task<List<int>>> Tasks = new List<Task<List<int>>> { GetCurrentNet2PaxtonTokens(), GetCurrentSkyVisitorPaxtonTokens(db) };
      var result = await Task.WhenAll(Tasks);
      // When both lists are empty the result is empty, and the gap search then starts from 1.
      if (result != null && result.Count() == Tasks.Count())
      {
        List<int> PaxtonTokenList = result[0];
        List<int> SkyVisitorTokenList = result[1];
        if (PaxtonTokenList.Count > 0 || SkyVisitorTokenList.Count > 0)
        {
          CombinedList.AddRange(PaxtonTokenList);
          CombinedList.AddRange(SkyVisitorTokenList);
        }
      }
      return CombinedList;
    }
    /// <summary>
    /// Expects a sorted, distinct list. Each element is paired with its successor, and the result
    /// is one past the first element whose successor is not exactly one higher; with no gap, it is
    /// max plus one. So 1, 2, 3, 7 gives 4 and 1, 2, 3 gives 4. An empty list gives 1, because
    /// DefaultIfEmpty supplies 0. Gaps below the first element are never used, so 5, 6 gives 7.
    /// </summary>
    private static int? GetNextHighestPaxtonToken(List<int> CombinedList)
    {
      int? nextHighestToken = null;
      if (CombinedList != null)
      {
        var missingFromSequence = CombinedList.Zip(CombinedList.Skip(1), (f, s) => Tuple.Create(f, s)).FirstOrDefault(tup => tup.Item1 + 1 != tup.Item2);
        nextHighestToken = (missingFromSequence?.Item1 ?? CombinedList.DefaultIfEmpty().Max()) + 1;
      }
      return nextHighestToken;
    }
    public static async Task<string> GetNextHighestPaxtonToken(BriroTo db, int zeroPad = 8)
    {
      string szToken = "";
      List<string> tokenList = await GetNextHighestPaxtonTokens(db, 1, zeroPad);
      // An empty string means no token could be found within zeroPad digits.
      if (tokenList != null && tokenList.Count > 0)
      {
        szToken = tokenList.First();
      }
      return szToken;
    }
    public static string GetNextHighestPaxtonTokenInSync(BriroTo db, int zeroPad = 8)
    {
      string szToken = "";
      // Task.Run moves the awaits off the caller's synchronization context, so blocking on Result
      // from a UI thread does not wait on a continuation queued back to that same thread.
      var task = Task.Run(async () => await GetNextHighestPaxtonToken(db, zeroPad));
      szToken = task.Result;
      return szToken;
    }
    #endregion
    /// <summary>
    /// Finds this application's Net2 links whose GUID no longer matches an enabled, unbanned,
    /// non-template local user, and removes each such link. It returns the GUIDs that were handled.
    /// </summary>
    public static List<Guid> RemoveDisabledSkyvisitorIds(BriroTo db)
    {
      List<Guid> returningDisabledSkyVisitorList = new List<Guid>();
      if (db == null) return returningDisabledSkyVisitorList;
      try
      {
        if (SessionVariables.PaxtonOemClient != null)
        {
          if (SessionVariables.PaxtonOemClient.IsOperatorLoggedOn)
          {
            // The rows are read by position: column 0 is the Net2 user id, column 1 the
            // application id, and column 2 the linked GUID text. A GUID that does not parse
            // throws, and the catch then returns an empty list.
            DataSet ds = SessionVariables.PaxtonOemClient.QueryDb("SELECT * FROM ThirdPartyUsersEx");
            if (ds != null && ds.Tables.Count > 0)
            {
              // get all third party associations
              var tos = ds.Tables[0].Rows.Cast<System.Data.DataRow>()
                                                 .Where(row => Convert.ToInt32(row[1]) == SessionVariables.PaxtonApplicationId)
                                                 .Select(row => new
                                                 {
                                                   paxtonId = Convert.ToInt32(row.ItemArray[0].ToString()),
                                                   skyvisitorId = Guid.Parse(row.ItemArray[2].ToString())
                                                 }).ToList();
              if (tos != null)
              {
                // Get User Table Information
                var Users = db.Users.Where(u => u.IsEnabled && !u.IsBanned)
                                    .Where(u => u.IsTemplate == null || !(bool)u.IsTemplate)
                                    .Select(u => u.UserId);

                // Locate and delete SkyVisitor Users that have ben deleted or are disabled
                var ToBeDeleted = tos.GroupJoin(
                                     Users,
                                     pvr => pvr.skyvisitorId,
                                     user => user,
                                     (pvr, user) => new { pvr = pvr, user = user })
                                     .SelectMany(a => a.user.DefaultIfEmpty(), (a, b) => new { a.pvr, b })
                                     .Where(a => a.b == Guid.Empty)
                                     .Select(a => new { paxtonId = a.pvr.paxtonId, skyVisitorId = a.pvr.skyvisitorId });

                if (ToBeDeleted != null)
                {
                  foreach (var i in ToBeDeleted)
                  {
                    // The Net2 user is made inactive with its cards removed. If it cannot be
                    // found, the link alone is detached, and the GUID counts as handled when that
                    // succeeds.
                    if (DeletePaxtonUser(db, i.skyVisitorId, false, "", "", "", i.paxtonId))
                    {
                      returningDisabledSkyVisitorList.Add(i.skyVisitorId);
                    }
                    else
                    {
                      // Note the record may have been deleted in the paxton system manually
                      bool detachSuccess = SessionVariables.PaxtonOemClient.DetachThirdPartyUserRef(i.paxtonId, i.skyVisitorId.ToString(), SessionVariables.PaxtonApplicationId);
                      if (detachSuccess)
                      {
                        returningDisabledSkyVisitorList.Add(i.skyVisitorId);
                      }
                    }
                  }
                }
              }
            }
          }
        }
        else
        {
          // Reached only when there is no OEM client; a client with no operator logged on returns
          // quietly.
          Console.WriteLine("Paxton not Logged on");
        }
      }
      catch (Exception err)
      {
        Console.WriteLine("GetDisabledSkyvisitorIds Exception: " + err.Message);
      }
      return returningDisabledSkyVisitorList;
    }

    /// <summary>
    /// Reads every Net2 user and keeps the active ones with a positive id that pass all the
    /// filters. Every filter runs for each active user, including the reference and card lookups,
    /// even after an earlier filter has rejected it. Any exception ends the scan and returns the
    /// users collected so far.
    /// </summary>
    public static List<IMatchedPaxtonUserDetails> GetPaxtonUsersAndCards(bool hasEmail = true, bool hasDepartment = true, List<string> checkDepartments = null,
                                                        bool? notExpired = true, bool hasSkyVisitorLink = false, bool hasCard = true, int checkTimeOffset = 0)
    {
      List<IMatchedPaxtonUserDetails> PaxtonUserDetails = new List<IMatchedPaxtonUserDetails>();

      DateTime? checkTimeCutOff = null;
      // Subtracting minus offset seconds puts the cutoff offset seconds after now. With 5, users
      // activated at or after now plus 5 seconds are rejected; 0 or less turns the check off.
      if (checkTimeOffset > 0)
        checkTimeCutOff = DateTime.Now.Subtract(new System.TimeSpan(0, 0, (checkTimeOffset * -1)));  // Nullable used just in case

      try
      {
        if (SessionVariables.PaxtonOemClient != null)
        {
          if (SessionVariables.PaxtonOemClient.IsOperatorLoggedOn)
          {
            var usersView = SessionVariables.PaxtonOemClient.ViewUserRecords();
            if (usersView != null)
            {
              System.Collections.Generic.Dictionary<int, IUserView> net2Users = usersView.UsersList();
              foreach (var user in net2Users)
              {
                int userId = user.Key;
                IUserView userView = user.Value;
                if (userView != null)
                {
                  if (userId > 0 && userView.Active)
                  {
                    bool AddUser = true;
                    if (checkTimeCutOff != null)
                    {
                      if (userView.ActivationDate >= checkTimeCutOff.Value)
                      {
                        AddUser = false;
                      }
                    }
                    string email = "";
                    if (hasEmail)
                    {
                      // The email is read from Net2 custom field Field9_50.
                      email = userView.Field9_50.Trim();
                      if (string.IsNullOrEmpty(email))
                      {
                        AddUser = false;
                      }
                    }
                    if (hasDepartment)
                    {
                      if (string.IsNullOrEmpty(userView.Department))
                      {
                        AddUser = false;
                      }
                      else
                      {
                        // Departments are compared ignoring case, and a null or empty list accepts
                        // any department.
                        if (checkDepartments != null && checkDepartments.Count > 0)
                        {
                          var departmentFound = checkDepartments.Where(d => 0 == string.Compare(userView.Department, d, true)).Any();
                          if (!departmentFound)
                          {
                            AddUser = false;
                          }
                        }
                      }
                    }
                    bool hasExpired = false;
                    DateTime? ExpiryDate = null;
                    // Zero ticks means no expiry: ExpiryDate stays null and the user counts as
                    // unexpired.
                    if (userView.ExpiryDate.Ticks > 0)
                    {
                      ExpiryDate = userView.ExpiryDate;
                      if (userView.ExpiryDate < DateTime.Now) hasExpired = true;
                    }
                    // notExpired true keeps only unexpired users, false keeps only expired ones,
                    // and null keeps both.
                    if (notExpired != null && notExpired == hasExpired)
                    {
                      AddUser = false;
                    }
                    // Link
                    bool HasSkyVisitorLink = false;
                    Guid? SkyVisitorLink = null;
                    System.Collections.ObjectModel.ReadOnlyCollection<ThirdPartyReference> ThirdPartyReferenceList;
                    ThirdPartyReferenceList = SessionVariables.PaxtonOemClient.ViewThirdPartyUserRefs(userId, "");

                    if (ThirdPartyReferenceList != null && ThirdPartyReferenceList.Count > 0)
                    {
                      List<string> useGuids = ThirdPartyReferenceList.Where(tpr => tpr.ThirdPartyAppId == SessionVariables.PaxtonApplicationId)
                                                                     .Select(tpr => tpr.ThirdPartyRef).ToList();
                      // Only the first reference for this application is used, and a value that is
                      // not a GUID counts as no link.
                      if (useGuids != null && useGuids.Count > 0)
                      {
                        Guid tryGuid;
                        if (Guid.TryParse(useGuids[0], out tryGuid))
                        {
                          HasSkyVisitorLink = true;
                          SkyVisitorLink = tryGuid;
                        }
                      }
                    }
                    // The link state must equal hasSkyVisitorLink: true returns only linked users,
                    // false only unlinked ones.
                    if (hasSkyVisitorLink != HasSkyVisitorLink)
                    {
                      AddUser = false;
                    }
                    // Card selection
                    List<int> cardList = SessionVariables.PaxtonOemClient.ViewCards(userId);
                    List<string> cardString =  null;
                    if (cardList != null && cardList.Count > 0)
                    {
                      // Cards are sorted highest first and padded to eight digits, so CardNumber
                      // below holds the highest card number.
                      cardString = cardList.OrderByDescending(card => card).Select(card => card.ToString("D8")).ToList();
                    }
                    else 
                    {
                      if (hasCard)
                      {
                        AddUser = false;  // loose it if we cannot find a card 
                      }
                    }
                    // Add user into output
                    if (AddUser )
                    {
                      MatchedPaxtonUserDetails mpud = new MatchedPaxtonUserDetails
                      {
                        PaxtonId = userId,
                        UserId = SkyVisitorLink,
                        FullName = userView.DisplayName.Trim(),
                        FirstName = userView.FirstName + (userView.MiddleName.Trim() != "" ? " " + userView.MiddleName.Trim() : ""),
                        LastName = userView.Surname.Trim(),
                        Department = userView.Department.Trim(),
                        EmailAddress = email,
                        CardNumber = cardString?.FirstOrDefault(), // Most Recent card
                        ExpiryDate = ExpiryDate,
                        AccessLevel = userView.AccessLevel
                      };
                      PaxtonUserDetails.Add(mpud);
                    }
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception err)
      {
        Console.WriteLine("GetPaxtonUsersAndCards Exception: " + err.Message);
      }
      return PaxtonUserDetails;
    }
    public static bool IssueCard(int PaxtonUserId, int CardNumber)
    {
      try
      {
        System.Collections.Generic.List<int> cardList = SessionVariables.PaxtonOemClient.ViewCards(PaxtonUserId);
        ICards cards = SessionVariables.PaxtonOemClient.ViewCardsSet(PaxtonUserId);
        
        // A card the user already holds counts as success without a server call.
        if (cardList != null && cardList.Contains(CardNumber))
        {
          return true;
        }
        bool cardIssueSuccess = SessionVariables.PaxtonOemClient.AddCard(CardNumber, 0, PaxtonUserId);
        // When AddCard fails, the card number is deleted and the issue is tried again by
        // recursion. Attempts are counted in the static retry, and a call returns false once retry
        // has passed 3.
        if (!cardIssueSuccess)
        {
          if (retry > 3) return false;
          retry += 1;
          DeleteCard(CardNumber);
          IssueCard(PaxtonUserId, CardNumber);
        }
      }
      catch 
      {
        return false;
      }
      finally 
      { 
        // Resets the shared counter every time a call exits, nested calls included.
        retry = 0; 
      }
      return true;
    }
    public static bool DeleteCard(int CardNumber)
    {
      return SessionVariables.PaxtonOemClient.DeleteCard(CardNumber);
    }
    public static PaxtonConnectionResult CheckConnection()
    {
      // With Paxton disabled, every caller sees Successful.
      if (SessionVariables.UsePaxton)
      {
        // A fresh OemClient is opened and disposed on every call, separate from the session
        // client. The operator name is compared ignoring case, and a null authentication result is
        // read as a wrong password.
        using (OemClient oemClient = new OemClient(SettingsManager.PaxtonServer, SettingsManager.PaxtonPort))
        {
          IOperators paxtonOperators = oemClient.GetListOfOperators();
          if (paxtonOperators == null) return PaxtonConnectionResult.FailedOnConnection;
          foreach (var paxtonOperator in paxtonOperators.UsersDictionary())
          {
            if (paxtonOperator.Value.ToUpper() == SettingsManager.PaxtonOperatorUsername.ToUpper())
            {
              Dictionary<String, int> authenticationResult = oemClient.AuthenticateUser(paxtonOperator.Key, SettingsManager.PaxtonOperatorPassword);
              if (authenticationResult == null) return PaxtonConnectionResult.FailedOnAuthenticationPassword;
              return PaxtonConnectionResult.Successful;
            }
          }
          return PaxtonConnectionResult.FailedOnAuthenticationUsername;
        }
      }
      else
        return PaxtonConnectionResult.Successful;
    } // Class External
    public static PaxtonConnectionResult UpdatePaxtonUser(BriroTo db, User CurrentUser, DateTime? ExpiryDate, PaxtonCustomFieldList PaxtonCustomFieldList = null, ContentControl parent = null)
    {
      if (!SessionVariables.UsePaxton) return PaxtonConnectionResult.Unsuccessful;
      var connectionResult = CheckConnection();
      if (connectionResult == PaxtonConnectionResult.Successful)
      {
        // Sends only the expiry and custom fields. A null access level and an empty PIN keep the
        // record's current values, and the returned id is not used.
        int? result = GetOrCreateUser(db, CurrentUser.UserId, null, CurrentUser.FirstName, CurrentUser.LastName,
                            CurrentUser.MainPhoneNumber?.Number, CurrentUser.MainPhoneNumber?.Ext, ExpiryDate, string.Empty, PaxtonCustomFieldList);
      }
      return connectionResult;
    }
    // Class External
    public static PaxtonConnectionResult IssuePaxtonPIN(BriroTo db, User CurrentUser, string PIN, DateTime? ExpiryDate = null,
                                                        PaxtonCustomFieldList PaxtonCustomFieldList = null, ContentControl parent = null)
    {
      if (!SessionVariables.UsePaxton) return PaxtonConnectionResult.Unsuccessful;
      var connectionResult = CheckConnection();
      if (connectionResult != PaxtonConnectionResult.Successful)
      {
        // When the server cannot be reached, the PIN is queued in the session cache with the
        // configured timeout and the user is told.
        if (SessionVariables.PaxtonPINCache == null) SessionVariables.PaxtonPINCache = new List<UnprocessedPaxtonPIN>();
        SessionVariables.PaxtonPINCache.Add(new UnprocessedPaxtonPIN(CurrentUser, PIN, ExpiryDate, SettingsManager.PaxtonCacheTimeout));
        MessageDialog.Show(parent, "Paxton PIN cannot be processed at this time", "Paxton Server Connection Failed",
                            DialogMode.Error, DialogIcon.Information);
      }
      else
      {
        // A null expiry becomes the indefinite value, which GetPaxtonUserId accepts over any
        // earlier expiry, so the record stops expiring.
        int? result = GetOrCreateUser(db, CurrentUser.UserId, null, CurrentUser.FirstName, CurrentUser.LastName,
                                            CurrentUser.MainPhoneNumber?.Number, CurrentUser.MainPhoneNumber?.Ext, ExpiryDate == null ? new DateTime(2100, 12, 31) : ExpiryDate.Value, PIN, PaxtonCustomFieldList);
      }
      return connectionResult;
    }
    // Class External
    public static PaxtonConnectionResult ClearPaxtonPIN(BriroTo db, User CurrentUser, string PIN, ref int? PaxtonUserId, ContentControl parent = null)
    {
      if (!SessionVariables.UsePaxton) return PaxtonConnectionResult.Unsuccessful;
      var connectionResult = CheckConnection();
      if (connectionResult != PaxtonConnectionResult.Successful)
      {
        if (SessionVariables.PaxtonPINCache == null) SessionVariables.PaxtonPINCache = new List<UnprocessedPaxtonPIN>();
        // Queued with an empty PIN and no expiry.
        SessionVariables.PaxtonPINCache.Add(new UnprocessedPaxtonPIN(CurrentUser, string.Empty, null, SettingsManager.PaxtonCacheTimeout));
        MessageDialog.Show(parent, "Paxton PIN cannot be processed at this time", "Paxton Server Connection Failed",
                            DialogMode.Error, DialogIcon.Information);
      }
      else
      {
        try
        {
          // The user is found by name, then PIN, then link. The id is handed back through the ref
          // parameter even when its record cannot then be read.
          PaxtonUserId = GetPaxtonUserIdEx(db, CurrentUser.UserId, CurrentUser.FirstName, CurrentUser.LastName, PIN);
          if (PaxtonUserId != null)
          {
            IUserView userView = GetPaxtonUser(PaxtonUserId.Value);
            if (userView != null)
            {
              // Clears only the PIN. The record stays active, and its department becomes the
              // session department. Errors are ignored.
              bool updated = SessionVariables.PaxtonOemClient.UpdateUserRecord(
                                            userView.UserId,
                                            userView.AccessLevelId,
                                            SessionVariables.PaxtonDepartment,
                                            userView.AntiPassbackUser,
                                            userView.AlarmUser,
                                            userView.FirstName,
                                            userView.MiddleName,
                                            userView.Surname,
                                            userView.Telephone,
                                            userView.Extension,
                                            string.Empty,
                                            userView.Picture,
                                            userView.ActivationDate,
                                            true,  // Active
                                            userView.Fax,
                                            userView.ExpiryDate,
                                            new string[] {userView.Field1_100,
                                                          userView.Field2_100, userView.Field3_50, userView.Field4_50,
                                                          userView.Field5_50, userView.Field6_50, userView.Field7_50,
                                                          userView.Field8_50, userView.Field9_50, userView.Field10_50,
                                                          userView.Field11_50, userView.Field12_50, userView.Field13_Memo,
                                                          userView.Field14_50 }
                                            );
            }
          }
        }
        catch
        {
        }
      }
      return connectionResult;
    }
    public static PaxtonConnectionResult ClearPaxtonToken(BriroTo db, VisitUser VisitUser, List<int> locationsIds, ContentControl parent = null)
    {
      if (!SessionVariables.UsePaxton) return PaxtonConnectionResult.Unsuccessful;
      var connectionResult = CheckConnection();
      if (connectionResult != PaxtonConnectionResult.Successful)
      {
        if (SessionVariables.PaxtonTokenCache == null) SessionVariables.PaxtonTokenCache = new List<UnprocessedPaxtonToken>();
        // Queued with an empty token and no expiry.
        SessionVariables.PaxtonTokenCache.Add(new UnprocessedPaxtonToken(VisitUser.User, string.Empty, null, SettingsManager.PaxtonCacheTimeout));
        MessageDialog.Show(parent, "Paxton Token cannot be processed at this time", "Paxton Server Connection Failed",
                            DialogMode.Error, DialogIcon.Information);
      }
      else
      {
        // Update token - Ignores Access Level Mapping
        CustomField cf = GetPaxtonTokenCustomField(db, VisitUser, locationsIds, false, false); // Shows the current data without creating a CF or a new value
        if (cf != null)
        {
          if (!string.IsNullOrWhiteSpace(cf.DataValue))
          {
            int cardNumber = -1;
            // Only the Net2 card is deleted; the stored token value is left as it is.
            if (int.TryParse(cf.DataValue, out cardNumber))
            {
              bool cardDeleteSuccess = DeleteCard(cardNumber);
            }
          }
        }
      }
      return connectionResult;
    }
    // Class External
    private static int? GetPaxtonUserIdEx(BriroTo db, Guid UserId, string UserFirstName, string UserLastName, string userPIN)
    {
      int? paxtonUserId = null;
      // A null name or PIN returns null at once. With both names blank after trimming, no lookup
      // is made at all, not even by GUID.
      if (UserFirstName is null || UserLastName is null || userPIN is null) return paxtonUserId;
      try
      {
        UserFirstName = UserFirstName.Trim();
        UserLastName = UserLastName.Trim();
        userPIN = userPIN.Trim();
        if (UserFirstName != "" || UserLastName != "")
        {
          List<ThirdPartyReference> Net2Users = GetAllPaxtonUsers();
          if (Net2Users != null)
          {
            // Names are matched ignoring case and surrounding spaces. A single match is returned
            // directly; with several or none, a non-empty PIN selects the first candidate whose
            // Net2 PIN equals it.
            var Net2FullNameMatches = Net2Users.Where(u => u.ThirdPartyAppId == SessionVariables.PaxtonApplicationId)
                                             .Where(u => 0 == string.Compare((u.FirstName ?? "").Trim(), UserFirstName, true) && 0 == string.Compare((u.Surname ?? "").Trim(), UserLastName, true))
                                             .Select(u => new { Net2UserId = u.Net2UserId })
                                             .ToList();
            if (Net2FullNameMatches != null)
            {
              if (Net2FullNameMatches.Count == 1)
              {
                paxtonUserId = Net2FullNameMatches[0].Net2UserId;
                return paxtonUserId;
              }
              if (userPIN != "")
              {
                foreach (var net2User in Net2FullNameMatches)
                {
                  if (net2User != null)
                  {
                    IUserView userView = GetPaxtonUser(net2User.Net2UserId);
                    if (userView != null)
                    {
                      string userPaxtonPIN = userView.PIN;
                      if (!string.IsNullOrEmpty(userPaxtonPIN))
                      {
                        if (userPaxtonPIN == userPIN)
                        {
                          paxtonUserId = net2User.Net2UserId;
                          return paxtonUserId;
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          // Last resort: the third-party reference stored for UserId.
          if (paxtonUserId == null)
          {
            if (SessionVariables.PaxtonOemClient != null)
            {
              System.Collections.ObjectModel.ReadOnlyCollection<ThirdPartyReference> ThirdPartyReferenceList;
              ThirdPartyReferenceList = SessionVariables.PaxtonOemClient.ViewThirdPartyUserRefs(null, UserId.ToString());

              if (ThirdPartyReferenceList != null)
              {
                foreach (ThirdPartyReference tpr in ThirdPartyReferenceList)
                {
                  if (tpr != null && tpr.ThirdPartyAppId == SessionVariables.PaxtonApplicationId)
                  {
                    paxtonUserId = tpr.Net2UserId;
                    break;
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception err)
      {
        // Errors are logged to the database and console, and the id found so far (usually null) is
        // returned.
        Error.LogErrorInDatabase(db, err, SessionVariables.LoggedInDomainUserName);
        Console.WriteLine("GetPaxtonUserIdEx Exception: " + err.Message);
      }
      return paxtonUserId;
    }
    // Class External
    public static PaxtonConnectionResult IssuePaxtonCard(BriroTo db, User CurrentUser, string TokenNumber = "",
                                                        int? AccessLevelId = null, DateTime? ExpiryDate = null, ContentControl parent = null)
    {
      if (!SessionVariables.UsePaxton) return PaxtonConnectionResult.Unsuccessful;
      var connectionResult = CheckConnection();
      if (connectionResult != PaxtonConnectionResult.Successful)
      {
        if (SessionVariables.PaxtonTokenCache == null) SessionVariables.PaxtonTokenCache = new List<UnprocessedPaxtonToken>();
        SessionVariables.PaxtonTokenCache.Add(new UnprocessedPaxtonToken(CurrentUser, TokenNumber, ExpiryDate, SettingsManager.PaxtonCacheTimeout));
        MessageDialog.Show(parent, "Paxton Tokens cannot be processed at this time", "Paxton Server Connection Failed",
                            DialogMode.Error, DialogIcon.Information);
      }
      else
      {
        int? paxtonUserId = null;
        // Only PaxtonUser modes 0, 1, 2, 4 and 5 find or create a Net2 user here. Any other mode,
        // such as 3, issues no card.
        switch (SettingsManager.PaxtonUser)
        {
          // Case 0       - SkyVisitor generated Net2 User - N to 1 
          // Case 1       - SkyVisitor generated Net2 User - 1 to 1
          // Case 2       - SkyVisitor removed Net2 User = 1 to 0
          // Case 3       - User provided by Net2 per SkyItem Issue - 1 to 1
          // Case 4       - SkyVisitor generated Net2 User - No Card
          case 0:
          case 1:
          case 2:
          case 4:
          case 5:
            // No PIN is set, and a missing expiry becomes the indefinite value. Errors from
            // GetOrCreateUser are shown in a dialog.
            paxtonUserId = GetOrCreateUser(db, CurrentUser.UserId, AccessLevelId, CurrentUser.FirstName, CurrentUser.LastName,
                                                CurrentUser.MainPhoneNumber?.Number, CurrentUser.MainPhoneNumber?.Ext, ExpiryDate == null ? new DateTime(2100, 12, 31) : ExpiryDate.Value, string.Empty, null, true);
            break;
        }
        // Issue Card
        if (paxtonUserId != null) IssueCard(paxtonUserId.Value, ValidateCardNumber(TokenNumber));
      }
      return connectionResult;
    }
    public static int? IssuePaxtonCardNoUI(BriroTo db, Guid UserId, string FirstName, string LastName, string PhoneNumber, string Ext = "", string TokenNumber = "", int? AccessLevelId = null, DateTime? ExpiryDate = null)
    {
      int? paxtonUserId = null;
      // There is no UsePaxton check, no queueing and no dialog here; GetOrCreateUser and
      // ValidateCardNumber both run with their error display turned off.
      PaxtonConnectionResult connectionResult = CheckConnection();
      if (connectionResult == PaxtonConnectionResult.Successful)
      {
        if (SessionVariables.PaxtonOemClient.IsOperatorLoggedOn)
        {
          paxtonUserId = GetOrCreateUser(db, UserId, AccessLevelId, FirstName, LastName,
                                              PhoneNumber, Ext, ExpiryDate == null ? new DateTime(2100, 12, 31) : ExpiryDate.Value, string.Empty, null, false);
          if (paxtonUserId != null) IssueCard(paxtonUserId.Value, ValidateCardNumber(TokenNumber, false));
        }
        else
        {
          Console.WriteLine("IssuePaxtonCardNoUI: Couldn't issue card to: " + FirstName + " " + LastName);
        }
      }
      return paxtonUserId;
    }
    // Class External
    public static PaxtonConnectionResult IssuePaxtonCard(BriroTo db, User CurrentUser, IssuableItemIssue IssuableItemIssue,
                                                        DateTime? ExpiryDate = null, PaxtonCustomFieldList PaxtonCustomFieldList = null, ContentControl parent = null)
    {
      if (!SessionVariables.UsePaxton) return PaxtonConnectionResult.Unsuccessful;
      var connectionResult = CheckConnection();
      if (connectionResult != PaxtonConnectionResult.Successful)
      {
        if (SessionVariables.PaxtonItemCache == null) SessionVariables.PaxtonItemCache = new List<UnprocessedPaxtonCard>();
        SessionVariables.PaxtonItemCache.Add(new UnprocessedPaxtonCard(CurrentUser, IssuableItemIssue, ExpiryDate, SettingsManager.PaxtonCacheTimeout));
        MessageDialog.Show(parent, "Paxton Cards cannot be processed at this time", "Paxton Server Connection Failed",
                            DialogMode.Error, DialogIcon.Information);
      }
      else
      {
        int? paxtonUserId = null;
        // Mode 5 does not create a user in this overload.
        switch (SettingsManager.PaxtonUser)
        {
          // Case 0       - SkyVisitor generated Net2 User - N to 1 
          // Case 1       - SkyVisitor generated Net2 User - 1 to 1
          // Case 2       - SkyVisitor removed Net2 User = 1 to 0
          // Case 3       - User provided by Net2 per SkyItem Issue - 1 to 1
          // Case 4       - SkyVisitor generated Net2 User - No Card
          case 0:
          case 1:
          case 2:
          case 4:
            paxtonUserId = GetOrCreateUser(db, CurrentUser.UserId, IssuableItemIssue.AccessLevelId, CurrentUser.FirstName, CurrentUser.LastName,
                                                CurrentUser.MainPhoneNumber?.Number, CurrentUser.MainPhoneNumber?.Ext, ExpiryDate == null ? new DateTime(2100, 12, 31) : ExpiryDate.Value, string.Empty, PaxtonCustomFieldList);
            break;
          // Case 3       - User provided by Net2 per SkyItem Issue - 1 to 1
          case 3:
            // Mode 3 keys the Net2 user by the issued item's id and names it after the item
            // description, so there is one Net2 user per item. Its expiry is always indefinite.
            paxtonUserId = GetOrCreateUser(db, IssuableItemIssue.IssuableItemId, IssuableItemIssue.AccessLevelId, IssuableItemIssue.ItemDescription, 
                                                string.Empty, string.Empty, string.Empty, new DateTime(2100, 12, 31), string.Empty, PaxtonCustomFieldList);
            break;
        }
        // Issue Card
        if (paxtonUserId != null) IssueCard(paxtonUserId.Value, ValidateCardNumber(IssuableItemIssue.ItemDescription));
      }
      return connectionResult;
    }
    public static PaxtonConnectionResult ReturnPaxtonCard(BriroTo db, User CurrentUser, IssuableItemIssue IssuableItemIssue)
    {
      // The connection is checked before UsePaxton. With Paxton disabled, the return is queued and
      // the user is told the card was not revoked.
      PaxtonConnectionResult connectionResult = CheckConnection();
      if (!SessionVariables.UsePaxton || connectionResult != PaxtonConnectionResult.Successful)
      {
        if (SessionVariables.PaxtonItemCache == null) SessionVariables.PaxtonItemCache = new List<UnprocessedPaxtonCard>();
        SessionVariables.PaxtonItemCache.Add(new UnprocessedPaxtonCard(CurrentUser, IssuableItemIssue, SettingsManager.PaxtonCacheTimeout));
        MessageDialog.Show("Paxton Cards cannot be revoked from Paxton at this time.\nPlease keep the cards secured and revoke them later.", "Paxton Server Connection Failed",
                            DialogMode.Error, DialogIcon.Information);
      }
      else
      {
        // In modes 2 and 5 the person's Net2 user is then made inactive, but only when no cards
        // remain on it, because CheckCards is true.
        if (DeleteCard(ValidateCardNumber(IssuableItemIssue.ItemDescription)))
        {
          if (SettingsManager.PaxtonUser == 2 || SettingsManager.PaxtonUser == 5)
          {
            DeletePaxtonUser(db, CurrentUser.UserId, true, CurrentUser.FirstName, CurrentUser.LastName);
          }
        }
      }
      return connectionResult;
    }
    // Object Handling External
    public static int ValidateCardNumber(string Card, bool ShowError = true)
    {
      // Accepts a plain number or a number inside parentheses: "12345" gives 12345 and "Visitor
      // card (678)" gives 678. int.TryParse sets its out value to 0 on failure, so unreadable text
      // returns 0. Any result below 1 shows a dialog when ShowError is true.
      int cardNumber = -1;
      if (!int.TryParse(Card, out cardNumber))
      {
        if (Card.Contains('(') && Card.Contains(')'))
        {
          int.TryParse(Card.Substring(Card.IndexOf('(') + 1, Card.IndexOf(')') - Card.IndexOf('(') - 1), out cardNumber);
        }
      }
      if (cardNumber < 1 && ShowError) MessageDialog.Show("Invalid card number " + Card, "Problem", DialogMode.Error, DialogIcon.Information);
      return cardNumber;
    }
    public static int RemoveOtherCards(int? paxtonUserId, string token = null, bool ShowError = false)
    {
      int remCardCount = 0;
      // Without a Net2 user id nothing is deleted and 0 is returned.
      if (!paxtonUserId.HasValue) return remCardCount;
      PaxtonConnectionResult connectionResult = CheckConnection();
      if (connectionResult == PaxtonConnectionResult.Successful)
      {
        List<int> cardList = SessionVariables.PaxtonOemClient.ViewCards(paxtonUserId.Value);
        if (cardList != null)
        {
          // A null token deletes every card. ValidateCardNumber runs once per card, so with
          // ShowError true a bad token shows its dialog once for each card.
          List<int> cardsToDelete = cardList.Where(c => (token == null || c != ValidateCardNumber(token, ShowError))).ToList();
          if (cardsToDelete != null)
          {
            foreach (int card in cardsToDelete)
            {
              if (DeleteCard(card))
              {
                remCardCount++;
              }
            }
          }
        }
      }
      return remCardCount;
    }
    /// <summary>
    /// Finds the department by name, ignoring case, and creates it when absent. Its id is stored in
    /// SessionVariables.PaxtonDepartment, which GetOrCreateUser, GetPaxtonUserId and ClearPaxtonPIN
    /// write to Net2 records. An empty name or a failed connection returns null and leaves the
    /// session value unchanged.
    /// </summary>
    public static int? SetDepartment(string paxtonDepartment)
    {
      int? department = null;
      if (string.IsNullOrEmpty(paxtonDepartment))
      {
        return department;
      }
      PaxtonConnectionResult result = CheckConnection();
      if (result == PaxtonConnectionResult.Successful)
      {
        IDepartments departments = SessionVariables.PaxtonOemClient.ViewDepartments();
        if (departments != null)
        {
          List<int> departmentList = departments.DepartmentsDictionary().Where(d => 0 == string.Compare(d.Value, paxtonDepartment, true)).Select(d => d.Key).ToList();
          if (departmentList != null && departmentList.Count > 0)
          {
            department = departmentList[0];
          }
        }
        if (department == null)
        {
          if (SessionVariables.PaxtonOemClient.AddDepartment(paxtonDepartment))
          {
            departments = SessionVariables.PaxtonOemClient.ViewDepartments();
            if (departments != null)
            {
              department = departments.DepartmentsDictionary().Where(d => 0 == string.Compare(d.Value, paxtonDepartment, true)).Select(d => d.Key).FirstOrDefault();
            }
          }
        }
        if (department != null)
        {
          SessionVariables.PaxtonDepartment = department.Value;
        }
      }
      return department;
    }
    /// <summary>
    /// Write-only; a null value is ignored, so any existing external client stays in place.
    /// </summary>
    public static OemClient ExternalOEMClient
    {
      set
      {
        if (value != null)
        {
          SessionVariables.ExternalPaxtonOemClient = value;
        }
      }
    }
    #endregion
    #region Internal
    /// <summary>
    /// The shared Net2 token list, replaced rather than appended to by each fresh read in
    /// GetCurrentNet2PaxtonTokens.
    /// </summary>
    private static List<int> _CachedPaxtonTokenList = new List<int>();
    /// <summary>
    /// The start time of the last Net2 token read; it is null until the first read.
    /// </summary>
    private static DateTime? _LastCallTimeGetPaxtonTokens = null;
    #endregion
    #region  System Fields
    /// <summary>
    /// Shared by the loop in UpdateToken and the recursion in IssueCard; IssueCard resets it to 0
    /// whenever it returns.
    /// </summary>
    private static int retry = 0;
    #endregion
  }
}
