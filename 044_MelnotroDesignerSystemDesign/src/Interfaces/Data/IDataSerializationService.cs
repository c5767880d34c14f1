using System.IO;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data
{
    /// <summary>
    /// Responsible for serialization and deserialization of data.
    /// </summary>
    public interface IDataSerializationService
    {
        /// <summary>
        /// Loads document from the stream.
        /// </summary>
        /// <param name="stream">Stream to load document from.</param>
        /// <returns>Document from the stream.</returns>
        DrawingDocument LoadDocument(Stream stream, bool showUnsupportedVersionMessage);

        /// <summary>
        /// Loads document from the path.
        /// </summary>
        /// <returns>Document from the path.</returns>
        DrawingDocument LoadDocument(string path, bool showUnsupportedVersionMessage);

        /// <summary>
        /// Saves the document to the stream.
        /// </summary>
        /// <param name="document">Document to save.</param>
        /// <param name="stream">Stream to save document to.</param>
        void SaveDocument(DrawingDocument document, Stream stream);

        /// <summary>
        /// Saves the document to the path.
        /// </summary>
        /// <param name="document">Document to save.</param>
        /// <param name="path">Path to save document to.</param>
        void SaveDocument(DrawingDocument document, string path);
    }
}
