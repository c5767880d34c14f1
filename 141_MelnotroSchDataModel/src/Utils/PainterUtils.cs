/*
 * Redraws a sheet on screen with a painter taken once from PainterFactory and cached; nothing
 * happens while no painter is available.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Utils
{
    public static class PainterUtils
    {
        static ISCHPainter painter;

        public static void RedrawSchematic(ISheet schematicSheet)
        {
            Painter()?.Export_ToScreen_Show(schematicSheet, true, true, false);
        }

        static ISCHPainter Painter()
        {
            return painter ?? (painter = PainterFactory.Instance.GetPainter());
        }
    }
}
