using RT_FeatureNames;

namespace Melnotro.Pcb.Common.Helpers
{
    /// <summary>
    /// The PCB feature switches the views read from the client's internal options, each with the
    /// default the host defines for it; without a client or options store the default holds.
    /// </summary>
    public static class OptionsHelper
    {
        /// <summary>Solder paste is shown in the 3D view.</summary>
        public static bool IsPastMaskIn3DEnabled() => ReadFeature(Consts.cOptionPad_PasteMask_ShowIn3D, true);

        /// <summary>Via structures of IPC-4761 (tenting, covering, plugging, filling, capping).</summary>
        public static bool IsIPC4761Support() => ReadFeature(Consts.cOptionIPC4761Support, true);

        /// <summary>The improved 3D bond wire profiles.</summary>
        public static bool IsWirebondsImprovementEnabled() => ReadFeature(Consts.cOptionsWirebondsImprovement, false);

        private static bool ReadFeature(string featureName, bool defaultValue)
        {
            var options = DXP.GlobalVars.Client?.GetInternalOptions();
            return options?.ReadFeatureBoolean(featureName, defaultValue) ?? defaultValue;
        }
    }
}
