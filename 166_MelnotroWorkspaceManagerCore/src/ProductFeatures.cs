using EDP;

namespace Melnotro.WorkspaceManager.Core
{
    public static class ProductFeatures
    {
        public static bool PrimitiveParamsECO;
        public static bool IsSystemLevelDesign;
        public static bool SimulationModelChangeEnabled;
        public static bool HarnessDesignAvailable;
        public static bool UI_WPF;
        public static bool UI_PanelClipboard;
        public static bool UI_PanelToDoList;

        /// <summary>
        /// Must run before any of the flags are read; until then they all hold false.
        /// </summary>
        public static void Init()
        {
            IsSystemLevelDesign = GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign();
            HarnessDesignAvailable = GlobalVars.ProductFeatures.GetSystemFeatures().HarnessDesignAvailable();

            UI_WPF = GlobalVars.ProductFeatures.GetUIFeatures().GetWPF();
            UI_PanelClipboard = GlobalVars.ProductFeatures.GetUIFeatures().GetPanelClipboard();
            UI_PanelToDoList = GlobalVars.ProductFeatures.GetUIFeatures().GetPanelToDoList();

            PrimitiveParamsECO = GlobalVars.ProductFeatures
                .GetWSMFeatures().GetECOFeatures().GetPrimitiveParamsECO();

            SimulationModelChangeEnabled = GlobalVars.ProductFeatures
                .GetWSMFeatures().GetECOFeatures().GetSimulationModelChangeEnabled();
        }
    }
}
