/*
 * Builds a fixed title-block layout as three lists of primitives: rectangles, line segments and
 * text entries. Each KiCadParametricFrame instance fills its own lists in the constructor from
 * hard-coded coordinates, so Rects, Lines and Texts are ready to read as soon as the object
 * exists. Rectangles reuse the two-point shape of lines, so both are kept as (X1,Y1)-(X2,Y2)
 * pairs. The code applies no scaling to these doubles.
 */
using System.Collections.Generic;

namespace KiCadLib.SCH
{
    /// <summary>
    /// A segment stored as two endpoints; the setters let the points be moved after construction.
    /// </summary>
    internal class KiCadFrameLine
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }

        public double X2 { get; set; }
        public double Y2 { get; set; }

        public KiCadFrameLine(double x1, double y1, double x2, double y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
        }
    }

    /// <summary>
    /// Adds no members, so only the type tells a rectangle apart from a line.
    /// </summary>
    internal class KiCadFrameRect : KiCadFrameLine
    {
        public KiCadFrameRect(double x1, double y1, double x2, double y2) : base(x1, y1, x2, y2)
        {
        }
    }

    /// <summary>
    /// This is the parametric title block frame.
    /// </summary>
    internal class KiCadParametricFrame
    {
        public const double MarginSize = 10;
        public const double RepeatSize = 50;
        /// <summary>
        /// Value 2 is the far coordinate of the rectangle and of every horizontal line; the
        /// vertical lines write the same 2 as a literal in 2 + 88 and 2 + 24.
        /// </summary>
        public const double FrameSize = 2;

        /// <summary>
        /// The lists are settable, so callers can swap out a whole list after construction.
        /// </summary>
        public List<KiCadFrameRect> Rects { get; set; }
        public List<KiCadFrameLine> Lines { get; set; }
        public List<KiCadFrameText> Texts { get; set; }

        /// <summary>
        /// Each horizontal line runs from x=110 to x=2 at y=5.5, 8.5, 12.5 or 18.5, and the
        /// rectangle spans (110,34) to (2,2).
        /// </summary>
        public KiCadParametricFrame()
        {
            Rects = new List<KiCadFrameRect>();
            Lines = new List<KiCadFrameLine>();
            Texts = new List<KiCadFrameText>();

            // Rect - top Right corner
            Rects.Add(
                new KiCadFrameRect(110, 34, FrameSize, FrameSize)
            );

            // Line - Top block
            Lines.Add(
                new KiCadFrameLine(110, 5.5, FrameSize, 5.5)
            );

            // Line - top block
            Lines.Add(
                new KiCadFrameLine(110, 8.5, FrameSize, 8.5)
            );

            // Line - top block
            Lines.Add(
                new KiCadFrameLine(110, 12.5, FrameSize, 12.5)
            );

            // Line - bottom block
            Lines.Add(
                new KiCadFrameLine(110, 18.5, FrameSize, 18.5)
            );

            // Line - Top block
            Lines.Add(
                new KiCadFrameLine(2 + 88, 8.5, 2 + 88, 5.5)
            );

            // Line - Top block
            Lines.Add(
                new KiCadFrameLine(2 + 24, 8.5, 2 + 24, FrameSize)
            );

            // Every entry except the title passes MarginSize as its fourth argument.
            Texts.Add(new KiCadFrameText("Date: %D", 87, 6.9, MarginSize, false, false));
            Texts.Add(new KiCadFrameText("%K", 109, 0.1 + 4, MarginSize, false, false));
            Texts.Add(new KiCadFrameText("Rev: %R", 24, 6.9, MarginSize, true, false));
            Texts.Add(new KiCadFrameText("Size: %Z", 109, 6.9, MarginSize, false, false));
            Texts.Add(new KiCadFrameText("Id: %S/%N", 24, 0.1 + 4, MarginSize, false, false));
            // The title differs from the other entries by passing 20 and true, true.
            Texts.Add(new KiCadFrameText("Title: %T", 109, 10.7, 20, true, true));
            Texts.Add(new KiCadFrameText("File: %F", 109, 14.3, MarginSize, false, false));
            Texts.Add(new KiCadFrameText("Sheet: %P", 109, 1 + 16, MarginSize, false, false));
            Texts.Add(new KiCadFrameText("%Y", 109, 20, MarginSize, true, false));
            // The %C0 to %C3 entries sit at y=23, 26, 29 and 32, 3 units apart, below %Y at y=20.
            Texts.Add(new KiCadFrameText("%C0", 109, 21 + 2, MarginSize, false, false));
            Texts.Add(new KiCadFrameText("%C1", 109, 21 + 5, MarginSize, false, false));
            Texts.Add(new KiCadFrameText("%C2", 109, 21 + 8, MarginSize, false, false));
            Texts.Add(new KiCadFrameText("%C3", 109, 21 + 11, MarginSize, false, false));
        }

    }
}
