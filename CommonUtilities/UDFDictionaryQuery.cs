/*
 * Enum with two members: AddNewField is 0 and GetFieldsbyFieldName is 1.
 */
namespace CommonUtilities
{
    public enum UDFDictionaryQuery
    {
        AddNewField,
        GetFieldsbyFieldName
    }
}
