namespace CommonUtilities
{
    /// <summary>
    /// One field of the mapping grid: the Excel header mapped to it, the database field it stands
    /// for, and its values from Excel, from the database and as uploaded.
    /// </summary>
    public class DataFieldHeader
    {
        /// <summary>
        /// The Excel column header; DataHeaderColAddress is its column number on the sheet, as text.
        /// </summary>
        public string DataHeader { get; set; }
        public string DataHeaderColAddress { get; set; }
        /// <summary>
        /// FieldName is the column or parameter name, FieldColumn the display name.
        /// </summary>
        public string FieldName { get; set; }
        public string FieldColumn { get; set; }
        /// <summary>
        /// One of the DataTypeFormat.N1DataType names.
        /// </summary>
        public string FieldType { get; set; }
        public string TableName { get; set; }
        public string MapName { get; set; }
        public bool DataMapNameExist { get; set; }
        public bool DuplicateCheck { get; set; }
        /// <summary>
        /// True when an Excel header is mapped to the field.
        /// </summary>
        public bool FieldAssignState { get; set; }
        public bool SelectedToOverwrite { get; set; }
        public string DBValue { get; set; }
        public string ExcelValue { get; set; }
        public string UploadableValue { get; set; }
        public int UdfFieldIndex { get; set; }
        public int UdfRowIndex { get; set; }
        public int UdfColumnIndex { get; set; }
        public bool FieldVisible { get; set; }
        public string DisplayFormat { get; set; }
        public int FieldLength { get; set; }
    }
}
