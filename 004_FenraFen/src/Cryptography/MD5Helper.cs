using System.Security.Cryptography;
using System.Text;

namespace FenraFen.Cryptography
{
    public static class MD5Helper
    {
        /// <summary>
        /// The MD5 hash of the UTF-8 text as 32 lower-case hex digits, as passwords are stored.
        /// </summary>
        public static string GetEncryptedString(string Value)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Value ?? string.Empty));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
