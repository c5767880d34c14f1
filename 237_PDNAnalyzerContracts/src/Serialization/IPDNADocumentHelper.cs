/*
 * Declares the formats a document can be saved in, and a contract for saving and reading one by
 * file name. Each operation has a blocking and a Task-returning form. Reading fills the document
 * that is passed in.
 */
using System.Threading.Tasks;

using PDNAnalyzer.Contracts.DataModel;
using System.Threading;

namespace PDNAnalyzer.Contracts.Serialization
{
    public enum PDNADocumentFormat
    {
        Ver20,
        Ver21,
        Ver21Zipped,
        Unknown
    }
    public interface IPDNADocumentHelper
    {
        Task SaveAsync(string fileName, IPDNADocument document, PDNADocumentFormat format, CancellationToken cancellationToken);

        void Save(string fileName, IPDNADocument document, PDNADocumentFormat format);

        Task ReadAsync(string fileName, IPDNADocument document);

        void Read(string fileName, IPDNADocument document);
    }
}
