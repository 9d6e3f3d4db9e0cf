using System;

namespace FoxGeneric.Classes
{

    /// <summary>
    /// Used by GenericView to pass file info to the websplash
    /// </summary>
    public class DocumentInfo
    {

        /// <summary>
        /// Guid used for signalling confirmation of document display
        /// </summary>
        public Guid VisitDocumentId { get; set; }

        /// <summary>
        /// Guid used for video identification if the document type is a video
        /// </summary>
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Relative position of the image on the website, reserved for future use
        /// </summary>
        public int SendTo { get; set; }

        /// <summary>
        /// Description of the image or video, can be left blank if not needed
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Description of the document type e.g. "ImageUpload"
        /// </summary>
        public string DocumentTypeDescription { get; set; }

        /// <summary>
        /// Formatted date string of when the document was uploaded
        /// </summary>
        public string DateString { get; set; }
        
    }
}
