using System.Data;

namespace CommonUtilities
{
    /// <summary>
    /// Outcome of a database call: success or the error message, the rows affected, the new row's
    /// ID, the table written and the rows fetched.
    /// </summary>
    public class DataBaseResults
    {
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public int RowsAffected { get; set; }
        public string RowUniqueID { get; set; }
        public string TargetTable { get; set; }
        /// <summary>
        /// Ready for FetchData to fill.
        /// </summary>
        public DataSet ResultDataSet { get; set; } = new DataSet();
    }
}
