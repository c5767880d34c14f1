using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Geometry;

/// <summary>
/// The properties panel's object for a note (the adapter factory makes it by the item's type).
/// </summary>
public class NoteDrawingObjectAdapter :
    GeometryDrawingObjectAdapter<NoteDocumentItem>,
    IDrawingObjectNote
{
    public NoteDrawingObjectAdapter(NoteDocumentItem model, DrawingDocumentAdapter document)
        : base(model, document)
    {
    }

    public override ObjectType GetPrimitiveType()
    {
        return ObjectType.Note;
    }
}
