using System.Linq;
using Fox.ORM;
using Xunit;

namespace BackEnd.Tests
{
    public class FoxOrmTests
    {
        [Fact]
        public void FullNameSplitsIntoStoredFirstAndLastName()
        {
            var parts = User.SplitUserFullName("  Mary  Ann   Smith ");
            Assert.Equal("Mary Ann", parts.FirstName);
            Assert.Equal("Smith", parts.LastName);

            var user = new User { FullName = "Mary Ann Smith" };
            Assert.Equal("Mary Ann ", user.FirstName);
            Assert.Equal("Smith", user.LastName);
            Assert.Equal("Mary Ann Smith", user.FullName);

            var single = new User { FullName = "admin@example.com" };
            Assert.Equal("admin@example.com", single.FirstName);
            Assert.Equal("", single.LastName);
        }

        [Fact]
        public void RandomPasswordIsStoredHashed()
        {
            var user = new User();
            string password = user.CreateRandomPassword(new System.Random(7));
            Assert.Matches("^(?=.*[0-9])(?=.*[a-zA-Z])[a-zA-Z0-9]{6,9}$", password);
            Assert.Equal(FenraFen.Cryptography.MD5Helper.GetEncryptedString(password), user.Password);
            Assert.NotNull(user.LastPasswordChange);
        }

        [Fact]
        public void StoredSignatureIssuesReadBackAsThemselves()
        {
            Assert.Same(CheckinIssue.MasterSignature, CheckinIssue.GetByCategoryAndDatabaseId(CheckinIssueCategory.Signature, CheckinIssue.MasterSignature.DatabaseId));
            Assert.Same(CheckinIssue.VisitSignature, CheckinIssue.GetByCategoryAndDatabaseId(CheckinIssueCategory.Signature, CheckinIssue.VisitSignature.DatabaseId));
        }

        [Fact]
        public void RecurringDateBeforeItsStartComesNextFirst()
        {
            var date = new VisitUserDate { ExpectedTime = System.DateTime.Today.AddDays(3), RecurrenceDayFrequency = 7, RecurrenceEndDate = System.DateTime.Today.AddDays(30) };
            Assert.Equal(System.DateTime.Today.AddDays(3), date.NextRecurringDate);
        }

        [Fact]
        public void HandbackSignOffFollowsTheHandbackMinimum()
        {
            var permit = new Permit { SignatureHandbackType = (int)SignatureType.SignatureRequired, MinSignatureType = (int)MinimumCounterSignatureType.DirectCounterSignature, MinSignatureHandbackType = (int)MinimumCounterSignatureType.None,
                                      AuthorisationHandbackType = (int)AuthorisationType.AuthorisationRequired, MinAuthorisationType = (int)MinimumCounterSignatureType.DirectCounterSignature, MinAuthorisationHandbackType = (int)MinimumCounterSignatureType.None };
            Assert.True(permit.IsHandbackAcceptanceRequired);
            Assert.False(permit.IsNoHandbackAcceptanceRequired);
            Assert.True(permit.IsHandbackAuthoriserRequired);
        }

        [Fact]
        public void TopLevelPermissionsKeepEveryRoot()
        {
            var permissions = new[] { new UserPermission { UserPermissionId = 1 }, new UserPermission { UserPermissionId = 2 }, new UserPermission { UserPermissionId = 3, ParentUserPermissionId = 1 } };
            Assert.Equal(new[] { 1, 2 }, UserPermission.GetTopLevelUserPermissions(permissions).Select(up => up.UserPermissionId));
            var rootAndOrphan = new[] { new UserPermission { UserPermissionId = 1 }, new UserPermission { UserPermissionId = 4, ParentUserPermissionId = 2 } };
            Assert.Equal(new[] { 1, 4 }, UserPermission.GetTopLevelUserPermissions(rootAndOrphan).Select(up => up.UserPermissionId));
        }
    }
}
