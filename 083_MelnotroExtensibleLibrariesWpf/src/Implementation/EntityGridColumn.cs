/*
 * View model for one entity grid column whose properties may come from several types. Header,
 * fixed side, editability and configurability are rebuilt from those properties on each update
 * from source. The type ids of those properties are remembered, so that aggregated data source
 * messages touching those types or properties trigger a new update.
 */
using Melnotro.Controls;
using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.DataSource.Messages;
using Melnotro.ExtensibleLibraries.DataSourceErrors;
using Melnotro.ExtensibleLibraries.Data;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.Validation;
using Melnotro.Infrastructure.Wpf.Messaging;
using Melnotro.Infrastructure.Wpf;
using DevExpress.Xpf.Grid;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Reflection.PortableExecutable;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
  public class EntityGridColumn : ViewModelBase
  {
    private string fieldName;
    private string header;
    private FixedStyle fixed_;
    private bool canEdit;
    private bool isConfigurable;

    public EntityGridColumn(EntityGrid grid, IColumnInfo columnInfo)
      : base(grid.UIService, grid.Messenger, grid.UndoRecorder)
    {
      this.Grid = grid;
      this.PropertyName = columnInfo.PropertyName;
      this.Info = columnInfo;
      // FieldName comes from CollectionHelper.GetIndexerPropertyName rather than being the
      // property name itself.
      this.FieldName = CollectionHelper.GetIndexerPropertyName(this.PropertyName);
    }

    /// <summary>
    /// Type ids of the column's properties, rebuilt on each update and matched against incoming
    /// type messages.
    /// </summary>
    protected HashSet<Guid> TypeIds { get; } = new HashSet<Guid>();
    protected EntityGrid Grid { get; }
    public string PropertyName { get; }
    public IColumnInfo Info { get; private set; }
    protected IReadOnlyHashedCollection<PropertyId, PropertyMetadataEx> Properties => Info.Properties;
    public ColumnSettings ColumnSettings => this.Info.Settings;

    public string FieldName
    {
      get => this.fieldName;
      private set => this.SetAndNotify(ref this.fieldName, value, nameof(this.FieldName));
    }

    public string Header
    {
      get => this.header;
      private set => this.SetAndNotify(ref this.header, value, nameof(this.Header));
    }

    public FixedStyle Fixed
    {
      get => this.fixed_;
      private set => this.SetAndNotify(ref this.fixed_, value, nameof(Fixed));
    }

    public bool CanEdit
    {
      get => this.canEdit;
      private set => this.SetAndNotify(ref this.canEdit, value, nameof(CanEdit));
    }

    public bool IsConfigurable
    {
      get => this.isConfigurable;
      private set => this.SetAndNotify(ref this.isConfigurable, value, nameof(IsConfigurable));
    }

    protected override void UpdateFromSourceCore(bool initializing)
    {
      base.UpdateFromSourceCore(initializing);

      // On later updates, non-attached metadata is replaced by the data source's current metadata
      // for the same id, while attached properties keep theirs.
      if (!initializing)
      {
        foreach (PropertyMetadataEx property in Properties)
        {
          if (property.Metadata is not IAttachedPropertyMetadata)
          {
            property.Metadata = this.Grid.DataSource.GetTypeProperty(property.Metadata.Id);
          }
        }
      }

      this.TypeIds.Clear();
      // Properties without metadata map to Guid.Empty and are left out, so they never match type
      // messages.
      foreach (Guid typeId in Properties.Select(ep => ep.Metadata?.Id.TypeId ?? Guid.Empty))
      {
        if (!typeId.Equals(Guid.Empty))
          this.TypeIds.Add(typeId);
      }

      IPropertyMetadata metadata = Properties.Where(ep => ep.Metadata != null).Select(ep => ep.Metadata).FirstOrDefault();
      IPropertyVisualMetadata visualMetadata = Properties.Where(ep => ep.VisuaMetadata != null).Select(ep => ep.VisuaMetadata).FirstOrDefault();
      this.Header = metadata.ActualDisplayName;
      // The first property with a fixed side decides; with none, Fixed gets FixedStyle's default
      // value.
      this.Fixed = Properties.Where(ep => ep.VisuaMetadata != null && ep.VisuaMetadata.Fixed != FixedStyle.None).Select(ep => ep.VisuaMetadata.Fixed).FirstOrDefault();
      // One writable property is enough to make the column editable.
      this.CanEdit = Properties.Any(ep => !ep.Metadata.IsReadOnly);
      // Taken from the first property with visual metadata; with none, the column is configurable.
      IsConfigurable = visualMetadata?.IsConfigurable ?? true;
    }

    /// <summary>
    /// Registration and unregistration use the same handler, so the two overrides must stay paired.
    /// </summary>
    protected override void SubscribeMessenger()
    {
      base.SubscribeMessenger();
      this.Messenger.Register<ExtensibleLibrariesDataSourceAggregatedMessage>(this, this.OnExtensibleLibrariesDataSourceAggregatedMessage);
    }

    protected override void UnsubscribeMessenger()
    {
      base.UnsubscribeMessenger();
      this.Messenger.Unregister<ExtensibleLibrariesDataSourceAggregatedMessage>(this, this.OnExtensibleLibrariesDataSourceAggregatedMessage);
    }

    private void OnExtensibleLibrariesDataSourceAggregatedMessage(ExtensibleLibrariesDataSourceAggregatedMessage message)
    {
      if (message.Sender != this.Grid.DataSource)
        return;

      // Refreshes when any tracked type changed or had its property collection changed, or when
      // any property's metadata changed. Messages from other data sources are already ignored
      // above.
      if (this.TypeIds.Any(tid => message.GetTypeMessages<TypeChangedMessage>().ContainsKey(tid) ||
                                  message.GetTypeMessages<TypePropertyCollectionChangedMessage>().ContainsKey(tid)) ||
          this.Properties.Where(ep => ep.Metadata != null).Any(ep => message.GetPropertyMessages<PropertyMetadataChangedMessage>().ContainsKey(ep.Metadata.Id)))
      {
        this.UpdateFromSource();
      }
    }
  }
}
