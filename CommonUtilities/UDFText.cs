/*
 * Enum named UdfText, not UDFText: UDFText_Get is 0 and UDFText_Upsert is 1.
 */
namespace CommonUtilities
{
    public enum UdfText
    {
        UDFText_Get,
        UDFText_Upsert
    }
}
