/*
 * Draws a harness shield as a dashed ellipse inscribed in the rectangle spanning its location and
 * corner. Draw accepts only ISchHarnessShield objects and passes them to DrawWithChildren, while
 * DoDraw draws the shape itself. For the shield-with-connection style, 1000000 units are first cut
 * from one side of the rectangle, chosen by orientation. A solid lead 1000000 long is then drawn
 * from the shield pin location in a direction that also depends on orientation.
 */
using SharpDXD2d1 = SharpDX.Direct2D1;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;

#nullable enable
namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessShieldDrawGraphObject : RectangleWithParametersDrawGraphObject
    {
        public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
        {
            // Objects of any other type produce no drawing, children included.
            if (!(grafObject.DrawObj is SCHInterfaces.ISchHarnessShield))
            {
                return;
            }

            DrawWithChildren(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
        }

        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is SCHInterfaces.ISchHarnessShield harnessShieldObj))
            {
                return;
            }

            System.Drawing.Color color = ColorManager.FromDelphiColor(harnessShieldObj.GetState_Color());
            int thickness = SchematicConstants.LineWidth[harnessShieldObj.GetState_LineWidth()];
            PenInfo pen = GetPenInfo(context, color, thickness, DashStyleInfo.Dash);
            // Miter joins keep the dashed outline's segment joins sharp.
            pen.LineJoin = SharpDXD2d1.LineJoin.Miter;

            rt_basic.TLocation corner1 = harnessShieldObj.GetState_Location();
            rt_basic.TLocation corner2 = harnessShieldObj.GetState_Corner();

            // Signed differences between the two corners; the ellipse is later centered at corner1
            // plus half of each.
            int width = corner2.X - corner1.X;
            int height = corner2.Y - corner1.Y;

            if (harnessShieldObj.GetState_Style() == Rt_Schematic.THarnessShieldStyle.eShieldWithConnection)
            {
                // For example, corner1 (0,0) and corner2 (4000000,3000000) at eRotate0 give
                // corner1.Y = 1000000 and height = 2000000. The ellipse is then centered at
                // (2000000,2000000) with size 4000000 × 2000000.
                switch (harnessShieldObj.GetState_Orientation())
                {
                    // eRotate0 and eRotate270 move corner1 as well as shrinking the size, removing
                    // the band next to corner1. eRotate180 and eRotate90 only shrink, removing the
                    // band on corner2's side.
                    case Rt_Schematic.TRotationBy90.eRotate0:
                        corner1.Y += 1000000;
                        height -= 1000000;
                        break;
                    case Rt_Schematic.TRotationBy90.eRotate180:
                        height -= 1000000;
                        break;
                    case Rt_Schematic.TRotationBy90.eRotate90:
                        width -= 1000000;
                        break;
                    case Rt_Schematic.TRotationBy90.eRotate270:
                        corner1.X += 1000000;
                        width -= 1000000;
                        break;
                }
            }

            DrawEllipse(context, pen, corner1.X + width / 2, corner1.Y + height / 2, width, height);
            if (harnessShieldObj.GetState_Style() == Rt_Schematic.THarnessShieldStyle.eShieldWithConnection)
            {
                // The lead uses the same color and thickness as the ellipse, but a solid dash
                // style.
                PenInfo penLining = GetPenInfo(context, color, thickness, DashStyleInfo.Solid);
                penLining.LineJoin = SharpDXD2d1.LineJoin.Miter;

                rt_basic.TLocation shieldPinLocation = harnessShieldObj.GetState_ShieldPinLocation();
                switch (harnessShieldObj.GetState_Orientation())
                {
                    case Rt_Schematic.TRotationBy90.eRotate0:
                        DrawLine(context, penLining, shieldPinLocation.X, shieldPinLocation.Y, shieldPinLocation.X, shieldPinLocation.Y + 1000000);
                        break;
                    case Rt_Schematic.TRotationBy90.eRotate90:
                        DrawLine(context, penLining, shieldPinLocation.X, shieldPinLocation.Y, shieldPinLocation.X - 1000000, shieldPinLocation.Y);
                        break;
                    case Rt_Schematic.TRotationBy90.eRotate180:
                        DrawLine(context, penLining, shieldPinLocation.X, shieldPinLocation.Y, shieldPinLocation.X, shieldPinLocation.Y - 1000000);
                        break;
                    case Rt_Schematic.TRotationBy90.eRotate270:
                        DrawLine(context, penLining, shieldPinLocation.X, shieldPinLocation.Y, shieldPinLocation.X + 1000000, shieldPinLocation.Y);
                        break;
                }
            }
        }
    }
}
