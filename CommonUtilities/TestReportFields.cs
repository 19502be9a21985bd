namespace CommonUtilities
{
    /// <summary>
    /// One Excel cell that failed the Test, as the error report lists it.
    /// </summary>
    public class TestReportFields
    {
        public string DataHeader { get; set; }
        public string DataType { get; set; }
        public string ExcelValue { get; set; }
        /// <summary>
        /// The sheet row, counting the header row as 1.
        /// </summary>
        public int ExcelRow { get; set; }
        public string TableField { get; set; }
        public bool Valid { get; set; }
        public string ReportMessage { get; set; }
    }
}
