using System.Globalization;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Utils
{
    /// <summary>
    /// What the connected server offers the user (harness libraries, global libraries) and numbers read from
    /// the server's text.
    /// </summary>
    internal static class Utils
    {
        public static bool GetIsHarnessFeatureAvailable() =>
            Melnotro.Edp.Search.Common.X2.Utils.IsHarnessFeatureAvailable(EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault());

        public static bool GetIsGlobalLibrariesFeatureAvailable() =>
            EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault()?.GetUserDetails()?.IsSuffixedFeatureAllowed(Rt_EDMS.Consts.cMelnotro_AFS_GlobalLibraries) == true;

        /// <summary>A number in the invariant form ("1.5", "1e-9").</summary>
        public static bool TryParseDouble(this string text, out double value) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
