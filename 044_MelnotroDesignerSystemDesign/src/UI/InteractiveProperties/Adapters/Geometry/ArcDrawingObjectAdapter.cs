/*
 * Exposes an arc document item to the interactive property panel. Getters read the model directly.
 * Each setter turns the typed value into a handle position and passes it to the matching
 * point-edit strategy inside SetControlPoint. SetControlPoint edits the live model to work out the
 * resulting geometry, records it, puts the previous values back, and then applies the change as
 * property commands. The four strategy instances are created once per adapter and reused for every
 * edit.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Infrastructure.Commands.PropertySets;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;

public class ArcDrawingObjectAdapter :
    GeometryDrawingObjectAdapter<ArcDocumentItem>,
    IDrawingObjectArc
{
    private readonly CenterPointEditStrategy centerPointEditStrategy = new();
    private readonly FirstExtremePointEditStrategy extremePoint1EditStrategy = new();
    private readonly SecondExtremePointEditStrategy extremePoint2EditStrategy = new();
    private readonly MiddlePointEditStrategy middlePointEditStrategy = new();

    public ArcDrawingObjectAdapter(ArcDocumentItem model, DrawingDocumentAdapter document)
        : base(model, document)
    {
    }

    public override ObjectType GetPrimitiveType()
    {
        return ObjectType.Arc;
    }

    public double GetCenterPointX()
    {
        return Model.CenterPoint.X;
    }

    public void SetCenterPointX(double value)
    {
        // Only X changes. Y is taken from the current centre, so the centre handle moves
        // horizontally.
        var handlePosition = new Point(value, Model.CenterPoint.Y);
        SetControlPoint(handlePosition, centerPointEditStrategy);
    }

    public double GetCenterPointY()
    {
        return Model.CenterPoint.Y;
    }

    public void SetCenterPointY(double value)
    {
        var handlePosition = new Point(Model.CenterPoint.X, value);
        SetControlPoint(handlePosition, centerPointEditStrategy);
    }


    /// <summary>
    /// The strategy is applied directly to the model only to learn the new geometry. The model is
    /// then restored so that the change reaches it solely through the commands built below.
    /// </summary>
    private void SetControlPoint(Point point, IControlPointEditStrategy strategy)
    {
        // Snapshot of the traced properties taken before the strategy runs.
        var templateState = SavedArcState();
        templateState.Store(Model);
        strategy.EditPoint(Model, point);

        // A clone of the same traced set, filled with the values after the edit. These become the
        // target values of the commands.
        var currentState = templateState.Clone();
        currentState.Store(Model);

        Model.BeginInitialize();
        // Writes the pre-edit values back. Without this step the commands would find the model
        // already changed.
        templateState.ApplyTo(Model);
        Model.EndInitialize();

        // Builds commands that move each traced property from its restored value to the value in
        // currentState. The redraw command is added after them.
        CommandBuilder.AddCommands(PropertyCommandService.GetCommands(Model, currentState));
        CommandBuilder.AddCommand(new InvalidateVisualCommand(this, Model));

        CommandBuilder.ExecuteContext();
    }

    /// <summary>
    /// The seven traced properties together describe the arc. Store copies them from a model and
    /// ApplyTo writes them back.
    /// </summary>
    private PropertySet<ArcDocumentItem> SavedArcState()
    {
        var props = PropertyAccessorProvider.CreatePropertySet<ArcDocumentItem>();
        props.Trace<Point>(i => i.CenterPoint);
        props.Trace<Point>(i => i.MiddlePoint);
        props.Trace<Point>(i => i.ExtremePoint1);
        props.Trace<Point>(i => i.ExtremePoint2);
        props.Trace<double>(i => i.Radius);
        props.Trace<double>(i => i.StartAngle);
        props.Trace<double>(i => i.EndAngle);
        return props;
    }

    public double GetStartAngle()
    {
        return Model.StartAngle;
    }

    public void SetStartAngle(double value)
    {
        // The angle is turned into a point on the arc, and that point is moved with the first
        // extreme point's strategy.
        var handlePosition = ArcGeometryHelper.GetPointByAngle(Model, value);
        SetControlPoint(handlePosition, extremePoint1EditStrategy);
    }

    public double GetEndAngle()
    {
        return Model.EndAngle;
    }

    public void SetEndAngle(double value)
    {
        var handlePosition = ArcGeometryHelper.GetPointByAngle(Model, value);
        SetControlPoint(handlePosition, extremePoint2EditStrategy);
    }

    public double GetRadius()
    {
        return Model.Radius;
    }

    public void SetRadius(double value)
    {
        // Scales the centre-to-middle vector to the new length. For example, centre (0,0), middle
        // (3,4) and value 10 give offset length 5 and a handle at (6,8).
        Vector offset = Model.MiddlePoint - Model.CenterPoint;
        var handlePosition = Model.CenterPoint + offset * (value / offset.Length);
        SetControlPoint(handlePosition, middlePointEditStrategy);
    }
}
