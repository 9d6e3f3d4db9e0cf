/*
 * Caches REST access tokens per URL and wraps a synchronous helper class behind async methods.
 * PaxtonRESTToken compares by URL alone and expires after a fixed age, and CachedTokenStore keeps
 * one entry per URL and hands out only unexpired ones. PaxtonSDK runs each operation on Task.Run
 * under the cancellation token held by PaxtonCancellationBase, and sends every PaxtonHelper call
 * through one static semaphore so only one runs at a time. A send resolves the access level first
 * and only then creates the user or issues the card. Cancellation is caught and logged, and the
 * method then returns an empty list or null.
 */
using SkyVisitorServiceLibrary.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenraFen;
using FoxGeneric.Classes;
using Fox.ORM;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using FoxGeneric;

namespace SkyVisitorServiceLibrary
{
    /// <summary>
    /// Equality ignores the access token string, so two tokens for the same URL count as equal
    /// whatever they hold.
    /// </summary>
    class PaxtonRESTToken : IEquatable<PaxtonRESTToken>, IEqualityComparer<PaxtonRESTToken>
    {
        public PaxtonRESTToken(string url, string newToken)
        {
            _Url = url;
            _AccessToken = newToken;
            // The age is measured in UTC so that IsValid is not moved by local daylight saving
            // shifts.
            _dtTimeAdded = DateTime.UtcNow;
        }

        public bool Equals(PaxtonRESTToken other)
        {
            if (string.Compare(_Url, other._Url, true) == 0)
                return true;
            else
                return false;
        }

        public bool Equals(PaxtonRESTToken x, PaxtonRESTToken y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(PaxtonRESTToken obj)
        {
            return _Url.GetHashCode();
        }

        /// <summary>
        /// 1750 seconds is 29 minutes 10 seconds; a token added at 10:00:00 stops being valid at
        /// 10:29:10.
        /// </summary>
        TimeSpan tsExpiry = TimeSpan.FromSeconds(1750);

        public bool IsValid
        {
            get
            {
                bool retval = true;
                TimeSpan age = DateTime.UtcNow - _dtTimeAdded;
                // The test is >=, so a token exactly 1750 seconds old is already invalid.
                if (age >= tsExpiry)
                    retval = false;
                return retval;
            }
        }

        string _Url = "";
        string _AccessToken = "";
        DateTime _dtTimeAdded = new DateTime();

        /// <summary>
        /// The conversion yields the access token, not the URL, so a token can be passed wherever a
        /// string is expected.
        /// </summary>
        public static implicit operator string(PaxtonRESTToken t)
        {
            return t._AccessToken;
        }

        public override string ToString()
        {
            return _AccessToken;
        }

    }

    class CachedTokenStore
    {
        List<PaxtonRESTToken> _TokenList = new List<PaxtonRESTToken>();

        internal void AddToken(PaxtonRESTToken accessToken)
        {
            if (accessToken == null)
                return;
            // Contains and Remove use the URL-only Equals, so adding a token for a known URL
            // replaces the old one and moves it to the end of the list.
            if (_TokenList.Contains(accessToken))
                _TokenList.Remove(accessToken);
            _TokenList.Add(accessToken);
        }

        internal PaxtonRESTToken GetToken(string url)
        {
            PaxtonRESTToken token = null;

            // The probe's empty access token is never read; it exists only to compare URLs.
            PaxtonRESTToken checkToken = new PaxtonRESTToken(url, "");

            // Expired tokens are filtered out here but stay in the list until a new token for the
            // same URL replaces them.
            List<PaxtonRESTToken> l = _TokenList
                .Where(t => t.Equals(checkToken))
                .Where(t => t.IsValid).ToList();

            // With no valid token for the URL, null is returned and the caller must fetch a new
            // one.
            if (l != null && l.Count() > 0)
            {
                token = l[0];
            }

            return token;
        }
    }

    /// <summary>
    /// ConnectionOK starts true and only derived classes can change it.
    /// </summary>
    public class PaxtonCancellationBase
    {
        private bool _ConnectionOK = true;
        private CancellationToken _CancellationToken = new CancellationToken();
        public PaxtonCancellationBase(CancellationToken ct)
        {
            _CancellationToken = ct;
        }

        protected CancellationToken CancellationToken { get => _CancellationToken; }

        public bool ConnectionOK { get => _ConnectionOK; protected set => _ConnectionOK = value; }
    }

    public class PaxtonSDK : PaxtonCancellationBase, IPaxtonUpdateTokens
    {
        public PaxtonSDK(CancellationToken token) : base (token) { }

        /// <summary>
        /// Fetches the users for the given ids, then calls RemoveOtherCards for each one and
        /// collects the Item2 string of every user whose call returned a count above zero.
        /// </summary>
        public async Task<List<string>> CleanUpSkyVisitorUsers(List<int> currentPaxtonIds, string Department = "")
        {
            List<string> userList = new List<string>();

            try
            {
                userList = await Task.Run(() =>
                {
                    List<string> lst = new List<string>();

                    CancellationToken.ThrowIfCancellationRequested();

                    List<Tuple<int, string>> l;
                    // Wait blocks a thread-pool thread here. The semaphore is released after each
                    // helper call, so other callers can run between users.
                    _semaphoreInCall.Wait();
                    try
                    {
                        l = PaxtonHelper.GetAllPaxtonUsers(currentPaxtonIds);
                    }
                    finally
                    {
                        _semaphoreInCall.Release();
                    }
                    if (l != null)
                    {
                        foreach (Tuple<int, string> t in l)
                        {
                            // Cancellation is checked before each user. The exception discards the
                            // partial list, so the method returns the empty list from the start.
                            CancellationToken.ThrowIfCancellationRequested();
                            int i;
                            _semaphoreInCall.Wait();
                            try
                            {
                                i = PaxtonHelper.RemoveOtherCards(t.Item1);
                            }
                            finally
                            {
                                _semaphoreInCall.Release();
                            }
                            if (i > 0)
                            {
                                lst.Add(t.Item2);
                            }
                        }
                    }

                    return lst;
                }, CancellationToken);
            }
            catch (OperationCanceledException)
            {
                Console.WriteLine("CleanUpSkyVisitorUsers Cancelled");
            }

            return userList;
        }

        /// <summary>
        /// Static, with a count of 1: one PaxtonHelper call at a time across every PaxtonSDK
        /// instance in the process.
        /// </summary>
        static SemaphoreSlim _semaphoreInCall = new SemaphoreSlim(1, 1);

        public async Task<int?> SendPaxtonPin(BriroTo db, Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, string pin, DateTime StartTime, DateTime? endTime, string accessLevel)
        {
            int? thisUserId = null;

            // A null or empty pin returns null without any helper call.
            if (string.IsNullOrEmpty(pin))
                return thisUserId;

            try
            {
                thisUserId = await Task.Run(async () =>
                {
                    int? PaxtonUserId = null;

                    CancellationToken.ThrowIfCancellationRequested();

                    // If the access level does not resolve, no user is created and null is
                    // returned.
                    int? AccessLevelId = await GetAccessLevel(accessLevel);
                    if (AccessLevelId.HasValue)
                    {
                        CancellationToken.ThrowIfCancellationRequested();

                        PaxtonUserId = await SetUserPin(db, userId, AccessLevelId, firstName, lastName, phoneNumber, endTime, pin);
                    }

                    return PaxtonUserId;
                }, CancellationToken);
            }
            catch (OperationCanceledException)
            {
                Console.WriteLine("SendPaxtonPin Cancelled");
            }

            return thisUserId;
        }

        public async Task<int?> SendPaxtonToken(BriroTo db, Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, DateTime StartTime, DateTime endTime, string accessLevel, string token, string tokenType = "")
        {
            int? thisUserId = null;

            if (string.IsNullOrEmpty(token))
                return thisUserId;

            try
            {
                thisUserId = await Task.Run(async () =>
                {
                    int? PaxtonUserId = null;

                    // This path checks cancellation only before the task starts, not between the
                    // helper calls.
                    int? AccessLevelId = await GetAccessLevel(accessLevel);
                    if (AccessLevelId.HasValue)
                    {
                        PaxtonUserId = await IssuePaxtonCard(db, userId, firstName, lastName, phoneNumber, token, AccessLevelId, endTime);
                        // Other cards are removed only once a user id has come back, using the
                        // token just issued. The removal count is ignored.
                        if (PaxtonUserId.HasValue)
                        {
                            await RemoveOtherCards(PaxtonUserId, token);
                        }
                    }

                    return PaxtonUserId;
                }, CancellationToken);
            }
            catch (OperationCanceledException)
            {
                Console.WriteLine("SendPaxtonToken Cancelled");
            }

            return thisUserId;
        }

        private async Task<int?> SetUserPin(BriroTo db, Guid userId, int? accessLevelId, string firstName, string lastName, string phoneNumber, DateTime? endTime, string pin)
        {
            int? PaxtonUserId;

            // WaitAsync frees the calling thread while it waits. The release in finally keeps a
            // helper exception from leaving the semaphore held, which would block every later
            // call.
            await _semaphoreInCall.WaitAsync();
            try
            {
                PaxtonUserId = PaxtonHelper.GetOrCreateUser(db, userId, accessLevelId, firstName, lastName, phoneNumber, "", endTime, pin, null, true);
            }
            finally
            {
                _semaphoreInCall.Release();
            }

            return PaxtonUserId;
        }

        private async Task<int?> RemoveOtherCards(int? paxtonUserId, string token)
        {
            await _semaphoreInCall.WaitAsync();
            try
            {
                // The finally block runs after the helper's result is taken, so the semaphore is
                // released before the caller sees the value.
                return PaxtonHelper.RemoveOtherCards(paxtonUserId, token);
            }
            finally
            {
                _semaphoreInCall.Release();
            }
        }

        private async Task<int?> GetAccessLevel(string accessLevel)
        {
            int? AccessLevelId;

            await _semaphoreInCall.WaitAsync();
            try
            {
                AccessLevelId = PaxtonHelper.GetAccessLevel(accessLevel);
            }
            finally
            {
                _semaphoreInCall.Release();
            }

            return AccessLevelId;
        }

        private async Task<int?> IssuePaxtonCard(BriroTo db, Guid userId, string firstName, string lastName, string phoneNumber, string token, int? accessLevelId, DateTime endTime)
        {
            int? PaxtonUserId;
            await _semaphoreInCall.WaitAsync();
            try
            {
                PaxtonUserId = PaxtonHelper.IssuePaxtonCardNoUI(db, userId, firstName, lastName, phoneNumber, "", token, accessLevelId, endTime);
            }
            finally
            {
                _semaphoreInCall.Release();
            }

            return PaxtonUserId;
        }

        /// <summary>
        /// These interface members throw NotSupportedException, so callers must use the overloads
        /// that take a BriroTo.
        /// </summary>
        public Task<bool> RefreshSettings(bool UseCachedToken = true)
        {
            throw new NotSupportedException();
        }

        public Task<int?> SendPaxtonToken(Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, DateTime StartTime, DateTime endTime, string accessLevel, string token, string tokenType = "")
        {
            throw new NotSupportedException();
        }

        public Task<int?> SendPaxtonPin(Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, string pin, DateTime StartTime, DateTime? endTime, string accessLevel)
        {
            throw new NotSupportedException();
        }

        public Task<List<Tuple<string, int>>> GetCurrentSkyVisitorPaxtonUserIds(string Department)
        {
            throw new NotSupportedException();
        }

        public Task<int> DeleteUsers(List<int> delList)
        {
            throw new NotSupportedException();
        }
    }
}
