/*
 * Maps a harness brush type to the weave bitmap stored in the project resources, for use as a
 * brush pattern.
 */
using Properties = Melnotro.Sch.Painter.Properties;
using Rt_Schematic;
using System.Drawing;

namespace Melnotro.Sch.Painter.Extensions
{
    public static class HarnessBrushHelper
    {
        public static Bitmap GetBitmapForBrush(this THarnessBrush brushType)
        {
            // Any value not listed falls back to the black weave.
            return brushType switch
            {
                THarnessBrush.eHarnessBrushBlackWeave => Properties.Resources.HarnessBrushBlackWeave,
                THarnessBrush.eHarnessBrushYellowWeave => Properties.Resources.HarnessBrushYellowWeave,
                THarnessBrush.eHarnessBrushRedWeave => Properties.Resources.HarnessBrushRedWeave,
                _ => Properties.Resources.HarnessBrushBlackWeave
            };
        }
    }
}
