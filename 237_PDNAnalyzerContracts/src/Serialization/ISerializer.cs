/*
 * A generic stream serializer contract. The two flags tell callers which directions an
 * implementation supports.
 */
using System.IO;

namespace PDNAnalyzer.Contracts.Serialization
{
    public interface ISerializer<T>
    {
        bool CanSerialize { get; }
        bool CanDeserialize { get; }
        void Serialize(Stream stream, T document);
        T Deserialize(Stream stream);
    }
}
