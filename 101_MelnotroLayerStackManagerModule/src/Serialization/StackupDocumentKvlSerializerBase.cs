/*
 * Adapts the stream-based serializer engine to KVL text. Each public method wraps the stream in a
 * UTF-8 reader or writer, hands it to a KvlReader or KvlWriter, and delegates to the abstract Impl
 * method supplied by a derived format. Every reader and writer is created with leaveOpen set to
 * true, so the caller's stream stays open. A derived class also reports its format and which
 * directions it supports, and it can use the layer schema passed to the constructor.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager;


namespace Melnotro.LayerStackManager.Module.Serialization
{
    internal abstract class StackupDocumentKvlSerializerBase : IStackupDocumentDataSerializerEngine
    {
        private const int BufferSize = 16384;

        public StackupDocumentKvlSerializerBase(ITypeMetadataProvider layerSchema)
        {
            this.LayerSchema = layerSchema;
        }

        public abstract StackupDocumentFormat Format { get; }

        public abstract bool CanSerialize { get; }

        public abstract bool CanDeserialize { get; }

        protected abstract bool CanDeserializeImpl(KvlReader reader);
        protected abstract StackupDocumentData DeserializeImpl(KvlReader reader);
        protected abstract void SerializeImpl(KvlWriter writer, IStackupDocumentData document);

        /// <summary>
        /// Any exception thrown while parsing or during the derived check is swallowed and reported
        /// as false.
        /// </summary>
        public bool CanDeserializeFrom(System.IO.Stream stream)
        {
            try
            {
                using (var sr = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8, true, BufferSize, true))
                {
                    using (var reader = new KvlReader(sr))
                        return CanDeserializeImpl(reader);
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The nested usings dispose the KvlWriter first. Its buffered pairs are therefore written
        /// into the StreamWriter before that writer is flushed and disposed.
        /// </summary>
        public void Serialize(System.IO.Stream stream, IStackupDocumentData document, IStackupData masterStackupData)
        {
            using (var sw = new System.IO.StreamWriter(stream, System.Text.Encoding.UTF8, BufferSize, true))
            {
                using (var writer = new KvlWriter(sw))
                    SerializeImpl(writer, document);
            }
        }

        public StackupDocumentData Deserialize(System.IO.Stream stream)
        {
            using (var sr = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8, true, BufferSize, true))
            {
                using (var reader = new KvlReader(sr))
                    return DeserializeImpl(reader);
            }
        }

        protected ITypeMetadataProvider LayerSchema { get; }
    }
}
