/*
 * Exposes the host product's feature switches as static members; some are copied once and some are
 * read on every access.
 */
using EDP;

namespace Melnotro.WorkspaceManager.Core
{
    public static class ProductFeatures
    {
        public static bool PrimitiveParamsECO;
        public static bool IsSystemLevelDesign;
        public static bool SimulationModelChangeEnabled;

        /// <summary>
        /// Copies three flags from the host's feature sets. Until Init runs they read false, and
        /// later changes in the host are seen only when it is called again.
        /// </summary>
        public static void Init()
        {
            IsSystemLevelDesign = GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign();

            PrimitiveParamsECO = GlobalVars.ProductFeatures
                .GetWSMFeatures().GetECOFeatures().GetPrimitiveParamsECO();

            SimulationModelChangeEnabled = GlobalVars.ProductFeatures
                .GetWSMFeatures().GetECOFeatures().GetSimulationModelChangeEnabled();
        }

        // The features the workspace's panels and harness projects ask for, read from the host's
        // product features when asked.
        public static bool HarnessDesignAvailable => GlobalVars.ProductFeatures.GetSystemFeatures().HarnessDesignAvailable();
        public static bool UI_WPF => GlobalVars.ProductFeatures.GetUIFeatures().GetWPF();
        public static bool UI_PanelClipboard => GlobalVars.ProductFeatures.GetUIFeatures().GetPanelClipboard();
        public static bool UI_PanelToDoList => GlobalVars.ProductFeatures.GetUIFeatures().GetPanelToDoList();
    }
}
