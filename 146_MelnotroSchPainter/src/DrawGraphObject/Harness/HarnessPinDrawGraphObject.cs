/*
 * Draws harness pins as ordinary pins with an added crimp marker. DrawPin runs the base pin
 * drawing first. Then, when the pin owns a crimp cavity part, DrawCrimp builds a five-point
 * arrow-shaped polygon beyond the pin's outer IEEE symbols, fills it with the surface color and
 * outlines it in the pin color. The crimp goes into its own geometry group, found or created by
 * the crimp's unique identifier and reached through a cloned context. If that group cannot be
 * obtained, the crimp is skipped. GetSymbolWidth supplies the room each outer symbol takes, so the
 * crimp clears them.
 */
using Melnotro.Sch.Painter.Extensions;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;

#nullable enable
namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessPinDrawGraphObject : PinDrawGraphObject
    {
        protected override void DrawPin(ISchPainterContext context, SCHInterfaces.ISchPin pin, int lineWidth)
        {
            base.DrawPin(context, pin, lineWidth);

            // The base pin is drawn first, so the crimp polygon, filled with the surface color,
            // lies over it.
            if (HaveCrimp(pin, out Rt_Schematic.ISch_HarnessComponent? crimp))
            {
                DrawCrimp(context, pin, crimp!);
            }
        }

        /// <summary>
        /// Returns false, with crimp set to null, when the pin is not a cavity parts owner or has
        /// no crimp parts. It also returns false if GetFirst yields null despite a nonzero count.
        /// </summary>
        private static bool HaveCrimp(SCHInterfaces.ISchPin harnessPin, out Rt_Schematic.ISch_HarnessComponent? crimp)
        {
            if (harnessPin is not Rt_Schematic.ISch_HarnessCavityPartsOwner harnessCavityPartsOwner
                || harnessCavityPartsOwner.GetCount(Rt_Schematic.THarnessCavityPartType.hctCrimp) == 0)
            {
                crimp = null;
                return false;
            }

            crimp = harnessCavityPartsOwner.GetFirst(Rt_Schematic.THarnessCavityPartType.hctCrimp);
            return crimp != null;
        }

        /// <summary>
        /// Fixed widths per outer symbol. Any symbol not listed gets 600000, and eNoSymbol takes no
        /// room.
        /// </summary>
        private static int GetSymbolWidth(Rt_Schematic.TIeeeSymbol symbol)
        {
            switch (symbol)
            {
                case Rt_Schematic.TIeeeSymbol.eNoSymbol:
                    return 0;
                case Rt_Schematic.TIeeeSymbol.eArrow:
                    return 400000;
                case Rt_Schematic.TIeeeSymbol.eHorizontalBar:
                    return 700000;
                case Rt_Schematic.TIeeeSymbol.eFatArrow:
                    return 1300000;
                default:
                    return 600000;
            }
        }

        private void DrawCrimp(ISchPainterContext context, SCHInterfaces.ISchPin pin, Rt_Schematic.ISch_HarnessComponent crimp)
        {
            var crimpObjectInfo = DrawObjectInfo.GetObjectInfo(context, (SCHInterfaces.IGraphicalObject)crimp);

            string crimpUniqueIdentifier = crimpObjectInfo.GetUniqueIdentifier(context);

            // On failure there is no group, so nothing is drawn. On success, newContext routes all
            // crimp geometry into that group.
            if (!context.Graphics.CreateOrFindEmptyGroup(context.DrawGroup, crimpUniqueIdentifier, out IGeometryGroupContext? crimpDrawGroup))
            {
                return;
            }

            var newContext = context.CloneWithNewGroup(crimpDrawGroup);

            // The widths of the outer-edge and outer symbols are summed. For example, eArrow plus
            // eFatArrow gives 400000 + 1300000 = 1700000.
            int offset = GetSymbolWidth(pin.GetState_Symbol_OuterEdge()) + GetSymbolWidth(pin.GetState_Symbol_Outer());

            // delta is the distance from the pin location to the crimp tip: pin length minus
            // 700000, but never less than the symbol offset. For example, with a pin length of
            // 3000000 and no symbols, delta = 2300000; with an offset of 2500000, delta becomes
            // 2500000.
            int delta = pin.GetState_PinLength() - 700000;
            if (offset > delta)
            {
                delta = offset;
            }

            Rt_Schematic.TRotationBy90 pinOrientation = pin.GetState_Orientation();
            rt_basic.TLocation location = pin.GetState_Location();

            System.Drawing.Point[]? polygonPoints = null;
            // Each orientation produces the same shape turned by 90-degree steps: a tip at delta
            // along the pin axis, widening to ±200000 at 200000 beyond the tip, with a flat end
            // 600000 beyond the tip. For eRotate0 at (0,0) with delta 2300000, the points are
            // (2300000,0), (2500000,200000), (2900000,200000), (2900000,-200000) and
            // (2500000,-200000).
            switch (pinOrientation)
            {
                case Rt_Schematic.TRotationBy90.eRotate0:
                    polygonPoints = new System.Drawing.Point[]
                    {
                        new System.Drawing.Point(location.X + delta, location.Y),
                        new System.Drawing.Point(location.X + delta + 200000, location.Y + 200000),
                        new System.Drawing.Point(location.X + delta + 600000, location.Y + 200000),
                        new System.Drawing.Point(location.X + delta + 600000, location.Y - 200000),
                        new System.Drawing.Point(location.X + delta + 200000, location.Y - 200000)
                    };
                    break;
                case Rt_Schematic.TRotationBy90.eRotate90:
                    polygonPoints = new System.Drawing.Point[]
                    {
                        new System.Drawing.Point(location.X, location.Y + delta),
                        new System.Drawing.Point(location.X + 200000, location.Y + delta + 200000),
                        new System.Drawing.Point(location.X + 200000, location.Y + delta + 600000),
                        new System.Drawing.Point(location.X - 200000, location.Y + delta + 600000),
                        new System.Drawing.Point(location.X - 200000, location.Y + delta + 200000)
                    };
                    break;
                case Rt_Schematic.TRotationBy90.eRotate180:
                    polygonPoints = new System.Drawing.Point[]
                    {
                        new System.Drawing.Point(location.X - delta, location.Y),
                        new System.Drawing.Point(location.X - delta - 200000, location.Y + 200000),
                        new System.Drawing.Point(location.X - delta - 600000, location.Y + 200000),
                        new System.Drawing.Point(location.X - delta - 600000, location.Y - 200000),
                        new System.Drawing.Point(location.X - delta - 200000, location.Y - 200000)
                    };
                    break;
                case Rt_Schematic.TRotationBy90.eRotate270:
                    polygonPoints = new System.Drawing.Point[]
                    {
                        new System.Drawing.Point(location.X, location.Y - delta),
                        new System.Drawing.Point(location.X + 200000, location.Y - delta - 200000),
                        new System.Drawing.Point(location.X + 200000, location.Y - delta - 600000),
                        new System.Drawing.Point(location.X - 200000, location.Y - delta - 600000),
                        new System.Drawing.Point(location.X - 200000, location.Y - delta - 200000)
                    };
                    break;
            }

            // An orientation outside the four cases leaves the array null, and the crimp is not
            // drawn.
            if (polygonPoints == null || polygonPoints.Length == 0)
            {
                return;
            }

            // The outline width comes from the SheetSymbolLineWidth table, keyed by the pin's
            // symbol line width, and uses the pin's color.
            PenInfo lineWidthSculptVector = GetPenInfo(newContext, pin.GetState_Color(), SchematicConstants.SheetSymbolLineWidth[pin.GetState_Symbol_LineWidth()], DashStyleInfo.Solid);
            BrushInfo fillBrush = DrawGraphObjectBase.GetBrushInfo(newContext, newContext.Settings.SurfaceColor, false);

            FillPolygon(newContext, fillBrush, polygonPoints);
            DrawPolygon(newContext, lineWidthSculptVector, polygonPoints);
        }
    }
}
