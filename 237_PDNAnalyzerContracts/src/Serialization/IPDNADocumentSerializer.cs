/*
 * Adds to the generic serializer an overload that loads a stream into an existing document instead
 * of returning a new one.
 */
using System.IO;

using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.Contracts.Serialization
{
    public interface IPDNADocumentSerializer : ISerializer<IPDNADocument>
    {
        void Deserialize(Stream stream, IPDNADocument document);
    }
}
