using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;
using Melnotro.Sch.Painter.DrawGraphObject;
using System.Windows;

namespace Melnotro.Sch.Painter.DrawGraphObject.ElectronicsSystemDesign
{
    public class ElectronicsSystemDesignDocumentDrawGraphObject : DocumentDrawGraphObject
    {
        /// <summary>
        /// Fills the whole visible area with the sheet area colour and, outside metafiles, overlays
        /// the visible dot grid.
        /// </summary>
        protected override void FillAreaAroundSheet(Basic.TCoordRect sheetRect, SCHInterfaces.ISchDocument doc, ISchPainterContext context)
        {
            System.Drawing.Color color = ColorManager.FromDelphiColor(doc.GetState_AreaColor());
            int num = context.Settings.VirtualRect.Left;
            int num2 = context.Settings.VirtualRect.Top;
            int num3 = context.Settings.VirtualRect.Right;
            int num4 = context.Settings.VirtualRect.Bottom;
            // The rectangle corners are ordered so the fill and grid start from the smaller
            // coordinate.
            if (num > num3)
            {
                CoordSwap(ref num, ref num3);
            }

            if (num2 > num4)
            {
                CoordSwap(ref num2, ref num4);
            }

            FillRectangle(context, DrawGraphObjectBase.GetBrushInfo(context, color, false), num, num2, num3, num4);
            if (context.Settings.IsMetaFile)
            {
                return;
            }

            int num5 = 0;
            if (doc.GetState_VisibleGridOn())
            {
                num5 = doc.GetState_VisibleGridSize();
            }

            if (num5 != 0)
            {
                // Snaps down to a grid multiple; integer division truncates toward zero, so
                // negative values snap up and are moved back one step. For -250 with grid 100,
                // -200 becomes -300.
                int num6 = num / num5 * num5;
                if (num6 > num)
                {
                    num6 -= num5;
                }

                int num7 = num2 / num5 * num5;
                if (num7 > num2)
                {
                    num7 -= num5;
                }

                System.Windows.Rect rectVisible = new System.Windows.Rect(num6, num7, System.Math.Abs(num3 - num6), System.Math.Abs(num4 - num7));
                System.Drawing.Color color2 = ColorManager.FromDelphiColor(context.Preferences.SmartVisibleGridColor(ColorManager.ToDelphiColor(color)));
                // Grid dots use the preferred grid colour for this background, darkened by 40.
                DrawDotGrid(context, rectVisible, rectVisible, num5, ColorManager.ApplyDark(color2, 40), color, GridDotSize.GridDotSmall);
            }
        }

        /// <summary>
        /// Left empty, so no separate workspace is painted around these sheets.
        /// </summary>
        public override void DrawWorkSpace(SCHInterfaces.ISchDocument doc, ISchPainterContext context)
        {
        }

        /// <summary>
        /// Fills the sheet bounds widened by the margin on every side, only when both workspace and
        /// comments are being drawn.
        /// </summary>
        public override void DrawCommentScreenshotBackground(SCHInterfaces.ISchDocument doc, ISchPainterContext context)
        {
            if (!context.Settings.DrawWorkspace || !context.Settings.DrawComments)
            {
                return;
            }

            System.Drawing.Color color = ColorManager.FromDelphiColor(doc.GetState_AreaColor());
            Basic.TCoordRect state_OwnBoundingRectangle = doc.GetState_OwnBoundingRectangle();
            int num = doc.GetState_SheetMarginWidth();
            int num2 = state_OwnBoundingRectangle.Left - num;
            int num3 = state_OwnBoundingRectangle.Top + num;
            int num4 = state_OwnBoundingRectangle.Right + num;
            int num5 = state_OwnBoundingRectangle.Bottom - num;
            if (num2 > num4)
            {
                CoordSwap(ref num2, ref num4);
            }

            if (num3 > num5)
            {
                CoordSwap(ref num3, ref num5);
            }

            FillRectangle(context, DrawGraphObjectBase.GetBrushInfo(context, color, false), num2, num3, num4, num5);
        }
    }
}
