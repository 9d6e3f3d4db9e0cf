/*
 * Keeps visitor users on an access-control server in step with visitor records by calling the
 * server's REST API through ApiHttpClient. RefreshSettings has to run first: it gets a bearer
 * token, which the static cache shares across instances per URL, and loads the access levels,
 * token types, departments and legacy users that later calls look up in memory. SendPaxtonToken
 * and SendPaxtonPin find or create the user, set dates, door permissions and contact details, and
 * then write the card token or PIN. CleanUpSkyVisitorUsers and DeleteUsers take access away from
 * users who are no longer current, and GetLatestEvents polls for new door events for visitor
 * users. Users are matched on a third-party id that holds the visitor's Guid as text, taken from
 * the legacy query together with the live user list.
 */
using Newtonsoft.Json;
using SkyVisitorServiceLibrary.Helpers;
using SkyVisitorServiceLibrary.Interfaces;
using SkyVisitorServiceLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;
using Fox.ORM;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace SkyVisitorServiceLibrary
{
    /// <summary>
    /// Each instance holds its own connection settings, token and lookup lists. Only the token
    /// cache is shared between instances, so two instances pointed at the same URL can use one
    /// login.
    /// </summary>
    public class PaxtonREST : PaxtonCancellationBase, IPaxtonUpdateTokens, IPaxtonGetEvents
    {
        /// <summary>
        /// Used as the access level name when a caller passes none and no access levels were
        /// loaded. SetDoorPermissions also compares it case-insensitively so that an empty
        /// permission set counts as already matching it.
        /// </summary>
        private const string NO_ACCESS = "No access";

        private string _Url = "";
        private string _Username = "";
        private string _Password = "";
        /// <summary>
        /// Kept unless a constructor is given a non-empty client id. GetAccessToken sends it as
        /// client_id when it logs on.
        /// </summary>
        private string _ClientId = "YOUR_PAXTON_CLIENT_ID";
        private string _Department = "";

        /// <summary>
        /// Static, so every instance in the process shares tokens per URL. A cached token is reused
        /// until it expires or RefreshSettings(false) logs on again and replaces it.
        /// </summary>
        private static CachedTokenStore _CachedTokens = new CachedTokenStore();

        /// <summary>
        /// Set only by RefreshSettings. Every method that takes a string access token receives this
        /// through PaxtonRESTToken's conversion to string, and the Send methods check that the
        /// result is non-empty before they do any work.
        /// </summary>
        private PaxtonRESTToken _AccessToken = null;
        /// <summary>
        /// The lookup lists start empty and are replaced by RefreshSettings. Until then,
        /// SendPaxtonToken finds no token type and SetDoorPermissions falls back to NO_ACCESS.
        /// </summary>
        private List<GetAccessLevelsModel> _AccessLevels = new List<GetAccessLevelsModel>();
        private List<TokenTypeModel> _TokenTypes = new List<TokenTypeModel>();
        private List<GetDepartmentModel> _Departments = new List<GetDepartmentModel>();
        /// <summary>
        /// Users returned by the custom SQL query. GetCurrentSkyVisitorPaxtonUsers adds them to
        /// every user lookup whatever the department filter is.
        /// </summary>
        private List<GetThirdPartyRefModel> _LegacyUsers = new List<GetThirdPartyRefModel>();
        private List<GetVersionModel> _Versions = new List<GetVersionModel>();

        /// <summary>
        /// Has a count of one, so on this instance only one token POST in SendPaxtonToken or one
        /// door-permission PUT in SetDoorPermissions is in flight at a time, even when calls
        /// overlap.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreInCall = new SemaphoreSlim(1, 1);

        /// <summary>
        /// GetLatestEvents quotes these and joins them into its filter as '20', '26', '70'.
        /// </summary>
        private List<int> _EventTypes = new List<int>() { 20, 26, 70 };

        /// <summary>
        /// When clientid is empty, _ClientId keeps its default.
        /// </summary>
        public PaxtonREST(CancellationToken token, string url, string username, string password, string department, string clientid = "") : base(token)
        {
            _Url = url;
            _Username = username;
            _Password = password;
            _Department = department;
            if (clientid != "")
            {
                _ClientId = clientid;
            }
        }

        /// <summary>
        /// Copies only the connection settings. The copy has no token or lookup lists until its own
        /// RefreshSettings runs, although that call can reuse the token another instance cached for
        /// the same URL.
        /// </summary>
        public PaxtonREST(CancellationToken token, PaxtonREST other) : base(token)
        {
            _Url = other._Url;
            _Username = other._Username;
            _Password = other._Password;
            _Department = other._Department;

            if (other._ClientId != "")
            {
                _ClientId = other._ClientId;
            }
        }

        /// <summary>
        /// Disposes the semaphore when the garbage collector finalises the instance.
        /// </summary>
        ~PaxtonREST()
        {
            if (_semaphoreInCall != null)
            {
                _semaphoreInCall.Dispose();
            }
        }

        /// <summary>
        /// With UseCachedToken true, reuses the token cached for _Url and logs on only when none is
        /// cached. With false, always logs on and replaces the cache entry. If that new login
        /// returns an empty token, _AccessToken keeps its earlier value. Returns true whenever a
        /// token is held. It then loads the lookups in a fixed order and checks for cancellation
        /// before each one.
        /// </summary>
        public async Task<bool> RefreshSettings(bool UseCachedToken = true)
        {
            bool Success = false;
            CancellationToken.ThrowIfCancellationRequested();

            if (UseCachedToken)
            {
                _AccessToken = await GetCachedToken();
            }
            else
            {
                var newToken = await GetAccessToken(_Username, _Password, _ClientId);
                if (!string.IsNullOrEmpty(newToken))
                {
                    _AccessToken = new PaxtonRESTToken(_Url, newToken);
                    _CachedTokens.AddToken(_AccessToken);
                }
            }

            // ConnectionOK is only ever set to true here; a failed login leaves it as it was.
            if (_AccessToken != null)
            {
                Success = true;
                ConnectionOK = true;

                // get access levels
                CancellationToken.ThrowIfCancellationRequested();
                ApiHttpClient<List<GetAccessLevelsModel>> accessclient = new ApiHttpClient<List<GetAccessLevelsModel>>(_AccessToken,_Url, "accesslevels", "", "v1");
                _AccessLevels = await accessclient.GetAsync();

                // get token types
                CancellationToken.ThrowIfCancellationRequested();
                ApiHttpClient<List<TokenTypeModel>> tokenClient = new ApiHttpClient<List<TokenTypeModel>>(_AccessToken, _Url, "users/token/types", "", "v1");
                _TokenTypes =  await tokenClient.GetAsync();

                // get departments
                CancellationToken.ThrowIfCancellationRequested();
                ApiHttpClient<List<GetDepartmentModel>> departmentClient = new ApiHttpClient<List<GetDepartmentModel>>(_AccessToken, _Url, "departments", "", "v1");
                _Departments = await departmentClient.GetAsync();

                // get old Sky Visitor users by SQL
                CancellationToken.ThrowIfCancellationRequested();
                // Later user lookups need these loaded, because GetCurrentSkyVisitorPaxtonUsers
                // merges them into every list it returns.
                _LegacyUsers = await GetLegacySkyVisitorPaxtonUsers(_AccessToken);
            }
            return Success;
        }

        /// <summary>
        /// Returns the cached token for _Url or logs on to get a new one. Returns null when the
        /// login gives an empty token, and nothing is cached in that case.
        /// </summary>
        private async Task<PaxtonRESTToken> GetCachedToken()
        {
            PaxtonRESTToken AccessToken = null;
            var existingToken = _CachedTokens.GetToken(_Url);
            if (existingToken == null)
            {
                var newToken = await GetAccessToken(_Username, _Password, _ClientId);
                if (!string.IsNullOrEmpty(newToken))
                {
                    AccessToken = new PaxtonRESTToken(_Url, newToken);
                    _CachedTokens.AddToken(AccessToken);
                }
            }
            else
            {
                AccessToken = existingToken;
            }
            return AccessToken;
        }

        /// <summary>
        /// Returns the server's user id once the user has been found or created, even if a later
        /// step fails. Returns null when token is empty, no access token is held, tokenType has no
        /// loaded match, or the user cannot be found or created. The new card token is written only
        /// after both the expiry dates and the door permissions have been applied.
        /// </summary>
        public async Task<int?> SendPaxtonToken(Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, DateTime StartTime, DateTime endTime, string accessLevel, string token, string tokenType = "")
        {
            int? PaxtonUserId = null;
            if (string.IsNullOrEmpty(token))
            {
                return PaxtonUserId;
            }

            if (!string.IsNullOrEmpty(_AccessToken))
            {
                if (string.IsNullOrEmpty(tokenType))
                {
                    // The default type name is compared case-sensitively against the keys loaded
                    // by RefreshSettings, so it must match a key exactly.
                    tokenType = "Unspecified";
                }
                var thisToken = _TokenTypes.Where(t => string.Compare(t.key, tokenType) == 0).FirstOrDefault();
                if (thisToken != null)
                {
                    CancellationToken.ThrowIfCancellationRequested();
                    var user = await GetCreateUser(_AccessToken, userId, firstName, lastName, phoneNumber, EmailAddress, _Department, true, StartTime);
                    if (user != null)
                    {
                        PaxtonUserId = user.Id;
                        // expiry date
                        CancellationToken.ThrowIfCancellationRequested();
                        bool ExpiryDateSet = await SetExpiryDate(_AccessToken, user, StartTime, endTime);

                        // door permissions
                        CancellationToken.ThrowIfCancellationRequested();
                        bool AccessLevelSet = await SetDoorPermissions(_AccessToken, user, accessLevel);

                        // contact details
                        CancellationToken.ThrowIfCancellationRequested();
                        bool ContactDetailsSet = await SetContactDetails(_AccessToken, user, phoneNumber, EmailAddress);

                        // assume the user is not already being deleted and add to Paxton
                        if (AccessLevelSet && ExpiryDateSet)
                        {
                            var tokenClient = new ApiHttpClient<List<AddTokenModel>>(_AccessToken, _Url, $"users/{user.Id}/tokens", "", "v1");
                            var userTokens = await tokenClient.GetAsync();
                            AddTokenModel matchingToken = null;
                            if (userTokens != null)
                            {
                                // A stored value also matches if padding it on the left with zeros
                                // to eight characters gives the incoming token. For example, a
                                // stored "1234" becomes "00001234", which matches an incoming
                                // "00001234".
                                matchingToken = userTokens.Where(t => t.tokenType == thisToken.key).Where(t => t.tokenValue == token || t.tokenValue.PadLeft(8,'0') == token).FirstOrDefault();
                            }
                            if (matchingToken == null)
                            {
                                var newToken = new AddTokenModel()
                                {
                                    id = null,
                                    tokenType = thisToken.key,
                                    tokenValue = token,
                                    isLost = false
                                };
                                var json = JsonConvert.SerializeObject(newToken);

                                // The POST runs under the instance semaphore, so overlapping calls
                                // on this instance add tokens one at a time.
                                await _semaphoreInCall.WaitAsync();
                                try
                                {
                                    ApiHttpClient<AddTokenModel> client = new ApiHttpClient<AddTokenModel>(_AccessToken, _Url, $"users/{user.Id}/tokens", "", "v1");
                                    var tokenAdded = await client.PostAsync(json);
                                }
                                finally
                                {
                                    _semaphoreInCall.Release();
                                }

                            }

                            // then remove any other tokens on their account (wiping use of old codes)
                            var otherTokens = userTokens?.Where(t => t.tokenType == thisToken.key).Where(t => t.tokenValue != token && t.tokenValue.PadLeft(8, '0') != token).ToList();
                            bool TokensRemoved = await DeleteTokenList(_AccessToken, user.Id, otherTokens);
                        }
                    }
                }
            }

            return PaxtonUserId;
        }

        /// <summary>
        /// Follows the same find-or-create, expiry, permission and contact steps as
        /// SendPaxtonToken, then PUTs the whole user record with the PIN set. endTime may be null.
        /// SetExpiryDate then leaves the expiry as it was, but the final PUT still sends ExpiryDate
        /// as null.
        /// </summary>
        public async Task<int?> SendPaxtonPin(Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, string pin, DateTime StartTime, DateTime? endTime, string accessLevel)
        {
            int? PaxtonUserId = null;
            bool DataSent = false;

            if (string.IsNullOrEmpty(pin))
            {
                return PaxtonUserId;
            }
            if (!string.IsNullOrEmpty(_AccessToken))
            {
                CancellationToken.ThrowIfCancellationRequested();
                var user = await GetCreateUser(_AccessToken, userId, firstName, lastName, phoneNumber, EmailAddress, _Department, true, StartTime);
                if (user != null)
                {
                    PaxtonUserId = user.Id;
                    // expiry date
                    CancellationToken.ThrowIfCancellationRequested();
                    bool ExpiryDateSet = await SetExpiryDate(_AccessToken, user, StartTime, endTime);

                    // door permissions
                    CancellationToken.ThrowIfCancellationRequested();
                    bool AccessLevelSet = await SetDoorPermissions(_AccessToken, user, accessLevel);

                    // contact details
                    CancellationToken.ThrowIfCancellationRequested();
                    bool ContactDetailsSet = await SetContactDetails(_AccessToken, user, phoneNumber, EmailAddress);

                    // assume the user is not already being deleted and add to Paxton
                    if (AccessLevelSet && ExpiryDateSet)
                    {
                        // These fields are set on the same object SetExpiryDate and
                        // SetContactDetails already changed, so the PUT carries all of those
                        // changes together.
                        user.PIN = pin;
                        user.ExpiryDate = endTime;
                        var json = JsonConvert.SerializeObject(user);
                        ApiHttpClient<UserModel> client = new ApiHttpClient<UserModel>(_AccessToken, _Url, $"users/{user.Id}", "", "v1");
                        DataSent = await client.PutAsync(json);
                    }
                }
            }

            return PaxtonUserId;
        }

        /// <summary>
        /// The REST server keeps its own records, so the database context is not needed.
        /// </summary>
        public Task<int?> SendPaxtonToken(BriroTo db, Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, DateTime StartTime, DateTime endTime, string accessLevel, string token, string tokenType = "")
        {
            return SendPaxtonToken(userId, firstName, lastName, phoneNumber, EmailAddress, StartTime, endTime, accessLevel, token, tokenType);
        }

        /// <summary>
        /// Ignores db in the same way as the token overload above.
        /// </summary>
        public Task<int?> SendPaxtonPin(BriroTo db, Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, string pin, DateTime StartTime, DateTime? endTime, string accessLevel)
        {
            return SendPaxtonPin(userId, firstName, lastName, phoneNumber, EmailAddress, pin, StartTime, endTime, accessLevel);
        }

        /// <summary>
        /// Users in the named department, plus all legacy users, whose Id is not in
        /// currentPaxtonIds lose their PIN and all their tokens. The user records themselves are
        /// kept. An empty Department resolves to a null id, which makes the lookup list every user.
        /// Returns "First Last" for each user where at least one removal succeeded.
        /// </summary>
        public async Task<List<string>> CleanUpSkyVisitorUsers(List<int> currentPaxtonIds, string Department = "")
        {
            List<string> usersCleared = new List<string>();
            var DepartmentId = await GetDepartment(Department);
            var skyVisUsers = await GetCurrentSkyVisitorPaxtonUsers(_AccessToken, DepartmentId);
            if (skyVisUsers != null && skyVisUsers.Count > 0)
            {
                // For example, if the lookup returns ids 4, 9 and 12 and currentPaxtonIds holds 9,
                // users 4 and 12 are cleared. ToList never returns null.
                var clearList = skyVisUsers.Where(u => !currentPaxtonIds.Contains(u.Id)).ToList();
                if (clearList != null)
                {
                    List<Task<Tuple<string,bool>>> taskList = new List<Task<Tuple<string,bool>>>();
                    foreach (var clearUser in clearList)
                    {
                        taskList.Add(RemovePaxtonPinAndTokens(_AccessToken, clearUser));
                    }

                    // All removals run at once. Task.WhenAll throws if any of them fails, and in
                    // that case no names are returned.
                    await Task.WhenAll(taskList);

                    foreach (var t in taskList)
                    {
                        if (t.Result != null)
                        {
                            if (t.Result.Item2)
                            {
                                usersCleared.Add(t.Result.Item1);
                            }
                        }
                    }
                }
            }

            return usersCleared;
        }
        
        /// <summary>
        /// Sends a PUT to clear the PIN only when one is set, then deletes every token of every
        /// type. Item2 is true if either step reported success, so a user with no PIN and no tokens
        /// gives false.
        /// </summary>
        private async Task<Tuple<string,bool>> RemovePaxtonPinAndTokens(string AccessToken, UserModel clearUser)
        {
            // remove pin
            bool PinRemoved = false;
            bool TokenRemoved = false;
            if (!string.IsNullOrEmpty(clearUser.PIN))
            {
                clearUser.PIN = "";
                var json = JsonConvert.SerializeObject(clearUser);
                ApiHttpClient<UserModel> pinClient = new ApiHttpClient<UserModel>(AccessToken, _Url, $"users/{clearUser.Id}", "", "v1");
                PinRemoved = await pinClient.PutAsync(json);
            }

            // remove tokens
            var tokenClient = new ApiHttpClient<List<AddTokenModel>>(AccessToken, _Url, $"users/{clearUser.Id}/tokens", "", "v1");
            var userTokens = await tokenClient.GetAsync();
            TokenRemoved = await DeleteTokenList(AccessToken, clearUser.Id, userTokens);

            return new Tuple<string, bool>(clearUser.FirstName + " " + clearUser.LastName, PinRemoved | TokenRemoved);
        }

        /// <summary>
        /// Needs PreviousEventId to return any events. Without it, or when the filtered query finds
        /// nothing, it asks for a single event and returns that event's id as LatestEventId with an
        /// empty event list, so the caller can start from there next time. Users are always looked
        /// up in the "Visitors" department.
        /// </summary>
        public async Task<ILatestEvents> GetLatestEvents(List<int> FilterACUList, int? PreviousEventId)
        {
            int MaxRows = 50;
            int? LastEventId = null;

            List<ILatestEvent> userEvents = new List<ILatestEvent>();

            var EventTypesFilter = "";
            foreach (var et in _EventTypes)
            {
                if (EventTypesFilter != "")
                {
                    EventTypesFilter = EventTypesFilter + ", ";
                }
                EventTypesFilter = EventTypesFilter + $"'{et}'";
            }

            List<int> UserIds = new List<int>();
            var DepartmentId = await GetDepartment("Visitors");
            var skyVisUsers = await GetCurrentSkyVisitorPaxtonUsers(_AccessToken, DepartmentId);
            if (skyVisUsers != null)
                UserIds = skyVisUsers.Select(u => u.Id).ToList();
            string UsersFilter = "";
            foreach (var uId in UserIds)
            {
                if (UsersFilter != "")
                {
                    UsersFilter = UsersFilter + ", ";
                }
                UsersFilter = UsersFilter + $"'{uId}'";
            }

            string filter = "";
            List<GetEventModel> filteredEvents = null;
            ApiHttpClient<List<GetEventModel>> eventClient;
            // For example, PreviousEventId 100, users 5 and 7 and ACU 3 give the filter "EventId >
            // 100 AND (EventType IN ('20', '26', '70')) AND (UserId IN ('5', '7')) AND (Address IN
            // ('3'))". The query returns at most MaxRows rows.
            if (PreviousEventId.HasValue)
            {
                filter = $"EventId > {PreviousEventId}";
                if (EventTypesFilter != "")
                {
                    filter = filter + " AND (EventType IN (" + EventTypesFilter + "))";
                }

                // When no visitor users were found, the user clause is left out and events for any
                // user come back. The join further down then drops every one of them.
                if (UsersFilter != "")
                {
                    filter = filter + " AND (UserId IN (" + UsersFilter + "))";
                }

                // A null or empty ACU list puts no restriction on Address.
                if (FilterACUList != null && FilterACUList.Count > 0)
                {
                    var szACU = "";
                    foreach (var acu in FilterACUList)
                    {
                        if (!string.IsNullOrEmpty(szACU))
                        {
                            szACU = szACU + ", ";
                        }
                        szACU = szACU + "'" + acu.ToString() + "'";
                    }

                    filter = filter + " AND (Address IN (" + szACU + "))";
                }

                eventClient = new ApiHttpClient<List<GetEventModel>>(_AccessToken, _Url, $"events", $"?rowCount={MaxRows}&where={filter}", "v1");
                filteredEvents = await eventClient.GetAsync();
            }

            if (filteredEvents == null || filteredEvents.Count < 1)
            {
                eventClient = new ApiHttpClient<List<GetEventModel>>(_AccessToken, _Url, $"events", $"?rowCount=1", "v1");
                var latestEvent = await eventClient.GetAsync();
                if (latestEvent != null && latestEvent.Count > 0)
                {
                    LastEventId = latestEvent[0].id;
                }
            }
            else
            {
                // Pairs each event with every looked-up user that has the same id, sorted by
                // eventTime. Only pairs whose third-party id parses as a Guid are kept.
                var matchedUserEvents = (from eu in filteredEvents
                                         from sv in skyVisUsers
                                         where sv.Id == eu.userID
                                         orderby eu.eventTime
                                         select new
                                         {
                                             eu,
                                             sv
                                         }).Select(d => new Tuple<GetEventModel,string>(d.eu, d.sv.thirdPartyUserId)).ToList();
                if (matchedUserEvents != null)
                {
                    foreach (var ue in matchedUserEvents)
                    {

                        if (Guid.TryParse(ue.Item2, out Guid temp))
                        {
                            LatestEventModel lvm = new LatestEventModel()
                            {
                                UserId = temp,
                                Event = ue.Item1
                            };
                            userEvents.Add(lvm);
                        }
                    }
                }
                // The returned position is the id of the first row the server sent back, not of
                // the first row after the sort above.
                LastEventId = filteredEvents[0].id;
            }
            var latestEvents = new LatestEventsModel()
            {
                Events = userEvents,
                LatestEventId = LastEventId
            };
            return latestEvents;
        }

        /// <summary>
        /// Reads every user on the server, with no department filter, and treats their PINs as
        /// numbers. It then draws random values from 1 to 9999 until it finds one that no user
        /// holds. For example, drawing 42 returns "0042". If no user has a PIN, it returns "0001"
        /// without drawing.
        /// </summary>
        public async Task<string> GetRandomUnusedPin()
        {
            int nextPin = 1;
            List<UserModel> currentUsers = await GetAllPaxtonUsers(_AccessToken, null);
            if (currentUsers != null && currentUsers.Count > 0)
            {
                // Stored PINs are compared as numbers, so "0042" and "42" both count as 42.
                List<int> currentPins = currentUsers.Where(u => !string.IsNullOrEmpty(u.PIN)).Select(u => Convert.ToInt32(u.PIN)).OrderBy(x => x).ToList();
                if (currentPins != null && currentPins.Count > 0)
                {
                    int rdnNumber = nextPin;
                    using (var rng = new RNGCryptoServiceProvider())
                    {
                        do
                        {
                            rdnNumber = GetRandomNumber(rng, 1, 10000);
                        }
                        while (currentPins.Contains(rdnNumber));
                    }
                    nextPin = rdnNumber;
                }
            }
            return nextPin.ToString("D4");
        }

        /// <summary>
        /// Turns four random bytes into an unsigned value and returns minValue plus that value
        /// modulo (maxValue - minValue), giving a result from minValue to maxValue - 1. With 1 and
        /// 10000, a value of 20000 gives 20000 % 9999 = 2, so the result is 3.
        /// </summary>
        private static int GetRandomNumber(RandomNumberGenerator rng, int minValue, int maxValue)
        {
            var bytes = new byte[4];
            rng.GetBytes(bytes);
            uint value = BitConverter.ToUInt32(bytes, 0);
            return (int)(minValue + (value % (uint)(maxValue - minValue)));
        }

        /// <summary>
        /// Returns (third-party id, server id) pairs. Legacy users are always included, whatever
        /// the department.
        /// </summary>
        public async Task<List<Tuple<string, int>>> GetCurrentSkyVisitorPaxtonUserIds(string Department)
        {
            List<Tuple<string, int>> userIds = new List<Tuple<string, int>>();
            var DepartmentId = await GetDepartment(Department);
            var skyVisUsers = await GetCurrentSkyVisitorPaxtonUsers(_AccessToken, DepartmentId);
            if (skyVisUsers != null)
                userIds = skyVisUsers.Select(u => new Tuple<string, int>(u.thirdPartyUserId, u.Id)).ToList();
            return userIds;
        }

        /// <summary>
        /// Sends a purging DELETE for every listed id at the same time and returns how many of them
        /// reported success. A null or empty list returns 0 without any request.
        /// </summary>
        public async Task<int> DeleteUsers(List<int> delList)
        {
            int DeletedCount = 0;

            if (delList == null || delList.Count < 1)
            {
                return DeletedCount;
            }

            List<Task<bool>> taskList = new List<Task<bool>>();
            for (int i = 0; i < delList.Count(); i++)
            {
                var userId = delList[i].ToString();

                if (!string.IsNullOrEmpty(userId))
                {
                    ApiHttpClient<bool> client = new ApiHttpClient<bool>(_AccessToken, _Url, $"users/{userId}", "?purge=true", "v1");
                    taskList.Add(client.DeleteAsync("", true));
                }
            }
            await Task.WhenAll(taskList);

            foreach (var t in taskList)
            {
                if (t.Result)
                {
                    DeletedCount++;
                }
            }


            return DeletedCount;
        }

        /// <summary>
        /// Sends the helper's SQL text as the query parameter of the custom query endpoint and
        /// returns whatever list the server gives back.
        /// </summary>
        private async Task<List<GetThirdPartyRefModel>> GetLegacySkyVisitorPaxtonUsers(string accessToken)
        {
            ApiHttpClient<List<GetThirdPartyRefModel>> usersClient = new ApiHttpClient<List<GetThirdPartyRefModel>>(accessToken, _Url, "customquery/querydb", "?query=" + PaxtonServiceSQLHelper.GetPaxtonThirdPartyUsersSQL(), "v1");
            var users = await usersClient.GetAsync();
            return users;
        }

        /// <summary>
        /// Resolves a department name to its id and returns null for an empty name.
        /// GetAllPaxtonUsers reads a null id as "all users". Only GetCreateUser passes Create as
        /// true.
        /// </summary>
        private async Task<int?> GetDepartment(string department, bool Create = false)
        {
            int? DepartmentId = null;
            if (!string.IsNullOrEmpty(department))
            {
                // Matches department names case-insensitively against the list loaded in
                // RefreshSettings. A department created here is added to that list, so the
                // next lookup finds it.
                var matchingDepartment = _Departments.Where(d => string.Compare(d.name, department, true) == 0).Select(d => d.id).ToList();
                if (matchingDepartment != null && matchingDepartment.Count > 0)
                {
                    DepartmentId = matchingDepartment[0];
                }
                else
                {
                    if (Create)
                    {
                        GetDepartmentModel Dep = new GetDepartmentModel()
                        {
                            id = null,
                            name = department
                        };
                        var json = JsonConvert.SerializeObject(Dep);
                        ApiHttpClient<GetDepartmentModel> client = new ApiHttpClient<GetDepartmentModel>(_AccessToken, _Url, "departments", "", "v1");
                        var newDep = await client.PostAsync(json);
                        if (newDep != null)
                        {
                            DepartmentId = newDep.id;
                            _Departments.Add(newDep);
                        }
                    }
                }
            }
            return DepartmentId;
        }

        /// <summary>
        /// Deletes the listed tokens at the same time. Returns true if at least one deletion
        /// succeeded, and false for an empty access token or a null or empty list.
        /// </summary>
        private async Task<bool> DeleteTokenList(string accessToken, int userId, List<AddTokenModel> userTokens)
        {
            bool TokenRemoved = false;
            if (!string.IsNullOrEmpty(accessToken) && userTokens != null && userTokens.Count > 0)
            {
                List<Task<bool>> delTokenList = new List<Task<bool>>();
                foreach (var delToken in userTokens)
                {
                    delTokenList.Add(DeleteToken(accessToken, userId, delToken.id));
                }
                await Task.WhenAll(delTokenList);

                foreach (var t in delTokenList)
                {
                    if (t.Result)
                    {
                        TokenRemoved = true;
                    }
                }
            }

            return TokenRemoved;
        }
        /// <summary>
        /// A token without an id is skipped and counts as not removed.
        /// </summary>
        private async Task<bool> DeleteToken(string accessToken, int userId, int? tokenId)
        {
            bool TokenRemoved = false;
            if (!string.IsNullOrEmpty(accessToken) && tokenId != null)
            {
                var delClient = new ApiHttpClient<List<AddTokenModel>>(accessToken, _Url, $"users/{userId}/tokens/{tokenId}", "", "v1");
                TokenRemoved = await delClient.DeleteAsync("", true);
            }
            return TokenRemoved;
        }

        /// <summary>
        /// Sends a PUT when either date differs from the one stored on the user, and returns true
        /// without any request when both already match. A null argument never overwrites the stored
        /// date. For example, with expiryDate null and a stored expiry, the dates still count as
        /// different, so the user is sent back with that stored expiry unchanged.
        /// </summary>
        private async Task<bool> SetExpiryDate(string accessToken, UserModel user, DateTime? startTime, DateTime? expiryDate)
        {
            bool expiryDateSet = false;

            if (string.IsNullOrEmpty(accessToken) || user == null)
            {
                return expiryDateSet;
            }

            if (user.ExpiryDate != expiryDate || user.ActivateDate != startTime)
            {
                if (user.ExpiryDate != expiryDate && expiryDate != null)
                {
                    user.ExpiryDate = expiryDate;
                }
                if (user.ActivateDate != startTime && startTime != null)
                {
                    user.ActivateDate = startTime;
                }
                var json = JsonConvert.SerializeObject(user);
                ApiHttpClient<UserModel> client = new ApiHttpClient<UserModel>(_AccessToken, _Url, $"users/{user.Id}", "", "v1");
                expiryDateSet = await client.PutAsync(json);
            }
            else
            {
                expiryDateSet = true;
            }

            return expiryDateSet;
        }

        /// <summary>
        /// Works only on users that are GetThirdPartyRefModel instances, because that type holds
        /// the email. Any other user is left unchanged and false is returned. A stored null
        /// telephone is compared as "", so a stored null and an incoming "" count as equal.
        /// </summary>
        private async Task<bool> SetContactDetails(string AccessToken, UserModel user, string phoneNumber, string emailAddress)
        {
            bool DetailsChanged = false;

            if (string.IsNullOrEmpty(AccessToken) || user == null)
            {
                return DetailsChanged;
            }

            if (!(user is GetThirdPartyRefModel thirdRefUser))
            {
                return DetailsChanged;
            }

            var thisEmail = thirdRefUser.Email;
            var thisPhone = user.Telephone ?? "";
            // Returns true only when a PUT was sent and succeeded. Details that already match also
            // give false, and the Send methods do not depend on this result.
            if (thisEmail != emailAddress || thisPhone != phoneNumber)
            {
                user.Telephone = phoneNumber;
                thirdRefUser.Email = emailAddress;
                var json = JsonConvert.SerializeObject(user);
                ApiHttpClient<UserModel> client = new ApiHttpClient<UserModel>(_AccessToken, _Url, $"users/{user.Id}", "", "v1");
                DetailsChanged = await client.PutAsync(json);
            }

            return DetailsChanged;
        }

        /// <summary>
        /// An empty level falls back to the first loaded access level, or to NO_ACCESS when none
        /// are loaded. The name is trimmed and matched case-insensitively. If the lookup yields
        /// null, no request is made and true is returned. A null user, or a permission set that
        /// cannot be read, gives false.
        /// </summary>
        private async Task<bool> SetDoorPermissions(string accessToken, UserModel user, string accessLevel)
        {
            bool Success = true;
            if (string.IsNullOrEmpty(accessLevel))
            {
                if (_AccessLevels.Count > 0)
                {
                    accessLevel = _AccessLevels[0].Name;
                }
                else
                {
                    accessLevel = NO_ACCESS;
                }
            }

            if (user != null && !string.IsNullOrEmpty(accessLevel))
            {
                int? thisAccessLevel = _AccessLevels.Where(l => string.Compare(l.Name, accessLevel.Trim(), true) == 0).Select(l => l.Id).FirstOrDefault();

                if (thisAccessLevel != null)
                {
                    var client = new ApiHttpClient<DoorPermissionsModel>(accessToken, _Url, $"users/{user.Id}/doorpermissionset", "", "v1");
                    var doorPermissions = await client.GetAsync();

                    // No PUT is sent when the current set is exactly the requested level, or when
                    // it is empty and NO_ACCESS was requested. For example, a current set of [3,
                    // 5] with level 3 requested is replaced by [3].
                    bool SetDoorPermission = true;
                    if (doorPermissions != null && doorPermissions.AccessLevels != null)
                    {
                        if (doorPermissions.AccessLevels.Contains((int)thisAccessLevel))
                        {
                            if (doorPermissions.AccessLevels.Count == 1)
                            {
                                SetDoorPermission = false;
                            }
                        }
                        else
                        {
                            if ((doorPermissions.AccessLevels.Count == 0) && (string.Compare(accessLevel, NO_ACCESS, true) == 0))
                            {
                                SetDoorPermission = false;
                            }
                        }
                    }

                    if (doorPermissions == null)
                    {
                        Success = false;
                    }
                    else if (SetDoorPermission)
                    {
                        // The whole permission set is replaced with the single level.
                        doorPermissions.AccessLevels = new List<int>() { (int)thisAccessLevel };
                        var json = JsonConvert.SerializeObject(doorPermissions);

                        await _semaphoreInCall.WaitAsync();
                        try
                        {
                            Success = await client.PutAsync(json);
                        }
                        finally
                        {
                            _semaphoreInCall.Release();
                        }
                    }
                }
            }
            else
            {
                Success = false;
            }
            return Success;
        }

        /// <summary>
        /// Looks for an existing user whose third-party id equals userId, among the legacy users
        /// and the users of the department, creating the department first if needed. When no user
        /// matches and CreateUser is true, it creates one active from dtActivate, or from the
        /// current local time, and then adds that user to the department. A failed department
        /// assignment is ignored.
        /// </summary>
        private async Task<UserModel> GetCreateUser(string AccessToken, Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, string Department = "", bool CreateUser = true, DateTime? dtActivate = null)
        {
            UserModel user = null;

            // Trimming here means the new user is created with the trimmed names. A null first or
            // last name makes Trim throw.
            firstName = firstName.Trim();
            lastName = lastName.Trim();

            CancellationToken.ThrowIfCancellationRequested();
            int? DepartmentId = await GetDepartment(Department, true);

            CancellationToken.ThrowIfCancellationRequested();
            UserModel matchingUser = null;
            var skyVisUsers = await GetCurrentSkyVisitorPaxtonUsers(AccessToken, DepartmentId);
            if (skyVisUsers != null && skyVisUsers.Count > 0)
            {
                matchingUser = skyVisUsers.Where(u => u.thirdPartyUserId == userId.ToString()).FirstOrDefault();
            }

            if (matchingUser != null)
            {
                user = matchingUser;
            }
            else
            {
                if (CreateUser)
                {
                    if (dtActivate == null)
                    {
                        dtActivate = DateTime.Now;
                    }
                    // A user created here already has its telephone and email set, through
                    // CustomFields, so the later contact-details step has nothing to add.
                    var newUser = new UserModel()
                    {
                        ActivateDate = dtActivate,
                        CustomFields = GetThirdPartyRefModel.CreateCustomFieldList(userId, EmailAddress),
                        FirstName = firstName,
                        LastName = lastName,
                        IsAlarmUser = false,
                        IsAntiPassbackUser = true,
                        IsLockdownExempt = false,
                        Telephone = phoneNumber
                    };
                    var json = JsonConvert.SerializeObject(newUser);

                    ApiHttpClient<UserModel> createClient = new ApiHttpClient<UserModel>(AccessToken, _Url, "users", "", "v1");
                    user = await createClient.PostAsync(json);

                    if (user != null)
                    {
                        if (DepartmentId != null)
                        {
                            var thisDep = new GetDepartmentModel()
                            {
                                id = DepartmentId,
                                name = Department
                            };
                            var depJson = JsonConvert.SerializeObject(thisDep);
                            var depClient = new ApiHttpClient<bool>(AccessToken, _Url, $"users/{user.Id}/departments", "", "v1");
                            bool AddedToDep = await depClient.PutAsync(depJson);
                        }
                    }
                }
            }

            return user;
        }
        /// <summary>
        /// Returns the deserialised list, which may be null, straight to the caller.
        /// </summary>
        private async Task<List<UserModel>> GetAllPaxtonUsers(string AccessToken, int? DepartmentId)
        {
            ApiHttpClient<List<UserModel>> client;

            // if DepartmentId is null, we get all users - suitable for an account where we have admin access to all departments
            // if DepartmentId is null, we'll get a permission denied fault if the account also has admin rights to other specific departments
            if (DepartmentId == null)
            {
                client = new ApiHttpClient<List<UserModel>>(AccessToken, _Url, "users", "", "v1");
            }
            else
            {
                client = new ApiHttpClient<List<UserModel>>(AccessToken, _Url, $"departments/{DepartmentId}/users", "", "v1");
            }


            var allUsers = await client.GetAsync();

            return allUsers;
        }
        /// <summary>
        /// Returns the legacy users first, then the live users that GetThirdPartyUsers picks out.
        /// Entries are not de-duplicated, so a FirstOrDefault lookup on a user found in both lists
        /// sees the legacy entry.
        /// </summary>
        private async Task<List<GetThirdPartyRefModel>> GetCurrentSkyVisitorPaxtonUsers(string AccessToken, int? DepartmentId)
        {
            List<GetThirdPartyRefModel> combinedUsers = new List<GetThirdPartyRefModel>();

            if (_LegacyUsers != null)
            {
                combinedUsers.AddRange(_LegacyUsers);
            }

            var allUsers = await GetAllPaxtonUsers(AccessToken, DepartmentId);

            if (allUsers != null && allUsers.Count > 0)
            {
                var APIUsers = GetThirdPartyRefModel.GetThirdPartyUsers(allUsers);
                if (APIUsers != null && APIUsers.Count > 0)
                {
                    combinedUsers.AddRange(APIUsers);
                }
            }

            return combinedUsers;
        }

        /// <summary>
        /// Logs on with a password grant and the offline_access scope. The request carries no
        /// bearer token. Returns "" when the server gives no response object.
        /// </summary>
        private async Task<string> GetAccessToken(string Username, string Password, string ClientId)
        {
            string token = "";

            var tokenRequest = new AccessTokenRequest()
            {
                username = Username,
                password = Password,
                grant_type = "password",
                scope = "offline_access",
                client_id = ClientId
            };
            var json = JsonConvert.SerializeObject(tokenRequest);
            ApiHttpClient<AccessTokenResponse> client = new ApiHttpClient<AccessTokenResponse>("", _Url, "authorization/tokens", "", "v1");
            AccessTokenResponse result = await client.PostAsync(json);
            if (result != null)
            {
                token = result.access_token;
            }

            return token;
        }
    }
}
