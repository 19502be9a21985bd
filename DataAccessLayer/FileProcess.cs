using System.IO;

namespace DataAccessLayer
{
    /// <summary>
    /// File reads for the upload.
    /// </summary>
    public static class FileProcess
    {
        #region Public Methods
        /// <summary>
        /// Returns the bytes of the image file at path, or null when there is no such file; the
        /// image row is then saved with its path and no picture.
        /// </summary>
        public static byte[] GetImageFromLocation(string path)
        {
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
        #endregion
    }
}
