/*
 * Presents one entity, or an unsaved row of a given type, as a dictionary of cell values for an
 * entity grid. Values are rebuilt from the grid's column info and the entity when columns change,
 * or when the grid's data source sends an aggregated message touching this entity or its type.
 * Cell edits return through OnPropertyChanged. Ordinary properties are written to the data source,
 * and attached properties are mirrored between dictionary entries and the row's declared
 * properties.
 */
using Melnotro.ExtensibleLibraries.DataSource.Messages;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf;
using Melnotro.ExtensibleLibraries.Wpf.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
    public class EntityGridRow : DictionaryViewModelBase<Object>, IEntityDefinition
    {
        Guid typeId;

        /// <summary>
        /// TypeId is assigned before Entity, so if OnTypeIdChanged runs here it sees a null Entity
        /// and returns without writing.
        /// </summary>
        public EntityGridRow(EntityGrid grid, IEntity entity)
        : base(grid.UIService, grid.Messenger, grid.UndoRecorder)
        {
            Grid = grid;
            TypeId = entity.TypeId;
            Type = entity.Type;
            Entity = entity;
            EntityId = entity.Id;
            Source = Entity.Source;
            ValidationManager.ExternalValidationTarget = entity;
            grid.ColumnsChanged += OnGridColumnsChanged;
        }

        /// <summary>
        /// Entity stays null, so IsNew is true and EntityId is a fresh Guid.
        /// </summary>
        public EntityGridRow(EntityGrid grid, ITypeMetadata type, string source)
        : base(grid.UIService, grid.Messenger, grid.UndoRecorder)
        {
            Grid = grid;
            TypeId = type.Id;
            Type = type;
            EntityId = Guid.NewGuid();
            Source = source;
            grid.ColumnsChanged += OnGridColumnsChanged;
        }

        protected EntityGrid Grid { get; }
        public ITypeMetadata Type { get; private set; }
        public Guid EntityId { get; }
        public IEntity Entity { get; private set; }
        protected IReadOnlyHashedList<String, IColumnInfo> ColumnsInfo => Grid?.ColumnsInfo;
        /// <summary>
        /// Null until UpdateFromSourceCore first runs, hence the null-conditional reads below.
        /// </summary>
        protected IReadOnlyHashedCollection<PropertyId, PropertyMetadataEx> ExtendedProperties { get; private set; }

        public String Source { get; }
        public Boolean IsNew => Entity == null;
        public String EntityTypeName => (String)Type?.DisplayName;

        public Guid TypeId
        {
            get => typeId;
            set => SetAndNotify(ref typeId, value, OnTypeIdChanged);
        }

        Boolean canEdit;

        public Boolean CanEdit
        {
            get => canEdit;
            protected set => SetAndNotify(ref canEdit, value);
        }

        Boolean canDelete;

        public Boolean CanDelete
        {
            get => canDelete;
            protected set => SetAndNotify(ref canDelete, value);
        }

        public Boolean TypeHasProperty(PropertyId propertyId) => ExtendedProperties?.Dictionary.ContainsKey(propertyId) ?? false;

        Boolean IsPropertyEditable(PropertyId propertyId)
        {
            var ep = ExtendedProperties?.Dictionary.GetOrDefault(propertyId);
            return ep != null && !ep.Metadata.IsReadOnly;
        }

        /// <summary>
        /// False when the type lacks the property or its metadata is read-only. Otherwise any one
        /// of these is enough: a new row, an entity that is not read-only, or metadata not marked
        /// IsMetadataReadOnly. For example, a read-only entity still allows a property whose
        /// IsMetadataReadOnly is false. Entity is read only when IsNew is false, so it is non-null
        /// there.
        /// </summary>
        public virtual Boolean CanEditProperty(PropertyId propertyId)
        {
            if (!IsPropertyEditable(propertyId))
                return false;
            var ep = ExtendedProperties?.Dictionary.GetOrDefault(propertyId);
            return IsNew || !Entity.IsReadOnly || !ep.Metadata.IsMetadataReadOnly;
        }

        void OnGridColumnsChanged(Object sender, EventArgs e)
        {
            UpdateFromSource();
        }

        protected override void DisposeCore()
        {
            Grid.ColumnsChanged -= OnGridColumnsChanged;
            base.DisposeCore();
        }

        protected override void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (!String.IsNullOrEmpty(propertyName))
            {
                // An indexer change is resolved through the column info for the current Type. For
                // attached metadata, the value is copied into the declared property named by the
                // id, and then it goes to OnEntityPropertyChanged.
                if (CollectionHelper.PropertyIsIndexer(propertyName, out String className))
                {
                    var propertyValue = this[className];
                    var propertyMetadata = ColumnsInfo.Dictionary.GetOrDefault(className)?.GetExtendedPropertyForType(Type)?.Metadata;
                    if (propertyMetadata is IAttachedPropertyMetadata)
                    {
                        var propertySetter = GetType().GetPropertySetter(propertyMetadata.Id.Name);
                        propertySetter?.Invoke(this, propertyValue);
                    }
                    if (propertyMetadata != null)
                        OnEntityPropertyChanged(propertyName, propertyMetadata, propertyValue);
                }
                else
                {
                    // When a declared property changes and an attached property uses that name,
                    // its getter value is copied into the entry keyed by the property id name.
                    var epItem = ExtendedProperties?.Where(ep => ep?.Metadata is IAttachedPropertyMetadata attachedPropertyMetadata && attachedPropertyMetadata.PropertyName == propertyName).FirstOrDefault();
                    if (epItem != null)
                    {
                        var propertyGetter = GetType().GetPropertyGetter(propertyName);
                        if (propertyGetter != null)
                            this[epItem.PropertyId.Name] = propertyGetter(this);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing before initialization, for a new row, or while the grid is in edit mode;
        /// otherwise it sends the new type to the data source through UpdateSource.
        /// </summary>
        protected virtual void OnTypeIdChanged()
        {
            if (!IsInitialized || Entity == null || Grid.IsEditMode)
                return;

            UpdateSource(String.Format(Resources.UIAction_EntityTypeChange, Entity.DisplayName), () =>
            {
                Grid.DataSource.UpdateEntityType(Entity.Id, TypeId);
            }, null);
        }

        protected virtual void OnEntityPropertyChanged(String propertyName, IPropertyMetadata property, Object propertyValue)
        {
            if (!IsInitialized || Entity == null || Grid.IsEditMode)
                return;

            // Attached properties are skipped because GetSourcePropertyValue reads them from the
            // row, not from the entity.
            if (property is IAttachedPropertyMetadata)
                return;

            UpdateSource(String.Format(Resources.UIAction_EntityPropertyChange, property.DisplayName, Entity.DisplayName), () =>
            {
                Grid.DataSource.SetEntityProperty(Entity.Id, property.Id, propertyValue);
            }, null);
        }

        protected override void SubscribeMessenger()
        {
            base.SubscribeMessenger();
            Messenger.Register<ExtensibleLibrariesDataSourceAggregatedMessage>(this, OnExtensibleLibrariesDataSourceAggregatedMessage);
        }

        protected override void UnsubscribeMessenger()
        {
            base.UnsubscribeMessenger();
            Messenger.Unregister<ExtensibleLibrariesDataSourceAggregatedMessage>(this, OnExtensibleLibrariesDataSourceAggregatedMessage);
        }

        /// <summary>
        /// Refreshes only for messages from this grid's data source that change this entity or its
        /// properties, or that add property metadata to a type this row's Type is of.
        /// </summary>
        void OnExtensibleLibrariesDataSourceAggregatedMessage(ExtensibleLibrariesDataSourceAggregatedMessage message)
        {
            if (message.Sender != Grid.DataSource)
                return;

            if (!message.GetEntityMessages<EntityChangedMessage>().ContainsKey(EntityId) &&
                !message.GetEntityMessages<EntityPropertiesChangedMessage>().ContainsKey(EntityId) &&
                !message.GetPropertyMessages<PropertyMetadataAddedMessage>().Any(m => Type.IsOfType(m.PropertyId.TypeId)))
                return;

            UpdateFromSource();
        }

        /// <summary>
        /// When not initializing, Type and TypeId are re-read from the entity, with a lookup by
        /// TypeId as the fallback. ExtendedProperties must be rebuilt before
        /// UpdateDeclaredPropertiesFromSource, which reads it for CanEdit.
        /// </summary>
        protected override void UpdateFromSourceCore(Boolean initializing)
        {
            base.UpdateFromSourceCore(initializing);

            if (!initializing)
            {
                if (Entity != null)
                {
                    TypeId = Entity.TypeId;
                    Type = Entity.Type;
                }

                if (Type == null)
                    Type = Grid.DataSource.GetTypeMetadata(TypeId);
            }

            var epc = new HashedCollection<PropertyId, PropertyMetadataEx>(ep => ep.PropertyId);
            foreach (var item in ColumnsInfo.Select(ci => ci.GetExtendedPropertyForType(Type)).Where(ep => ep != null))
                epc.Add(item);
            ExtendedProperties = epc;
            UpdateDeclaredPropertiesFromSource();
            // ToDictionary throws if two extended properties share an id name.
            var values = ExtendedProperties.ToDictionary(ep => ep.PropertyId.Name, ep => GetSourcePropertyValue(ep.Metadata));

            this.SynchronizeWith(values);
        }

        protected virtual void UpdateDeclaredPropertiesFromSource()
        {
            CanEdit = ExtendedProperties.Any(ep => CanEditProperty(ep.PropertyId));
            // A new row is always deletable; an existing one only when its entity is not
            // read-only.
            CanDelete = IsNew || Entity?.IsReadOnly == false;
        }

        /// <summary>
        /// Attached properties are read by a reflection getter named after the id; other values
        /// come from the entity's properties, with null for a new row.
        /// </summary>
        Object GetSourcePropertyValue(IPropertyMetadata property)
        {
            if (property is IAttachedPropertyMetadata)
            {
                var propertyGetter = GetType().GetPropertyGetter(property.Id.Name);
                return propertyGetter?.Invoke(this);
            }
            return Entity?.Properties.GetOrDefault(property.Id.Name);
        }

        /// <summary>
        /// Copies this entity's data-source annotations into a new result that uses the data
        /// source's validation context. An annotation on an attached property's declared name is
        /// renamed to the indexer name of that property id, so it lands on the matching cell.
        /// </summary>
        protected override IValidationResult ExternalValidateCore()
        {
            IEnumerable<ValidationAnnotation> annotations = GetExternalValidationAnnotations();
            var result = new ValidationResult(Grid.DataSource.ValidationResult.ValidationContext, Array.Empty<ValidationAnnotation>());
            var epc = ExtendedProperties;
            foreach (var annotation in annotations)
            {
                PropertyMetadataEx ep = epc?.Where(ep =>
                    ep?.Metadata is IAttachedPropertyMetadata attachedPropertyMetadata &&
                    attachedPropertyMetadata.PropertyName == annotation.PropertyName).FirstOrDefault();
                if (ep != null)
                    result.Annotations.Add(new ValidationAnnotation(annotation.Target, CollectionHelper.GetIndexerPropertyName(ep.PropertyId.Name), annotation.Content, annotation.Severity));
                else
                    result.Annotations.Add(new ValidationAnnotation(annotation.Target, annotation.PropertyName, annotation.Content, annotation.Severity));
            }
            return result;
        }

        protected virtual IEnumerable<ValidationAnnotation> GetExternalValidationAnnotations()
        {
            return Grid.DataSource.ValidationResult.GetAnnotationsForTarget(Entity);
        }

        Guid IEntityDefinition.Id => EntityId;
        Guid IEntityDefinition.TypeId => TypeId;
        /// <summary>
        /// For a new row, these give a fresh Guid and the current UTC time on each read.
        /// </summary>
        Guid IEntityDefinition.RevisionId => ((IEntityDefinition)Entity)?.RevisionId ?? Guid.NewGuid();
        DateTime IEntityDefinition.RevisionDate => ((IEntityDefinition)Entity)?.RevisionDate ?? DateTime.UtcNow;

        /// <summary>
        /// Exposes the type's default properties whose cell values are non-null, keyed by id name.
        /// </summary>
        IReadOnlyDictionary<String, Object> IEntityDefinition.Properties =>
            Type.DefaultProperties.Select(p => (p, this[p.Id.Name])).Where(x => x.Item2 != null).ToDictionary(x => x.p.Id.Name, x => x.Item2);
    }
}
