using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;

/// <summary>
/// The properties panel's object for a text (the adapter factory makes it by the item's type);
/// its rotation in degrees counter-clockwise, as the text defaults give it.
/// </summary>
public class TextDrawingObjectAdapter :
    GeometryDrawingObjectAdapter<TextDocumentItem>,
    IDrawingObjectText
{
    public TextDrawingObjectAdapter(TextDocumentItem model, DrawingDocumentAdapter document)
        : base(model, document)
    {
    }

    public override ObjectType GetPrimitiveType()
    {
        return ObjectType.Text;
    }

    public int GetRotation()
    {
        return (int)Model.Rotation * 90;
    }
}
