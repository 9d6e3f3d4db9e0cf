using System;
using System.Security.Cryptography;
using System.Text;

namespace FenraFen
{
    /// <summary>
    /// AES (256-bit key, CBC, PKCS7) with the product's own key. Text is encrypted from UTF-8
    /// and handed back as Base64; stored passwords may also be kept as hex.
    /// </summary>
    public class SimpleAES
    {
        private static readonly byte[] Key = HexToBytes("0de022f6b389a93fcea50823e00b9ab2e1896a983254c5411edd6a634954fc1b");
        private static readonly byte[] Vector = HexToBytes("e8cb69249c4aa9c7777902d631ad23ac");

        public string EncryptToString(string TextValue)
        {
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(TextValue ?? string.Empty)));
        }

        public string DecryptString(string EncryptedString)
        {
            return Encoding.UTF8.GetString(DecryptToBytes(Convert.FromBase64String(EncryptedString)));
        }

        public string DecryptHexString(string EncryptedHex)
        {
            return Encoding.UTF8.GetString(DecryptToBytes(HexToBytes(EncryptedHex)));
        }

        public byte[] DecryptToBytes(byte[] EncryptedValue)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, Vector))
            {
                return decryptor.TransformFinalBlock(EncryptedValue, 0, EncryptedValue.Length);
            }
        }

        private static byte[] Encrypt(byte[] value)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, Vector))
            {
                return encryptor.TransformFinalBlock(value, 0, value.Length);
            }
        }

        private static byte[] HexToBytes(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }
    }
}
