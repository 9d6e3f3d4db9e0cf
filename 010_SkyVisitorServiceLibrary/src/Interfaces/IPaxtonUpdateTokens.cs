using Fox.ORM;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SkyVisitorServiceLibrary.Interfaces
{
    /// <summary>
    /// Pushes visitors' PINs and tokens to the access-control system and clears the rest.
    /// </summary>
    public interface IPaxtonUpdateTokens
    {
        Task<bool> RefreshSettings(bool UseCachedToken = true);
        Task<int?> SendPaxtonToken(Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, DateTime StartTime, DateTime endTime, string accessLevel, string token, string tokenType = "");
        Task<int?> SendPaxtonToken(BriroTo db, Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, DateTime StartTime, DateTime endTime, string accessLevel, string token, string tokenType = "");
        Task<int?> SendPaxtonPin(Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, string pin, DateTime StartTime, DateTime? endTime, string accessLevel);
        Task<int?> SendPaxtonPin(BriroTo db, Guid userId, string firstName, string lastName, string phoneNumber, string EmailAddress, string pin, DateTime StartTime, DateTime? endTime, string accessLevel);
        Task<List<string>> CleanUpSkyVisitorUsers(List<int> currentPaxtonIds, string Department = "");
        Task<List<Tuple<string, int>>> GetCurrentSkyVisitorPaxtonUserIds(string Department);
        Task<int> DeleteUsers(List<int> delList);
    }
}
