/*
 * Finds which part of a legend lies under a point. The arrows are tested first, then each visible
 * wave label in list order, and only then the legend itself through the base class; the first hit
 * wins. Each part is tested by the editor registered in GraphicallyEdit.GvEditPrimitives under its
 * ViewablePrimitiveId.
 */
using SDFInterfaces;
using Rt_SimView;
using BasicTypes;

namespace SimView
{
    public class TGraphicallyEditWaveLegend : TGraphicallyEditPrimitive
    {
        public override SDFInterfaces.IPrimitive GetState_HitPrimitive(SDFInterfaces.IPrimitive argPrimitive, int x, int y, TViewablePrimitiveSetReference.Data argPrimSet, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IWaveLegend legend;
            if (!Utils.Supports<SDFInterfaces.IWaveLegend>(argPrimitive, out legend))
            {
                return null;
            }
            // A legend whose plot is missing or hidden hits nothing.
            if ((legend is not null ? legend.GetProperty_ParentPlot() : null) is null || !legend.GetProperty_ParentPlot().GetProperty_Visible())
            {
                return null;
            }
            SDFInterfaces.IPrimitive iPrimitive = GraphicallyEdit.GvEditPrimitives[(int)legend.GetProperty_UpArrow().GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(legend.GetProperty_UpArrow(), x, y, argPrimSet, argGraphicalView);
            if (iPrimitive != null)
            {
                return iPrimitive;
            }
            iPrimitive = GraphicallyEdit.GvEditPrimitives[(int)legend.GetProperty_DownArrow().GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(legend.GetProperty_DownArrow(), x, y, argPrimSet, argGraphicalView);
            if (iPrimitive != null)
            {
                return iPrimitive;
            }
            SDFInterfaces.IPlottedWaveList fullWaveList = legend.GetProperty_ParentPlot().GetFullWaveList();
            for (int i = 0; i < fullWaveList.GetCount(); i++)
            {
                SDFInterfaces.IWaveLabel waveLabel = fullWaveList.GetProperty_PlottedWave(i).GetProperty_WaveLabel();
                // Label visibility comes from the last TDrawWaveLegend paint, so labels scrolled
                // out of view are skipped.
                if (waveLabel.GetProperty_Visible())
                {
                    iPrimitive = GraphicallyEdit.GvEditPrimitives[(int)waveLabel.GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(waveLabel, x, y, argPrimSet, argGraphicalView);
                    if (iPrimitive != null)
                    {
                        return iPrimitive;
                    }
                }
            }
            // No child was hit, so the legend's own area is tested.
            return base.GetState_HitPrimitive(legend, x, y, argPrimSet, argGraphicalView);
        }
    }
}
