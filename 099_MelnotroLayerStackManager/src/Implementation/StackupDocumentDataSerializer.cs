/*
 * Picks a serializer engine from the DI container for each read or write. Reading tries the
 * registered engines from the newest format version down, rewinding the stream before each probe
 * and each read, and takes the first engine that claims and parses the data. Writing chooses,
 * among the engines whose format compares at least equal to the requested one, the one with the
 * lowest version. The file overloads wrap the stream overloads.
 */
using System;
using System.IO;
using System.Linq;
using Melnotro.Infrastructure.Composition;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation
{
    /// <summary>
    /// Serializes stackup document from/to various formats.
    /// </summary>
    public class StackupDocumentDataSerializer : IStackupDocumentDataSerializer
    {
        public StackupDocumentDataSerializer(IDIContainer container)
        {
            Container = container;
        }

        private IDIContainer Container { get; }

        public StackupDocumentData Deserialize(Stream stream, out StackupDocumentFormat format, StackupDocumentFormat formatHint = null)
        {
            // Remembered so each engine's probe starts at the same place; the stream must be
            // seekable.
            long initPos = stream.Position;

            // The layer schema is optional here: without it, engines are resolved without the
            // layerSchema constructor override.
            var schema = Container.TryResolve<ITypeMetadataProvider>("DefaultLayerSchema");
            var engines = (schema == null)
                ? Container.ResolveAll<IStackupDocumentDataSerializerEngine>().OrderByDescending(x => x.Format.Version)
                : Container.ResolveAll<IStackupDocumentDataSerializerEngine>(new CtorParameterOverride("layerSchema", schema)).OrderByDescending(x => x.Format.Version);

            foreach (var engine in engines)
            {
                // Any exception from probing or parsing is swallowed and the next engine is tried,
                // so a newer engine that fails falls through to older ones.
                try
                {
                    stream.Position = initPos;
                    if (engine.CanDeserializeFrom(stream))
                    {
                        stream.Position = initPos;
                        StackupDocumentData result = engine.Deserialize(stream);
                        format = engine.Format;
                        return result;
                    }
                }
                catch (Exception)
                { 
                }
            }

            // Reached when no engine both recognised and parsed the stream, including when none
            // are registered.
            throw new Exception("Can not deserialize stackup document");
        }

        public StackupDocumentData Deserialize(string filePath, out StackupDocumentFormat format, StackupDocumentFormat formatHint = null)
        {
            // The file stays open only while deserializing; the using declaration disposes it on
            // return or throw.
            using var fileStream = File.OpenRead(filePath);
            return Deserialize(fileStream, out format, formatHint);
        }

        public void Serialize(Stream stream, IStackupDocumentData document, StackupDocumentFormat formatHint = null, IStackupData masterStackupData = null)
        {
            formatHint = formatHint ?? StackupDocumentFormats.Default;
            // Unlike reading, writing requires the schema: Resolve is used here instead of
            // TryResolve.
            var schema = Container.Resolve<ITypeMetadataProvider>("DefaultLayerSchema");

            var engines = Container.ResolveAll<IStackupDocumentDataSerializerEngine>(new CtorParameterOverride("layerSchema", schema)).ToList();
            // Among the engines whose format compares >= the hint, the lowest Version wins; if
            // none qualify, the check below throws.
            var engine = engines.Where(ser => ser.Format >= formatHint).OrderBy(x => x.Format.Version).FirstOrDefault();
            if(engine == null)
            {
                throw new Exception($"There is no engine to serialize stackup document to format {formatHint}");
            }
            engine.Serialize(stream, document, masterStackupData);
        }

        public void Serialize(string filePath, IStackupDocumentData document, StackupDocumentFormat formatHint = null, IStackupData stackupData = null)
        {
            // The document is written to memory first, so an engine failure leaves an
            // existing file untouched.
            using var memoryStream = new MemoryStream();
            Serialize(memoryStream, document, formatHint, stackupData);
            File.WriteAllBytes(filePath, memoryStream.ToArray());
        }
    }
}
