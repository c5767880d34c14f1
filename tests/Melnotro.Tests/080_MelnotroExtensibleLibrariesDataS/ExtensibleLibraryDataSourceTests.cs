/*
 * Opens an ExtensibleLibraryDataSource over one source whose service keeps type and entity DTOs in
 * memory. It then checks inheritance, property edits, change messages, committing back to the
 * service, and that refused or rolled-back edits leave nothing. Open builds a Unity container
 * holding a messenger and a client factory, with every message captured in a list. The data source
 * creates its clients through that factory, so all of them share the one MemoryService the test
 * inspects. Writes are traced through the service's Calls list and its Entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.DataSource;
using Melnotro.ExtensibleLibraries.DataSource.Messages;
using Melnotro.ExtensibleLibraries.Service;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Globalization;
using Melnotro.Infrastructure.Messaging;
using Xunit;

namespace Melnotro.Tests.ExtensibleLibrariesDataSource
{
    /// <summary>
    /// The data source of an extensible library over a source: types and entities read in with
    /// their inheritance, an edit sends its change messages and goes back to the source on commit,
    /// and refused edits leave nothing behind.
    /// </summary>
    public class ExtensibleLibraryDataSourceTests
    {
        /// <summary>
        /// Fresh GUIDs per test run. They are static, so every fact and every Open call shares the
        /// same ids.
        /// </summary>
        private static readonly Guid Material = Guid.NewGuid(), Core = Guid.NewGuid(), Fr4 = Guid.NewGuid();

        // A source holding its DTOs in memory; it records what the data source writes back.
        private sealed class MemoryService : IExtensibleLibraryService
        {
            public readonly List<TypeMetadataDto> Types = new List<TypeMetadataDto>();
            public readonly List<EntityDto> Entities = new List<EntityDto>();
            public readonly List<string> Calls = new List<string>();
            /// <summary>
            /// Returns only the direct children of the given base. Material has no BaseTypeId set,
            /// so it is found only under the default id.
            /// </summary>
            public IEnumerable<TypeMetadataDto> GetInheritedTypes(Guid baseTypeId) => Types.Where(t => t.BaseTypeId == baseTypeId).ToList();
            public IEnumerable<TypeExtensionMetadataDto> GetAllTypeExtensions() => new TypeExtensionMetadataDto[0];
            public IEnumerable<EntityDto> GetAllEntities() => Entities;
            public IEnumerable<EntityExtensionDto> GetAllEntityExtensions() => new EntityExtensionDto[0];
            /// <summary>
            /// Replaces the stored DTO by id. An id not in the list gives FindIndex -1, and the
            /// list indexer then throws.
            /// </summary>
            public void UpdateEntity(EntityDto entity) { Calls.Add("UpdateEntity"); Entities[Entities.FindIndex(e => e.Id == entity.Id)] = entity; }
            public void AddEntity(EntityDto entity) { Calls.Add("AddEntity"); Entities.Add(entity); }
            /// <summary>
            /// Members answered with NotSupportedException are the ones the facts expect never to
            /// be called. Reaching one makes the test throw.
            /// </summary>
            public void ClearAll() => throw new NotSupportedException();
            public void ClearAllEntities() => throw new NotSupportedException();
            public TypeMetadataDto GetTypeMetadata(Guid typeId) => throw new NotSupportedException();
            public void AddType(TypeMetadataDto type) => Calls.Add("AddType");
            public void UpdateType(TypeMetadataDto type) => Calls.Add("UpdateType");
            public void RemoveType(Guid typeId) => Calls.Add("RemoveType");
            public TypeExtensionMetadataDto GetTypeExtensionMetadataForType(Guid typeId) => throw new NotSupportedException();
            public TypeExtensionMetadataDto GetTypeExtensionMetadata(Guid typeExtensionId) => throw new NotSupportedException();
            public void AddTypeExtension(TypeExtensionMetadataDto typeExtension) => Calls.Add("AddTypeExtension");
            public void UpdateTypeExtension(TypeExtensionMetadataDto typeExtension) => Calls.Add("UpdateTypeExtension");
            public void RemoveTypeExtension(Guid typeExtensionId) => Calls.Add("RemoveTypeExtension");
            public IEnumerable<EntityDto> GetEntitiesOfType(Guid typeId) => throw new NotSupportedException();
            public EntityDto GetEntity(Guid entityId) => throw new NotSupportedException();
            public void RemoveEntity(Guid entityId) => Calls.Add("RemoveEntity");
            public IEnumerable<EntityExtensionDto> GetEntityExtensionsForEntity(Guid entityId) => throw new NotSupportedException();
            public EntityExtensionDto GetEntityExtension(EntityExtensionId entityExtensionId) => throw new NotSupportedException();
            public void AddEntityExtension(EntityExtensionDto entity) => Calls.Add("AddEntityExtension");
            public void UpdateEntityExtension(EntityExtensionDto entity) => Calls.Add("UpdateEntityExtension");
            public void RemoveEntityExtension(EntityExtensionId entityExtensionId) => Calls.Add("RemoveEntityExtension");
        }

        private sealed class Client : IServiceClient
        {
            public string Name { get; set; }
            public Uri Uri { get; set; }
            public bool IsReadOnly { get; set; }
            public IExtensibleLibraryService Service { get; set; }
            public bool IsActive { get; private set; }
            public void Activate() => IsActive = true;
            public void Deactivate() => IsActive = false;
        }

        private sealed class Factory : IServiceClientFactory
        {
            /// <summary>
            /// One service is shared by every client this factory makes, so the test can read what
            /// any client wrote.
            /// </summary>
            public MemoryService Service = new MemoryService();
            public IServiceClient CreateClient(ISourceDefinition source) =>
                new Client { Name = source.Name, Uri = source.Uri, IsReadOnly = source.IsReadOnly, Service = Service };
        }

        /// <summary>
        /// Properties are optional by default, and the type is stored as text through
        /// SerializationHelper.TypeToString.
        /// </summary>
        private static ChildPropertyMetadataDto Property(string name, Type type, bool optional = true) =>
            new ChildPropertyMetadataDto { Name = name, Type = SerializationHelper.TypeToString(type), IsOptional = optional };

        private static (ExtensibleLibraryDataSource, Factory, List<IMessage>) Open()
        {
            var factory = new Factory();
            // Material has a required Name and an optional Dk. Core derives from it and adds
            // Glass, and both show Name as the short display name.
            factory.Service.Types.Add(new TypeMetadataDto
            {
                Id = Material, TypeName = "Material", DisplayName = new LString("Material"),
                ShortDisplayNameProperties = new PropertyNameCollection { "Name" },
                Properties = new ChildPropertyMetadataCollection { Property("Name", typeof(string), false), Property("Dk", typeof(double)) },
            });
            factory.Service.Types.Add(new TypeMetadataDto
            {
                Id = Core, BaseTypeId = Material, TypeName = "Core",
                ShortDisplayNameProperties = new PropertyNameCollection { "Name" },
                Properties = new ChildPropertyMetadataCollection { Property("Glass", typeof(string)) },
            });
            // FR-4 is a Core entity whose values are stored as text with their type names. It has
            // no Glass value.
            factory.Service.Entities.Add(new EntityDto
            {
                Id = Fr4, TypeId = Core,
                Properties = new PropertyValueCollection
                {
                    new PropertyValueDto { Name = "Name", Type = "System.String", Value = "FR-4" },
                    new PropertyValueDto { Name = "Dk", Type = "System.Double", Value = "4.3" },
                },
            });
            var messenger = new GalaSoftMessenger();
            var messages = new List<IMessage>();
            // Every IMessage sent is appended to the list the facts inspect.
            messenger.Register<IMessage>(messages, true, messages.Add);
            var container = new UnityContainerAdapter();
            container.Configure(c =>
            {
                c.RegisterInstance(typeof(IMessenger), null, messenger, LifetimePolicy.External);
                c.RegisterInstance(typeof(IServiceClientFactory), null, factory, LifetimePolicy.External);
            });
            var dataSource = new ExtensibleLibraryDataSource(container);
            // The source is named "Library". That name must be given when adding types and
            // entities, and another name is refused.
            dataSource.SetSources(new[] { new SourceDefinition { Name = "Library", Uri = new Uri("memory://library") } });
            return (dataSource, factory, messages);
        }

        [Fact]
        public void Types_and_entities_come_in_with_their_inheritance_and_an_edit_goes_back_to_the_source()
        {
            var (dataSource, factory, messages) = Open();

            Assert.True(dataSource.IsTypeOfType(Core, Material));
            Assert.Equal(new[] { "Core" }, dataSource.GetDerivedTypes(Material).Select(t => t.TypeName));
            // Asking for Material's entities also returns FR-4, which belongs to the derived type
            // Core.
            var fr4 = dataSource.GetEntitiesOfType(Material).Single();
            // The stored text "4.3" comes back as the double 4.3.
            Assert.Equal(4.3, fr4.Properties["Dk"]);
            Assert.Equal("FR-4", fr4.ShortDisplayName);
            // The defaults merge Core's own Glass with Name and Dk from Material. They are sorted
            // because their order is not part of the rule.
            Assert.Equal(new[] { "Dk", "Glass", "Name" }, fr4.Type.DefaultProperties.Select(p => p.PropertyName).OrderBy(n => n));
            Assert.False(dataSource.HasChanges);

            // Drops the messages from loading, so only the edit's messages are counted.
            messages.Clear();
            // Properties are set by id, so the id is looked up from the name.
            var dk = fr4.Type.DefaultProperties.Dictionary["Dk"].Id;
            dataSource.SetEntityProperty(Fr4, dk, 3.9);

            Assert.Equal(3.9, dataSource.GetEntity(Fr4).Properties["Dk"]);
            // The edit arrives as one aggregated message, and the property change for FR-4 sits
            // inside it.
            var aggregated = messages.OfType<ExtensibleLibrariesDataSourceAggregatedMessage>().Single();
            Assert.True(aggregated.GetEntityMessages<EntityPropertiesChangedMessage>().ContainsKey(Fr4));
            Assert.True(dataSource.HasChanges);

            dataSource.CommitChangesToSources();
            // Committing sends only UpdateEntity, writes the value back as the text "3.9", and
            // clears HasChanges.
            Assert.Equal(new[] { "UpdateEntity" }, factory.Service.Calls);
            Assert.Contains(factory.Service.Entities.Single().Properties, p => p.Name == "Dk" && p.Value == "3.9");
            Assert.False(dataSource.HasChanges);
        }

        [Fact]
        public void Refused_edits_change_nothing()
        {
            var (dataSource, _, _) = Open();

            // A type id that already exists is refused, and so is a source name that is not
            // "Library".
            Assert.Throws<ArgumentException>(() => dataSource.AddType(new TypeDefinition { Id = Core, TypeName = "Again" }, "Library"));
            Assert.Throws<ArgumentException>(() => dataSource.AddType(new TypeDefinition { Id = Guid.NewGuid(), TypeName = "X" }, "Elsewhere"));
            // Colour is not a property of Core or Material, so the add is refused and no entity is
            // stored. Validation reports the same error.
            var unknown = new EntityDefinition { Id = Guid.NewGuid(), TypeId = Core, Properties = { ["Colour"] = "green" } };
            Assert.Throws<ArgumentException>(() => dataSource.AddEntity(unknown, "Library"));
            Assert.Null(dataSource.GetEntity(unknown.Id));
            Assert.True(dataSource.ValidateEntityDefinition(unknown).HasErrors);

            // A required property without a value fails validation and rolls the whole add back.
            var nameless = new EntityDefinition { Id = Guid.NewGuid(), TypeId = Core, Properties = { ["Dk"] = 4.0 } };
            // Only the fact that it throws is fixed here, not the exception type. The single
            // remaining entity is FR-4.
            Assert.ThrowsAny<Exception>(() => dataSource.AddEntity(nameless, "Library"));
            Assert.Null(dataSource.GetEntity(nameless.Id));
            Assert.Single(dataSource.GetAllEntities());
        }

        [Fact]
        public void An_entity_added_and_removed_in_one_transaction_sends_no_entity_message()
        {
            var (dataSource, _, messages) = Open();
            messages.Clear();
            var id = Guid.NewGuid();

            // The add and the remove share one transaction, so by the time the scope ends the
            // entity never existed.
            using (var scope = dataSource.BeginScope(null, System.Transactions.TransactionScopeOption.Required))
            {
                dataSource.AddEntity(new EntityDefinition { Id = id, TypeId = Core, Properties = { ["Name"] = "X" } }, "Library");
                dataSource.RemoveEntity(id);
                scope.Complete();
            }

            // The only message is the aggregated one, with no separate entity message beside it.
            Assert.Equal(new[] { typeof(ExtensibleLibrariesDataSourceAggregatedMessage) }, messages.Select(m => m.GetType()));
        }
    }
}
