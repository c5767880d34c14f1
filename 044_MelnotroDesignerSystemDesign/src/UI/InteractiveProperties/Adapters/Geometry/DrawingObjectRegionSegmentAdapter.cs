/*
 * Adapts one segment of a region so the property panel can show and edit its point coordinates and
 * arc angle. Coordinates appear as length strings in the document's measurement system and are
 * stored as points. A point edit goes through a vertex editor built from the previous, current and
 * next segments. An angle edit goes through an arc-angle editor built from the segment and the one
 * after it. Both editors are created on first use and then cached. Neither runs its commands when
 * it produces none.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.PropertiesEditors;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region.VertexEditors;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Units;
using Melnotro.Designer.SystemDesign.Services.PolygonRendering;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Infrastructure.Commands.Interfaces;
using Rt_SystemDesign;
using MeasurementSystem = Rt_SystemDesign.MeasurementSystem;


namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;

public class DrawingObjectRegionSegmentAdapter : ChangeableObjectAdapter, IDrawingObjectRegionSegment
{
    private readonly DrawingPolySegment segment;
    private readonly RegionDocumentItem region;
    /// <summary>
    /// Holds a value only while ChangeArc is running. SetAngle ignores calls made during that
    /// window.
    /// </summary>
    private double? currentAngle;
    private SegmentWrapper? targetSegmentWrapper;
    private IArcAngleEditor? arcAngleEditor;
    private IVertexEditor? segmentPointEditor;
    private readonly IPropertyEditorsFactory editorsFactory = new PropertyEditorsFactory();

    public DrawingObjectRegionSegmentAdapter(RegionDocumentItem region, DrawingPolySegment segment)
        : base(region.Document)
    {
        this.segment = segment;
        this.region = region;
    }

    /// <summary>
    /// Set by composition, not by the constructor. It must be filled before TargetSegmentWrapper or
    /// the angle setter is used.
    /// </summary>
    [Import] private IPolygonRenderingService polygonRenderingService = null!;

    [Import] private IVertexEditorsFactory vertexEditorsFactory = null!;

    public DrawingPolySegment Segment => segment;

    /// <summary>
    /// The wrapper is created on first access and reused afterwards.
    /// </summary>
    public SegmentWrapper TargetSegmentWrapper => targetSegmentWrapper ??= new SegmentWrapper(segment, polygonRenderingService);

    public int GetIndex()
    {
        return region.GetIndexBySegment(segment);
    }

    public string GetPointX()
    {
        return ConvertPointsToLength(segment.Point.X);
    }

    public void SetPointX(string value)
    {
        // Parses the string in the document's units and converts it to points. The Y coordinate is
        // kept.
        var newValue = ConvertLengthToPoints(value);
        ChangeSegmentPoint(new Point(newValue, segment.Point.Y));
    }

    public string GetPointY()
    {
        return ConvertPointsToLength(segment.Point.Y);
    }

    public void SetPointY(string value)
    {
        var newValue = ConvertLengthToPoints(value);
        ChangeSegmentPoint(new Point(segment.Point.X, newValue));
    }

    public string GetAngle()
    {
        return AngleConverter.ConvertFrom(TargetSegmentWrapper.ArcFullAngle);
    }

    public void SetAngle(string value)
    {
        var angle = AngleConverter.ConvertTo(value);
        // Skips the edit when the segment is already an arc with exactly this angle. The check
        // applies only once the wrapper has been created.
        if (targetSegmentWrapper != null
            && targetSegmentWrapper.IsArc
            && targetSegmentWrapper.ArcFullAngle == angle) return;
        if (!currentAngle.HasValue)
        {
            ChangeArc(angle);
        }
    }

    private void ChangeSegmentPoint(Point point)
    {
        int segmentIndex = region.GetIndexBySegment(segment);
        var prevSegment = region.GetPreviousSegmentForIndex(segmentIndex);
        var nextSegment = region.GetNextSegmentForIndex(segmentIndex);
        // The editor is cached, so it keeps the neighbouring segments found on the first call.
        segmentPointEditor ??= vertexEditorsFactory.NewSimpleVertexEditor(region, prevSegment, segment, nextSegment);
        segmentPointEditor.EditSegments(point);
        var commands = segmentPointEditor.GetChangedCommands(region);
        // When the edit produces no commands, nothing is executed and no segment-change
        // notification is raised.
        if (commands.IsNullOrEmpty())
        {
            return;
        }

        // With no document the commands are skipped, but NotifySegmentsChanged still runs.
        region.Document?.CommandContext.Execute(commands);
        region.NotifySegmentsChanged();
    }

    /// <summary>
    /// If no commands come back, currentAngle is cleared and nothing runs.
    /// </summary>
    private void ChangeArc(double arcAngle)
    {
        // Marks an arc change as in progress so that SetAngle calls made meanwhile are ignored.
        currentAngle = arcAngle;

        int segmentIndex = region.GetIndexBySegment(segment);
        var nextSegment = region.GetNextSegmentForIndex(segmentIndex);
        arcAngleEditor ??= editorsFactory.NewArcAngleEditor(segment, nextSegment, polygonRenderingService);
        arcAngleEditor.EditAngle(arcAngle);
        var commands = arcAngleEditor.GetChangedCommands(region);
        if (commands.IsNullOrEmpty())
        {
            currentAngle = null;
            return;
        }

        region.Document?.CommandContext.Execute(commands);
        // Cleared before the change message is sent, so an angle set in response to that message
        // is processed.
        currentAngle = null;
        region.Document?.Context.SendMessage(new DrawingPrimitiveChangedMessage(this));
    }

    protected string ConvertPointsToLength(double points)
    {
        // Precision comes from the document options. It is null when the region has no document.
        return DimensionToUnitValueConverter.ConvertTo(
            points,
            GetMeasurementSystem(),
            region.Document?.DocumentOptions.DualTolerancePrecision);
    }

    protected double ConvertLengthToPoints(string length)
    {
        return DimensionToUnitValueConverter.ConvertFrom(length, GetMeasurementSystem());
    }

    /// <summary>
    /// Maps the document's unit setting to the Rt_SystemDesign enum. A missing document counts as
    /// metric, and any non-metric value becomes imperial.
    /// </summary>
    private MeasurementSystem GetMeasurementSystem()
    {
        return (region.Document?.MeasurementSystem ?? Melnotro.Designer.SystemDesign.Interfaces.Units.MeasurementSystem.Metric) == Melnotro.Designer.SystemDesign.Interfaces.Units.MeasurementSystem.Metric
            ? MeasurementSystem.Metric
            : MeasurementSystem.Imperial;
    }
}
