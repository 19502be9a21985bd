namespace CommonUtilities
{
    /// <summary>
    /// One parameter of a stored procedure, as information_schema.parameters lists it.
    /// </summary>
    public class N1SP_parameters
    {
        public string SP_Name { get; set; }
        public string SP_Parameters_Name { get; set; }
        public string SP_Parameters_DataType { get; set; }
    }
}
