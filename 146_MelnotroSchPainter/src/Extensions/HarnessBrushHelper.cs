using Properties = Melnotro.Sch.Painter.Properties;
using Rt_Schematic;
using System.Drawing;

namespace Melnotro.Sch.Painter.Extensions
{
    /// <summary>
    /// Maps a harness brush type to its bitmap; unknown types get the black weave.
    /// </summary>
    public static class HarnessBrushHelper
    {
        public static Bitmap GetBitmapForBrush(THarnessBrush brushType)
        {
            return brushType switch
            {
                THarnessBrush.TC_HarnessBlackWeaveBrush => Properties.Resources.HarnessBrushBlackWeave,
                THarnessBrush.TC_HarnessYellowWeaveBrush => Properties.Resources.HarnessBrushYellowWeave,
                THarnessBrush.TC_HarnessRedWeaveBrush => Properties.Resources.HarnessBrushRedWeave,
                _ => Properties.Resources.HarnessBrushBlackWeave
            };
        }
    }
}
