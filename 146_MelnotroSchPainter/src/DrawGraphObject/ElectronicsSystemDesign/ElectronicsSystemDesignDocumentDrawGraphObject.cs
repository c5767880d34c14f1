/*
 * Paints the background of an electronics system design document. FillAreaAroundSheet fills the
 * whole virtual drawing rectangle with the document's area color. Outside metafile output, it then
 * lays a small-dot grid over that fill, snapped to multiples of the visible grid size.
 * DrawWorkSpace is overridden to draw nothing. DrawCommentScreenshotBackground fills the
 * document's own bounding rectangle, widened by the sheet margin, but only when workspace and
 * comment drawing are both enabled. Both fill paths order the corners first, so that left ≤ right
 * and top ≤ bottom.
 */
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;
using Melnotro.Sch.Painter.DrawGraphObject;
using System.Windows;

namespace Melnotro.Sch.Painter.DrawGraphObject.ElectronicsSystemDesign
{
    public class ElectronicsSystemDesignDocumentDrawGraphObject : DocumentDrawGraphObject
    {
        protected override void FillAreaAroundSheet(Basic.TCoordRect sheetRect, SCHInterfaces.ISchDocument doc, ISchPainterContext context)
        {
            System.Drawing.Color color = ColorManager.FromDelphiColor(doc.GetState_AreaColor());
            int left = context.Settings.VirtualRect.Left;
            int top = context.Settings.VirtualRect.Top;
            int right = context.Settings.VirtualRect.Right;
            int bottom = context.Settings.VirtualRect.Bottom;
            // The virtual rectangle may arrive with inverted edges. Swapping gives FillRectangle
            // and the grid snapping below an ordered rectangle to work on.
            if (left > right)
            {
                CoordSwap(ref left, ref right);
            }

            if (top > bottom)
            {
                CoordSwap(ref top, ref bottom);
            }

            FillRectangle(context, DrawGraphObjectBase.GetBrushInfo(context, color, false), left, top, right, bottom);
            // Metafile output stops after the plain fill, so no grid dots are written into it.
            if (context.Settings.IsMetaFile)
            {
                return;
            }

            // gridSize stays 0 when the visible grid is off. That skips the grid block entirely
            // and also keeps the divisions below from running with a zero divisor.
            int gridSize = 0;
            if (doc.GetState_VisibleGridOn())
            {
                gridSize = doc.GetState_VisibleGridSize();
            }

            if (gridSize != 0)
            {
                // Integer division truncates toward zero, so for a negative edge it rounds up. For
                // example, left = -250 and gridSize = 100 gives -200, which is greater than -250,
                // so one step back yields -300, the multiple at or below left. Positive edges
                // already round down.
                int gridLeft = left / gridSize * gridSize;
                if (gridLeft > left)
                {
                    gridLeft -= gridSize;
                }

                int gridTop = top / gridSize * gridSize;
                if (gridTop > top)
                {
                    gridTop -= gridSize;
                }

                // Width and height run from the snapped grid origin to the far edges, so the dots
                // cover the whole filled area.
                System.Windows.Rect rectVisible = new System.Windows.Rect(gridLeft, gridTop, System.Math.Abs(right - gridLeft), System.Math.Abs(bottom - gridTop));
                // The grid color comes from preferences based on the area color, and is darkened
                // by 40 before being drawn as small dots over that fill color.
                System.Drawing.Color gridColor = ColorManager.FromDelphiColor(context.Preferences.SmartVisibleGridColor(ColorManager.ToDelphiColor(color)));
                DrawDotGrid(context, rectVisible, rectVisible, gridSize, ColorManager.ApplyDark(gridColor, 40), color, GridDotSize.GridDotSmall);
            }
        }

        /// <summary>
        /// Intentionally empty: this document type draws no separate workspace.
        /// </summary>
        public override void DrawWorkSpace(SCHInterfaces.ISchDocument doc, ISchPainterContext context)
        {
        }

        public override void DrawCommentScreenshotBackground(SCHInterfaces.ISchDocument doc, ISchPainterContext context)
        {
            if (!context.Settings.DrawWorkspace || !context.Settings.DrawComments)
            {
                return;
            }

            System.Drawing.Color color = ColorManager.FromDelphiColor(doc.GetState_AreaColor());
            Basic.TCoordRect boundingRect = doc.GetState_OwnBoundingRectangle();
            int margin = doc.GetState_SheetMarginWidth();
            // The margin is subtracted from Left and Bottom and added to Top and Right, so when
            // Top is numerically above Bottom the rectangle grows by the margin on every side. The
            // swaps below reorder the edges if they end up inverted.
            int left = boundingRect.Left - margin;
            int top = boundingRect.Top + margin;
            int right = boundingRect.Right + margin;
            int bottom = boundingRect.Bottom - margin;
            if (left > right)
            {
                CoordSwap(ref left, ref right);
            }

            if (top > bottom)
            {
                CoordSwap(ref top, ref bottom);
            }

            FillRectangle(context, DrawGraphObjectBase.GetBrushInfo(context, color, false), left, top, right, bottom);
        }
    }
}
