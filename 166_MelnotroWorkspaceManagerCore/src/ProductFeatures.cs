using EDP;

namespace Melnotro.WorkspaceManager.Core
{
    public static class ProductFeatures
    {
        public static bool PrimitiveParamsECO;
        public static bool IsSystemLevelDesign;
        public static bool SimulationModelChangeEnabled;

        /// <summary>
        /// Must run before any of the flags are read; until then all three hold false.
        /// </summary>
        public static void Init()
        {
            IsSystemLevelDesign = GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign();

            PrimitiveParamsECO = GlobalVars.ProductFeatures
                .GetWSMFeatures().GetECOFeatures().GetPrimitiveParamsECO();

            SimulationModelChangeEnabled = GlobalVars.ProductFeatures
                .GetWSMFeatures().GetECOFeatures().GetSimulationModelChangeEnabled();
        }
    }
}
