namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// Where the options manager keeps the client's preferences: the preferences key is the
    /// application's registry key (Software\&lt;folder&gt;\DesignExplorer), of this version or of an
    /// earlier installed one.
    /// </summary>
    public static partial class OptionsManagerUtils
    {
        private const string PrefKeyFileName = "PrefKey.reg";
        private const string PrefLocFileName = "PrefLoc.ini";

        /// <summary>This version's preferences key, relative to the user's registry root.</summary>
        public static string GetPrefKeyRegRelPath() => DXP.GlobalVars.ClientAPI.SpecialKey_SoftwareMelnotroAppDXP();

        /// <summary>This version's preferences key with the user's registry root.</summary>
        public static string GetPrefKeyRegFullPath() => System.IO.Path.Combine("HKEY_CURRENT_USER", GetPrefKeyRegRelPath());

        /// <summary>The file the preferences key is exported to, in the application data folder.</summary>
        public static string GetPrefKeyFilePath() =>
            System.IO.Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), PrefKeyFileName);

        /// <summary>The INI file that names the exported key (Preference Key, KeyFullPath), in the application data folder.</summary>
        public static string GetPrefLocFilePath() =>
            System.IO.Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), PrefLocFileName);

        /// <summary>
        /// The preferences key of the earlier version at <paramref name="aIndex"/> relative to the
        /// user's registry root, or empty when there is no such version.
        /// </summary>
        public static string GetPrevSettings_PrefKeyRegRelPath(int aIndex)
        {
            return SettingsUtils.GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(aIndex);
        }
    }
}
