using System.Collections.Generic;

namespace CommonUtilities
{
    /// <summary>
    /// One Excel row to upload: its mapped fields and values, and how it is written.
    /// </summary>
    public class UploadRecordEntity
    {
        public List<DataFieldHeader> MappedFieldValues { get; set; }
        /// <summary>
        /// True when the row goes into the exported duplicate list.
        /// </summary>
        public bool CreateDuplicateList { get; set; }
        public bool OverWriteImage { get; set; }
        /// <summary>
        /// The ID of the duplicate parcel in the database, "0" for a new one.
        /// </summary>
        public string ID { get; set; }
        public DuplicateCheckUserOptions.UploadOption uploadType { get; set; }
        /// <summary>
        /// False when the row is only kept for the duplicate list.
        /// </summary>
        public bool canUpload { get; set; }
        public string PropertyImageLocation { get; set; }
    }
}
