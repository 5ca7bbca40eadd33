// Stand-in for the control library's registry and licence-key helper. The settings are kept under
// HKEY_CURRENT_USER. The real licence-key check cannot be had, so IsValidKey accepts no key and
// the program always runs unregistered.
using Microsoft.Win32;

namespace Advantech.WinCtlLib
{
    public class Crypto
    {
        /// <summary>
        /// Reads a string value; an absent value reads as "". Returns false only when the key
        /// cannot be opened or read.
        /// </summary>
        public static bool GetRegistryKey(string i_strKey, string i_strName, out string o_strValue)
        {
            o_strValue = "";
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(i_strKey))
                {
                    if (key == null)
                        return false;
                    o_strValue = key.GetValue(i_strName, "").ToString();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a string value, creating the key when absent. Returns false when it cannot.
        /// </summary>
        public static bool SetRegistryKey(string i_strKey, string i_strName, string i_strValue)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(i_strKey))
                {
                    key.SetValue(i_strName, i_strValue);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The licence-key check. It cannot be had here, so no registration key is valid.
        /// </summary>
        public static bool IsValidKey(string i_strPhrase, string i_strRegistration, out byte[] o_key)
        {
            o_key = null;
            return false;
        }
    }
}
