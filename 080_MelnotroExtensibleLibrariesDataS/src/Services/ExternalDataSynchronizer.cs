/*
 * Keeps a data source's DataContext in step with its clients' services in both directions.
 * UpdateAllFromSource pulls types, type extensions, entities and entity extensions from each
 * active client in turn, tags each with the client's name as its Source, then attaches linked
 * objects from the provider. UpdateSources pushes back what an ObjectStateTracker recorded:
 * removals first, then additions and updates. Each one goes to the client named by the object's
 * Source, and the Service helper alone decides whether that client may be written to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries.DataSource.Implementation;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Data;

namespace Melnotro.ExtensibleLibraries.DataSource.Services
{
    /// <summary>
    /// Moves data between a data source and the services of its clients: reads everything the
    /// active clients hold into the data context (a type met in an earlier client stays), and
    /// writes the changes a state tracker recorded to the client each object came from (read-only
    /// clients are passed over).
    /// </summary>
    internal class ExternalDataSynchronizer
    {
        private readonly ExtensibleLibraryDataSource dataSource;

        public ExternalDataSynchronizer(ExtensibleLibraryDataSource dataSource)
        {
            this.dataSource = dataSource;
        }

        private DataContext DataContext => dataSource.DataContext;

        /// <summary>
        /// All additions happen inside one change scope of the context. An id already present is
        /// never overwritten, so the first active client that supplies an id wins.
        /// </summary>
        public void UpdateAllFromSource()
        {
            using (DataContext.NewDataChangeScope())
            {
                foreach (var client in DataContext.Clients.Where(c => c.IsActive))
                {
                    var service = client.Service;
                    // Root types are those the service returns for Guid.Empty. A null answer from
                    // any service call is read as empty.
                    var pending = new Queue<TypeMetadataDto>(service.GetInheritedTypes(Guid.Empty) ?? Enumerable.Empty<TypeMetadataDto>());
                    // A source's types may derive from the types of the sources before it.
                    foreach (var known in DataContext.Types.Select(t => t.Id).ToList())
                        foreach (var inherited in service.GetInheritedTypes(known) ?? Enumerable.Empty<TypeMetadataDto>())
                            pending.Enqueue(inherited);
                    // Breadth-first walk down the type tree. For example, client 1 gives root A
                    // and client 2 holds B based on A. Client 2 returns nothing for Guid.Empty,
                    // but asking it for A's inherited types enqueues B.
                    while (pending.Count > 0)
                    {
                        var dto = pending.Dequeue();
                        // A type reached twice, from two parents or from an earlier client, is
                        // added only once. Its children are then not queued again, which also ends
                        // the walk when types refer back to each other.
                        if (DataContext.Types.ContainsKey(dto.Id))
                            continue;
                        // The mapper fills a fresh TypeMetadata whose Source is the client name,
                        // the key Service later uses to find where to write the type back.
                        DataContext.Types.Add(dataSource.DtoToDCMapper.Map(dto, new TypeMetadata(dto.Id, client.Name)));
                        foreach (var inherited in service.GetInheritedTypes(dto.Id) ?? Enumerable.Empty<TypeMetadataDto>())
                            pending.Enqueue(inherited);
                    }
                    foreach (var dto in service.GetAllTypeExtensions() ?? Enumerable.Empty<TypeExtensionMetadataDto>())
                        if (!DataContext.TypeExtensions.ContainsKey(dto.Id))
                            DataContext.TypeExtensions.Add(dataSource.DtoToDCMapper.Map(dto, new TypeExtensionMetadata(dto.Id, client.Name)));
                    foreach (var dto in service.GetAllEntities() ?? Enumerable.Empty<EntityDto>())
                        if (!DataContext.Entities.ContainsKey(dto.Id))
                            DataContext.Entities.Add(dataSource.DtoToDCMapper.Map(dto, new Entity(dto.Id, client.Name)));
                    foreach (var dto in service.GetAllEntityExtensions() ?? Enumerable.Empty<EntityExtensionDto>())
                        if (!DataContext.EntityExtensions.ContainsKey(dto.Id))
                            DataContext.EntityExtensions.Add(dataSource.DtoToDCMapper.Map(dto, new EntityExtension(dto.Id, client.Name)));
                }

                // The objects the container's provider links to the types and their properties (a layer
                // type's schema extension ...).
                var linkedObjectsProvider = dataSource.LinkedObjectsProvider;
                // Runs only when a provider is set. It covers each type and its own Properties,
                // not properties added by type extensions.
                if (linkedObjectsProvider != null)
                {
                    foreach (var type in DataContext.Types)
                    {
                        Link(type.LinkedObjects, linkedObjectsProvider.GetLinkedObjectsForType(type.Id));
                        foreach (var property in type.Properties)
                            Link(property.LinkedObjects, linkedObjectsProvider.GetLinkedObjectsForProperty(property.Id));
                    }
                }
            }
        }

        /// <summary>
        /// Copies the provided pairs over the existing ones, replacing values under the same key
        /// and keeping all other keys. A null answer adds nothing.
        /// </summary>
        private static void Link(IDictionary<string, object> linkedObjects, IReadOnlyDictionary<string, object> provided)
        {
            foreach (var pair in provided ?? new Dictionary<string, object>())
                linkedObjects[pair.Key] = pair.Value;
        }

        public void UpdateSources(ObjectStateTracker tracker)
        {
            // True only when the tracker holds a state for the object and that state is marked
            // modified; a missing state counts as unchanged.
            bool Changed(object o) => tracker.GetState(o) is { IsModified: true };
            // A property counts as changed when the property, its enum value list or its linked
            // objects are, since these collections are tracked as objects of their own.
            bool PropertyChanged(PropertyMetadata p) => Changed(p) || Changed(p.EnumValues) || Changed(p.LinkedObjects);

            // Removals are taken from the tracker's states rather than from the context, and all
            // of them are sent before any addition or update.
            foreach (var state in tracker.GetStates<TypeMetadata>().Where(s => s.IsRemoved))
                Service(((TypeMetadata)state.Target).Source)?.RemoveType(((TypeMetadata)state.Target).Id);
            foreach (var state in tracker.GetStates<TypeExtensionMetadata>().Where(s => s.IsRemoved))
                Service(((TypeExtensionMetadata)state.Target).Source)?.RemoveTypeExtension(((TypeExtensionMetadata)state.Target).Id);
            foreach (var state in tracker.GetStates<Entity>().Where(s => s.IsRemoved))
                Service(((Entity)state.Target).Source)?.RemoveEntity(((Entity)state.Target).Id);
            foreach (var state in tracker.GetStates<EntityExtension>().Where(s => s.IsRemoved))
                Service(((EntityExtension)state.Target).Source)?.RemoveEntityExtension(((EntityExtension)state.Target).Id);

            foreach (var type in DataContext.Types)
            {
                var state = tracker.GetState(type);
                // The DTO is mapped lazily, only when an add or update is actually sent, and at
                // most once.
                var dto = new Lazy<TypeMetadataDto>(() => dataSource.DCToDtoMapper.Map<TypeMetadata, TypeMetadataDto>(type));
                // An added type is sent whole with AddType. Otherwise, a change to the type, its
                // property collection, either name list or any one property sends the whole type
                // again with UpdateType.
                if (state is { IsAdded: true })
                    Service(type.Source)?.AddType(dto.Value);
                else if (Changed(type) || Changed(type.Properties) || Changed(type.ShortDisplayNameProperties)
                         || Changed(type.DisplayNameProperties) || type.Properties.Any(PropertyChanged))
                    Service(type.Source)?.UpdateType(dto.Value);
            }
            foreach (var typeExtension in DataContext.TypeExtensions)
            {
                var dto = new Lazy<TypeExtensionMetadataDto>(() => dataSource.DCToDtoMapper.Map<TypeExtensionMetadata, TypeExtensionMetadataDto>(typeExtension));
                if (tracker.GetState(typeExtension) is { IsAdded: true })
                    Service(typeExtension.Source)?.AddTypeExtension(dto.Value);
                else if (Changed(typeExtension) || Changed(typeExtension.Properties) || typeExtension.Properties.Any(PropertyChanged))
                    Service(typeExtension.Source)?.UpdateTypeExtension(dto.Value);
            }
            // Entities and entity extensions follow the same rule, looking only at the object and
            // its Properties.
            foreach (var entity in DataContext.Entities)
            {
                var dto = new Lazy<EntityDto>(() => dataSource.DCToDtoMapper.Map<Entity, EntityDto>(entity));
                if (tracker.GetState(entity) is { IsAdded: true })
                    Service(entity.Source)?.AddEntity(dto.Value);
                else if (Changed(entity) || Changed(entity.Properties))
                    Service(entity.Source)?.UpdateEntity(dto.Value);
            }
            foreach (var entityExtension in DataContext.EntityExtensions)
            {
                var dto = new Lazy<EntityExtensionDto>(() => dataSource.DCToDtoMapper.Map<EntityExtension, EntityExtensionDto>(entityExtension));
                if (tracker.GetState(entityExtension) is { IsAdded: true })
                    Service(entityExtension.Source)?.AddEntityExtension(dto.Value);
                else if (Changed(entityExtension) || Changed(entityExtension.Properties))
                    Service(entityExtension.Source)?.UpdateEntityExtension(dto.Value);
            }
        }

        /// <summary>
        /// Returns null, so callers skip the call, when the source is null, no client has that
        /// name, or the client is read-only.
        /// </summary>
        private IExtensibleLibraryService Service(string source)
        {
            var client = source == null ? null : DataContext.Clients.Dictionary.TryGetValue(source, out var found) ? found : null;
            return client == null || client.IsReadOnly ? null : client.Service;
        }
    }
}
