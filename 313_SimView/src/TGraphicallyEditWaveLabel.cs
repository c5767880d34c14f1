/*
 * Makes a wave label act for its parent wave. Hit-testing uses the label's own bounding rectangle.
 * Hint, highlight, drag, edit and click requests are forwarded to the edit handler in
 * GraphicallyEdit.GvEditPrimitives at the index given by the wave's viewable primitive id. Each
 * forwarding handler returns, or gives a null hint, when the primitive is not an IWaveLabel or has
 * no parent wave. Mouse enter instead writes the wave's hint straight to the status bar.
 */
using SDFInterfaces;
using Point = rt_basic.TLocation;
using BasicTypes;
using DXP;

namespace SimView
{
    public class TGraphicallyEditWaveLabel : TGraphicallyEditPrimitive
    {
        /// <summary>
        /// Hits only inside the label's bounding rectangle; there is no IWaveLabel check here.
        /// </summary>
        public override THitTestResult GetState_HitTest(IPrimitive argPrimitive, int x, int y)
        {
            return Utils.PtInRect(argPrimitive.GetProperty_BoundingRect(), TPointHelper.Create(x, y)) ? THitTestResult.eHitTest_Hit : THitTestResult.eHitTest_Fail;
        }

        public override string GetState_Hint(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IWaveLabel waveLabelPrimitive))
                return null;

            var parentWave = waveLabelPrimitive.GetProperty_ParentWave();
            if (parentWave is null)
                return null;
            // The wave's id must be a valid index into GvEditPrimitives. The handler found there
            // gets the parent wave, not the label.
            var waveGraphichallyEdit = GraphicallyEdit.GvEditPrimitives[(int)parentWave.GetProperty_ViewablePrimitiveId()];
            return waveGraphichallyEdit.GetState_Hint(parentWave, argGraphicalView);
        }

        /// <summary>
        /// The highlight handlers act on the parent wave, so hovering over or dragging the label
        /// highlights the wave itself.
        /// </summary>
        public override void SetAndShowNotHigh(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IWaveLabel waveLabelPrimitive))
                return;
            var parentWave = waveLabelPrimitive.GetProperty_ParentWave();
            if (parentWave is null)
                return;
            var waveGraphichallyEdit = GraphicallyEdit.GvEditPrimitives[(int)parentWave.GetProperty_ViewablePrimitiveId()];
            waveGraphichallyEdit.SetAndShowNotHigh(parentWave, argGraphicalView);
        }

        public override void SetAndShowHigh(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IWaveLabel waveLabelPrimitive))
                return;

            var parentWave = waveLabelPrimitive.GetProperty_ParentWave();
            if (parentWave is null)
                return;
            var waveGraphichallyEdit = GraphicallyEdit.GvEditPrimitives[(int)parentWave.GetProperty_ViewablePrimitiveId()];
            waveGraphichallyEdit.SetAndShowHigh(parentWave, argGraphicalView);
        }

        public override void SetAndShowHighOnDrag(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IWaveLabel waveLabelPrimitive))
                return;
            var parentWave = waveLabelPrimitive.GetProperty_ParentWave();
            if (parentWave is null)
                return;
            var waveGraphichallyEdit = GraphicallyEdit.GvEditPrimitives[(int)parentWave.GetProperty_ViewablePrimitiveId()];
            waveGraphichallyEdit.SetAndShowHighOnDrag(parentWave, argGraphicalView);
        }

        /// <summary>
        /// Editing a label edits its parent wave's properties.
        /// </summary>
        public override void EditProperties(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IWaveLabel waveLabelPrimitive))
                return;
            var parentWave = waveLabelPrimitive.GetProperty_ParentWave();
            if (parentWave is null)
                return;
            var waveGraphichallyEdit = GraphicallyEdit.GvEditPrimitives[(int)parentWave.GetProperty_ViewablePrimitiveId()];
            waveGraphichallyEdit.EditProperties(parentWave, argGraphicalView);
        }

        /// <summary>
        /// A click on the label is handled as a click on the parent wave.
        /// </summary>
        public override void HandleLeftClick(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IWaveLabel waveLabelPrimitive))
                return;
            var parentWave = waveLabelPrimitive.GetProperty_ParentWave();
            if (parentWave is null)
                return;
            var waveGraphichallyEdit = GraphicallyEdit.GvEditPrimitives[(int)parentWave.GetProperty_ViewablePrimitiveId()];
            waveGraphichallyEdit.HandleLeftClick(parentWave, argGraphicalView);
        }

        public override void HandleMouseEnter(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IWaveLabel waveLabelPrimitive))
                return;
            var parentWave = waveLabelPrimitive.GetProperty_ParentWave();
            if (parentWave is null)
                return;
            // This does not forward to the wave's edit handler, so that handler's own mouse-enter
            // behaviour does not run for labels.
            DXP.Utils.StatusBarSetState((int)TStatusBarStates.esbHintSet, parentWave.GetProperty_Hint());
        }

        /// <summary>
        /// Coordinates pass through unchanged, so dragging a label drags its parent wave.
        /// </summary>
        public override void DragPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
        {
            if (!Utils.Supports(argPrimitive, out IWaveLabel waveLabelPrimitive))
                return;
            var parentWave = waveLabelPrimitive.GetProperty_ParentWave();
            if (parentWave is null)
                return;
            var waveGraphichallyEdit = GraphicallyEdit.GvEditPrimitives[(int)parentWave.GetProperty_ViewablePrimitiveId()];
            waveGraphichallyEdit.DragPrimitive(parentWave, x, y, argGraphicalView);
        }
    }
}
