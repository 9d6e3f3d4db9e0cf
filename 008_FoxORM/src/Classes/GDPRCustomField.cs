using System;


namespace Fox.ORM.Classes
{
    /// <summary>
    /// class for GPDR Custom field
    /// </summary>
    public class GDPRCustomField
    {
        // the custom field type id
        Int32 _CustomFieldTypeId = -1;

        // the admin page
        GDPRAdmin _BaseAdmin = null;

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="CustomFieldTypeId"></param>
        public GDPRCustomField(String connection, Int32 CustomFieldTypeId)
        {
            // The id is not checked, so invalid ids only show up as default results.
            _BaseAdmin = new GDPRAdmin(connection);
            _CustomFieldTypeId = CustomFieldTypeId;
        }

        /// <summary>
        /// gets / sets the redaction flag
        /// </summary>
        public bool RedactionAllowed
        {
            get
            {
                // False is returned both when redaction is not allowed and when the read fails.
                return _BaseAdmin.GetCustomFieldTypeRedactionFlagById(_CustomFieldTypeId);
            }
            set
            {
                // Whether the write succeeded is not reported to the caller.
                _BaseAdmin.SetCustomFieldTypeRedactionFlagById(_CustomFieldTypeId, value);
            }
        }

        /// <summary>
        /// gets / sets the privacy level
        /// </summary>
        public GDPRPrivacyLevelEnum PrivacyLevel
        {
            get
            {
                // Unspecified also stands for a read failure.
                return _BaseAdmin.GetCustomFieldTypePrivacyLevelById(_CustomFieldTypeId);
            }
            set
            {
                _BaseAdmin.SetCustomFieldTypePrivacyLevelById(_CustomFieldTypeId, value);
            }
        }
    }
}
