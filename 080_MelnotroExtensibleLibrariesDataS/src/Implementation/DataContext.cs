/*
 * Holds the data source's clients and its four metadata and entity collections, keyed by id.
 * UpdateRelations rebuilds the object links between them from those ids. A change to Types,
 * TypeExtensions, Entities or EntityExtensions outside a change scope runs a full rebuild for each
 * single change. Inside nested scopes the rebuild waits until the outermost scope is disposed.
 * Clients aren't watched, so changing them never triggers a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.ExtensibleLibraries.DataSource.Implementation
{
    /// <summary>
    /// What a data source holds: its clients (the sources, by name), the types, type extensions,
    /// entities and entity extensions. The links between them (base and inherited types, a type's
    /// extensions and entities, aggregated properties and values) follow from their ids: they are
    /// brought up to date when the outermost data change scope ends, or after a change of the
    /// collections made outside a scope.
    /// </summary>
    public class DataContext
    {
        /// <summary>
        /// The number of open change scopes. Collection changes rebuild links only while it is
        /// zero, so every scope must be disposed, or automatic rebuilding stops for good.
        /// </summary>
        private int changeScopeDepth;

        public DataContext(ExtensibleLibraryDataSource dataSource)
        {
            DataSource = dataSource;
            foreach (var collection in new INotifyCollectionChanged[] { Types, TypeExtensions, Entities, EntityExtensions })
                collection.CollectionChanged += (s, e) => { if (changeScopeDepth == 0) UpdateRelations(); };
        }

        public ExtensibleLibraryDataSource DataSource { get; }

        public ObservableHashedCollection<string, IServiceClient> Clients { get; } =
            new ObservableHashedCollection<string, IServiceClient>(c => c.Name);

        public ObservableHashedCollection<Guid, TypeMetadata> Types { get; } =
            new ObservableHashedCollection<Guid, TypeMetadata>(t => t.Id);

        public ObservableHashedCollection<Guid, TypeExtensionMetadata> TypeExtensions { get; } =
            new ObservableHashedCollection<Guid, TypeExtensionMetadata>(t => t.Id);

        public ObservableHashedCollection<Guid, Entity> Entities { get; } =
            new ObservableHashedCollection<Guid, Entity>(e => e.Id);

        public ObservableHashedCollection<EntityExtensionId, EntityExtension> EntityExtensions { get; } =
            new ObservableHashedCollection<EntityExtensionId, EntityExtension>(e => e.Id);

        /// <summary>Changes made until the scope is disposed are linked up at its end.</summary>
        public IDisposable NewDataChangeScope()
        {
            changeScopeDepth++;
            return new ChangeScope(this);
        }

        public void UpdateRelations()
        {
            // Each step relies on the one before. Types and type extensions get their references
            // first, then properties are aggregated, and only then are entity extensions and
            // entities given their typed values.
            foreach (var type in Types)
            {
                var baseType = Types.Dictionary.GetOrDefault(type.BaseTypeId);
                // Null when no type has the base type id; the setter is called only for a real
                // change.
                if (!ReferenceEquals(type.BaseType, baseType))
                    type.BaseType = baseType;
                // A type whose base id is its own id is not listed among its own inherited types.
                type.InheritedTypes.SynchronizeWith(Types.Where(t => t.BaseTypeId == type.Id && t.Id != type.Id).ToDictionary(t => t.Id));
                type.TypeExtensions.SynchronizeWith(TypeExtensions.Where(te => te.ExtendedTypeId == type.Id).ToDictionary(te => te.Id));
                type.Entities.SynchronizeWith(Entities.Where(e => e.TypeId == type.Id).ToDictionary(e => e.Id));
            }
            foreach (var typeExtension in TypeExtensions)
            {
                var extendedType = Types.Dictionary.GetOrDefault(typeExtension.ExtendedTypeId);
                if (!ReferenceEquals(typeExtension.ExtendedType, extendedType))
                    typeExtension.ExtendedType = extendedType;
                typeExtension.EntityExtensions.SynchronizeWith(EntityExtensions.Where(e => e.Id.TypeExtensionId == typeExtension.Id).ToDictionary(e => e.Id));
            }

            // Base types first, so each type aggregates its base type's properties as they are now.
            var done = new HashSet<TypeMetadata>();
            // Starts from the root types and walks down through inherited types. With A as root, B
            // based on A and C based on B, the order is A, B, C; the done set keeps a type from
            // being aggregated twice.
            var pending = new Queue<TypeMetadata>(Types.Where(t => t.BaseType == null));
            while (pending.Count > 0)
            {
                var type = pending.Dequeue();
                if (!done.Add(type))
                    continue;
                type.AggregatedProperties.Update();
                foreach (var inherited in type.InheritedTypes)
                    pending.Enqueue(inherited);
            }

            foreach (var entityExtension in EntityExtensions)
            {
                var entity = Entities.Dictionary.GetOrDefault(entityExtension.Id.EntityId);
                if (!ReferenceEquals(entityExtension.ExtendedEntity, entity))
                    entityExtension.ExtendedEntity = entity;
                var typeExtension = TypeExtensions.Dictionary.GetOrDefault(entityExtension.Id.TypeExtensionId);
                if (!ReferenceEquals(entityExtension.TypeExtension, typeExtension))
                    entityExtension.TypeExtension = typeExtension;
                // Needs TypeExtension, set just above; raw values are turned into typed values
                // only once.
                entityExtension.ApplyTypeMetadata();
            }
            foreach (var entity in Entities)
            {
                var type = Types.Dictionary.GetOrDefault(entity.TypeId);
                if (!ReferenceEquals(entity.Type, type))
                    entity.Type = type;
                entity.EntityExtensions.SynchronizeWith(EntityExtensions.Where(e => e.Id.EntityId == entity.Id).ToDictionary(e => e.Id));
                // Runs after the entity's type, that type's aggregated properties and the entity's
                // extensions are all up to date.
                entity.ApplyTypeMetadata(true, false);
            }
        }

        private sealed class ChangeScope : IDisposable
        {
            private DataContext context;

            public ChangeScope(DataContext context) => this.context = context;

            public void Dispose()
            {
                // A second Dispose of the same scope does nothing, so the depth can't be
                // decremented twice.
                if (context == null)
                    return;
                if (--context.changeScopeDepth == 0)
                    context.UpdateRelations();
                context = null;
            }
        }
    }
}
