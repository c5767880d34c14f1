/*
 * Converts harness objects into obstacle cells by calling the Action delegate (x, y, fee) set by
 * whoever creates the visitor. A component has the outline of its bounding rectangle, moved to the
 * component's location and snapped to the grid, marked with the part fee, and each of its
 * sub-objects marked with the pin fee. A wire has each segment's endpoints marked with 500, and
 * the interior grid points of horizontal or vertical segments marked with the net fee. Every other
 * visited type adds nothing.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.DesignUtils.Builders;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Router;
using Melnotro.Sch.Layer2Base.Utils;
using rt_basic;
using System;

namespace Melnotro.Har.WiringDiagram.Router
{
    public sealed class HarnessWiringDiagramObstacleBuilderVisitor : ObstacleBuilderVisitor, IHarnessWiringDiagramObjectsVisitor
    {
        private new IDataProvider DataProvider => base.DataProvider as IDataProvider;
        /// <summary>
        /// A single calculator is reused for every object; it is reset before each use so earlier
        /// objects do not enlarge the next rectangle.
        /// </summary>
        private BoundingRectangleCalculator bboxCalculator = new BoundingRectangleCalculator(false, false, false);
        private readonly int gridSize;

        public HarnessWiringDiagramObstacleBuilderVisitor(int gridSize, IDataProviderBase dataProvider)
            : base(dataProvider)
        { this.gridSize = gridSize; }

        private BoundingRectangleCalculator GetBoundingRectangleCalculator()
        {
            bboxCalculator.Reset();
            return bboxCalculator;
        }

        private void Visit(HarnessComponentBase harnessComponentBase, int pinsFee)
        {
            var calc = GetBoundingRectangleCalculator();
            calc.ProcessObject(harnessComponentBase.DataObject);
            // The rectangle is computed from the data object, and this offset between the
            // component location and the data object location moves it to the component's placed
            // position.
            Point offset = Point.Diff(harnessComponentBase.Location, harnessComponentBase.DataObject.GetLocation().ToPoint());
            Process(calc.GetRect(), RouterConfig.IntersectPartFee, offset);

            // Sub-object locations are used as they are, without the offset, and get the fee
            // chosen by the caller.
            foreach (var pin in harnessComponentBase.GetSubObjects())
            {
                var pinLocation = pin.Location;
                Action(pinLocation.X, pinLocation.Y, pinsFee);
            }
        }
        public void Visit(HarnessComponent harnessComponent) => Visit(harnessComponent, RouterConfig.IntersectPinFee);
        public void Visit(HarnessWire harnessWire)
        {
            foreach (var segment in harnessWire.GetSegments(false))
            {
                var (p1, p2) = segment.GetPoints();
                // A horizontal segment steps in x and a vertical one in y. For a diagonal or
                // zero-length segment both steps are 0. For example, with gridSize 10, the segment
                // (0,0)-(40,0) gets xDiff 10 and yDiff 0.
                var xDiff = p1.X != p2.X && p1.Y == p2.Y ? gridSize : 0;
                var yDiff = p1.X == p2.X && p1.Y != p2.Y ? gridSize : 0;

                // Both endpoints always get fee 500, whatever the segment's direction.
                Action(p1.X, p1.Y, 500);
                Action(p2.X, p2.Y, 500);

                // True only for strictly horizontal or vertical segments. The walk starts one step
                // past p1 and stops once a point no longer compares below p2, so the example marks
                // (10,0), (20,0) and (30,0) with the net fee.
                if (xDiff != yDiff)
                {
                    var p = new Point(p1.X + xDiff, p1.Y + yDiff);
                    while (p.CompareTo(p2) < 0)
                    {
                        Action(p.X, p.Y, RouterConfig.IntersectNetFee);
                        p = new Point(p.X + xDiff, p.Y + yDiff);
                    }
                }
            }
        }
        /// <summary>
        /// Splices, inline splices, signals, labels, shields, twists, no-connects, cables, wire
        /// breaks, text frames and notes add no obstacles.
        /// </summary>
        public void Visit(HarnessSplice harnessSplice)
        {
        }

        public void Visit(HarnessInlineSplice harnessInlineSplice)
        {
        }

        public void Visit(HarnessLogicalSignal harnessLogicalSignal)
        {
        }

        public void Visit(HarnessWireLabel harnessWireLabel)
        {
        }

        public void Visit(HarnessShield harnessShield)
        {
        }

        public void Visit(HarnessShieldWithConnection harnessShieldWithConnection)
        {
        }

        public void Visit(HarnessTwist harnessTwist)
        {
        }

        public void Visit(HarnessNoConnect harnessNoConnect)
        {
        }

        public void Visit(HarnessCable harnessCable)
        {
        }

        public void Visit(HarnessWireBreak harnessWireBreak)
        {
        }
        /// <summary>
        /// Moves the rectangle by the offset and shrinks it to the grid, then marks the top and
        /// bottom edges at each grid step from Left to Right, and the left and right edges from
        /// Bottom to Top; corners are reported twice. For example, with grid 10 and a rectangle
        /// from (0,0) to (20,10), x takes 0, 10, 20 on both rows and y takes 0, 10 on both columns.
        /// gridSize must be positive for the loops to advance.
        /// </summary>
        private void Process(TRect rect, int value, Point offset)
        {
            rect = rect.MoveBy(offset.X, offset.Y).ShrinkToGrid(gridSize);
            for (int x = rect.Left; x <= rect.Right; x += gridSize)
            {
                Action(x, rect.Bottom, value);
                Action(x, rect.Top, value);
            }
            for (int y = rect.Bottom; y <= rect.Top; y += gridSize)
            {
                Action(rect.Left, y, value);
                Action(rect.Right, y, value);
            }
        }

        public void Visit(HarnessTextFrame harnessTextFrame)
        {
        }

        public void Visit(HarnessNote harnessNote)
        {
        }
    }
}
