namespace CommonUtilities
{
    /// <summary>
    /// The field types the upload checks against, and the mapping from database type names to
    /// them.
    /// </summary>
    public static class DataTypeFormat
    {
        /// <summary>
        /// The type names a field's FieldType holds. They are text, the names the checks compare
        /// with: "Int" is what the "Created By" rule sets, and BusinessFormula strips separators
        /// from "int" and "number" fields.
        /// </summary>
        public static class N1DataType
        {
            public const string n1Str = "String";
            public const string n1Int = "Int";
            public const string n1Decimal = "Number";
            public const string n1Date = "Date";
            public const string n1Bool = "Bool";
        }

        /// <summary>
        /// Maps a database type name, in any case and with or without a size such as
        /// "varchar(50)", to its N1DataType. Names not listed are text.
        /// </summary>
        public static string GetCommonDataType(string dbType)
        {
            string typeName = (dbType ?? "").Split('(')[0].Trim().ToLower();
            switch (typeName)
            {
                case "int":
                case "integer":
                case "bigint":
                case "smallint":
                case "tinyint":
                case "mediumint":
                    return N1DataType.n1Int;
                case "decimal":
                case "numeric":
                case "double":
                case "float":
                case "real":
                case "money":
                case "number":
                    return N1DataType.n1Decimal;
                case "datetime":
                case "date":
                case "timestamp":
                case "smalldatetime":
                case "datetime2":
                    return N1DataType.n1Date;
                case "bit":
                case "bool":
                case "boolean":
                    return N1DataType.n1Bool;
                default:
                    return N1DataType.n1Str;
            }
        }
    }
}
