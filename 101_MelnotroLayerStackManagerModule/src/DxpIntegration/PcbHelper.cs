/*
 * Reads the 3DLayout.Layers feature flag on the first call and caches it; with no client or
 * options it caches false.
 */
using Melnotro.DxpStd;

namespace Melnotro.LayerStackManager.Module.DxpIntegration;

public static class PcbHelper
{
    static bool? is3DLayoutLayersEnabled;
    public static bool Is3DLayoutLayersEnabled()
    {
        is3DLayoutLayersEnabled ??= DXP.GlobalVars.Client?.GetInternalOptions()?.ReadFeatureBoolean("3DLayout.Layers", false) ?? false;
        return is3DLayoutLayersEnabled.Value;
    }
}
