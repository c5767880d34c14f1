using System.IO.Compression;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;

namespace Melnotro.Designer.SystemDesign.Services.Serialization
{
    /// <summary>
    /// Writes a drawing document into its file's archive.
    /// </summary>
    public interface IDrawingDocumentSaver
    {
        void Save(ZipArchive archive, DrawingDocument document);
    }
}
