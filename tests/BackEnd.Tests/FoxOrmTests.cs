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
    }
}
