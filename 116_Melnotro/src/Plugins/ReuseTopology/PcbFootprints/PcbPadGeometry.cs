/*
 * Holds one pad's position and rotation inside a footprint, with the sizes and shapes of its top,
 * mid and bottom copper. It also provides the comparer that decides whether two pads can stand in
 * for each other. Sizes and shapes are read once from the pad primitive. Location and Rotation
 * stay settable so footprint geometry can shift and turn pads after construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Melnotro.Plugins.ReuseTopology.PcbPrimitives;

namespace Melnotro.Plugins.ReuseTopology.PcbFootprints
{
    public class PcbPadGeometry
    {
        public PcbPadGeometry(PcbPad pcbPad, Point location, double rotation)
        {
            this.Pad = pcbPad;
            this.Location = location;
            this.Rotation = rotation;

            // Each layer's X and Y extent become Width and Height, fixed from here on.
            this.TopSize = new Size(pcbPad.Primitive.GetState_TopXSize(), pcbPad.Primitive.GetState_TopYSize());
            this.MidSize = new Size(pcbPad.Primitive.GetState_MidXSize(), pcbPad.Primitive.GetState_MidYSize());
            this.BotSize = new Size(pcbPad.Primitive.GetState_BotXSize(), pcbPad.Primitive.GetState_BotYSize());

            this.TopShapeType = pcbPad.Primitive.GetState_TopShape();
            this.MidShapeType = pcbPad.Primitive.GetState_MidShape();
            this.BotShapeType = pcbPad.Primitive.GetState_BotShape();
        }

        public PcbPad Pad { get; private set; }
        /// <summary>
        /// Equals and GetHashCode read this value. Changing it while the pad sits in a set or
        /// dictionary that uses PadGeometryComparer leaves the entry under the wrong hash.
        /// </summary>
        public Point Location { get; set; }
        public double Rotation { get; set; }

        public Size TopSize { get; private set; }
        public Size MidSize { get; private set; }
        public Size BotSize { get; private set; }

        public RT_PCB.TShape TopShapeType { get; private set; }
        public RT_PCB.TShape MidShapeType { get; private set; }
        public RT_PCB.TShape BotShapeType { get; private set; }
    }

    class PadGeometryComparer : IEqualityComparer<PcbPadGeometry>
    {
        public static readonly PadGeometryComparer Default = new PadGeometryComparer();
                
        public bool Equals(PcbPadGeometry x, PcbPadGeometry y)
        {
            // Positions may differ by at most one unit per axis: (10,5) against (11,6) matches,
            // while (10,5) against (12,5) fails. For rotation, 90 against 270 gives -180 % 180 = 0
            // and matches, and a difference of 180.4 leaves 0.4, which rounds to 0.
            if (x.TopShapeType == y.TopShapeType &&
                x.MidShapeType == y.MidShapeType &&
                x.BotShapeType == y.BotShapeType &&
                Math.Abs(x.Location.X - y.Location.X) <= 1 &&
                Math.Abs(x.Location.Y - y.Location.Y) <= 1 &&
                Math.Round((x.Rotation - y.Rotation) % 180) == 0 &&
                x.TopSize.Width == y.TopSize.Width &&
                x.TopSize.Height == y.TopSize.Height &&
                x.MidSize.Width == y.MidSize.Width &&
                x.MidSize.Height == y.MidSize.Height &&
                x.BotSize.Width == y.BotSize.Width &&
                x.BotSize.Height == y.BotSize.Height
            )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rotation is left out of the hash. Coordinates are scaled by 0.1 and rounded, so X=104
        /// gives 10 and X=106 gives 11. Top width and height are added unscaled.
        /// </summary>
        public int GetHashCode(PcbPadGeometry obj)
        {
            // Deviation precision is 0.1
            const double deviation = 0.1;

            // Rotation dependant values are ignored, because "rotation" may deviate slightly
            int x = (int)Math.Round(deviation * obj.Location.X);
            int y = (int)Math.Round(deviation * obj.Location.Y);

            // This could be dependant on rotation, but its TopSize only since both shapes are usually the same
            return x + y + obj.TopSize.Width + obj.TopSize.Height;
        }
    }
}
