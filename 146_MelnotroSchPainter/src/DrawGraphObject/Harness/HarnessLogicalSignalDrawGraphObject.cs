/*
 * Paints a harness logical signal as one straight line between its location and corner, labelled
 * with its name rotated along the line. Signals that are fully connected or not visible are
 * skipped entirely. The name sits at the line's midpoint, with its angle folded so text is never
 * drawn upside down.
 */
using System;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using SCHInterfaces;
using TLocation = rt_basic.TLocation;

namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessLogicalSignalDrawGraphObject : LineDrawGraphObject
    {
        public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
        {
            if (!(graphicalObject.DrawObj is ISchHarnessLogicalSignal logicalSignal))
            {
                return;
            }

            TLocation location = logicalSignal.GetState_Location();
            TLocation corner = logicalSignal.GetState_Corner();

            if (logicalSignal.GetState_IsFullyConnected() || !logicalSignal.GetState_Visible())
            {
                return;
            }

            System.Drawing.Color color = logicalSignal.GetState_Color().FromDelphiColor();
            PenInfo penInfo = GetPenInfo(context, color, logicalSignal.GetState_LineWidth().GetValue(), DashStyleInfo.Solid, 1f);
            // The dash style is replaced by the signal's line style after the pen is created,
            // overriding the Solid passed in.
            penInfo.DashStyle = logicalSignal.GetState_LineStyle().ToDashStyle();
            DrawLine(context, penInfo, location.X, location.Y, corner.X, corner.Y);

            if (logicalSignal.GetState_Name().Length > 0)
            {
                DisplayName(context, logicalSignal, location, corner);
            }
        }

        private void DisplayName(ISchPainterContext context, ISchHarnessLogicalSignal logicalSignal, TLocation location, TLocation corner)
        {
            float dX = location.X - corner.X;
            float dY = location.Y - corner.Y;
            // Angle of the vector from corner to location, in degrees between -180 and 180 before
            // normalising.
            double rotation = Math.Atan2(dY, dX) * 180 / Math.PI;

            const float factor = 0.1f * 5;
            // Moving location back by half the vector lands on the midpoint; e.g. location (0,0)
            // and corner (100,0) give dX -100 and a new X of 50.
            location.X += (int)(-factor * dX);
            location.Y += (int)(-factor * dY);

            NormalizeRotation(ref rotation);
            // Angles strictly between 90 and 270 are turned by 180; e.g. the 180° from the example
            // becomes 360, normalised to 0.
            if (rotation > 90 && rotation < 270)
            {
                rotation += 180;
                NormalizeRotation(ref rotation);
            }

            int fontId = logicalSignal.GetState_FontId();
            // A font id of 0 falls back to the context's horizontal system font.
            if (fontId == 0)
            {
                fontId = context.Settings.HorizontalSysFontId;
            }

            FontInfo fontInfo = GetFontInfo(context, fontId);

            // The rotation transform applies only inside this using block.
            using (context.DrawGroup.PushTransform(new Melnotro.GeometryMaker.DrawTransform.RotationTransform(rotation)))
            {
                var textColor = logicalSignal.GetState_Color().FromDelphiColor();
                DrawSingleLineText(context, location.X, location.Y, logicalSignal.GetState_Name(), fontInfo, GetBrushInfo(context, textColor), justifyFlag: TextAlignment.Baseline);
            }
        }

        private void NormalizeRotation(ref double rotation)
        {
            // The C# remainder keeps the dividend's sign, so -90 % 360 is -90 and needs the +360
            // to become 270.
            rotation = (rotation % 360);
            if (rotation < 0)
            {
                rotation += 360;
            }
        }
    }
}
