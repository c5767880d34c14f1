using System;
using System.Drawing;
using Basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Edp.Classes.Utils
{
    /// <summary>
    /// Where a pin's name is written: inside the component body, past the pin's inner end and its
    /// inner symbols by the horizontal margin, centred on the pin line moved by the vertical margin
    /// (the layout 141's pin bounding rectangle uses). The schematic data model and the painter
    /// both place the name through here.
    /// </summary>
    public static class PinNameUtils
    {
        /// <summary>
        /// Top and Bottom: the name lies on the positive (Top) or negative (Bottom) side of its point
        /// along the pin's axis. The PINTEXT flags anchor the text in its own reading frame: the point
        /// is its left end unless PINTEXT_RIGHT or PINTEXT_MIDDLE, its bottom unless
        /// PINTEXT_NOUPDATE_CP (then its top).
        /// </summary>
        [Flags]
        public enum TextAlignment
        {
            Top = 1,
            Bottom = 2,
            PINTEXT_MIDDLE = 4,
            PINTEXT_RIGHT = 8,
            PINTEXT_NOUPDATE_CP = 16
        }

        private static bool IsVertical(TRotationBy90 rotation) => rotation == TRotationBy90.eRotate90 || rotation == TRotationBy90.eRotate270;

        // Unit vector of a direction turned by rotation * 90 degrees from +X.
        private static Point Direction(TRotationBy90 rotation)
        {
            switch (rotation)
            {
                case TRotationBy90.eRotate90: return new Point(0, 1);
                case TRotationBy90.eRotate180: return new Point(-1, 0);
                case TRotationBy90.eRotate270: return new Point(0, -1);
                default: return new Point(1, 0);
            }
        }

        public static void CalculatePinNamePosition(ISchPin pin, int fontId, int fontSize, int horizontalMargin, int verticalMargin,
            TRotationBy90 rotation, TPinTextRotationAnchor anchor, Rectangle innerBounds,
            out Point textPos, out TRotationBy90 textOrientation, out TextAlignment alignment)
        {
            var pinRotation = pin.GetState_Orientation();
            var anchorRotation = anchor == TPinTextRotationAnchor.raComponent
                ? pin.OwnerComponent()?.GetState_Orientation() ?? TRotationBy90.eRotate0
                : pinRotation;
            textOrientation = IsVertical(rotation) ^ IsVertical(anchorRotation) ? TRotationBy90.eRotate90 : TRotationBy90.eRotate0;

            // The body lies opposite the pin's direction from its location.
            var pinDirection = Direction(pinRotation);
            var body = new Point(-pinDirection.X, -pinDirection.Y);
            var location = pin.GetState_Location();
            int edge;
            switch (pinRotation)
            {
                case TRotationBy90.eRotate90: edge = innerBounds.Top; break;
                case TRotationBy90.eRotate180: edge = innerBounds.Right; break;
                case TRotationBy90.eRotate270: edge = innerBounds.Bottom; break;
                default: edge = innerBounds.Left; break;
            }

            // The name's centre line: the pin line moved by -verticalMargin in the pin's own frame.
            var side = Direction((TRotationBy90)(((int)pinRotation + 1) % 4));
            int x = location.X - side.X * verticalMargin;
            int y = location.Y - side.Y * verticalMargin;
            if (IsVertical(pinRotation))
                y = edge + body.Y * horizontalMargin;
            else
                x = edge + body.X * horizontalMargin;

            var readDirection = Direction(textOrientation);
            var upDirection = Direction((TRotationBy90)(((int)textOrientation + 1) % 4));
            alignment = body.X + body.Y > 0 ? TextAlignment.Top : TextAlignment.Bottom;
            if (IsVertical(textOrientation) == IsVertical(pinRotation))
            {
                // Along the pin: the name starts (or ends) at the margin and is centred across the line.
                if (readDirection.X * body.X + readDirection.Y * body.Y < 0)
                    alignment |= TextAlignment.PINTEXT_RIGHT;
                x -= upDirection.X * fontSize / 2;
                y -= upDirection.Y * fontSize / 2;
            }
            else
            {
                // Across the pin: the name is centred on the line and stands on (or hangs from) the margin.
                alignment |= TextAlignment.PINTEXT_MIDDLE;
                if (upDirection.X * body.X + upDirection.Y * body.Y < 0)
                    alignment |= TextAlignment.PINTEXT_NOUPDATE_CP;
            }
            textPos = new Point(x, y);
        }

        /// <summary>
        /// The rectangle a name of the given size covers when written at textPos with the orientation
        /// and alignment CalculatePinNamePosition gave.
        /// </summary>
        public static TCoordRect GetPinNameRect(Point textPos, int textWidth, int textHeight, TRotationBy90 textOrientation, TextAlignment alignment)
        {
            int x1 = alignment.HasFlag(TextAlignment.PINTEXT_MIDDLE) ? -textWidth / 2 : alignment.HasFlag(TextAlignment.PINTEXT_RIGHT) ? -textWidth : 0;
            int y1 = alignment.HasFlag(TextAlignment.PINTEXT_NOUPDATE_CP) ? -textHeight : 0;
            var read = Direction(textOrientation);
            var up = Direction((TRotationBy90)(((int)textOrientation + 1) % 4));
            int ax = textPos.X + read.X * x1 + up.X * y1, ay = textPos.Y + read.Y * x1 + up.Y * y1;
            int bx = ax + read.X * textWidth + up.X * textHeight, by = ay + read.Y * textWidth + up.Y * textHeight;
            return new TCoordRect(Math.Min(ax, bx), Math.Max(ay, by), Math.Max(ax, bx), Math.Min(ay, by));
        }
    }
}
