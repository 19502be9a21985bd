/*
 * Names five image fields, from ParcelID at 0 to Img at 4.
 */
namespace CommonUtilities
{
    public enum ImageWeb
    {
        ParcelID,
        ImageIndex,
        Caption,
        FilePath,
        Img
    }
}
