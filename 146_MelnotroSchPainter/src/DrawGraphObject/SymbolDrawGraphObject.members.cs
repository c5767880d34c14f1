/*
 * DoDraw rejects objects that are not ISymbol or have no glyph. It then reads location,
 * orientation, mirroring and scale from the symbol's state and calls DrawSymbolGraphics inside a
 * scale transform. DrawGuideLines adds a rectangle around the non-accessible child bounds after
 * the base guide lines.
 */
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Rt_Schematic;
using SCHInterfaces;
using System.Drawing;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public partial class SymbolDrawGraphObject : DrawGraphObjectBase
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            ISymbol symbol = graphicalObject.DrawObj as ISymbol;
            if (symbol == null)
            {
                return;
            }
            TIeeeSymbol ieeeSymbol = symbol.GetState_Symbol();
            if (ieeeSymbol == TIeeeSymbol.eNoSymbol)
            {
                return;
            }
            TRotationBy90 orientation = symbol.GetState_Orientation();
            Point location = symbol.GetState_Location().ToPoint();
            bool isMirrored = symbol.GetState_IsMirrored();
            // The 1f converts to float before dividing, so the result is the scale-factor state
            // over 1,000,000: for example, 1000000 gives 1.0 and 500000 gives 0.5.
            float scale = symbol.GetState_ScaleFactor() * 1f / 100000f / 10f;
            using (context.DrawGroup.PushTransform(new ScaleTransform((double)location.X, (double)location.Y, (double)scale, (double)scale)))
            {
                this.DrawSymbolGraphics(context, symbol, location, orientation, ieeeSymbol, isMirrored, scale);
            }
        }

        public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            base.DrawGuideLines(graphicalObject, context);
            Rectangle nonAccessibleChildrenBounds = graphicalObject.NonAccessibleChildrenBounds;
            PenInfo guideLinePenInfo = this.GetGuideLinePenInfo(context, graphicalObject);
            base.DrawRectangle(context, guideLinePenInfo, nonAccessibleChildrenBounds);
        }
    }
}
