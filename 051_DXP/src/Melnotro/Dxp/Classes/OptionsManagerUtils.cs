namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// Where the options manager keeps the client's preferences: the preferences key is the
    /// application's registry key (Software\&lt;folder&gt;\DesignExplorer), of this version or of an
    /// earlier installed one.
    /// </summary>
    public static class OptionsManagerUtils
    {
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
