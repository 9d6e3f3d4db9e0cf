/*
 * Holds the settings for one profile: a registry subkey, a description, a key character and an
 * enabled flag. No behaviour is defined here.
 */
using System.Linq.Expressions;
using System.Security;
using System.Security.Cryptography;
using FenraFen;
using System.ServiceProcess;
using System.DirectoryServices;
using System.Xml.Serialization;
using System.DirectoryServices.Protocols;

namespace LDAPSyncService
{
    public class LDAPProfile
    {
        public string RegistrySubKey { get; set; }
        public string Description { get; set; }
        public char KeyPress { get; set; }
        public bool IsEnabled { get; set; }
    }
}
