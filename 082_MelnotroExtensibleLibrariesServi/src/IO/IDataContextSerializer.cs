using System;
using System.IO;

namespace Melnotro.ExtensibleLibraries.Service.IO
{
    /// <summary>
    /// A data context (de)-serializer.
    /// </summary>
    internal interface IDataContextSerializer
    {
        /// <summary>
        /// Gets the version of this serializer.
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Gets the minimim version required to read the serialized content.
        /// </summary>
        Version MinReaderVersion { get; }

        /// <summary>
        /// Returns a value indicating if a data context can be serialized.
        /// </summary>
        bool CanSerialize(DataContext dataContext);

        /// <summary>
        /// Returns a value indicating if a stream can be deserialized.
        /// </summary>
        bool CanDeserialize(Stream stream);

        /// <summary>
        /// Serializes a data context into a stream.
        /// </summary>
        void Serialize(Stream stream, DataContext dataContext);

        /// <summary>
        /// Deserializes a stream into a data context.
        /// </summary>
        bool Deserialize(Stream stream, DataContext dataContext);
    }
}
