using System.IO;
using Melnotro.ActiveBOM.Catalog;

namespace Melnotro.ActiveBOM.Document
{
    /// <summary>
    /// Factory used to create Active BOM documents.
    /// </summary>
    public interface IBomDocumentFactory
    {
        /// <summary>
        /// Creates an Active BOM document.
        /// </summary>
        /// <returns>
        /// Returns the created document.
        /// </returns>
        IBomDocument CreateDocument();

        /// <summary>
        /// Creates an Active BOM document using a specific file name.
        /// </summary>
        /// <param name="fileName">
        /// The document file name.
        /// </param>
        /// <returns>
        /// Returns the created document.
        /// </returns>
        IBomDocument CreateDocument(string fileName);

        /// <summary>
        /// Creates an Active BOM document using a specific catalog.
        /// </summary>
        /// <param name="catalog">The catalog.</param>
        /// <returns>
        /// Returns the created document.
        /// </returns>
        IBomDocument CreateDocument(IActiveBomCatalog catalog);

        /// <summary>
        /// Loads an Active BOM document using a specific file name.
        /// </summary>
        /// <param name="fileName">
        /// The document file name.
        /// </param>
        /// <returns>
        /// Returns the created document.
        /// </returns>
        IBomDocument LoadDocument(string fileName);

        /// <summary>
        /// Loads an Active BOM document using a stream.
        /// </summary>
        /// <param name="stream">
        /// The stream to load the document from.
        /// </param>
        /// <returns>
        /// Returns the created document.
        /// </returns>
        IBomDocument LoadDocument(Stream stream);
    }
}
