/*
 * Serves one extensible library held in a DataContext, converting between it and DTOs with two
 * mappers resolved from a container built per instance. Readers map objects to fresh DTO lists.
 * Writers map the DTO into a new object and route it through Add, Replace or Remove, all of which
 * end in Change. Change enforces the read-only flag, applies the edit and validates the touched
 * object and its properties. It reverts on errors, and on success stores the whole context to the
 * file when there is one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.ExtensibleLibraries.Service.Configuration;
using Melnotro.ExtensibleLibraries.Service.IO;
using Melnotro.ExtensibleLibraries.Service.Security;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.Service
{
    /// <summary>
    /// An extensible library kept in a file (or read from a stream): it is read with the newest
    /// format that reads it, every change is validated, and a library from a file that is not
    /// read-only is written back in the newest format that holds it after each change. A library
    /// read from a stream lives in memory only.
    /// </summary>
    public class ExtensibleLibraryService : IExtensibleLibraryService
    {
        /// <summary>
        /// Null for a library read from a stream, which makes Store do nothing.
        /// </summary>
        private readonly string storageFilePath;
        private readonly IAuthorizationManager authorization;
        private readonly bool isReadOnly;
        private readonly IMapper toDto, toDC;
        private readonly IValidatorProvider validators;
        private readonly List<IDataContextSerializer> serializers;
        /// <summary>
        /// Created once and filled in place by Load and by every change; it is never replaced.
        /// </summary>
        private readonly DataContext dataContext = new DataContext();

        /// <summary>
        /// A missing file is not an error: the library starts empty and the first stored change
        /// creates the file. The file is closed right after loading.
        /// </summary>
        public ExtensibleLibraryService(string storageFilePath, bool isReadOnly)
            : this(isReadOnly)
        {
            this.storageFilePath = storageFilePath;
            if (File.Exists(storageFilePath))
            {
                using var stream = File.OpenRead(storageFilePath);
                Load(stream);
            }
        }

        /// <summary>
        /// The library counts as writable, but with no file path its changes are kept in memory
        /// only.
        /// </summary>
        public ExtensibleLibraryService(Stream stream)
            : this(false)
        {
            Load(stream);
        }

        /// <summary>
        /// Builds a container for this instance alone and registers the authorization manager in it
        /// before the Config calls. Mappers, validators and serializers are then resolved from a
        /// container that holds it.
        /// </summary>
        private ExtensibleLibraryService(bool isReadOnly)
        {
            this.isReadOnly = isReadOnly;
            authorization = new AuthorizationManager(isReadOnly);
            var container = new UnityContainerAdapter();
            container.Configure(config => config.RegisterInstance(typeof(IAuthorizationManager), null, authorization, LifetimePolicy.External));
            Config.ConfigureMappers(container);
            Config.ConfigureValidators(container);
            Config.ConfigureSerializers(container);
            var mappers = container.Resolve<IMapperProvider>();
            toDto = mappers.GetMapper(Config.DCToDtoMapping);
            toDC = mappers.GetMapper(Config.DtoToDCMapping);
            validators = container.Resolve<IValidatorProvider>();
            // The list order sets preference: Load and Store each take the first serializer in
            // this order that accepts the data.
            serializers = new[] { "DataContextXmlSerializer_V1_1", "DataContextXmlSerializer_V1_0" }
                .Select(name => container.Resolve<IDataContextSerializer>(name)).ToList();
        }

        private void Load(Stream stream)
        {
            // An unreadable stream throws before anything is deserialized, so the context stays
            // untouched.
            var serializer = serializers.FirstOrDefault(s => s.CanDeserialize(stream))
                             ?? throw new InvalidDataException("Unknown extensible library format");
            serializer.Deserialize(stream, dataContext);
        }

        /// <summary>Checks that the library may change, makes the change, validates and stores it; a refused change is taken back.</summary>
        private void Change(bool readOnly, Action change, Action undo, object validated = null)
        {
            // The check comes before the change, so a refused write leaves the context untouched
            // and nothing is stored.
            if (readOnly)
                throw new InvalidOperationException("The extensible library is read-only");
            change();
            // Only the four object kinds are validated. Any other value, including the null passed
            // by Remove, ClearAll and ClearAllEntities, gives no result.
            var result = validated switch
            {
                TypeMetadata type => validators.GetValidatorFor(type, dataContext)?.Validate(),
                TypeExtensionMetadata typeExtension => validators.GetValidatorFor(typeExtension, dataContext)?.Validate(),
                Entity entity => validators.GetValidatorFor(entity, dataContext)?.Validate(),
                EntityExtension entityExtension => validators.GetValidatorFor(entityExtension, dataContext)?.Validate(),
                _ => null,
            };
            // A type or type extension also has each of its own properties validated. For example,
            // adding a type whose property has a blank name yields that property's error, the
            // change is undone, and the ValidationException carries all the errors together.
            var properties = (validated as TypeMetadata)?.Properties ?? (validated as TypeExtensionMetadata)?.Properties;
            var errors = (result?.Errors ?? Enumerable.Empty<ValidationAnnotation>())
                .Concat(properties?.SelectMany(p => validators.GetValidatorFor(p, dataContext)?.Validate().Errors ?? Enumerable.Empty<ValidationAnnotation>())
                        ?? Enumerable.Empty<ValidationAnnotation>())
                .ToList();
            if (errors.Count > 0)
            {
                undo();
                throw new ValidationException(new ValidationResult(dataContext, errors));
            }
            // Stored only after validation passes, so the file never holds a refused change.
            Store();
        }

        private void Store()
        {
            // Writes the whole context each time, overwriting the file through File.Create.
            if (storageFilePath == null)
                return;
            // First throws when no serializer can serialize the context.
            var serializer = serializers.First(s => s.CanSerialize(dataContext));
            using var stream = File.Create(storageFilePath);
            serializer.Serialize(stream, dataContext);
        }

        /// <summary>
        /// Swaps the item under the key for the new one, and the undo puts the old one back. The
        /// key must already exist; this is checked before anything changes.
        /// </summary>
        private void Replace<TKey, TItem>(Infrastructure.Collections.HashedCollection<TKey, TItem> collection, TKey key, TItem item, bool readOnly)
        {
            var old = collection.Dictionary.GetOrDefault(key);
            if (old == null)
                throw new ArgumentException($"Not found: {key}");
            Change(readOnly, () => { collection.Remove(old); collection.Add(item); }, () => { collection.Remove(item); collection.Add(old); }, item);
        }

        /// <summary>
        /// Rejects a key already present before Change runs, so a duplicate never reaches
        /// validation.
        /// </summary>
        private void Add<TKey, TItem>(Infrastructure.Collections.HashedCollection<TKey, TItem> collection, TKey key, TItem item, bool readOnly)
        {
            if (collection.ContainsKey(key))
                throw new ArgumentException($"Already exists: {key}");
            Change(readOnly, () => collection.Add(item), () => collection.Remove(item), item);
        }

        /// <summary>
        /// No object is passed for validation, so only the read-only check can refuse a removal.
        /// </summary>
        private void Remove<TKey, TItem>(Infrastructure.Collections.HashedCollection<TKey, TItem> collection, TKey key, bool readOnly)
        {
            var old = collection.Dictionary.GetOrDefault(key);
            if (old == null)
                throw new ArgumentException($"Not found: {key}");
            Change(readOnly, () => collection.Remove(old), () => collection.Add(old));
        }

        /// <summary>
        /// Snapshots all four collections first so the undo can restore them. It clears from entity
        /// extensions down to types and restores from types upward. It checks the service-wide
        /// isReadOnly flag rather than a per-id check.
        /// </summary>
        public void ClearAll()
        {
            var saved = (dataContext.Types.ToList(), dataContext.TypeExtensions.ToList(), dataContext.Entities.ToList(), dataContext.EntityExtensions.ToList());
            Change(isReadOnly, () =>
            {
                dataContext.EntityExtensions.Clear();
                dataContext.Entities.Clear();
                dataContext.TypeExtensions.Clear();
                dataContext.Types.Clear();
            }, () =>
            {
                dataContext.Types.AddRange(saved.Item1);
                dataContext.TypeExtensions.AddRange(saved.Item2);
                dataContext.Entities.AddRange(saved.Item3);
                dataContext.EntityExtensions.AddRange(saved.Item4);
            });
        }

        /// <summary>
        /// Same as ClearAll, but keeps types and type extensions.
        /// </summary>
        public void ClearAllEntities()
        {
            var saved = (dataContext.Entities.ToList(), dataContext.EntityExtensions.ToList());
            Change(isReadOnly, () =>
            {
                dataContext.EntityExtensions.Clear();
                dataContext.Entities.Clear();
            }, () =>
            {
                dataContext.Entities.AddRange(saved.Item1);
                dataContext.EntityExtensions.AddRange(saved.Item2);
            });
        }

        /// <summary>
        /// Guid.Empty gives the root types. A type is never returned as its own child, even if its
        /// BaseTypeId equals its Id.
        /// </summary>
        public IEnumerable<TypeMetadataDto> GetInheritedTypes(Guid baseTypeId) =>
            dataContext.Types.Where(t => t.BaseTypeId == baseTypeId && t.Id != baseTypeId).Select(ToDto).ToList();

        public TypeMetadataDto GetTypeMetadata(Guid typeId) =>
            dataContext.Types.Dictionary.TryGetValue(typeId, out var type) ? ToDto(type) : null;

        /// <summary>
        /// The authorization manager decides read-only per id; every add, update and remove below
        /// follows this pattern.
        /// </summary>
        public void AddType(TypeMetadataDto type) =>
            Add(dataContext.Types, type.Id, toDC.Map<TypeMetadataDto, TypeMetadata>(type), authorization.IsTypeReadOnly(type.Id));

        public void UpdateType(TypeMetadataDto type) =>
            Replace(dataContext.Types, type.Id, toDC.Map<TypeMetadataDto, TypeMetadata>(type), authorization.IsTypeReadOnly(type.Id));

        public void RemoveType(Guid typeId) => Remove(dataContext.Types, typeId, authorization.IsTypeReadOnly(typeId));

        /// <summary>
        /// Returns only the first extension of the type, or null when none extends it.
        /// </summary>
        public TypeExtensionMetadataDto GetTypeExtensionMetadataForType(Guid typeId) =>
            dataContext.TypeExtensions.Where(t => t.ExtendedTypeId == typeId).Select(ToDto).FirstOrDefault();

        public IEnumerable<TypeExtensionMetadataDto> GetAllTypeExtensions() => dataContext.TypeExtensions.Select(ToDto).ToList();

        public TypeExtensionMetadataDto GetTypeExtensionMetadata(Guid typeExtensionId) =>
            dataContext.TypeExtensions.Dictionary.TryGetValue(typeExtensionId, out var extension) ? ToDto(extension) : null;

        public void AddTypeExtension(TypeExtensionMetadataDto typeExtension) =>
            Add(dataContext.TypeExtensions, typeExtension.Id, toDC.Map<TypeExtensionMetadataDto, TypeExtensionMetadata>(typeExtension),
                authorization.IsTypeExtensionReadOnly(typeExtension.Id));

        public void UpdateTypeExtension(TypeExtensionMetadataDto typeExtension) =>
            Replace(dataContext.TypeExtensions, typeExtension.Id, toDC.Map<TypeExtensionMetadataDto, TypeExtensionMetadata>(typeExtension),
                authorization.IsTypeExtensionReadOnly(typeExtension.Id));

        public void RemoveTypeExtension(Guid typeExtensionId) =>
            Remove(dataContext.TypeExtensions, typeExtensionId, authorization.IsTypeExtensionReadOnly(typeExtensionId));

        public IEnumerable<EntityDto> GetAllEntities() => dataContext.Entities.Select(ToDto).ToList();

        /// <summary>
        /// Matches the exact TypeId only; entities of derived types are not included.
        /// </summary>
        public IEnumerable<EntityDto> GetEntitiesOfType(Guid typeId) => dataContext.Entities.Where(e => e.TypeId == typeId).Select(ToDto).ToList();

        public EntityDto GetEntity(Guid entityId) =>
            dataContext.Entities.Dictionary.TryGetValue(entityId, out var entity) ? ToDto(entity) : null;

        public void AddEntity(EntityDto entity) =>
            Add(dataContext.Entities, entity.Id, toDC.Map<EntityDto, Entity>(entity), authorization.IsEntityReadOnly(entity.Id));

        public void UpdateEntity(EntityDto entity) =>
            Replace(dataContext.Entities, entity.Id, toDC.Map<EntityDto, Entity>(entity), authorization.IsEntityReadOnly(entity.Id));

        public void RemoveEntity(Guid entityId) => Remove(dataContext.Entities, entityId, authorization.IsEntityReadOnly(entityId));

        public IEnumerable<EntityExtensionDto> GetAllEntityExtensions() => dataContext.EntityExtensions.Select(ToDto).ToList();

        /// <summary>
        /// Matches by the EntityId part of each extension's id.
        /// </summary>
        public IEnumerable<EntityExtensionDto> GetEntityExtensionsForEntity(Guid entityId) =>
            dataContext.EntityExtensions.Where(e => e.Id.EntityId == entityId).Select(ToDto).ToList();

        public EntityExtensionDto GetEntityExtension(EntityExtensionId entityExtensionId) =>
            dataContext.EntityExtensions.Dictionary.TryGetValue(entityExtensionId, out var extension) ? ToDto(extension) : null;

        public void AddEntityExtension(EntityExtensionDto entity) =>
            Add(dataContext.EntityExtensions, entity.Id, toDC.Map<EntityExtensionDto, EntityExtension>(entity), authorization.IsEntityExtensionReadOnly(entity.Id));

        public void UpdateEntityExtension(EntityExtensionDto entity) =>
            Replace(dataContext.EntityExtensions, entity.Id, toDC.Map<EntityExtensionDto, EntityExtension>(entity), authorization.IsEntityExtensionReadOnly(entity.Id));

        public void RemoveEntityExtension(EntityExtensionId entityExtensionId) =>
            Remove(dataContext.EntityExtensions, entityExtensionId, authorization.IsEntityExtensionReadOnly(entityExtensionId));

        /// <summary>
        /// Each call maps a new DTO. The list methods above materialize with ToList, so a returned
        /// list does not follow later changes to the context.
        /// </summary>
        private TypeMetadataDto ToDto(TypeMetadata type) => toDto.Map<TypeMetadata, TypeMetadataDto>(type);
        private TypeExtensionMetadataDto ToDto(TypeExtensionMetadata extension) => toDto.Map<TypeExtensionMetadata, TypeExtensionMetadataDto>(extension);
        private EntityDto ToDto(Entity entity) => toDto.Map<Entity, EntityDto>(entity);
        private EntityExtensionDto ToDto(EntityExtension extension) => toDto.Map<EntityExtension, EntityExtensionDto>(extension);
    }
}
