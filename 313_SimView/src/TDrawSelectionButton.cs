/*
 * Paints a plot's selection button. It skips anything that is not a selection button or is hidden,
 * then draws the button at its bounding rect and passes whether its parent plot is the chart's
 * active plot.
 */
using SDFInterfaces;
using static SimView.Utils;

namespace SimView
{
    public class TDrawSelectionButton : TDrawPrimitive
    {
        public override void Export_ToScreen_Paint(IPrimitive argSelectionButton, IPainter painter)
        {
            if (!Supports(argSelectionButton, out ISelectionButton SelectionButton))
            {
                return;
            }

            if (!SelectionButton.GetProperty_Visible())
            {
                return;
            }

            IPlot OwnerPlot = SelectionButton.GetProperty_ParentPlot();
            IChart OwnerChart = OwnerPlot.GetProperty_ParentChart();

            painter.DrawSelectionButton(SelectionButton.GetProperty_BoundingRect(), OwnerPlot == OwnerChart.GetProperty_ActivePlot());
        }
    }
}
