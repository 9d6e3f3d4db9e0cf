using System;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using LDAPSyncService;
using Microsoft.Win32;
using Xunit;

namespace BackEnd.Tests
{
    public class LDAPSettingsTests
    {
        [Fact]
        public void ProfileWrittenByTheMenuReadsBackFromTheRegistry()
        {
            string profile = "{" + Guid.NewGuid() + "}";
            try
            {
                Settings.ReadSettings(profile);
                Settings.RegistryWrite("ProfileName", "Head office");
                Settings.RegistryWrite("ProfileEnabled", "False");
                Settings.RegistryWrite("LDAPPassword", "s3cret", true);
                Settings.RegistryWrite("LDAPSearchScope", "OneLevel");
                Settings.RegistryWrite("OUToInclude", "OU=Sales, ou=IT");
                Settings.RegistryWrite("ldapFilter", "(objectClass=person);(mail=*)");

                Settings.ReadSettings(profile);

                Assert.Equal("Head office", Settings.ProfileName);
                Assert.Equal("s3cret", Settings.LDAPPassword);
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SkyVisitorLDAPImport\" + profile))
                    Assert.NotEqual("s3cret", key.GetValue("LDAPPassword"));
                Assert.Equal(SearchScope.OneLevel, Settings.LDAPSearchScope);
                Assert.Equal(new[] { "ou=sales", "ou=it" }, Settings.LDAPOUToIncludeList);
                Assert.Equal(new[] { "(objectClass=person)", "(mail=*)" }, Settings.LDAPFilterList);
                Assert.Equal("389", Settings.LDAPPort);

                var listed = Settings.GetProfiles().Single(p => p.RegistrySubKey == profile);
                Assert.Equal("Head office", listed.Description);
                Assert.False(listed.IsEnabled);
            }
            finally
            {
                Settings.RegistryDelete(profile);
            }
            Assert.DoesNotContain(Settings.GetProfiles(), p => p.RegistrySubKey == profile);
        }

        [Fact]
        public void SampleMappingFileMapsNameAndMail()
        {
            Settings.MappingFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mapping.xml");
            var mapping = Settings.GetXMLMappingFile();
            Assert.Equal(new[] { "cn", "mail", "givenName", "sn" }, mapping.mappings.Select(m => m.ldap));
            Assert.Equal("lastname", mapping.mappings.Single(m => m.ldap == "sn").database);
            Assert.True(mapping.mappings.Single(m => m.ldap == "cn").isUnique);

            Settings.MappingFile = "missing-mapping.xml";
            Assert.Null(Settings.GetXMLMappingFile());
        }
    }
}
