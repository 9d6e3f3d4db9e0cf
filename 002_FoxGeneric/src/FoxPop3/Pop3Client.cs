using System;
using System.IO;
using FoxPop3.Mime;
using MailKit.Security;

namespace FoxPop3.Pop3
{
    /// <summary>
    /// Reads a mailbox over POP3. Messages are numbered from 1, as POP3 numbers them.
    /// </summary>
    public class Pop3Client : IDisposable
    {
        private readonly MailKit.Net.Pop3.Pop3Client _Client = new MailKit.Net.Pop3.Pop3Client();

        public void Connect(string hostname, int port, bool useSsl)
        {
            _Client.Connect(hostname, port, useSsl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
        }

        public void Authenticate(string username, string password)
        {
            _Client.Authenticate(username, password);
        }

        public int GetMessageCount()
        {
            return _Client.Count;
        }

        public Message GetMessage(int messageNumber)
        {
            using (Stream stream = _Client.GetStream(messageNumber - 1))
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return new Message(ms.ToArray());
            }
        }

        /// <summary>Marks the message for deletion when the session ends.</summary>
        public void DeleteMessage(int messageNumber)
        {
            _Client.DeleteMessage(messageNumber - 1);
        }

        public void Dispose()
        {
            if (_Client.IsConnected)
                _Client.Disconnect(true);
            _Client.Dispose();
        }
    }
}
