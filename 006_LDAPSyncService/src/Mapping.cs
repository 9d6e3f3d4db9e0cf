/*
 * Describes the XML layout that XmlSerializer reads into and writes from. A root Mapping element
 * holds repeated Mappings elements, and each of those has attributes and may contain nested
 * Translate elements.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Security;
using System.Security.Cryptography;
using System.Xml;
using FenraFen;
using System.ServiceProcess;
using System.DirectoryServices;
using System.Xml.Serialization;
using System.DirectoryServices.Protocols;

namespace LDAPSyncService
{
    [XmlRoot("Mapping")]
    public class Mapping
    {
        /// <summary>
        /// Each Mappings element directly under the root becomes one list entry, because XmlElement
        /// means no wrapper element surrounds them.
        /// </summary>
        [XmlElement("Mappings")]
        public List<Mappings> mappings { get; set; }
        public class Mappings
        {
            [XmlAttribute]
            public string id { get; set; }
            /// <summary>
            /// XmlSerializer reads this attribute as an xsd:boolean, so it accepts "true", "false",
            /// "1" or "0", and it stays false when the attribute is absent.
            /// </summary>
            [XmlAttribute]
            public bool isUnique { get; set; }
            [XmlAttribute]
            public string ldap { get; set; }
            [XmlAttribute]
            public string database { get; set; }
            [XmlAttribute]
            public bool allowupdate { get; set; }
            [XmlElement("Translate")]
            public List<Translate> translate { get; set; }
            [XmlAttribute]
            public string customfield { get; set; }
        }
        public class Translate
        {
            [XmlAttribute]
            public string ldap { get; set; }
            [XmlAttribute]
            public string id { get; set; }
            [XmlAttribute]
            public string database { get; set; }
        }
    }
}
