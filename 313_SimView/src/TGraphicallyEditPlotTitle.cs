/*
 * Editing for a plot title: hidden titles are excluded from hit testing, and editing properties
 * opens the plot settings command with the string "Title".
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using System.Text;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;

namespace SimView
{
    public class TGraphicallyEditPlotTitle : TGraphicallyEditPrimitive
    {
        public override SDFInterfaces.IPrimitive GetState_HitPrimitive(SDFInterfaces.IPrimitive argPrimitive, int x, int y, BasicTypes.TViewablePrimitiveSetReference.Data argPrimSet, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IPlotTitle title;
            if (!Utils.Supports<SDFInterfaces.IPlotTitle>(argPrimitive, out title)) return null;
            if (title == null) return null;
            if (title.GetProperty_Visible() == false) return null;
            // Visible titles fall through to the base class hit test.
            return base.GetState_HitPrimitive(title, x, y, argPrimSet, argGraphicalView);
        }
        public override void EditProperties(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            argGraphicalView.GetProperty_Charts().GetProperty_Commands().PlotSettings(new StringBuilder("Title"));
        }
    }
}
