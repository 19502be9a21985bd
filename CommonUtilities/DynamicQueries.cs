/*
 * A single member, FetchDBCompsValues, whose integer value is 0.
 */
namespace CommonUtilities
{
    public enum DynamicQueries
    {
        FetchDBCompsValues
    }
}
