namespace CommonUtilities
{
    /// <summary>
    /// The choices of the duplicate dialog and the upload options they lead to.
    /// </summary>
    public static class DuplicateCheckUserOptions
    {
        /// <summary>
        /// One member per radio button of the duplicate dialog; Empty means no choice made yet.
        /// </summary>
        public enum DuplicateSelectedOption
        {
            Empty,
            OverwriteAllField,
            OverwriteSelectedFields,
            OverwriteAllDuplicates,
            UploadAsUnique,
            SkipCurrentUpload,
            SkipCurrentandRemainingUploads,
            SkipAllDuplicates
        }

        /// <summary>
        /// How one record is written: as a new parcel, over all or over the selected fields of the
        /// duplicate, not at all, or only into the duplicate list.
        /// </summary>
        public enum UploadOption
        {
            InsertNewRecord,
            OverwriteAll,
            OverwriteSelected,
            DontUpload,
            OnlyAddToDuplicateList
        }
    }
}
