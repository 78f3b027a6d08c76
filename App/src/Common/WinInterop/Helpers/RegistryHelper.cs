using System;
using Microsoft.Win32;

namespace Common.WinInterop.Helpers
{
    /// <summary>
    /// Registry access that never throws.
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// Null when the key is missing or refused; a writable open creates a missing key.
        /// </summary>
        public static RegistryKey SafeOpenSubKey(RegistryKey parent, string name, bool writable = false)
        {
            try
            {
                return writable ? parent.CreateSubKey(name) : parent.OpenSubKey(name);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The default for a null key, a missing value or a refused read.
        /// </summary>
        public static object SafeGetValue(RegistryKey key, string name, object defaultValue)
        {
            try
            {
                return key == null ? defaultValue : key.GetValue(name, defaultValue);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// False for a null key or a refused write.
        /// </summary>
        public static bool SafeSetValue(RegistryKey key, string name, object value)
        {
            try
            {
                key.SetValue(name, value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
