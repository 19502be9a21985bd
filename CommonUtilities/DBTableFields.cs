/*
 * Names four fetch operations for table fields, field data types and SP parameters.
 */
namespace CommonUtilities
{
    public enum DBTableFields
    {
        FetchDBTableFields,
        FetchDynamiTableFields,
        FetchDBTableFieldDataType,
        FetchSP_Parameters
    }
}
