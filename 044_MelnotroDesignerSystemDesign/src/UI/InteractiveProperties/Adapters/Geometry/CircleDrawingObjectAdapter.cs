/*
 * Exposes a circle document item to the property panel. Each setter issues a single
 * property-change command for one model property, and the getters read the model directly. Fill
 * style is converted between the model's type and the panel's FillStyle by FillStyleConverter in
 * both directions.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;

public class CircleDrawingObjectAdapter :
    GeometryDrawingObjectAdapter<CircleDocumentItem>,
    IDrawingObjectCircle
{
    public CircleDrawingObjectAdapter(CircleDocumentItem model, DrawingDocumentAdapter document)
        : base(model, document)
    {
    }

    public override ObjectType GetPrimitiveType()
    {
        return ObjectType.Circle;
    }

    public double GetCenterPointX()
    {
        return Model.Center.X;
    }

    public void SetCenterPointX(double value)
    {
        // Builds a new centre with the given X and the current Y, so only one coordinate changes
        // per call.
        ExecutePropertyChangeCommand(Model, m => m.Center, new Point(value, Model.Center.Y));
    }

    public double GetCenterPointY()
    {
        return Model.Center.Y;
    }

    public void SetCenterPointY(double value)
    {
        ExecutePropertyChangeCommand(Model, m => m.Center, new Point(Model.Center.X, value));
    }

    public double GetRadius()
    {
        return Model.Radius;
    }

    public void SetRadius(double value)
    {
        ExecutePropertyChangeCommand(Model, m => m.Radius, value);
    }

    /// <summary>
    /// Converts the model's fill style to the panel's FillStyle enum. SetFillStyle converts it back
    /// before storing.
    /// </summary>
    public FillStyle GetFillStyle()
    {
        return FillStyleConverter.ConvertTo(Model.FillStyle);
    }

    public void SetFillStyle(FillStyle fillStyle)
    {
        ExecutePropertyChangeCommand(Model, m => m.FillStyle, FillStyleConverter.ConvertFrom(fillStyle));
    }
}
