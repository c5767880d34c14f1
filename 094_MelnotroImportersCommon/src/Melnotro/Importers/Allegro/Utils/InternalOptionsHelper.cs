/*
 * Reads host feature switches that the Allegro import code checks. Each feature check asks the
 * client's internal options again on every call. The NoGUI answer is asked for once and then kept
 * in a static field for the rest of the process.
 */
namespace Melnotro.Importers.Allegro.Utils
{
    public static class InternalOptionsHelper
    {
        /// <summary>
        /// The NoGUI flag is read once and cached for the life of the process.
        /// </summary>
        private static bool? isNoGuiMode = null;

        internal static bool IsPCBPadCustomShapeEnabled()
        {
            // Each of these feature switches defaults to off when the option is not set.
            return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Pad.CustomShape", false);
        }

        internal static bool IsPCBPadCustomMaskEnabled()
        {
            return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Pad.CustomMasks", false);
        }

        internal static bool IsPCBPadCustomShapeRectanglesCornersEnabled()
        {
            return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Pad.CustomShape.RectanglesCorners", false);
        }
        
        internal static bool IsPCBPadCustomShapeDonut()
        {
            return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Pad.CustomShape.Donut", false);
        }

        internal static bool IsPCBPadCustomShapeCornerRadiusAbsolute()
        {
            return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("PCB.Pad.CustomShape.CornerRadiusAbsolute", false);
        }

        internal static bool IsDirectReadingOfAllegroDesignsEnabled()
        {
            return DXP.GlobalVars.Client.GetInternalOptions().ReadFeatureBoolean("Importer.Allegro.Direct", false);
        }

        /// <summary>
        /// The first call asks the product info and stores the answer; later calls return that
        /// stored answer, so a change after the first call is never seen.
        /// </summary>
        public static bool IsNoGUIMode()
        {
            if (!isNoGuiMode.HasValue)
            {
                isNoGuiMode = DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false);
            }
            return isNoGuiMode.Value;
        }
    }
}
