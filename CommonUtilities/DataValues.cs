namespace CommonUtilities
{
    /// <summary>
    /// One named value of a DataCollection; FieldName is the query parameter name without "@".
    /// </summary>
    public class DataValues
    {
        public string FieldName { get; set; }
        public object FieldValue { get; set; }
        public string FieldType { get; set; }
    }
}
