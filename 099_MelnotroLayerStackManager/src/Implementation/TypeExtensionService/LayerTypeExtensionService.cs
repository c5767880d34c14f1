/*
 * Serves a stackup document's layer type extensions through the extensible library service
 * contract, converting between the stored TypeExtensionMetadata models and
 * TypeExtensionMetadataDto with two mappers built from Config. Reads go straight to the data
 * source's current document data context and return mapped DTOs. Every write goes through Edit,
 * which opens a document editor scope, applies one change to that scope's TypeExtensions
 * collection and completes the scope. The type, entity and entity extension members hold nothing:
 * their queries return empty sequences or null, and their writes throw NotSupportedException.
 */
using System.Transactions;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Service;
using IMapper = Melnotro.Infrastructure.Mapping.IMapper;
using Melnotro.LayerStackManager.Implementation.Document;
using Melnotro.LayerStackManager.Implementation.TypeExtensionService.Configuration;

namespace Melnotro.LayerStackManager.Implementation.TypeExtensionService
{
    /// <summary>
    /// The library service a stackup document is to the layer schema's data source: it keeps the
    /// layer type extensions the document carries (read from and written to the document's data,
    /// each change in a transaction of its own). Types and entities are not kept in a document:
    /// it offers none and takes none.
    /// </summary>
    internal class LayerTypeExtensionService : IExtensibleLibraryService
    {
        /// <summary>
        /// One provider is shared by all instances, and each instance asks it for its own pair of
        /// mappers.
        /// </summary>
        private static readonly MapperProvider mapperProvider = new MapperProvider();

        private readonly StackupDocument document;
        private readonly IMapper dtoToModel = mapperProvider.GetMapper(Config.DtoToModelMapping);
        private readonly IMapper modelToDto = mapperProvider.GetMapper(Config.ModelToDtoMapping);

        public LayerTypeExtensionService(StackupDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// Reads use the data source's current context, while writes in Edit use the scope's
        /// context instead.
        /// </summary>
        private ICollection<TypeExtensionMetadata> TypeExtensions => document.DataSource.DocumentDataContext.TypeExtensions;

        /// <summary>
        /// ToList runs the mapping at once, so the returned list does not read the collection again
        /// when it is enumerated.
        /// </summary>
        public IEnumerable<TypeExtensionMetadataDto> GetAllTypeExtensions() =>
            TypeExtensions.Select(te => modelToDto.Map<TypeExtensionMetadataDto>(te)).ToList();

        public TypeExtensionMetadataDto GetTypeExtensionMetadata(Guid typeExtensionId) =>
            TypeExtensions.Where(te => te.Id == typeExtensionId).Select(te => modelToDto.Map<TypeExtensionMetadataDto>(te)).FirstOrDefault();

        /// <summary>
        /// Returns the first extension whose ExtendedTypeId matches, or null when no extension
        /// extends the type.
        /// </summary>
        public TypeExtensionMetadataDto GetTypeExtensionMetadataForType(Guid typeId) =>
            TypeExtensions.Where(te => te.ExtendedTypeId == typeId).Select(te => modelToDto.Map<TypeExtensionMetadataDto>(te)).FirstOrDefault();

        public void AddTypeExtension(TypeExtensionMetadataDto typeExtension) =>
            Edit(extensions =>
            {
                // Ids must be unique: adding an Id that is already present throws before anything
                // is added, so the scope is left uncompleted.
                if (extensions.Any(te => te.Id == typeExtension.Id))
                    throw new ArgumentException($"Type extension already exists: {typeExtension.Id}", nameof(typeExtension));
                extensions.Add(dtoToModel.Map<TypeExtensionMetadata>(typeExtension));
            });

        public void UpdateTypeExtension(TypeExtensionMetadataDto typeExtension) =>
            Edit(extensions =>
            {
                var existing = extensions.FirstOrDefault(te => te.Id == typeExtension.Id)
                    ?? throw new ArgumentException($"Type extension not found: {typeExtension.Id}", nameof(typeExtension));
                // The update replaces the entry rather than editing it: the old model is removed
                // and a freshly mapped one is added, so every field comes from the DTO.
                extensions.Remove(existing);
                extensions.Add(dtoToModel.Map<TypeExtensionMetadata>(typeExtension));
            });

        public void RemoveTypeExtension(Guid typeExtensionId) =>
            Edit(extensions =>
            {
                // Removing an id that is not present changes nothing, yet the scope is still
                // opened and completed.
                var existing = extensions.FirstOrDefault(te => te.Id == typeExtensionId);
                if (existing != null)
                    extensions.Remove(existing);
            });

        private void Edit(Action<ICollection<TypeExtensionMetadata>> edit)
        {
            // The edit is applied to the scope's own TypeExtensions. Complete is reached only when
            // the edit returns, so an exception from the edit disposes the scope without
            // completing it.
            using (var scope = document.DataSource.BeginDocumentEditorScope(null, TransactionScopeOption.Required))
            {
                edit(scope.DocumentDataContext.TypeExtensions);
                scope.Complete();
            }
        }

        /// <summary>
        /// Empties the extension collection in a single scope, since extensions are the only data
        /// this service stores.
        /// </summary>
        public void ClearAll() => Edit(extensions => extensions.Clear());

        /// <summary>
        /// Does nothing, like the entity members below, which never store an entity.
        /// </summary>
        public void ClearAllEntities()
        {
        }

        public IEnumerable<TypeMetadataDto> GetInheritedTypes(Guid baseTypeId) => Enumerable.Empty<TypeMetadataDto>();

        public TypeMetadataDto GetTypeMetadata(Guid typeId) => null;

        public void AddType(TypeMetadataDto type) => throw new NotSupportedException("A stackup document keeps no types.");

        public void UpdateType(TypeMetadataDto type) => throw new NotSupportedException("A stackup document keeps no types.");

        public void RemoveType(Guid typeId) => throw new NotSupportedException("A stackup document keeps no types.");

        public IEnumerable<EntityDto> GetAllEntities() => Enumerable.Empty<EntityDto>();

        public IEnumerable<EntityDto> GetEntitiesOfType(Guid typeId) => Enumerable.Empty<EntityDto>();

        public EntityDto GetEntity(Guid entityId) => null;

        public void AddEntity(EntityDto entity) => throw new NotSupportedException("A stackup document keeps no entities.");

        public void UpdateEntity(EntityDto entity) => throw new NotSupportedException("A stackup document keeps no entities.");

        public void RemoveEntity(Guid entityId) => throw new NotSupportedException("A stackup document keeps no entities.");

        public IEnumerable<EntityExtensionDto> GetAllEntityExtensions() => Enumerable.Empty<EntityExtensionDto>();

        public IEnumerable<EntityExtensionDto> GetEntityExtensionsForEntity(Guid entityId) => Enumerable.Empty<EntityExtensionDto>();

        public EntityExtensionDto GetEntityExtension(EntityExtensionId entityExtensionId) => null;

        public void AddEntityExtension(EntityExtensionDto entity) => throw new NotSupportedException("A stackup document keeps no entity extensions.");

        public void UpdateEntityExtension(EntityExtensionDto entity) => throw new NotSupportedException("A stackup document keeps no entity extensions.");

        public void RemoveEntityExtension(EntityExtensionId entityExtensionId) => throw new NotSupportedException("A stackup document keeps no entity extensions.");
    }
}
