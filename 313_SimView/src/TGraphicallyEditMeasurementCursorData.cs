/*
 * Editing for the cursor data block: hidden blocks are excluded from hit testing, and editing
 * properties opens the plot settings command with the string "Measurement Cursor Data".
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using System.Text;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;

namespace SimView
{
    public class TGraphicallyEditMeasurementCursorData : TGraphicallyEditPrimitive
    {
        public override SDFInterfaces.IPrimitive GetState_HitPrimitive(SDFInterfaces.IPrimitive argPrimitive, int x, int y, BasicTypes.TViewablePrimitiveSetReference.Data argPrimSet, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IMeasurementCursorData data;
            if (!Utils.Supports<SDFInterfaces.IMeasurementCursorData>(argPrimitive, out data)) return null;
            if (data == null) return null;
            if (data.GetProperty_Visible() == false) return null;
            // Visible blocks fall through to the base class hit test.
            return base.GetState_HitPrimitive(data, x, y, argPrimSet, argGraphicalView);
        }
        public override void EditProperties(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            argGraphicalView.GetProperty_Charts().GetProperty_Commands().PlotSettings(new StringBuilder("Measurement Cursor Data"));
        }
    }
}
