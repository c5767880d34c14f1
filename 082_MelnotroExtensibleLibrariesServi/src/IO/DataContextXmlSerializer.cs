/*
 * Converts a DataContext to and from an XML document. Serialize maps each collection to transfer
 * objects through the DC-to-DTO mapper and writes them under one LibraryDocument with a shared
 * DataContractSerializer. Deserialize maps the stored objects back and adds them to the context it
 * is given. CanDeserialize reads the root's Version element and then rewinds the stream, so
 * Deserialize can call it first and still read the document from its start. Subclasses set the
 * accepted version range and whether extensions are written.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Melnotro.ExtensibleLibraries.Service.Configuration;
using Melnotro.Infrastructure.Mapping;

namespace Melnotro.ExtensibleLibraries.Service.IO
{
    /// <summary>
    /// Writes a library as XML (the data contract of its transfer objects, under a root that names
    /// the format version) and reads the versions from MinReaderVersion up to its own.
    /// </summary>
    internal abstract class DataContextXmlSerializer : IDataContextSerializer
    {
        /// <summary>
        /// Built once for the LibraryDocument contract and shared by every subclass, since all
        /// versions write the same document shape.
        /// </summary>
        private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(LibraryDocument));
        private readonly IMapper toDto;
        private readonly IMapper toDC;

        protected DataContextXmlSerializer(IMapperProvider mapperProvider)
        {
            // Both mappers are fetched once here: toDto is used only when writing and toDC only
            // when reading.
            toDto = mapperProvider.GetMapper(Config.DCToDtoMapping);
            toDC = mapperProvider.GetMapper(Config.DtoToDCMapping);
        }

        public abstract Version Version { get; }

        public abstract Version MinReaderVersion { get; }

        /// <summary>Whether the format holds type and entity extensions.</summary>
        protected abstract bool HasExtensions { get; }

        /// <summary>
        /// A format without extensions can still write a context whose two extension collections
        /// are empty, so version 1.0 accepts a context that holds only types and entities.
        /// </summary>
        public bool CanSerialize(DataContext dataContext) =>
            HasExtensions || (dataContext.TypeExtensions.Count == 0 && dataContext.EntityExtensions.Count == 0);

        public bool CanDeserialize(Stream stream)
        {
            // The start position is saved so the check leaves the stream where it found it, which
            // means the stream must support seeking.
            var start = stream.Position;
            try
            {
                using var reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false });
                reader.MoveToContent();
                // The root must be named Library, and the Version element is searched in the
                // root's own namespace. With Version 1.0 and MinReaderVersion 1.0, a document
                // reading "1.1" fails the upper bound and one reading "0.9" fails the lower bound.
                return reader.LocalName == "Library" && reader.ReadToDescendant("Version", reader.NamespaceURI)
                       && Version.TryParse(reader.ReadElementContentAsString(), out var version)
                       && version >= MinReaderVersion && version <= Version;
            }
            catch (XmlException)
            {
                // Input that is not well-formed XML counts as "not this format" and raises no
                // error.
                return false;
            }
            finally
            {
                // The stream is rewound on every outcome, including success, so the following
                // ReadObject starts at the document's beginning.
                stream.Position = start;
            }
        }

        public void Serialize(Stream stream, DataContext dataContext)
        {
            if (!CanSerialize(dataContext))
                throw new InvalidOperationException($"Format {Version} can not hold type or entity extensions");
            // UTF8Encoding(false) writes no byte order mark, and CloseOutput = false leaves the
            // caller's stream open after the writer is disposed.
            using var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, CloseOutput = false, Encoding = new UTF8Encoding(false) });
            // The extension arrays stay null in formats without extensions. The CanSerialize check
            // above has already made sure the context has no extensions that would be dropped.
            Serializer.WriteObject(writer, new LibraryDocument
            {
                Version = Version.ToString(),
                Types = dataContext.Types.Select(t => toDto.Map<TypeMetadata, TypeMetadataDto>(t)).ToArray(),
                TypeExtensions = HasExtensions ? dataContext.TypeExtensions.Select(t => toDto.Map<TypeExtensionMetadata, TypeExtensionMetadataDto>(t)).ToArray() : null,
                Entities = dataContext.Entities.Select(e => toDto.Map<Entity, EntityDto>(e)).ToArray(),
                EntityExtensions = HasExtensions ? dataContext.EntityExtensions.Select(e => toDto.Map<EntityExtension, EntityExtensionDto>(e)).ToArray() : null,
            });
        }

        public bool Deserialize(Stream stream, DataContext dataContext)
        {
            if (!CanDeserialize(stream))
                return false;
            // Reading starts at the position restored by CanDeserialize.
            var document = (LibraryDocument)Serializer.ReadObject(stream);
            // A missing collection reads as empty, so a 1.0 document adds no extensions. Items are
            // added to whatever the context already holds.
            foreach (var dto in document.Types ?? new TypeMetadataDto[0])
                dataContext.Types.Add(toDC.Map<TypeMetadataDto, TypeMetadata>(dto));
            foreach (var dto in document.TypeExtensions ?? new TypeExtensionMetadataDto[0])
                dataContext.TypeExtensions.Add(toDC.Map<TypeExtensionMetadataDto, TypeExtensionMetadata>(dto));
            foreach (var dto in document.Entities ?? new EntityDto[0])
                dataContext.Entities.Add(toDC.Map<EntityDto, Entity>(dto));
            foreach (var dto in document.EntityExtensions ?? new EntityExtensionDto[0])
                dataContext.EntityExtensions.Add(toDC.Map<EntityExtensionDto, EntityExtension>(dto));
            // False comes only from an unrecognised format; errors raised while reading or mapping
            // pass on to the caller.
            return true;
        }
    }
}
