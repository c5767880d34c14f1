/*
 * Handles mouse input for scroll arrows attached to a wave legend. A click moves the legend's top
 * wave index by one in the arrow's direction, clamps it to the wave list, and redraws only if the
 * index changed. Enter and leave set or clear a hover flag and redraw the arrow. Each handler does
 * nothing when the primitive does not support IScrollArrow.
 */
using SDFInterfaces;
using BasicTypes;

namespace SimView
{
    public class TGraphicallyEditScrollArrow : TGraphicallyEditPrimitive
    {
        /// <summary>
        /// Editing an arrow's properties is handled as a click, so it scrolls.
        /// </summary>
        public override void EditProperties(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            HandleLeftClick(argPrimitive, argGraphicalView);
        }

        public override void HandleLeftClick(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IScrollArrow scrollArrowPrimitive))
                return;

            IWaveLegend parentLegend = scrollArrowPrimitive.GetProperty_ParentLegend();
            // Stops when there is no legend, the legend has no plot, or the plot is hidden; the
            // null-conditional covers a missing legend.
            if (parentLegend?.GetProperty_ParentPlot() is null ||
                !parentLegend.GetProperty_ParentPlot().GetProperty_Visible())
                return;

            IPlottedWaveList waveListFull = parentLegend.GetProperty_ParentPlot().GetFullWaveList();
            int visibleWavesCount = parentLegend.GetVisibleWavesCount(waveListFull);
            int oldTopWaveIndex = parentLegend.GetProperty_TopWaveIndex();

            if (scrollArrowPrimitive.GetProperty_Direction() == TScrollArrowDirection.eScrollDown)
                parentLegend.SetProperty_TopWaveIndex(parentLegend.GetProperty_TopWaveIndex() + 1);
            else
                parentLegend.SetProperty_TopWaveIndex(parentLegend.GetProperty_TopWaveIndex() - 1);

            // Caps the index at the last position that still fills the visible rows, so 10 waves
            // with 4 visible gives 6. The lower clamp runs afterwards, so when there are fewer
            // waves than rows and the cap is negative, the index ends at 0.
            if (parentLegend.GetProperty_TopWaveIndex() > waveListFull.GetCount() - visibleWavesCount)
                parentLegend.SetProperty_TopWaveIndex(waveListFull.GetCount() - visibleWavesCount);

            if (parentLegend.GetProperty_TopWaveIndex() < 0)
                parentLegend.SetProperty_TopWaveIndex(0);

            // Clicking at a bound leaves the index unchanged, so nothing is redrawn. For a digital
            // plot, the plot is invalidated along with the legend.
            if (oldTopWaveIndex != parentLegend.GetProperty_TopWaveIndex())
            {
                argGraphicalView.GraphicallyInvalidate(parentLegend);
                IPlot parentPlot = parentLegend.GetProperty_ParentPlot();
                if (parentPlot.GetProperty_IsDigital())
                    argGraphicalView.GraphicallyInvalidate(parentPlot);
            }
        }

        public override void HandleMouseEnter(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IScrollArrow scrollArrowPrimitive))
                return;

            scrollArrowPrimitive.SetProperty_MouseOver(true);
            argGraphicalView.GraphicallyInvalidate(scrollArrowPrimitive);
        }

        public override void HandleMouseLeave(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IScrollArrow scrollArrowPrimitive))
                return;

            scrollArrowPrimitive.SetProperty_MouseOver(false);
            argGraphicalView.GraphicallyInvalidate(scrollArrowPrimitive);
            // Unlike HandleMouseEnter, this also passes the event to the base class after clearing
            // the flag.
            base.HandleMouseLeave(argPrimitive, argGraphicalView);
        }
    }
}
