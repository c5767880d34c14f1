using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries.DataSource.Configuration;
using Melnotro.ExtensibleLibraries.DataSource.Implementation;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Extensions;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Transactions;
using Melnotro.Infrastructure.Validation;
using Melnotro.ExtensibleLibraries.DataSource.Messages;
using Melnotro.ExtensibleLibraries.DataSource.Services;

namespace Melnotro.ExtensibleLibraries.DataSource
{
    /// <summary>
    /// The base class supplies scopes, the DataContext object, state tracking and the validation
    /// result. This class decides the concrete DataContext, the object graphs to track, how
    /// validation runs and which messages are raised.
    /// </summary>
    public class ExtensibleLibraryDataSource : TransactionalDataSourceBase, IExtensibleLibraryDataSource
    {
        /// <summary>
        /// Only the messenger is resolved from the container passed in. Every Resolve call in this
        /// class after that goes through the child container held in DIContainer.
        /// </summary>
        public ExtensibleLibraryDataSource(IDIContainer dicontainer)
            : base(dicontainer.Resolve<IMessenger>(), true)
        {
            // Registrations made below and by the ConfigureMappers and ConfigureValidators hooks
            // go into this child container, not into the container passed in.
            DIContainer = dicontainer.CreateChildContainer();

            DIContainer.Configure(config =>
            {
                // This instance is registered before Initialize runs, so services resolved during
                // initialization can already receive it from the container.
                config.RegisterInstance(this, LifetimePolicy.ContainerControlled);
            });

            // Called last, after DIContainer is assigned, because InitializeCore and both
            // configure hooks read DIContainer.
            Initialize();
        }

        internal IDIContainer DIContainer { get; }

        /// <summary>
        /// Assigned once in InitializeCore. SetSources uses it to build one client per source
        /// definition.
        /// </summary>
        private IServiceClientFactory ServiceClientFactory { get; set; }

        /// <summary>
        /// Assigned once in InitializeCore. ValidateDataContext and ValidateEntityDefinition use it
        /// to look up validators.
        /// </summary>
        private IValidatorProvider ValidatorProvider { get; set; }

        /// <summary>
        /// Fetched with TryResolve, so it can stay null when the child container has no
        /// registration for it.
        /// </summary>
        internal ILinkedObjectsProvider LinkedObjectsProvider { get; private set; }

        internal IMapper DtoToDCMapper { get; private set; }

        internal IMapper DCToDtoMapper { get; private set; }

        /// <summary>
        /// Used by every add and update method to copy definition fields onto stored metadata and
        /// entity objects.
        /// </summary>
        internal IMapper ApiToDCMapper { get; private set; }

        internal IMapper DCToDCMapper { get; private set; }

        /// <summary>
        /// Created at the end of InitializeCore with a reference to this instance. SetSources uses
        /// it to load data and CommitChangesToSources uses it to push changes.
        /// </summary>
        internal ExternalDataSynchronizer DataSynchronizer { get; private set; }

        /// <summary>
        /// Narrows the base DataContext to the concrete DataContext type that CreateDataContext
        /// returns.
        /// </summary>
        internal new DataContext DataContext => (DataContext)(base.DataContext);

        internal new ObjectGraphTracker DataContextTracker => base.DataContextTracker;

        protected override void InitializeCore()
        {
            // The base initialization runs before the local configuration steps.
            base.InitializeCore();

            // Mappers and validators are registered before the mapper provider and validator
            // provider are resolved and queried below, so the registrations already exist when
            // they are looked up.
            ConfigureMappers();
            ConfigureValidators();

            IMapperProvider mapperProvider = DIContainer.Resolve<IMapperProvider>();
            // Each mapper is looked up by a mapping key from Config. All four are fetched once
            // here and reused by every later call.
            DtoToDCMapper = mapperProvider.GetMapper(Config.DtoToDCMapping);
            DCToDtoMapper = mapperProvider.GetMapper(Config.DCToDtoMapping);
            ApiToDCMapper = mapperProvider.GetMapper(Config.ApiToDCMapping);
            DCToDCMapper = mapperProvider.GetMapper(Config.DCToDCMapping);

            // Both services come from the child container, after the configure hooks have run
            // against it.
            ServiceClientFactory = DIContainer.Resolve<IServiceClientFactory>();
            ValidatorProvider = DIContainer.Resolve<IValidatorProvider>();

            LinkedObjectsProvider = DIContainer.TryResolve<ILinkedObjectsProvider>();

            // Created last, after the mappers and providers are assigned.
            DataSynchronizer = new ExternalDataSynchronizer(this);
        }

        protected override object CreateDataContext()
        {
            // The DataContext is handed this instance at construction.
            return new DataContext(this);
        }

        protected override ObjectGraphTracker CreateDataContextTracker()
        {
            // Lists the object graphs that the tracker follows from the DataContext. These are the
            // client, type, type extension, entity and entity extension collections, plus nested
            // collections reached through them. For types, the selectors go two levels down into
            // each property's EnumValues and LinkedObjects. They also reach each type's
            // extensions, inherited types, entities, default properties and linked objects. For
            // type extensions, entities and entity extensions, they reach their properties and
            // extensions.
            return ObjectGraphTracker.Create(DataContext,
                dc => dc.Clients,
                dc => dc.Types.Select(t => t.TypeExtensions),
                dc => dc.Types.Select(t => t.InheritedTypes),
                dc => dc.Types.Select(t => t.Entities),
                dc => dc.Types.Select(t => t.Properties.Select(t => t.EnumValues)),
                dc => dc.Types.Select(t => t.Properties.Select(p => p.LinkedObjects)),
                dc => dc.Types.Select(t => t.AggregatedProperties.DefaultProperties),
                dc => dc.Types.Select(t => t.LinkedObjects),
                dc => dc.TypeExtensions.Select(te => te.EntityExtensions),
                dc => dc.TypeExtensions.Select(te => te.Properties.Select(te => te.EnumValues)),
                dc => dc.Entities.Select(e => e.EntityExtensions),
                dc => dc.Entities.Select(e => e.Properties),
                dc => dc.Entities.Select(e => e.AggregatedProperties.DefaultProperties),
                dc => dc.EntityExtensions.Select(e => e.Properties));
        }

        /// <summary>
        /// Virtual so a subclass can change how mappers are registered. InitializeCore calls it
        /// before the mapper provider is resolved.
        /// </summary>
        protected virtual void ConfigureMappers()
        {
            Config.ConfigureMappers(DIContainer);
        }

        /// <summary>
        /// Virtual so a subclass can change how validators are registered. InitializeCore calls it
        /// before the validator provider is resolved.
        /// </summary>
        protected virtual void ConfigureValidators()
        {
            Config.ConfigureValidators(DIContainer);
        }

        /// <summary>
        /// Resets DataStateTracker only when the committed scope is the outer one and a caller
        /// stored ResetStateAfterCommit as true, as SetSources and CommitChangesToSources do.
        /// Nested scopes and scopes without the flag keep their tracked state.
        /// </summary>
        protected override void OnAfterCommit(IDataTransactionScope scope)
        {
            base.OnAfterCommit(scope);
            // A missing key, a value that is not a bool, or the value false all skip the reset.
            if (scope.IsOuter && scope.Items.TryGetValue("ResetStateAfterCommit", out object resetState) && resetState is bool &&
                (bool)resetState)
            {
                DataStateTracker.Reset();
            }
        }

        protected override void ValidateDataContext(IDataTransactionScope scope)
        {
            // Uses the tracker that belongs to the given scope, rather than DataStateTracker, so
            // only objects tracked for that scope are validated.
            var stateTracker = GetScopeDataStateTracker(scope);
            // Because && binds tighter than ||, the filter reads (IsAdded or (IsModified and not
            // IsNew)) and not IsRemoved. An object that was added and then removed is skipped. An
            // object marked IsNew that is modified but not added is skipped too.
            foreach (var typeMetadata in stateTracker.GetObjectsInState<TypeMetadata>(
                         x => (x.IsAdded || x.IsModified && !x.IsNew) && !x.IsRemoved))
            {
                // Earlier results for this target are cleared first. Errors that are no longer
                // present therefore disappear, and a target without a validator ends with no
                // entries.
                ValidationResult.ClearForTarget(typeMetadata);

                // GetValidatorFor may return null. The null-conditional then gives a null result,
                // which is not merged.
                var result = ValidatorProvider.GetValidatorFor(typeMetadata, DataContext)
                    ?.Validate();
                if (result is not null)
                {
                    ValidationResult.Merge(result);
                }
            }
            // Uses the same filter and the same clear-then-merge steps as above, applied to type
            // extensions.
            foreach (var typeExtensionMetadata in stateTracker.GetObjectsInState<TypeExtensionMetadata>(
                         x => (x.IsAdded || x.IsModified && !x.IsNew) && !x.IsRemoved))
            {
                ValidationResult.ClearForTarget(typeExtensionMetadata);

                var result = ValidatorProvider.GetValidatorFor(typeExtensionMetadata, DataContext)
                    ?.Validate();
                if (result is not null)
                {
                    ValidationResult.Merge(result);
                }
            }
            // Uses the same filter and steps, applied to entities.
            foreach (var entity in stateTracker.GetObjectsInState<Entity>(
                         x => (x.IsAdded || x.IsModified && !x.IsNew) && !x.IsRemoved))
            {
                ValidationResult.ClearForTarget(entity);

                var result = ValidatorProvider.GetValidatorFor(entity, DataContext)
                    ?.Validate();
                if (result is not null)
                {
                    ValidationResult.Merge(result);
                }
            }
            // Uses the same filter and steps, applied to entity extensions.
            foreach (var entityExtensions in stateTracker.GetObjectsInState<EntityExtension>(
                         x => (x.IsAdded || x.IsModified && !x.IsNew) && !x.IsRemoved))
            {
                ValidationResult.ClearForTarget(entityExtensions);

                var result = ValidatorProvider.GetValidatorFor(entityExtensions, DataContext)
                    ?.Validate();
                if (result is not null)
                {
                    ValidationResult.Merge(result);
                }
            }

            // Errors gathered across all four object kinds are thrown together in one exception.
            // The exception is given ValidationResult.Clone() rather than the shared
            // ValidationResult instance.
            if (ValidationResult.HasErrors)
            {
                throw new ValidationException(ValidationResult.Clone());
            }
        }

        protected override void CollectDataChangeMessages(ObjectStateTracker dataStateTracker,
            List<IMessage> dataChangeMessages)
        {
            // Every individual message below is also added to this aggregate. The aggregate itself
            // is appended after all of them.
            var aggregatedMessage = new ExtensibleLibrariesDataSourceAggregatedMessage(this);
            // Shared across the whole recursive walk, so a property reached through several types'
            // aggregated collections is reported only once. For example, if a changed base type
            // and its derived type both list property P, only the base type's visit emits a
            // message for P, because the base type is visited first.
            var processedPropertyIds = new HashSet<PropertyId>();
            // Starts from types that have no BaseType. The recursion reaches derived types through
            // InheritedTypes, so each parent is visited before its children.
            foreach (var topLevelType in DataContext.Types.Where(t => t.BaseType == null))
            {
                CollectAndAggregateTypeRelatedMessages(dataChangeMessages, dataStateTracker, topLevelType,
                    aggregatedMessage, processedPropertyIds);
            }

            // Removed entities are remembered so that no properties-changed message is raised for
            // them further down.
            var removedEntities = new HashSet<Entity>();
            foreach (var entityState in dataStateTracker.GetStates<Entity>().Where(s => s.IsRemoved))
            {
                var entity = (Entity)entityState.Target;
                // When the tracker returns an original TypeId as a Guid, the removed entity is
                // reported under that earlier type. Otherwise the current TypeId is used.
                var removedEntityTypeId = entityState.GetOriginalProperty(nameof(Entity.TypeId)) is Guid originalTypeId
                    ? originalTypeId
                    : entity.TypeId;
                CollectAndAggregateMessage(dataChangeMessages,
                    new EntityRemovedMessage(this, entity.Id, removedEntityTypeId), aggregatedMessage);
                removedEntities.Add(entity);
            }

            // Entities new in this transaction are skipped here, so a new entity gets an added
            // message only, and one removed again gets none.
            var changedEntities = new HashSet<Entity>();
            foreach (var entityState in dataStateTracker.GetStates<Entity>().Where(s => s.IsModified && !s.IsNew && !s.IsRemoved))
            {
                var entity = (Entity)entityState.Target;
                CollectAndAggregateMessage(dataChangeMessages,
                    new EntityChangedMessage(this, entity.Id, entity.TypeId), aggregatedMessage);
                // A Guid original TypeId means the type changed in this transaction. The extra
                // message then carries both the new type and the original type.
                if (entityState.GetOriginalProperty(nameof(Entity.TypeId)) is Guid originalTypeId)
                {
                    CollectAndAggregateMessage(dataChangeMessages,
                        new EntityTypeChangedMessage(this, entity.Id, entity.TypeId, originalTypeId),
                        aggregatedMessage);
                }
                changedEntities.Add(entity);
            }

            // Added entities are gathered here, but their messages are emitted last, after all the
            // property-collection messages.
            var addedEntities = new HashSet<Entity>(dataStateTracker.GetObjectsInState<Entity>(s => s.IsAdded));

            // Property-collection changes are reported only for entities that are neither removed
            // nor new. The condition ?.IsNew != true also lets through entities that have no
            // tracked state, because null != true evaluates to true.
            foreach (var propertyCollection in dataStateTracker.GetObjectsInState<AggregatedEntityPropertyCollection>(s => s.IsModified))
            {
                if (!removedEntities.Contains(propertyCollection.Entity) &&
                    dataStateTracker.GetState(propertyCollection.Entity)?.IsNew != true)
                {
                    CollectAndAggregateMessage(dataChangeMessages,
                        new EntityPropertiesChangedMessage(this, propertyCollection.Entity.Id, propertyCollection.Entity.TypeId),
                        aggregatedMessage);
                }
            }

            foreach (var addedEntity in addedEntities)
            {
                CollectAndAggregateMessage(dataChangeMessages,
                    new EntityAddedMessage(this, addedEntity.Id, addedEntity.TypeId), aggregatedMessage);
            }
            // The aggregate goes last, after every individual message it contains.
            dataChangeMessages.Add(aggregatedMessage);
        }

        /// <summary>
        /// Emits the messages for one type, then recurses into its inherited types, sharing
        /// processedPropertyIds with the rest of the walk.
        /// </summary>
        private void CollectAndAggregateTypeRelatedMessages(List<IMessage> dataChangeMessages,
            ObjectStateTracker stateTracker, TypeMetadata type,
            ExtensibleLibrariesDataSourceAggregatedMessage aggregatedMessage, HashSet<PropertyId> processedPropertyIds)
        {
            var typeMetadataState = stateTracker.GetState(type);
            // Removed takes precedence over added, so a state with both flags set yields only a
            // removed message. In both of these branches the type's property collection is not
            // examined.
            if (typeMetadataState is { IsRemoved: true })
            {
                CollectAndAggregateMessage(dataChangeMessages, new TypeRemovedMessage(this, type.Id, type.BaseTypeId), aggregatedMessage);
            }
            else if (typeMetadataState is not null && typeMetadataState.IsAdded)
            {
                CollectAndAggregateMessage(dataChangeMessages, new TypeAddedMessage(this, type.Id, type.BaseTypeId), aggregatedMessage);
            }
            else
            {
                // Reached by types that are neither added nor removed, including types the tracker
                // does not know. Only these get changed and per-property messages.
                if (typeMetadataState?.IsModified == true)
                {
                    CollectAndAggregateMessage(dataChangeMessages, new TypeChangedMessage(this, type.Id, type.BaseTypeId), aggregatedMessage);
                }

                // With no tracked state for the aggregated collection, neither the collection
                // message nor any per-property message is produced for this type.
                var propertyCollectionState = stateTracker.GetState(type.AggregatedProperties);
                if (propertyCollectionState is not null)
                {
                    if (propertyCollectionState.IsModified)
                    {
                        CollectAndAggregateMessage(dataChangeMessages,
                            new TypePropertyCollectionChangedMessage(this, type.Id, type.BaseTypeId),
                            aggregatedMessage);
                    }

                    // Walks every aggregated property, so inherited properties seen first through
                    // a base type have already been marked as processed.
                    foreach (var propertyMetadata in type.AggregatedProperties)
                    {
                        if (!processedPropertyIds.Contains(propertyMetadata.Id))
                        {
                            // A property with no tracked state is not marked as processed, so a
                            // later type can still examine it.
                            var propertyState = stateTracker.GetState(propertyMetadata);
                            if (propertyState is not null)
                            {
                                // The checks run in the order removed, then added, then modified,
                                // so exactly one message is emitted even if several flags are set.
                                if (propertyState.IsRemoved)
                                {
                                    CollectAndAggregateMessage(dataChangeMessages,
                                        new PropertyMetadataRemovedMessage(this, propertyMetadata.Id),
                                        aggregatedMessage);
                                }
                                else if (propertyState.IsAdded)
                                {
                                    CollectAndAggregateMessage(dataChangeMessages,
                                        new PropertyMetadataAddedMessage(this, propertyMetadata.Id),
                                        aggregatedMessage);
                                }
                                else if (propertyState.IsModified)
                                {
                                    CollectAndAggregateMessage(dataChangeMessages,
                                        new PropertyMetadataChangedMessage(this, propertyMetadata.Id),
                                        aggregatedMessage);
                                }

                                // A tracked property is marked processed even when none of the
                                // three flags is set, so later types skip it.
                                processedPropertyIds.Add(propertyMetadata.Id);
                            }
                        }
                    }
                }
            }

            // This check runs for every type, whichever branch above was taken.
            var inheritedTypesState = stateTracker.GetState(type.InheritedTypes);
            if (inheritedTypesState is { IsModified: true })
            {
                CollectAndAggregateMessage(dataChangeMessages,
                    new InheritedTypeCollectionChangedMessage(this, type.Id, type.BaseTypeId), aggregatedMessage);
            }

            // The recursion also goes through removed and added types, so their derived types
            // still produce their own messages.
            foreach (TypeMetadata inheritedType in type.InheritedTypes)
            {
                CollectAndAggregateTypeRelatedMessages(dataChangeMessages, stateTracker, inheritedType,
                    aggregatedMessage, processedPropertyIds);
            }
        }

        /// <summary>
        /// Each overload sends the message both to the flat list and to the aggregate. The three
        /// overloads differ only in the message's static type, which is passed unchanged to
        /// aggregatedMessage.AddMessage.
        /// </summary>
        private void CollectAndAggregateMessage(List<IMessage> dataChangeMessages, EntityMessageBase message, ExtensibleLibrariesDataSourceAggregatedMessage aggregatedMessage)
        {
            dataChangeMessages.Add(message);
            aggregatedMessage.AddMessage(message);
        }

        private void CollectAndAggregateMessage(List<IMessage> dataChangeMessages, TypeMessageBase message, ExtensibleLibrariesDataSourceAggregatedMessage aggregatedMessage)
        {
            dataChangeMessages.Add(message);
            aggregatedMessage.AddMessage(message);
        }

        private void CollectAndAggregateMessage(List<IMessage> dataChangeMessages, PropertyMetadataMessageBase message, ExtensibleLibrariesDataSourceAggregatedMessage aggregatedMessage)
        {
            dataChangeMessages.Add(message);
            aggregatedMessage.AddMessage(message);
        }

        /// <summary>
        /// Enumerates the live Clients collection directly, so it changes when SetSources clears
        /// that collection.
        /// </summary>
        public IEnumerable<ISourceDefinition> Sources => DataContext.Clients;

        public void SetSources(IEnumerable<ISourceDefinition> sources)
        {
            // Refuses to run while there are pending changes, because the whole store is cleared
            // and reloaded below.
            if (HasChanges)
            {
                throw new ArgumentException(
                    $"Set sources is not allowed due to uncommited data changes");
            }
            if (sources == null)
            {
                throw new ArgumentNullException(nameof(sources));
            }
            using var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required);
            // All existing clients are deactivated and dropped before any new client is created.
            foreach (var client in DataContext.Clients)
            {
                client.Deactivate();
            }
            DataContext.Clients.Clear();

            foreach (var source in sources)
            {
                // A duplicate name within the list is detected against the clients added earlier
                // in this loop. Any of these exceptions leaves the scope uncompleted.
                if (DataContext.Clients.ContainsKey(source.Name))
                {
                    throw new ArgumentException("Source already exists: " + source.Name, nameof(source));
                }
                if (string.IsNullOrWhiteSpace(source.Name))
                {
                    throw new ArgumentException("Source name can not be empty", nameof(source));
                }
                // Rejects a source whose URI text is blank.
                if (string.IsNullOrWhiteSpace(source.Uri.ToString()))
                {
                    throw new ArgumentException("Source uri can not be empty", nameof(source));
                }

                // Each client is created, activated and then added. A failure for a later source
                // leaves the earlier clients already activated.
                var client = ServiceClientFactory.CreateClient(source);
                client.Activate();
                DataContext.Clients.Add(client);
            }

            // clean data context, because it is not appropriate to store the data from different sources at same time
            DataContext.Types.Clear();
            // All four collections are emptied before the reload, including the entities and
            // extensions that came from the old sources.
            DataContext.TypeExtensions.Clear();
            DataContext.Entities.Clear();
            DataContext.EntityExtensions.Clear();

            // Reloads the store from the newly activated clients, inside the same scope.
            DataSynchronizer.UpdateAllFromSource();

            // Read by OnAfterCommit, so DataStateTracker is reset once this outer scope commits.
            scope.Items["ResetStateAfterCommit"] = true;
            scope.Complete();
        }

        public void RefreshSources()
        {
            // Changes are discarded first because SetSources throws while HasChanges is true.
            ResetChanges();
            // ToList takes a snapshot of the current clients before SetSources clears
            // DataContext.Clients, which Sources enumerates directly. The clients themselves are
            // passed back as the source definitions.
            SetSources(Sources.ToList());
        }

        /// <summary>
        /// Iterates on the same level types only
        /// </summary>
        public IEnumerable<ITypeMetadata> GetInheritedTypes(Guid baseTypeId)
        {
            // Guid.Empty selects top-level types, meaning those whose BaseTypeId is Guid.Empty.
            // Any other id returns the direct InheritedTypes of that type, and an unknown id
            // returns an empty list rather than null.
            if (baseTypeId.Equals(Guid.Empty))
            {
                return DataContext.Types.Where(x => x.BaseTypeId.Equals(baseTypeId)).ToList();
            }

            var baseType = DataContext.Types.Dictionary.GetOrDefault(baseTypeId);

            return baseType != null ? baseType.InheritedTypes.ToList() : new List<TypeMetadata>();
        }

        public IEnumerable<ITypeMetadata> GetDerivedTypes(Guid baseTypeId)
        {
            // Guid.Empty returns every type in the store. Otherwise the known type's
            // GetDerivedTypes result is returned, and an empty list when the id is unknown.
            if (baseTypeId.Equals(Guid.Empty))
            {
                return DataContext.Types.ToList();
            }

            var baseType = DataContext.Types.Dictionary.GetOrDefault(baseTypeId);

            return baseType != null ? baseType.GetDerivedTypes().ToList() : new List<TypeMetadata>();
        }

        public ITypeMetadata GetTypeMetadata(Guid typeId)
        {
            // Returns null when no type has this id.
            return DataContext.Types.Dictionary.GetOrDefault(typeId);
        }

        public ITypeMetadata GetTypeMetadataOrDefault(Guid typeId, Guid defaultTypeId)
        {
            // Falls back to the default id only when the first lookup is null. For example, an
            // unknown typeId with a known defaultTypeId returns the default type, and if both are
            // unknown it returns null.
            return DataContext.Types.Dictionary.GetOrDefault(typeId) ??
                   DataContext.Types.Dictionary.GetOrDefault(defaultTypeId);
        }

        public bool IsTypeMetadataExist(Guid typeId)
        {
            return DataContext.Types.Dictionary.ContainsKey(typeId);
        }

        public bool IsTypeOfType(Guid typeIdToCheck, Guid requiredTypeId)
        {
            var targetType = DataContext.Types.Dictionary.GetOrDefault(typeIdToCheck);

            // An unknown typeIdToCheck gives false rather than an exception.
            return targetType != null && targetType.IsOfType(requiredTypeId);
        }

        public ITypeMetadata AddType(ITypeDefinition typeDefinition, string source)
        {
            if (typeDefinition == null)
            {
                throw new ArgumentNullException(nameof(typeDefinition));
            }
            // The source must be the name of a client already set through SetSources. It is
            // checked before the scope opens.
            if (!DataContext.Clients.ContainsKey(source))
            {
                throw new ArgumentException("Source not found: " + source, nameof(source));
            }

            ITypeMetadata addedTypeMetadata = null;
            using (var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required))
            {
                // Duplicate ids are checked inside the scope, against the Types dictionary.
                if (DataContext.Types.Dictionary.GetOrDefault(typeDefinition.Id) != null)
                {
                    throw new ArgumentException($"Type already exists: {typeDefinition.Id}", nameof(typeDefinition));
                }
                // A BaseTypeId of Guid.Empty means a top-level type. Any other base id must
                // already exist in the store.
                if (!typeDefinition.BaseTypeId.Equals(Guid.Empty) &&
                    DataContext.Types.Dictionary.GetOrDefault(typeDefinition.BaseTypeId) == null)
                {
                    throw new ArgumentException($"Base type not found: {typeDefinition.BaseTypeId}",
                        nameof(typeDefinition));
                }

                using (DataContext.NewDataChangeScope())
                {
                    // The new type keeps the id from the definition and records the source it
                    // belongs to.
                    var typeMetadata = new TypeMetadata(typeDefinition.Id, source);
                    // Fields are mapped before the type is added, so it enters the collection
                    // already populated.
                    ApiToDCMapper.Map(typeDefinition, typeMetadata);
                    DataContext.Types.Add(typeMetadata);

                    foreach (var propertyDefinition in typeDefinition.Properties)
                    {
                        // Each property id is built from the type id, a null type extension id and
                        // the property name. Each property takes the type's source.
                        var propertyMetadata = new PropertyMetadata(new PropertyId(typeMetadata.Id, null, propertyDefinition.PropertyName), typeMetadata.Source);
                        ApiToDCMapper.Map(propertyDefinition, propertyMetadata);
                        typeMetadata.Properties.Add(propertyMetadata);
                    }

                    addedTypeMetadata = typeMetadata;
                }
                scope.Complete();
            }

            // Returned after the scope is disposed. If an exception was thrown earlier, it
            // propagates instead.
            return addedTypeMetadata;
        }

        public void UpdateType(ITypeDefinition typeDefinition)
        {
            if (typeDefinition == null)
            {
                throw new ArgumentNullException(nameof(typeDefinition));
            }

            using (var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required))
            {
                // The type must already exist. Unlike AddType, no source is checked here.
                var typeMetadata = DataContext.Types.Dictionary.GetOrDefault(typeDefinition.Id);
                if (typeMetadata == null)
                {
                    throw new ArgumentException($"Type not found: {typeDefinition.Id}", nameof(typeDefinition));
                }
                if (!typeDefinition.BaseTypeId.Equals(Guid.Empty) && DataContext.Types.Dictionary.GetOrDefault(typeDefinition.BaseTypeId) == null)
                {
                    throw new ArgumentException($"Base type not found: {typeDefinition.BaseTypeId}", nameof(typeDefinition));
                }
                using (DataContext.NewDataChangeScope())
                {
                    // Fields are mapped onto the existing object in place, so references to it
                    // stay valid.
                    ApiToDCMapper.Map(typeDefinition, typeMetadata);

                    // remove non-existed properties
                    foreach (var property in typeMetadata.Properties.Where(p => !typeDefinition.Properties.ContainsKey(p.Id.Name)).ToList())
                    {
                        typeMetadata.Properties.Remove(property);
                    }

                    foreach (var propertyDefinition in typeDefinition.Properties)
                    {
                        var propertyId = new PropertyId(typeMetadata.Id, null, propertyDefinition.PropertyName);
                        // Lookup is by the definition's name. A match is remapped in place, and a
                        // miss becomes a new PropertyMetadata that takes the type's source.
                        var propertyMetadata = typeMetadata.Properties.Dictionary.GetOrDefault(propertyDefinition.PropertyName);
                        if (propertyMetadata == null)
                        {
                            propertyMetadata = new PropertyMetadata(propertyId, typeMetadata.Source);
                            ApiToDCMapper.Map(propertyDefinition, propertyMetadata);
                            typeMetadata.Properties.Add(propertyMetadata);
                        }
                        else
                        {
                            ApiToDCMapper.Map(propertyDefinition, propertyMetadata);
                        }
                    }
                }

                scope.Complete();
            }
        }

        public void RemoveType(Guid typeId)
        {
            using (var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required))
            {
                var typeMetadata = DataContext.Types.Dictionary.GetOrDefault(typeId);
                if (typeMetadata == null)
                {
                    throw new ArgumentException($"Type not found: {typeId}", nameof(typeId));
                }

                using (DataContext.NewDataChangeScope())
                {
                    // Only the type object is removed here. Its entities and derived types are not
                    // touched by this method.
                    DataContext.Types.Remove(typeMetadata);
                }

                scope.Complete();
            }
        }

        public IPropertyMetadata GetTypeProperty(PropertyId propertyId)
        {
            // An id with a TypeExtensionId is resolved by name among that extension's own
            // properties.
            if (propertyId.TypeExtensionId.HasValue)
            {
                var typeExtension = DataContext.TypeExtensions.Dictionary.GetOrDefault(propertyId.TypeExtensionId.Value);
                if (typeExtension == null)
                {
                    return null;
                }

                return typeExtension.Properties.Dictionary.GetOrDefault(propertyId.Name);
            }

            var type = DataContext.Types.Dictionary.GetOrDefault(propertyId.TypeId);
            if (type == null)
            {
                return null;
            }

            // Otherwise the full PropertyId is looked up in the type's AggregatedProperties. A
            // missing extension or type returns null.
            return type.AggregatedProperties.Dictionary.GetOrDefault(propertyId);
        }

        public IPropertyMetadata AddTypeProperty(Guid typeId, IPropertyDefinition propertyDefinition, string source)
        {
            if (propertyDefinition == null)
            {
                throw new ArgumentNullException(nameof(propertyDefinition));
            }
            // As in AddType, the source must be one of the active clients.
            if (!DataContext.Clients.ContainsKey(source))
            {
                throw new ArgumentException($"Source not found: {source}", nameof(source));
            }

            IPropertyMetadata addedPropertyMetadata = null;
            using (var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required))
            {
                var type = DataContext.Types.Dictionary.GetOrDefault(typeId);
                if (type == null)
                {
                    throw new ArgumentException($"Type not found: {typeId}", nameof(typeId));
                }

                using (DataContext.NewDataChangeScope())
                {
                    // When the caller's source owns the type, the property goes directly onto the
                    // type. Any other source gets it in a type extension for that source.
                    if (type.Source == source)
                    {
                        var propertyId = new PropertyId(typeId, null, propertyDefinition.PropertyName);
                        var existedTypeProperty = type.Properties.Dictionary.GetOrDefault(propertyDefinition.PropertyName);
                        // The as cast gives null for a definition that is not a PropertyMetadata,
                        // so such definitions always count as not inherited.
                        bool isInheritedExistedProperty = IsInheritedProperty(propertyDefinition as PropertyMetadata, type);
                        // An existing name raises an error, unless the definition passed in is a
                        // property declared on one of the type's base types.
                        if (existedTypeProperty != null && !isInheritedExistedProperty)
                        {
                            throw new ArgumentException($"Property already exists: {propertyDefinition.PropertyName}", nameof(propertyDefinition));
                        }

                        var propertyMetadata = new PropertyMetadata(propertyId, source);
                        ApiToDCMapper.Map(propertyDefinition, propertyMetadata);

                        // For an inherited property, the new metadata is built and returned but
                        // not added to Properties.
                        if (!isInheritedExistedProperty)
                        {
                            type.Properties.Add(propertyMetadata);
                        }

                        addedPropertyMetadata = propertyMetadata;
                    }
                    else
                    {
                        // The first extension with a matching source is reused. If there is none,
                        // one is created with a new Guid, linked through ExtendedTypeId and added
                        // to DataContext.TypeExtensions.
                        var existedTypeExtension = type.TypeExtensions.Where(x => x.Source == source).FirstOrDefault();
                        if (existedTypeExtension == null)
                        {
                            existedTypeExtension = new TypeExtensionMetadata(Guid.NewGuid(), source) { ExtendedTypeId = typeId };
                            DataContext.TypeExtensions.Add(existedTypeExtension);
                        }

                        // The id carries the extension id, so GetTypeProperty and the update,
                        // remove and rename methods route this property through the extension.
                        var propertyId = new PropertyId(typeId, existedTypeExtension.Id, propertyDefinition.PropertyName);

                        // is property existed and not inherited?
                        var existedTypeProperty = existedTypeExtension.Properties.Dictionary.GetOrDefault(propertyDefinition.PropertyName);
                        bool isInheritedExistedProperty = IsInheritedProperty(propertyDefinition as PropertyMetadata, type);
                        if (existedTypeProperty != null && !isInheritedExistedProperty)
                        {
                            throw new ArgumentException($"Property already exists: {propertyDefinition.PropertyName}", nameof(propertyDefinition));
                        }

                        var propertyMetadata = new PropertyMetadata(propertyId, source);
                        ApiToDCMapper.Map(propertyDefinition, propertyMetadata);

                        if (!isInheritedExistedProperty)
                        {
                            // As in the other branch, an inherited property is returned without
                            // being added.
                            existedTypeExtension.Properties.Add(propertyMetadata);
                        }

                        addedPropertyMetadata = propertyMetadata;
                    }
                }

                scope.Complete();
            }

            return addedPropertyMetadata;
        }

        /// <summary>
        /// Walks BaseType links upward from the type's direct base and returns true when the
        /// property's Id.TypeId matches any ancestor. For example, if C derives from B and B from
        /// A, a property whose Id.TypeId is A's id gives true, and one declared on C gives false. A
        /// null property gives false.
        /// </summary>
        private bool IsInheritedProperty(PropertyMetadata existedProperty, TypeMetadata currentType)
        {
            if (existedProperty == null)
                return false;

            for (TypeMetadata t = currentType.BaseType; t != null; t = t.BaseType)
                if (existedProperty.Id.TypeId == t.Id)
                    return true;

            return false;
        }

        public IPropertyMetadata UpdateTypeProperty(PropertyId propertyId, IPropertyDefinition propertyDefinition)
        {
            if (propertyDefinition == null)
            {
                throw new ArgumentNullException(nameof(propertyDefinition));
            }

            IPropertyMetadata updatedPropertyMetadata = null;
            using (var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required))
            {
                using (DataContext.NewDataChangeScope())
                {
                    // Routing follows the id. With a TypeExtensionId the property is looked up in
                    // that extension, and otherwise it is looked up in the type.
                    if (propertyId.TypeExtensionId != null)
                    {
                        var typeExtension = DataContext.TypeExtensions.Dictionary.GetOrDefault(propertyId.TypeExtensionId.Value);
                        if (typeExtension == null)
                        {
                            throw new ArgumentException($"Type extension not found: {propertyId.TypeExtensionId.Value}", nameof(propertyId));
                        }

                        var propertyMetadata = typeExtension.Properties.Dictionary.GetOrDefault(propertyId.Name);
                        if (propertyMetadata == null)
                        {
                            throw new ArgumentException($"Property not found: {propertyId}", nameof(propertyId));
                        }

                        // Mapped in place. The returned object is the same instance the extension
                        // already holds.
                        ApiToDCMapper.Map(propertyDefinition, propertyMetadata);
                        updatedPropertyMetadata = propertyMetadata;
                    }
                    else
                    {
                        var type = DataContext.Types.Dictionary.GetOrDefault(propertyId.TypeId);
                        if (type == null)
                        {
                            throw new ArgumentException($"Type not found: {propertyId.TypeId}", nameof(propertyId));
                        }

                        // Only type.Properties is searched here, while GetTypeProperty searches
                        // AggregatedProperties.
                        var propertyMetadata = type.Properties.Dictionary.GetOrDefault(propertyId.Name);
                        if (propertyMetadata == null)
                        {
                            throw new ArgumentException($"Property not found: {propertyId}", nameof(propertyId));
                        }

                        ApiToDCMapper.Map(propertyDefinition, propertyMetadata);
                        updatedPropertyMetadata = propertyMetadata;
                    }
                }

                scope.Complete();
            }

            return updatedPropertyMetadata;
        }

        public void RemoveTypeProperty(PropertyId propertyId)
        {
            using (var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required))
            {
                using (DataContext.NewDataChangeScope())
                {
                    // The same routing as UpdateTypeProperty. Each missing extension, type or
                    // property raises an ArgumentException.
                    if (propertyId.TypeExtensionId != null)
                    {
                        var typeExtension = DataContext.TypeExtensions.Dictionary.GetOrDefault(propertyId.TypeExtensionId.Value);
                        if (typeExtension == null)
                        {
                            throw new ArgumentException($"Type extension not found: {propertyId.TypeExtensionId.Value}", nameof(propertyId));
                        }

                        var propertyMetadata = typeExtension.Properties.Dictionary.GetOrDefault(propertyId.Name);
                        if (propertyMetadata == null)
                        {
                            throw new ArgumentException($"Property not found: {propertyId}", nameof(propertyId));
                        }

                        // Removes the property from the extension's own collection only.
                        typeExtension.Properties.Remove(propertyMetadata);
                    }
                    else
                    {
                        var type = DataContext.Types.Dictionary.GetOrDefault(propertyId.TypeId);
                        if (type == null)
                        {
                            throw new ArgumentException($"Type not found: {propertyId.TypeId}", nameof(propertyId));
                        }

                        var propertyMetadata = type.Properties.Dictionary.GetOrDefault(propertyId.Name);
                        if (propertyMetadata == null)
                        {
                            throw new ArgumentException($"Property not found: {propertyId}", nameof(propertyId));
                        }

                        // Removes the property from the type's own Properties.
                        type.Properties.Remove(propertyMetadata);
                    }
                }

                scope.Complete();
            }
        }

        public void RenameTypeProperty(PropertyId propertyId, string newPropertyName)
        {
            // Only null or empty names are rejected. A name made only of whitespace passes.
            if (string.IsNullOrEmpty(newPropertyName))
            {
                throw new ArgumentException($"Property name can not be empty", nameof(newPropertyName));
            }

            using (var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required))
            {
                using (DataContext.NewDataChangeScope())
                {
                    if (propertyId.TypeExtensionId != null)
                    {
                        var typeExtension = DataContext.TypeExtensions.Dictionary.GetOrDefault(propertyId.TypeExtensionId.Value);
                        if (typeExtension == null)
                        {
                            throw new ArgumentException($"Type extension not found: {propertyId.TypeExtensionId.Value}", nameof(propertyId));
                        }

                        var propertyMetadata = typeExtension.Properties.Dictionary.GetOrDefault(propertyId.Name);
                        if (propertyMetadata == null)
                        {
                            throw new ArgumentException($"Property not found: {propertyId}", nameof(propertyId));
                        }
                        // Only PropertyName changes, while the PropertyId and its Name stay as
                        // they were. GetRenamedProperties compares these two values to find
                        // renames.
                        propertyMetadata.PropertyName = newPropertyName;
                    }
                    else
                    {
                        var type = DataContext.Types.Dictionary.GetOrDefault(propertyId.TypeId);
                        if (type == null)
                        {
                            throw new ArgumentException($"Type not found: {propertyId.TypeId}", nameof(propertyId));
                        }

                        var propertyMetadata = type.Properties.Dictionary.GetOrDefault(propertyId.Name);
                        if (propertyMetadata == null)
                        {
                            throw new ArgumentException($"Property not found: {propertyId}", nameof(propertyId));
                        }
                        // Same as above: the id keeps the old name and only PropertyName is set.
                        propertyMetadata.PropertyName = newPropertyName;
                    }
                }
                scope.Complete();
            }
        }

        public IEnumerable<IEntity> GetAllEntities()
        {
            // ToList returns a new list, so callers can enumerate it while the store changes.
            return DataContext.Entities.ToList();
        }

        public IEnumerable<IEntity> GetEntitiesOfType(Guid typeId)
        {
            // Filters entities by Type.IsOfType, the same check that IsTypeOfType applies.
            return DataContext.Entities.Where(x => x.Type.IsOfType(typeId)).ToList();
        }

        public IEntity GetEntity(Guid entityId)
        {
            return DataContext.Entities.Dictionary.GetOrDefault(entityId);
        }

        public EntityReference? GetEntityReference(Guid entityId)
        {
            var entity = DataContext.Entities.Dictionary.GetOrDefault(entityId);

            // Null when the entity is unknown, through the null-conditional operator.
            return entity?.Reference;
        }

        public void AddEntity(IEntityDefinition entity, string source)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            // With a using declaration, the scope is disposed at the end of the method, after
            // Complete.
            using var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required);
            using (DataContext.NewDataChangeScope())
            {
                // Duplicate ids and unknown types are rejected before anything is added.
                if (DataContext.Entities.Dictionary.GetOrDefault(entity.Id) != null)
                {
                    throw new ArgumentException($"Entity already exists: {entity.Id}", nameof(entity));
                }

                if (DataContext.Types.Dictionary.GetOrDefault(entity.TypeId) == null)
                {
                    throw new ArgumentException($"Type not found: {entity.TypeId}", nameof(entity));
                }
                // The entity is registered first with only its id and source, and UpdateEntity
                // then fills in its type and properties. UpdateEntity opens its own scope within
                // this one and looks the entity up by id, so the Add must come first or
                // UpdateEntity throws Entity not found.
                var entityMetadata = new Entity(entity.Id, source);
                DataContext.Entities.Add(entityMetadata);
                UpdateEntity(entity);
            }

            scope.Complete();
        }

        public void UpdateEntity(IEntityDefinition entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            using var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required);
            Entity entityMetadata = DataContext.Entities.Dictionary.GetOrDefault(entity.Id);

            if (entityMetadata == null)
            {
                throw new ArgumentException($"Entity not found: {entity.Id}", nameof(entity));
            }

            // The target type is checked before any mapping starts.
            var type = DataContext.Types.Dictionary.GetOrDefault(entity.TypeId);
            if (type == null)
            {
                throw new ArgumentException($"Type not found: {entity.TypeId}", nameof(entity));
            }

            using (DataContext.NewDataChangeScope())
            {
                // Copies the definition's fields onto the stored entity. The properties are then
                // split and synchronized below.
                ApiToDCMapper.Map(entity, entityMetadata);

                // Pairs each supplied property name with its metadata from the type's
                // DefaultProperties, looked up by name. The query is lazy and is evaluated again
                // by each of the two uses below.
                var entityPropertiesWithMetadata = entity.Properties.Select(kv =>
                    new { PropertyName = kv.Key, Property = type.AggregatedProperties.DefaultProperties.Dictionary.GetOrDefault(kv.Key), PropertyValue= kv.Value}
                );

                // Any name missing from DefaultProperties rejects the whole update with the first
                // such name.
                var propertyNotDefined = entityPropertiesWithMetadata.Where(x => x.Property == null).FirstOrDefault();
                if (propertyNotDefined != null) {
                    throw new ArgumentException($"Property not defined: " + propertyNotDefined.PropertyName, nameof(entity)); 
                }

                // Groups the properties by TypeExtensionId. The null key holds the type's own
                // properties, and each non-null key holds one extension's properties. For example,
                // names a and b on the type plus c on extension X give two groups: {a, b} under
                // null and {c} under X.
                foreach (var propertiesByExtension in entityPropertiesWithMetadata.GroupBy(x=>x.Property.Id.TypeExtensionId)) {
                    if (propertiesByExtension.Key.HasValue)
                    {
                        var typeExtension = DataContext.TypeExtensions.Dictionary.GetOrDefault(propertiesByExtension.Key.Value);
                        if (typeExtension == null)
                        {
                            throw new ArgumentException($"Type extension not found: {propertiesByExtension.Key.Value}", nameof(entity));
                        }

                        // An entity extension is keyed by the entity id plus the extension id. It
                        // is created on first use with the extension's source.
                        var entityExtensionId = new EntityExtensionId(entity.Id, propertiesByExtension.Key.Value);
                        var entityExtension = DataContext.EntityExtensions.Dictionary.GetOrDefault(entityExtensionId);
                        if (entityExtension == null)
                        {
                            entityExtension = new EntityExtension(entityExtensionId, typeExtension.Source);
                            DataContext.EntityExtensions.Add(entityExtension);
                        }

                        // Each group is synchronized with a dictionary keyed by full PropertyId.
                        // An extension with no supplied properties forms no group, so it is not
                        // synchronized at all.
                        entityExtension.Properties.SynchronizeWith(propertiesByExtension.ToDictionary(x => x.Property.Id, x => x.PropertyValue));
                    }
                    else
                    {
                        // Likewise, when no type-owned property is supplied, the entity's own
                        // properties are not synchronized.
                        entityMetadata.Properties.SynchronizeWith(propertiesByExtension.ToDictionary(x => x.Property.Id, x => x.PropertyValue));
                    }
                }
            }

            scope.Complete();
        }

        public void RemoveEntity(Guid entityId)
        {
            using var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required);

            var entity = DataContext.Entities.Dictionary.GetOrDefault(entityId);

            if (entity == null)
            {
                throw new ArgumentException($"Entity not found: {entityId}", nameof(entityId));
            }

            using (DataContext.NewDataChangeScope())
            {
                // Only the entity itself is removed here. Its entity extensions are not touched by
                // this method.
                DataContext.Entities.Remove(entity);
            }

            scope.Complete();
        }

        public void SetEntityProperty(Guid entityId, PropertyId propertyId, object propertyValue)
        {
            using var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required);

            var entity = DataContext.Entities.Dictionary.GetOrDefault(entityId);


            if (entity == null)
            {
                throw new ArgumentException($"Entity not found: {entityId}", nameof(entityId));
            }

            // The property must belong to the entity's current type through AggregatedProperties,
            // checked by full PropertyId.
            if (entity.Type.AggregatedProperties.Dictionary.GetOrDefault(propertyId) == null)
            {
                throw new ArgumentException($"Property not found: {propertyId}", nameof(propertyId));
            }

            using (DataContext.NewDataChangeScope())
            {
                if (propertyId.TypeExtensionId != null)
                {
                    var typeExtension = DataContext.TypeExtensions.Dictionary.GetOrDefault(propertyId.TypeExtensionId.Value);
                    if (typeExtension == null)
                    {
                        throw new ArgumentException($"Type extension not found: {propertyId.TypeExtensionId.Value}", nameof(propertyId));
                    }

                    var entityExtensionId = new EntityExtensionId(entityId, propertyId.TypeExtensionId.Value);
                    // Looked up through the entity's own EntityExtensions, while new extensions
                    // are added to DataContext.EntityExtensions.
                    var entityExtension = entity.EntityExtensions.Dictionary.GetOrDefault(entityExtensionId);

                    // A null value never creates an extension. When no extension exists, a removal
                    // does nothing.
                    if (entityExtension == null && propertyValue != null)
                    {
                        entityExtension = new EntityExtension(entityExtensionId, typeExtension.Source);
                        DataContext.EntityExtensions.Add(entityExtension);
                    }

                    if (propertyValue == null)
                    {
                        entityExtension?.Properties.Remove(propertyId);
                    }
                    else
                    {
                        entityExtension.Properties[propertyId] = propertyValue;
                    }

                }
                else
                {
                    // A null value removes the key rather than storing null. RemoveEntityProperty
                    // relies on this.
                    if (propertyValue == null)
                    {
                        entity.Properties.Remove(propertyId);
                    }
                    else
                    {
                        entity.Properties[propertyId] = propertyValue;
                    }
                }
            }

            scope.Complete();
        }

        public void RemoveEntityProperty(Guid entityId, PropertyId propertyId)
        {
            // Passes null to SetEntityProperty, which turns the call into a removal.
            SetEntityProperty(entityId, propertyId, null);
        }

        public void UpdateEntityType(Guid entityId, Guid typeId)
        {
            using var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required);

            var entity = DataContext.Entities.Dictionary.GetOrDefault(entityId);

            if (entity == null)
            {
                throw new ArgumentException($"Entity not found: {entityId}", nameof(entityId));
            }

            var type = DataContext.Types.Dictionary.GetOrDefault(typeId);
            if (type == null)
            {
                throw new ArgumentException($"Type not found: {typeId}", nameof(typeId));
            }

            using (DataContext.NewDataChangeScope())
            {
                // TypeId and Type are both set so the id and the object agree, and
                // ApplyTypeMetadata then runs with both flags true. The changed TypeId later
                // produces an EntityTypeChangedMessage.
                entity.TypeId = typeId;
                entity.Type = type;
                entity.ApplyTypeMetadata(true, true);
            }

            scope.Complete();
        }

        public IValidationResult ValidateEntityDefinition(IEntityDefinition entityDefinition)
        {
            // Checks a definition without touching the store or ValidationResult. Returns null
            // when no validator is provided.
            return ValidatorProvider.GetValidatorFor(entityDefinition, DataContext)
                ?.Validate();
        }

        public IReadOnlyDictionary<PropertyId, string> GetRenamedProperties()
        {
            // Finds modified properties whose PropertyName differs from the name in their Id, as
            // RenameTypeProperty leaves them, keyed by that original id. For example, a property
            // created with Name "Size" and renamed to "Length" appears as its id mapped to
            // "Length".
            return DataStateTracker.GetModifiedObjects<PropertyMetadata>()
                .Where(p => p.Id.Name != p.PropertyName).ToDictionary(p => p.Id, p => p.PropertyName);
        }

        public bool HaveModifiedProperties()
        {
            // The null-conditional guards a null result. A null result or an empty set both give
            // false.
            return DataStateTracker.GetModifiedObjects<AggregatedTypePropertyCollection>()?.Count > 0;
        }

        /// <summary>
        /// Exposes the base ValidationResult, the same object that ValidateDataContext fills.
        /// </summary>
        IValidationResult IExtensibleLibraryDataSource.ValidationResult => ValidationResult;

        /// <summary>
        /// Commit data changes to external sources
        /// </summary>
        public void CommitChangesToSources()
        {
            // Returns without opening a scope when nothing has been affected.
            if (!DataStateTracker.HasAffectedObjects())
            {
                return;
            }
            using var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required);

            // The flag is stored before the push. If UpdateSources throws, Complete is never
            // reached.
            scope.Items["ResetStateAfterCommit"] = true;
            // Sends the tracked changes to the sources, inside this scope.
            DataSynchronizer.UpdateSources(DataStateTracker);
            scope.Complete();
        }

        /// <summary>
        /// Re-declares ResetChanges with new and forwards the call to the base implementation.
        /// RefreshSources calls it before reloading.
        /// </summary>
        public new void ResetChanges()
        {
            base.ResetChanges();
        }

        public void ClearAllAndResetChanges()
        {
            using var scope = BeginScope(null, System.Transactions.TransactionScopeOption.Required);
            // Clients are deactivated before the collections are emptied, as in SetSources.
            foreach (var client in DataContext.Clients)
            {
                client.Deactivate();
            }

            DataContext.Clients.Clear();
            // Clears entity extensions first, then entities, type extensions and types, which is
            // the reverse of the order SetSources uses.
            DataContext.EntityExtensions.Clear();
            DataContext.Entities.Clear();
            DataContext.TypeExtensions.Clear();
            DataContext.Types.Clear();

            // Resets changes inside the scope, after the clears. No ResetStateAfterCommit flag is
            // set here.
            base.ResetChanges();

            scope.Complete();
        }
    }
}
