using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data
{
    /// <summary>
    /// Makes the drawing document of a new system design document (or of one that cannot be read).
    /// </summary>
    public interface IDrawingDocumentFactory
    {
        DrawingDocument CreateEmptyDocument();
    }
}
