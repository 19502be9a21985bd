/*
 * Names eight field-definition properties, from FieldName at 0 to FieldDescription at 7.
 */
namespace CommonUtilities
{
    public enum UDFDictionary
    {
        FieldName,
        FieldColumn,
        FieldIndex,
        FieldType,
        FieldMin,
        FieldMax,
        FieldFormat,
        FieldDescription
    }
}
