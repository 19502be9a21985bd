using System;
using Microsoft.Win32;

namespace DataAccessLayer
{
    /// <summary>
    /// Reads the program's settings from the registry key HKEY_CURRENT_USER\Software\Narrative1.
    /// Under Mono the key lives in ~/.mono/registry/CurrentUser/software/narrative1/values.xml.
    /// </summary>
    public static class RegistryProcess
    {
        #region Private Members
        private const string N1RegistryKey = @"Software\Narrative1";
        #endregion

        #region Enum
        /// <summary>
        /// Names of the values kept under the key.
        /// </summary>
        public enum N1RegistryFields
        {
            IsSQLServer,
            CommonDBServer,
            OtherDB,
            CommonDBUser,
            CommonDBPassword
        };
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the named value as text, or "" when the key or the value is absent.
        /// </summary>
        public static string GetValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(N1RegistryKey))
            {
                return key == null ? "" : Convert.ToString(key.GetValue(name, ""));
            }
        }
        #endregion
    }
}
