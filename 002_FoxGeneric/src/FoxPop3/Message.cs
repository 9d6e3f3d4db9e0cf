using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;

namespace FoxPop3.Mime
{
    /// <summary>
    /// An e-mail address with its display name.
    /// </summary>
    public class RfcMailAddress
    {
        public RfcMailAddress(string address, string displayName)
        {
            Address = address ?? string.Empty;
            DisplayName = displayName ?? string.Empty;
        }

        public string Address { get; private set; }
        public string DisplayName { get; private set; }

        internal static List<RfcMailAddress> From(InternetAddressList list)
        {
            return list.Mailboxes.Select(m => new RfcMailAddress(m.Address, m.Name)).ToList();
        }
    }

    public class MessageHeader
    {
        internal MessageHeader(MimeMessage message)
        {
            MailboxAddress from = message.From.Mailboxes.FirstOrDefault();
            From = new RfcMailAddress(from != null ? from.Address : null, from != null ? from.Name : null);
            To = RfcMailAddress.From(message.To);
            Cc = RfcMailAddress.From(message.Cc);
            Bcc = RfcMailAddress.From(message.Bcc);
            MessageId = message.MessageId ?? string.Empty;
            Subject = message.Subject ?? string.Empty;
            DateSent = message.Date.UtcDateTime;
        }

        public RfcMailAddress From { get; private set; }
        public List<RfcMailAddress> To { get; private set; }
        public List<RfcMailAddress> Cc { get; private set; }
        public List<RfcMailAddress> Bcc { get; private set; }
        public string MessageId { get; private set; }
        public string Subject { get; private set; }
        /// <summary>The Date header, in UTC.</summary>
        public DateTime DateSent { get; private set; }
    }

    /// <summary>
    /// One part of a message: a multipart with its sub-parts, or a leaf with its decoded body.
    /// </summary>
    public class MessagePart
    {
        private readonly MimeEntity _Entity;

        internal MessagePart(MimeEntity entity)
        {
            _Entity = entity;
            ContentType = new System.Net.Mime.ContentType(entity.ContentType.MimeType);
            if (entity.ContentType.Charset != null)
                ContentType.CharSet = entity.ContentType.Charset;
            Multipart multipart = entity as Multipart;
            MessageParts = multipart != null ? multipart.Select(e => new MessagePart(e)).ToList() : new List<MessagePart>();
        }

        public System.Net.Mime.ContentType ContentType { get; private set; }
        public bool IsMultiPart { get { return _Entity is Multipart; } }
        public List<MessagePart> MessageParts { get; private set; }

        /// <summary>The part's content, with its transfer encoding undone.</summary>
        public byte[] Body
        {
            get
            {
                MimePart part = _Entity as MimePart;
                if (part == null || part.Content == null)
                    return new byte[0];
                using (MemoryStream ms = new MemoryStream())
                {
                    part.Content.DecodeTo(ms);
                    return ms.ToArray();
                }
            }
        }

        public string GetBodyAsText()
        {
            TextPart text = _Entity as TextPart;
            return text != null ? text.Text : System.Text.Encoding.UTF8.GetString(Body);
        }
    }

    public class Message
    {
        public Message(byte[] rawMessage)
        {
            RawMessage = rawMessage;
            MimeMessage message;
            using (MemoryStream ms = new MemoryStream(rawMessage))
                message = MimeMessage.Load(ms);
            Headers = new MessageHeader(message);
            MessagePart = new MessagePart(message.Body);
        }

        public byte[] RawMessage { get; private set; }
        public MessageHeader Headers { get; private set; }
        public MessagePart MessagePart { get; private set; }
    }
}
