namespace CommonUtilities
{
    /// <summary>
    /// One line of the exported list of added and updated parcels.
    /// </summary>
    public class ExportPropList
    {
        public string PID { get; set; }
        public string PropertyName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string State { get; set; }
        /// <summary>
        /// "Added" or "Updated".
        /// </summary>
        public string Status { get; set; }
    }
}
