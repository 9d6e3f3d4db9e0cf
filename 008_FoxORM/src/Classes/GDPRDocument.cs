using System;


namespace Fox.ORM.Classes
{
    /// <summary>
    /// class for GPDR Document
    /// </summary>
    public class GDPRDocument
    {
        // the document type guid
        Guid _DocumentTypeId = Guid.Empty;

        // the admin page
        GDPRAdmin _BaseAdmin = null;

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="DocumentTypeId"></param>
        public GDPRDocument(String connection, Guid DocumentTypeId)
        {
            // Note this passes a document type id, while the privacy-level admin methods name
            // their parameter a document id.
            _BaseAdmin = new GDPRAdmin(connection);
            _DocumentTypeId = DocumentTypeId;
        }

        /// <summary>
        /// gets / sets the privacy level
        /// </summary>
        public GDPRPrivacyLevelEnum PrivacyLevel
        {
            get
            {
                // Unspecified is returned on failure.
                return _BaseAdmin.GetDocumentTypePrivacyLevelById(_DocumentTypeId);
            }
            set
            {
                _BaseAdmin.SetDocumentTypePrivacyLevelById(_DocumentTypeId, value);
            }
        }

        /// <summary>
        /// gets / sets the rule id
        /// </summary>
        public Int32? RuleId
        {
            get
            {
                return _BaseAdmin.GetDocumentTypeRuleId(_DocumentTypeId);
            }
            set
            {
                // The result of the write is ignored, and null is passed to the stored procedure.
                _BaseAdmin.SetDocumentTypeRuleId(_DocumentTypeId, value);
            }
        }
    }
}
