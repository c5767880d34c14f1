using System.IO.Compression;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;

namespace Melnotro.Designer.SystemDesign.Services.Serialization
{
    /// <summary>
    /// Reads a drawing document from its file's archive.
    /// </summary>
    public interface IDrawingDocumentLoader
    {
        DrawingDocument LoadDocument(ZipArchive archive, string fileName);
    }
}
