/*
 * Reads the "PCB.Pad.CustomMasks" feature flag from the client's internal options on first use and
 * caches it. If no options are available the flag is false, and later reads reuse the cached
 * value.
 */
namespace Melnotro.Common.Dialogs.FabricationDialog.Repositories
{
    public static class PcbHelper
    {
        private static bool? isTHPadPasteFeatureEnabled;

        public static bool IsTHPadPasteFeatureEnabled
        {
            get
            {
                if (!isTHPadPasteFeatureEnabled.HasValue)
                {
                    var intOptions = DXP.GlobalVars.Client.GetInternalOptions();
                    isTHPadPasteFeatureEnabled = intOptions != null && intOptions.ReadFeatureBoolean("PCB.Pad.CustomMasks", false);
                }

                return isTHPadPasteFeatureEnabled.Value;
            }
        }
    }
}
