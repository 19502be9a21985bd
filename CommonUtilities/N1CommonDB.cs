/*
 * A single-member enum naming one fetch, GetUserDetatils, whose value is 0.
 */
namespace CommonUtilities
{
    public enum N1CommonDB
    {
        GetUserDetatils
    }
}
