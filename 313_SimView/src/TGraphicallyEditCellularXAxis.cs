/*
 * When properties are edited in the cellular view, runs the charts' X-axis settings command with
 * an empty string builder.
 */
using SDFInterfaces;
using System.Text;

namespace SimView
{
    public class TGraphicallyEditCellularXAxis : TGraphicallyEditPrimitive
    {
        public override void EditProperties(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            argGraphicalView.GetProperty_Charts().GetProperty_Commands().XAxisSettings(new StringBuilder(""));
        }
    }
}
