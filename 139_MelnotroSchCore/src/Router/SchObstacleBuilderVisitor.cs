/*
 * Turns schematic objects into weighted grid points for a router by visiting each object and
 * reporting each point as (x, y, fee) through the inherited Action. Wires are marked at both ends
 * and, when horizontal or vertical, at each grid step in between. Parts, ports, sheet symbols and
 * similar symbols add the outline of their bounding rectangle plus a point per pin. Net labels add
 * their anchor and a run of points along the text, and several small objects add only their
 * location when not floating. Object types with empty overloads add no points.
 */
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Router;
using rt_basic;
using Rt_Schematic;
using NetLabel = Melnotro.Sch.Core.Design.NetLabel;

namespace Melnotro.Sch.Core.Router;
public sealed class SchObstacleBuilderVisitor : ObstacleBuilderVisitor, ISchObjectVisitor
{
    /// <summary>
    /// The constructor only accepts this IDataProvider, so the cast back from the base property is
    /// expected to succeed.
    /// </summary>
    private IDataProvider DataProvider => (base.DataProvider as IDataProvider)!;

    /// <summary>
    /// Spacing between sampled points and the grid that rectangles and text edges are aligned to.
    /// </summary>
    private readonly int gridSize;
    private readonly Layer2Base.Utils.BoundingRectangleCalculator bboxCalculator = new(false, false, false);

    public SchObstacleBuilderVisitor(int gridSize, IDataProvider dataProvider) : base(dataProvider)
    {
        this.gridSize = gridSize;
    }

    /// <summary>
    /// One calculator is reused for every object; resetting it keeps the previous object's bounds
    /// from enlarging the next rectangle.
    /// </summary>
    private Layer2Base.Utils.BoundingRectangleCalculator GetBoundingRectangleCalculator()
    {
        bboxCalculator.Reset();
        return bboxCalculator;
    }

    private void Visit(Connection connection)
    {
        var segments = connection.GetSegments(false);
        foreach (var segment in segments)
        {
            var points = segment.GetPoints();
            // NOTE: a vertical wire has no X delta so dX will be 0
            var deltaX = points.p1.X != points.p2.X && points.p1.Y == points.p2.Y ? gridSize : 0;
            // NOTE: a horizontal wire has no Y delta so dY will be 0
            var deltaY = points.p1.X == points.p2.X && points.p1.Y != points.p2.Y ? gridSize : 0;

            Action(points.p1.X, points.p1.Y, 500);
            Action(points.p2.X, points.p2.Y, 500);

            // The deltas differ only for axis-aligned segments, so diagonal and zero-length ones
            // skip the walk, which would make no progress with a zero step.
            if (deltaX != deltaY)
            {
                // NOTE: only horizontal or vertical wires can intersect with other nets, so we cut them at every grid step
                var beginPoint = points.p1;
                var endPoint = points.p2;
                // Example, with p1 comparing below p2: p1 (0,0), p2 (30,0), grid 10 marks (0,0),
                // (10,0) and (20,0) with the net fee; the loop stops before (30,0), which already
                // got its end-point call.
                while (beginPoint.CompareTo(endPoint) < 0)
                {
                    Action(beginPoint.X, beginPoint.Y, RouterConfig.IntersectNetFee);
                    beginPoint = new Point(beginPoint.X + deltaX, beginPoint.Y + deltaY);
                }
            }
        }
    }

    private void Visit(PartBase partBase, int pinsFee)
    {
        var bboxCalculator = GetBoundingRectangleCalculator();
        bboxCalculator.ProcessObject(partBase.SchData);
        // The rectangle is measured in the SchData's own coordinates, and this offset shifts it to
        // where the part actually sits.
        var offset = Point.Diff(partBase.Location, partBase.SchData.GetLocation().ToPoint());
        Process(bboxCalculator.GetRect(), RouterConfig.IntersectPartFee, offset);

        // Pins are marked after the outline with the caller's fee, so a pin lying on the outline
        // gets a second Action call.
        foreach (var pin in partBase.GetPinsBase(false))
        {
            var pinLoc = pin.Location;
            Action(pinLoc.X, pinLoc.Y, pinsFee);
        }
    }

    public void Visit(Design.Blanket blanket)
    {
    }

    public void Visit(Bus bus)
    {
        // The cast selects the private wire overload instead of calling this method again.
        Visit((Connection) bus);
    }

    public void Visit(BusEmpty busEmpty)
    {
    }

    public void Visit(BusEntry busEntry)
    {
    }

    public void Visit(CompileMask compileMask)
    {
    }

    public void Visit(CrossSheetConnector crossSheet)
    {
        Visit(crossSheet, RouterConfig.IntersectPinFee);
    }

    public void Visit(DifferentialPair diffPair)
    {
        // A floating differential pair adds nothing; an attached one adds only its location.
        if (diffPair.IsFloating(DataProvider.ObjectProvider))
        {
            return;
        }

        Action(diffPair.Location.X, diffPair.Location.Y, RouterConfig.IntersectDiffPairFee);
    }

    public void Visit(HarnessConnector harnessConnector)
    {
        Visit(harnessConnector, RouterConfig.IntersectSheetEntryHarnessEntryFee);
    }

    public void Visit(ManualJunction manualJunction)
    {
        Action(manualJunction.Location.X, manualJunction.Location.Y, 1008);
    }

    public void Visit(Net net)
    {
        Visit((Connection) net);
    }

    public void Visit(NetEmpty netEmpty)
    {
    }

    public void Visit(NetLabel netLabel)
    {
        // The anchor depends on the label being attached, but the text run below is added either
        // way.
        if (!netLabel.IsFloating(DataProvider.ObjectProvider))
        {
            Action(netLabel.Location.X, netLabel.Location.Y, RouterConfig.IntersectNetLabelFee);
        }

        var boundingRectangleCalculator = GetBoundingRectangleCalculator();
        boundingRectangleCalculator.ProcessObject((ISchDataGraphicalObject) netLabel.SchData, true);
        var boundingRect = boundingRectangleCalculator.GetRect();
        // Only the 0 and 90 degree orientations add text points; any other orientation leaves just
        // the anchor.
        if (netLabel.Orientation == TRotationBy90.eRotate0)
        {
            var y = GeomUtils.SnapToGrid(boundingRect.Bottom, gridSize);
            var x = GeomUtils.SnapToGrid(boundingRect.Left, gridSize);
            // Example: snapped left 10 and Right 47 with grid 10 mark x = 10, 20, 30 and 40 along
            // the snapped bottom.
            while (x <= boundingRect.Right)
            {
                Action(x, y, RouterConfig.IntersectTextFee);
                x += gridSize;
            }
        }
        else if (netLabel.Orientation == TRotationBy90.eRotate90)
        {
            // Rotated text is marked as a column at the snapped right edge, from the snapped
            // bottom up to Top.
            var x = GeomUtils.SnapToGrid(boundingRect.Right, gridSize);
            var y = GeomUtils.SnapToGrid(boundingRect.Bottom, gridSize);
            while (y <= boundingRect.Top)
            {
                Action(x, y, RouterConfig.IntersectTextFee);
                y += gridSize;
            }
        }
    }

    public void Visit(NoErc noErc)
    {
        if (!noErc.IsFloating(DataProvider.ObjectProvider))
        {
            Action(noErc.Location.X, noErc.Location.Y, RouterConfig.IntersectNoErcFee);
        }
    }

    public void Visit(ParameterSet parameterSet)
    {
        if (!parameterSet.IsFloating(DataProvider.ObjectProvider))
        {
            Action(parameterSet.Location.X, parameterSet.Location.Y, RouterConfig.IntersectParameterSetFee);
        }
    }

    public void Visit(Part part)
    {
        Visit(part, RouterConfig.IntersectPinFee);
    }

    public void Visit(Port port)
    {
        Visit(port, RouterConfig.IntersectPinFee);
    }

    public void Visit(PowerObject powerObject)
    {
        Visit(powerObject, RouterConfig.IntersectPinFee);
    }

    public void Visit(Probe probe)
    {
        if (!probe.IsFloating(DataProvider.ObjectProvider))
        {
            Action(probe.Location.X, probe.Location.Y, 1009);
        }
    }

    public void Visit(SheetSymbol sheetSymbol)
    {
        Visit(sheetSymbol, RouterConfig.IntersectSheetEntryHarnessEntryFee);
    }

    public void Visit(SignalHarness signalHarness)
    {
        Visit((Connection) signalHarness);
    }

    public void Visit(SignalHarnessEmpty signalHarnessEmpty)
    {
    }

    public void Visit(BaseObject baseObject)
    {
    }

    public void Visit(Polygon polygon)
    {
    }

    public void Visit(NoErcInactive noErcInactive)
    {
    }
    
    public void Visit(BlanketCollapsed blanketCollapsed)
    {
    }

    public void Visit(CompileMaskCollapsed compileMaskCollapsed)
    {
    }

    public void Visit(Design.Label label)
    {
    }

    public void Visit(Design.Parameter parameter)
    {
    }

    public void Visit(TextFrame textFrame)
    {
    }

    public void Visit(Design.ElectronicsSystemDesign.FunctionalBlock functionalBlock)
    {
    }

    public void Visit(Design.ElectronicsSystemDesign.FunctionalConnectionLine functionalConnectionLine)
    {
        Visit((Connection)functionalConnectionLine);
    }

    public void Visit(Design.SchematicBlock schematicBlock)
    {
    }

    public void Visit(ReuseSheetSymbol reuseSheetSymbol)
    {
        // A reuse sheet symbol is handled exactly like a plain sheet symbol.
        Visit((SheetSymbol) reuseSheetSymbol);
    }

    private void Process(TRect rect, int value, Point offset)
    {
        // NOTE: Snaping of the TRect is not as simple as snaping the points (as in DXP)
        // because, for example, Right and Left edges must be on the grid to be proceeded here.
        // But in some cases e.g. a pastening component the grid may be very weird (something like
        // xgrid=7.62, by selecting X in a Location property has to be snapped such that to be divisible
        // by 7.62 (and probably more). So lets assume that in this context snaping of the rectangle is
        // the reverse action of rectangle shrink.
        rect = rect.MoveBy(offset.X, offset.Y).ShrinkToGrid(gridSize);
        // Walks the perimeter: bottom and top edges at each grid x, then left and right edges at
        // each grid y. Example: Left 0, Right 20, Bottom 0, Top 10, grid 10 gives ten Action
        // calls, with each corner visited twice.
        var x = rect.Left;
        while (x <= rect.Right)
        {
            Action(x, rect.Bottom, value);
            Action(x, rect.Top, value);
            x += gridSize;
        }

        var y = rect.Bottom;
        while (y <= rect.Top)
        {
            Action(rect.Left, y, value);
            Action(rect.Right, y, value);
            y += gridSize;
        }
    }
}
