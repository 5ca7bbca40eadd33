/*
 * Holds static names and identifiers shared across the program, with helpers that turn a module
 * enum value into its default device name. Program reads the configurator key and its NewDatabase
 * value at startup, and the wizard builds its title from Product.
 */
using Advantech.Adam;

namespace AdamOPC
{
    /// <summary>
    /// The product's names, the database and server identities, and the registry names where the
    /// server and this configurator keep their settings.
    /// </summary>
    public class UtInfo
    {
        public static string Company = "Northwind";
        public static string UtName = "AdamOPC";
        public static string Version = "1.0";
        public static string Product = "Adam";

        public static string DataBaseGUID = "{6D1F3B2A-4C8E-4A57-9B0E-2F6A1C9D7E31}";
        public static string ServerGUID = "{A8E5C0D4-3B71-4F2E-8D6C-95B4E7A21F08}";
        public static string DatabasePassword = "";
        public static string MonitorServer = "Northwind.AdamOPC";
        public static string ServerProjName = "AdamOPC Server";

        public static string rk_ActiveDbKeyName = @"Software\Northwind\AdamOPC\Server";
        public static string rk_ActiveDbValueName = "ActiveDatabase";
        /// <summary>
        /// At startup Program writes the blank database's path here, under rk_NewDbValueName, when
        /// the stored value is empty.
        /// </summary>
        public static string rk_ConfigDbKeyName = @"Software\Northwind\AdamOPC\Configurator";
        public static string rk_NewDbValueName = "NewDatabase";
        public static string rk_Registration = "Registration";
        public static string rk_RegistrationPhrase = "AdamOPC";
        public static string rk_ConfiguratorCommonPath = @"Software\Northwind\Common";
        public static string rk_DemoLicense = "AdamOPCDemo";

        /// <summary>
        /// The default device name of a module, e.g. "ADAM_4017" for Adam4017 with "_".
        /// </summary>
        public static string GetStrModuleName_4k(Adam4000Type i_type, string i_strSep) { return GetStrModuleName(i_type, "Adam", i_strSep); }
        public static string GetStrModuleName_5k(Adam5000Type i_type, string i_strSep) { return GetStrModuleName(i_type, "Adam", i_strSep); }
        public static string GetStrModuleName_6k(Adam6000Type i_type, string i_strSep) { return GetStrModuleName(i_type, "Adam", i_strSep); }
        public static string GetStrModuleName_Apax5k(Apax5000Type i_type, string i_strSep) { return GetStrModuleName(i_type, "Apax", i_strSep); }

        /// <summary>
        /// Uppercases the family prefix and appends the separator by string replacement on the enum
        /// name. Apax5040 with "_" gives "APAX_5040", and Adam5000L with "-" gives "ADAM-5000L".
        /// The replacement is case-sensitive, so Non, which lacks the family name, comes back as
        /// "Non".
        /// </summary>
        private static string GetStrModuleName(object i_type, string i_strFamily, string i_strSep)
        {
            return i_type.ToString().Replace(i_strFamily, i_strFamily.ToUpper() + i_strSep);
        }
    }
}
