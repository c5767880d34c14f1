namespace SchLibGenerationTool.Common.SchLib
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using DXP;
    using SCH;

    using SchLibGenerationTool.Model;

    using Pin = Model.Pin;

    /// <summary>
    /// Implements <see cref="CalcEngine"/> class.
    /// </summary>
    public class CalcEngine
    {
        /// <summary>
        /// Is the step size.
        /// </summary>
        private const int Step = 1000000;

        /// <summary>
        /// Is the minimum width of the component.
        /// </summary>
        private const int MinWidth = 2000000;

        /// <summary>
        /// Is the minimum height of the component.
        /// </summary>
        private const int MinHeight = 2000000;

        /// <summary>
        /// Is the empty point.
        /// </summary>
        private static readonly rt_basic.TLocation EmptyPoint = new rt_basic.TLocation();

        /// <summary>
        /// Is a factory class.
        /// </summary>
        private readonly SchFactory factory;

        /// <summary>
        /// Is the default position of the component.
        /// </summary>
        private readonly rt_basic.TLocation defaultPosition;

        /// <summary>
        /// Calculated end position.
        /// </summary>
        private rt_basic.TLocation endPosition;

        /// <summary>
        /// Positions in relation to the center.
        /// </summary>
        private readonly Dictionary<Guid, int> pinsShifts = new Dictionary<Guid, int>();

        /// <summary>
        /// Is the prepared positions of pins.
        /// </summary>
        private readonly Dictionary<Guid, rt_basic.TLocation> pinsPositions = new Dictionary<Guid, rt_basic.TLocation>();

        /// <summary>
        /// Is the left maximum width.
        /// </summary>
        private int leftMaxText;

        /// <summary>
        /// Is the right maximum width.
        /// </summary>
        private int rightMaxText;

        /// <summary>
        /// Is the top maximum width.
        /// </summary>
        private int topMaxText;

        /// <summary>
        /// Is the bottom maximum width.
        /// </summary>
        private int bottomMaxText;

        /// <summary>
        /// Is the size of external shift.
        /// </summary>
        private Size shift = Size.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalcEngine"/> class.
        /// </summary>
        /// <param name="pinsInfo">Is the pins container.</param>
        /// <param name="documentPainterView">Is the document painter.</param>
        /// <param name="factory">Is the factory of object.</param>
        public CalcEngine(PinsInfo pinsInfo, ISch_DocumentPainterView documentPainterView, SchFactory factory)
        {
            if (pinsInfo == null)
            {
                throw new ArgumentNullException(nameof(pinsInfo));
            }

            if (documentPainterView == null)
            {
                throw new ArgumentNullException(nameof(documentPainterView));
            }

            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            this.factory = factory;

            // The pin-name widths must be measured first, because defaultPosition and every later
            // size and position read the four *MaxText fields.
            this.CalcMaxText(pinsInfo, documentPainterView);

            // Top-left corner of the body. X leaves one pin length on the left for the left-side
            // pins. Y sits one Step plus the top text band above the origin, and the body extends
            // downward from it, since endPosition.Y is this Y minus the height.
            this.defaultPosition = new rt_basic.TLocation
            {
                X = factory.GetPinLength(),
                Y = Step + this.topMaxText
            };

            // These calls also fill pinsShifts, which CalcPinsPosition needs for every pin. Sides
            // are visited in the order left, right, bottom, top, and a repeated pin id keeps the
            // first shift recorded.
            var height = this.CalcPinsHeight(pinsInfo);
            var width = this.CalcPinsWidth(pinsInfo);

            // Needs both sizes, and must run before CalcPinsPosition, which puts right and bottom
            // pins on this end corner.
            this.endPosition = this.CalcEndPosition(width, height, pinsInfo);

            this.CalcPinsPosition(pinsInfo);
        }

        /// <summary>
        /// Gets the component start position.
        /// </summary>
        /// <returns>Component start point.</returns>
        public rt_basic.TLocation GetComponentStartPosition()
        {
            // The shift is added on every read, so calling AddShift after construction still moves
            // all returned points.
            return this.ApplyShift(this.defaultPosition);
        }

        /// <summary>
        /// Gets the component end position.
        /// </summary>
        /// <returns>Component end point.</returns>
        public rt_basic.TLocation GetComponentEndPosition()
        {
            return this.ApplyShift(this.endPosition);
        }

        /// <summary>
        /// Gets the pin position.
        /// </summary>
        /// <param name="pin">Is a pin container.</param>
        /// <returns>Pin position.</returns>
        public rt_basic.TLocation GetPinPosition(Pin pin)
        {
            if (pin == null)
            {
                throw new ArgumentNullException(nameof(pin));
            }

            // A pin not seen at construction gets the origin plus the shift instead of an error.
            if (this.pinsPositions.ContainsKey(pin.Id))
            {
                return this.ApplyShift(this.pinsPositions[pin.Id]);
            }

            return this.ApplyShift(EmptyPoint);
        }

        /// <summary>
        /// Adds shift value.
        /// </summary>
        /// <param name="shift">Is a shift value.</param>
        public void AddShift(Size shift)
        {
            // Replaces any earlier shift; it does not add to it.
            this.shift = shift;
        }

        /// <summary>
        /// Rounds up the value.
        /// </summary>
        /// <param name="value">Is the value to round up.</param>
        /// <param name="minLength">Is the minimum length.</param>
        private static int Round(int value, int minLength)
        {
            // Rounds up to the next multiple of minLength, e.g. Round(12345, 10000) = 20000. Exact
            // multiples, zero and negative values (whose remainder is not positive) come back
            // unchanged. minLength must not be zero.
            var mod = value % minLength;
            if (mod > 0)
            {
                value += minLength - mod;
            }

            return value;
        }

        /// <summary>
        /// Checks the placement pins on right side.
        /// </summary>
        /// <param name="pinsInfo">Is the collection of pins.</param>
        /// <returns>true, if pins are placed on right from the top; otherwise - false.</returns>
        private static bool IsRightFromTop(PinsInfo pinsInfo)
        {
            // For the connector styles the right column is numbered from the top, like the left
            // one; otherwise it runs upward from the bottom.
            return pinsInfo.PinLayoutStyle == PinLayoutStyles.Connector ||
                   pinsInfo.PinLayoutStyle == PinLayoutStyles.ConnectorZigZag;
        }

        /// <summary>
        /// Gets the list of pins by sides.
        /// </summary>
        /// <param name="pinsInfo">Is the collection of pins.</param>
        /// <param name="side">Is the side value.</param>
        private static List<Pin> GetPinsBySide(PinsInfo pinsInfo, Sides side)
        {
            if (pinsInfo.Pins == null)
            {
                return new List<Pin>();
            }

            var pins = pinsInfo.Pins.Where(m => m.Side == side);

            // With groups, pins of one group stay together, ordered by group name and then by
            // position; OrderBy is a stable sort, so ties keep their input order.
            if (pinsInfo.UseGroups)
            {
                var pp = pins.OrderBy(m => m.GroupName).ThenBy(m => m.Position);
                return pp.ToList();
            }

            return pins.OrderBy(m => m.Position).ToList();
        }

        /// <summary>
        /// Gets the size of the text.
        /// </summary>
        /// <param name="text">Is the text.</param>
        /// <param name="documentPainterView">Is the document painter.</param>
        /// <param name="customFontId">Is the ID of the custom font.</param>
        /// <param name="location">A point is used to place the text.</param>
        /// <returns>The size of the text.</returns>
        private static int GetTextSize(
            string text,
            ISch_DocumentPainterView documentPainterView,
            int customFontId,
            rt_basic.TLocation location)
        {
            Basic.TCoordRect coordRect;
            // The text is measured at the origin, so the right edge X2 of its bounding box equals
            // its width.
            documentPainterView.GetStringMaxMin(location, text, customFontId, out coordRect);
            var maxX = coordRect.x2;
            return maxX;
        }

        /// <summary>
        /// Calculates the position of the pins.
        /// </summary>
        /// <param name="pinsInfo">Is the collection of pins.</param>
        private void CalcPinsPosition(PinsInfo pinsInfo)
        {
            if (pinsInfo.Pins == null)
            {
                return;
            }

            // Every pin must already have a shift from CalcShiftPins, or the indexer throws
            // KeyNotFoundException; a repeated pin id makes Add throw ArgumentException.
            foreach (var pin in pinsInfo.Pins)
            {
                var shift = this.pinsShifts[pin.Id];
                var result = EmptyPoint;

                // Without a connector style the pins run counter-clockwise: left side downward,
                // bottom rightward, right side upward, top leftward.
                switch (pin.Side)
                {
                    case Sides.Bottom:
                        // Bottom pins run left to right, starting one Step past the band taken by
                        // the left-side pin names.
                        result.X = this.defaultPosition.X + this.leftMaxText + shift;
                        result.Y = this.endPosition.Y;
                        break;

                    case Sides.Right:
                        result.X = this.endPosition.X;

                        if (IsRightFromTop(pinsInfo))
                        {
                            // Goes down from the top with negative shifts, matching the left
                            // column row for row.
                            result.Y = this.defaultPosition.Y - this.topMaxText + shift;
                        }
                        else
                        {
                            // Goes up from the bottom edge with positive shifts, starting above
                            // the bottom text band.
                            result.Y = this.endPosition.Y + this.bottomMaxText + shift;
                        }

                        break;

                    case Sides.Top:
                        // Top shifts are negative, so these pins run right to left, starting
                        // inside the right text band.
                        result.X = this.endPosition.X - this.rightMaxText + shift;
                        result.Y = this.defaultPosition.Y;
                        break;

                    case Sides.Left:
                        result.X = this.defaultPosition.X;
                        // defaultPosition.Y - topMaxText equals Step, so the first left pin (shift
                        // -Step) lands at Y = 0 before the external shift.
                        result.Y = this.defaultPosition.Y + shift - this.topMaxText;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException($"Sides does not contain {pin.Side}");
                }

                this.pinsPositions.Add(pin.Id, result);
            }
        }

        /// <summary>
        /// Calculates the maximum size of text (pins).
        /// </summary>
        /// <param name="pinsInfo">Is the collection of pins.</param>
        /// <param name="documentPainterView">Is the document painter.</param>
        private void CalcMaxText(PinsInfo pinsInfo, ISch_DocumentPainterView documentPainterView)
        {
            var customFontId = this.factory.GetPinCustomFontId();
            var location = new rt_basic.TLocation();

            if (pinsInfo.Pins != null)
            {
                foreach (var pin in pinsInfo.Pins)
                {
                    // Width of each pin name, kept per side; a Sides value outside the four
                    // throws.
                    var position = GetTextSize(pin.DisplayName, documentPainterView, customFontId, location);

                    switch (pin.Side)
                    {
                        case Sides.Bottom:
                            if (this.bottomMaxText < position)
                            {
                                this.bottomMaxText = position;
                            }

                            break;

                        case Sides.Right:
                            if (this.rightMaxText < position)
                            {
                                this.rightMaxText = position;
                            }

                            break;

                        case Sides.Top:
                            if (this.topMaxText < position)
                            {
                                this.topMaxText = position;
                            }

                            break;

                        case Sides.Left:
                            if (this.leftMaxText < position)
                            {
                                this.leftMaxText = position;
                            }

                            break;

                        default:
                            throw new ArgumentOutOfRangeException($"Sides does not contain {pin.Side}");
                    }
                }
            }

            // Each band is rounded up to a multiple of 10000, so a name 12345 wide reserves 20000.
            this.leftMaxText = Round(this.leftMaxText, 10000);
            this.rightMaxText = Round(this.rightMaxText, 10000);
            this.topMaxText = Round(this.topMaxText, 10000);
            this.bottomMaxText = Round(this.bottomMaxText, 10000);
        }

        /// <summary>
        /// Calculates the width of the component.
        /// </summary>
        /// <param name="pinsInfo">Is the collection of pins.</param>
        private int CalcPinsWidth(PinsInfo pinsInfo)
        {
            var pinsWidth1 = this.CalcShiftPins(pinsInfo, Sides.Bottom, Step);
            // The top step is negative, but CalcShiftPins returns an absolute value, so the wider
            // of the two rows sets the width.
            var pinsWidth2 = this.CalcShiftPins(pinsInfo, Sides.Top, -1000000);

            if (pinsWidth1 < pinsWidth2)
            {
                pinsWidth1 = pinsWidth2;
            }

            return pinsWidth1;
        }

        /// <summary>
        /// Calculates the height of the component.
        /// </summary>
        /// <param name="pinsInfo">Is the collection of pins.</param>
        private int CalcPinsHeight(PinsInfo pinsInfo)
        {
            // Left pins count downward, hence the negative step; the taller of the two columns
            // sets the height.
            var pinsHeight1 = this.CalcShiftPins(pinsInfo, Sides.Left, -1000000);

            var rightStep = IsRightFromTop(pinsInfo) ? -1000000 : Step;
            var pinsHeight2 = this.CalcShiftPins(pinsInfo, Sides.Right, rightStep);

            if (pinsHeight1 < pinsHeight2)
            {
                pinsHeight1 = pinsHeight2;
            }

            return pinsHeight1;
        }

        /// <summary>
        /// Calculates the shift pins.
        /// </summary>
        /// <param name="pinsInfo">Is the collection of pins.</param>
        /// <param name="side">Is the side value.</param>
        /// <param name="step">Is the step.</param>
        private int CalcShiftPins(PinsInfo pinsInfo, Sides side, int step)
        {
            var pins = GetPinsBySide(pinsInfo, side);

            var result = 0;
            var groupName = string.Empty;

            // Each pin adds one step, and each new group adds one extra empty step first. E.g.
            // with step 1000000 and groups A, A, B the shifts are 1000000, 2000000 and 4000000.
            for (var i = 0; i < pins.Count; i++)
            {
                var pin = pins[i];

                if (pinsInfo.UseGroups)
                {
                    if (string.Equals(groupName, pin.GroupName))
                    {
                        result += step;
                    }
                    else
                    {
                        // The first pin always gets a single step whatever its group, so no gap
                        // opens before the first group.
                        if (i == 0)
                        {
                            result += step;
                        }
                        else
                        {
                            result += step * 2;
                        }

                        groupName = pin.GroupName;
                    }
                }
                else
                {
                    result += step;
                }

                this.AddPinPosition(pin, result);
            }

            // A trailing step leaves room after the last pin: three ungrouped pins end at 3000000
            // and return 4000000. A side with no pins returns 0, which CalcEndPosition replaces
            // with the minimum size.
            if (result != 0)
            {
                result += step;
                result = Math.Abs(result);
            }

            return Math.Abs(result);
        }

        /// <summary>
        /// Adds the pin position.
        /// </summary>
        /// <param name="pin">Is the pin entity.</param>
        /// <param name="shift">Is the shift value.</param>
        private void AddPinPosition(Pin pin, int shift)
        {
            // An id already recorded keeps its first shift.
            if (this.pinsShifts.ContainsKey(pin.Id))
            {
                return;
            }

            this.pinsShifts.Add(pin.Id, shift);
        }

        /// <summary>
        /// Calculates the end position.
        /// </summary>
        /// <param name="pinsWidth">Is the width of the pins.</param>
        /// <param name="pinsHeight">Is the height of the pins.</param>
        /// <param name="pinsInfo">Is the collection of pins.</param>
        private rt_basic.TLocation CalcEndPosition(int pinsWidth, int pinsHeight, PinsInfo pinsInfo)
        {
            var width = MinWidth;
            var height = MinHeight;

            // A pair of sides with no pins falls back to the minimum, so the body still spans at
            // least 2000000 on that axis.
            if (pinsHeight == 0)
            {
                pinsHeight = MinHeight;
            }

            if (pinsWidth == 0)
            {
                pinsWidth = MinWidth;
            }

            // Height is the top text band plus the pin column plus the bottom text band, e.g.
            // 30000 + 4000000 + 20000 = 4050000, which exceeds MinHeight.
            var sizeY = this.topMaxText + pinsHeight + this.bottomMaxText;

            if (height < sizeY)
            {
                height = sizeY;
            }

            var sizeX = this.leftMaxText + pinsWidth + this.rightMaxText;

            if (width < sizeX)
            {
                width = sizeX;
            }

            var length = this.factory.GetPinLength();

            if (pinsInfo.Pins != null)
            {
                // With right-side pins the width becomes a whole number of pin lengths, so
                // endPosition.X, where those pins sit, is a multiple of the pin length beyond
                // defaultPosition.X. The same applies to the height when there are bottom pins.
                if (pinsInfo.Pins.Any(m => m.Side == Sides.Right))
                {
                    width = Round(width, length);
                }

                if (pinsInfo.Pins.Any(m => m.Side == Sides.Bottom))
                {
                    height = Round(height, length);
                }
            }

            return new rt_basic.TLocation
            {
                X = this.defaultPosition.X + width,
                Y = this.defaultPosition.Y - height
            };
        }

        /// <summary>
        /// Applies the shift to the point.
        /// </summary>
        /// <param name="point">Is the point.</param>
        private rt_basic.TLocation ApplyShift(rt_basic.TLocation point)
        {
            // A zero shift returns the point unchanged.
            if (this.shift == Size.Empty)
            {
                return point;
            }

            point.X += this.shift.Width;
            point.Y += this.shift.Height;

            return point;
        }
    }
}
