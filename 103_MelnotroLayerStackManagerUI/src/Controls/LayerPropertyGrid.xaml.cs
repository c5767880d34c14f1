/*
 * Shows a single layer of a stackup document as a list of property rows and writes edits back
 * through the document's layer editor. A change to Document or LayerId, or a LayerChangedMessage
 * for the same document and layer, runs UpdateFromSource. That refresh resolves SourceLayer and
 * synchronizes the row items with the Name attached property followed by the layer type's default
 * properties. Each row item is built with a reference to this grid. The public Can/Get/Set/Error
 * methods answer against SourceLayer, which is the state they all share and is only set during a
 * refresh. A write ignores the single changed value and rebuilds the whole layer from every row's
 * current value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Melnotro.ExtensibleLibraries;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Wpf.Controls;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Controls.Implementation;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager.UI.Controls
{
	/// <summary>
	/// Keys for the value editor templates, one per kind of property value, which a
	/// ValueTemplateSelector can resolve.
	/// </summary>
	public static class LayerPropertyGridResourceKeys
	{
		public static readonly ComponentResourceKey EmptyTemplate = new(typeof(LayerPropertyGrid), "EmptyTemplate");
		public static readonly ComponentResourceKey DefaultTemplate = new(typeof(LayerPropertyGrid), "DefaultTemplate");
		public static readonly ComponentResourceKey TextTemplate = new(typeof(LayerPropertyGrid), "TextTemplate");
		public static readonly ComponentResourceKey BoolTemplate = new(typeof(LayerPropertyGrid), "BoolTemplate");
		public static readonly ComponentResourceKey DateTemplate = new(typeof(LayerPropertyGrid), "DateTemplate");
		public static readonly ComponentResourceKey ColorTemplate = new(typeof(LayerPropertyGrid), "ColorTemplate");
		public static readonly ComponentResourceKey DimValueTemplate = new(typeof(LayerPropertyGrid), "DimValueTemplate");
		public static readonly ComponentResourceKey EntityValueTemplate = new(typeof(LayerPropertyGrid), "EntityValueTemplate");
		public static readonly ComponentResourceKey EnumTemplate = new(typeof(LayerPropertyGrid), "EnumTemplate");
		public static readonly ComponentResourceKey ClrEnumTemplate = new(typeof(LayerPropertyGrid), "ClrEnumTemplate");
	}

	public class LayerPropertyGrid : DIControl
	{
		public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
			nameof(Document), typeof(IStackupDocumentInternal), typeof(LayerPropertyGrid), new PropertyMetadata(default(IStackupDocumentInternal), OnDocumentChanged));

		public static readonly DependencyProperty LayerIdProperty = DependencyProperty.Register(
			nameof(LayerId), typeof(LayerId?), typeof(LayerPropertyGrid), new PropertyMetadata(default(LayerId?), OnLayerIdChanged));

		public static readonly DependencyProperty ValueTemplateSelectorProperty = DependencyProperty.Register(
			nameof(ValueTemplateSelector), typeof(DataTemplateSelector), typeof(LayerPropertyGrid), new PropertyMetadata(default(DataTemplateSelector)));

		/// <summary>
		/// A read-only dependency property key, so only this control can assign Items.
		/// </summary>
		private static readonly DependencyPropertyKey itemsPropertyKey = DependencyProperty.RegisterReadOnly(
			nameof(Items), typeof(IEnumerable<LayerPropertyGridItem>), typeof(LayerPropertyGrid), new PropertyMetadata(default(IEnumerable<LayerPropertyGridItem>)));

		public static readonly DependencyProperty ItemsProperty = itemsPropertyKey.DependencyProperty;

		public static readonly DependencyProperty EntityLibraryUIProviderProperty = DependencyProperty.Register(
			nameof(EntityLibraryUIProvider), typeof(IEntityLibraryUIProvider), typeof(LayerPropertyGrid), new PropertyMetadata(default(IEntityLibraryUIProvider)));

		/// <summary>
		/// One collection instance for the control's lifetime. The constructor exposes it through
		/// Items once, so later refreshes change it in place and bindings see collection
		/// notifications instead of a new Items value.
		/// </summary>
		private ObservableCollection<LayerPropertyGridItem> ItemsCollection { get; } = new();

		public LayerPropertyGrid()
		{
			Items = ItemsCollection;
		}
		
		public IStackupDocumentInternal Document
		{
			get => (IStackupDocumentInternal)GetValue(DocumentProperty);
			set => SetValue(DocumentProperty, value);
		}

		public LayerId? LayerId
		{
			get => (LayerId?)GetValue(LayerIdProperty);
			set => SetValue(LayerIdProperty, value);
		}

		public DataTemplateSelector ValueTemplateSelector
		{
			get => (DataTemplateSelector)GetValue(ValueTemplateSelectorProperty);
			set => SetValue(ValueTemplateSelectorProperty, value);
		}

		public IEnumerable<LayerPropertyGridItem> Items
		{
			get => (IEnumerable<LayerPropertyGridItem>)GetValue(ItemsProperty);
			private set => SetValue(itemsPropertyKey, value);
		}

		public IEntityLibraryUIProvider EntityLibraryUIProvider
		{
			get => (IEntityLibraryUIProvider)GetValue(EntityLibraryUIProviderProperty);
			set => SetValue(EntityLibraryUIProviderProperty, value);
		}

		/// <summary>
		/// Null when there is no document or the document has no editor. CanEditProperty treats
		/// that as not editable.
		/// </summary>
		private ILayerEditor LayerEditor => Document?.DocumentEditor?.LayerEditor;

		/// <summary>
		/// Assigned only in UpdateFromSourceCore. It is null when LayerId has no value, Document is
		/// null, or the stackup lookup yields null.
		/// </summary>
		private ILayer SourceLayer
		{ get; set; }

		/// <summary>
		/// Attached properties such as Name, IsEnabled or TypeId depend only on their own
		/// IsReadOnly flag, even with no layer loaded. Every other property needs a loaded layer, a
		/// layer editor, and that editor's approval for this layer id and property id.
		/// </summary>
		public bool CanEditProperty(IPropertyMetadata property)
		{
			if (property is IAttachedPropertyMetadata)
			{
				return !property.IsReadOnly;
			}
			return SourceLayer is not null
				&& LayerEditor != null
				&& LayerEditor.CanEditProperty(SourceLayer.LayerId, property.Id);
		}

		/// <summary>
		/// Returns null with no layer loaded. The three attached property names map to the layer's
		/// own members: for example "Name" returns SourceLayer.Name. Any other attached name also
		/// gives null. Regular properties are read from the layer's Properties by property name.
		/// </summary>
		public object GetPropertyValue(IPropertyMetadata property)
		{
			if (SourceLayer is null)
			{
				return null;
			}
			if (property is IAttachedPropertyMetadata)
			{
				switch (property.PropertyName)
				{
				case "IsEnabled":
					return SourceLayer.IsEnabled;
				case "Name":
					return SourceLayer.Name;
				case "TypeId":
					return SourceLayer.TypeId;
				default:
					return null;
				}
			}
			return SourceLayer.Properties.GetOrDefault(property.PropertyName);
		}

		/// <summary>
		/// Ignores both arguments. UpdateSourceLayer rebuilds the layer from every item's
		/// PropertyValue, so the edited item must already hold the new value before this call. It
		/// also relies on SourceLayer being set.
		/// </summary>
		public void SetPropertyValue(IPropertyMetadata property, object value)
		{
			UpdateSourceLayer();
		}

		/// <summary>
		/// Collects the document's validation errors for the layer and keeps those whose
		/// PropertyName matches. Attached properties map to the same-named layer member. Regular
		/// ones are converted by CollectionHelper.GetIndexerPropertyName before matching. Messages
		/// are joined with newlines.
		/// </summary>
		public string GetPropertyError(IPropertyMetadata property)
		{
			if (SourceLayer is null)
			{
				return null;
			}

			// A non-null SourceLayer means a Document was present at the last refresh, which is
			// why Document is used without a null check.
			var errors = Document.ValidationResult.GetErrorsForTarget(SourceLayer);

			string layerPropertyName = null;

			if (property is IAttachedPropertyMetadata)
			{
				switch (property.PropertyName)
				{
				case "IsEnabled":
					layerPropertyName = "IsEnabled";
					break;
        case "Name":
					layerPropertyName = "Name";
					break;
				case "TypeId":
					layerPropertyName = "TypeId";
					break;
				default:
					break;
				}
			}
			else
			{
				layerPropertyName = CollectionHelper.GetIndexerPropertyName(property.PropertyName);
			}

			// An attached property outside the three known names ends here and reports no error.
			if (string.IsNullOrEmpty(layerPropertyName))
			{
				return null;
			}

			var filteredErrors = errors.Where(a => a.PropertyName == layerPropertyName);
			// With no matching errors this returns an empty string, unlike the null returned
			// above.
			return string.Join(Environment.NewLine, filteredErrors.Select(a => a.Content));
		}

		private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((LayerPropertyGrid)d).OnDocumentChanged();
		}

		private static void OnLayerIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((LayerPropertyGrid)d).OnLayerIdChanged();
		}
		
		/// <summary>
		/// Points the default style key at this type so the control picks up its style from the
		/// theme dictionary.
		/// </summary>
		static LayerPropertyGrid()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(LayerPropertyGrid), new FrameworkPropertyMetadata(typeof(LayerPropertyGrid)));
		}

		private void OnDocumentChanged()
		{
			UpdateFromSource();
		}

		private void OnLayerIdChanged()
		{
			UpdateFromSource();
		}

		#region Messaging

		protected override void SubscribeMessenger()
		{
			base.SubscribeMessenger();
			Messenger.Register<LayerChangedMessage>(this, OnLayerChangedMessage);
		}

		protected override void UnsubscribeMessenger()
		{
			base.UnsubscribeMessenger();
			Messenger.Unregister<LayerChangedMessage>(this, OnLayerChangedMessage);
		}

		/// <summary>
		/// Ignores messages for another document or another layer. When LayerId is null the lifted
		/// comparison is not equal, so nothing refreshes.
		/// </summary>
		private void OnLayerChangedMessage(LayerChangedMessage message)
		{
			if (message.DocumentId != Document?.DocumentId || message.LayerId.Id != LayerId?.Id)
			{
				return;
			}
			UpdateFromSource();
		}

		#endregion

		#region Source -> target

		protected override void UpdateFromSourceCore()
		{
			base.UpdateFromSourceCore();

			// With no LayerId, SourceLayer is cleared, and the else branch below then empties the
			// rows.
			SourceLayer = LayerId.HasValue
				? Document?.Stackup.GetLayer(LayerId.Value)
				: null;

			if (SourceLayer != null)
			{
				// Name always comes first, followed by the type's default properties in
				// DefaultOrdering order.
				var metadata = new [] { LayerGridAttachedProperties.NameProperty }.Concat(SourceLayer.Type.DefaultProperties.OrderBy(p => p.DefaultOrdering));
				// An existing item is matched only when it wraps the same metadata instance and
				// belongs to the current layer. A matched item is refreshed through its
				// UpdateFromSource. An unmatched metadata entry gets a new item bound to this grid
				// and layer id.
				ItemsCollection.SynchronizeWith(metadata, 
					(src, dst) => ReferenceEquals(src, dst.Property) 
									&& SourceLayer.LayerId == dst.LayerId,
					src => new LayerPropertyGridItem(this, SourceLayer.LayerId, src),
					null,
					(src, dst) => dst.UpdateFromSource());
			}
			else
			{
				ItemsCollection.Clear();
			}
		}

		#endregion

		#region Target -> source

		/// <summary>
		/// Runs the edit through UpdateSource with a description built from the layer's display
		/// name. It then sends the full layer snapshot, plus the stack id, to the document
		/// services' layer editor.
		/// </summary>
		private void UpdateSourceLayer()
		{
			UpdateSource(string.Format(Melnotro.LayerStackManager.UI.Properties.Resources.UIAction_ChangeLayerProperty, SourceLayer.DisplayName),
				() =>
				{
					Document.DocumentServices.LayerEditor.UpdateLayer(GetCurrentLayerData(), SourceLayer.LayerId.StackId);
				});
		}

		/// <summary>
		/// Copies identity and revision fields from SourceLayer, then overlays each row's value. A
		/// row value of the wrong type keeps the layer's own value: for example, an IsEnabled value
		/// that is not a bool leaves SourceLayer.IsEnabled in place.
		/// </summary>
		private ILayerData GetCurrentLayerData()
		{
			var layerData = new LayerData
			{
				HasPrimitives = SourceLayer.HasPrimitives,
				Id = SourceLayer.Id,
				IsEnabled = SourceLayer.IsEnabled,
				Name = SourceLayer.Name,
				RevisionDate = SourceLayer.RevisionDate,
				RevisionId = SourceLayer.RevisionId,
				TypeId = SourceLayer.TypeId
			};

			foreach (var item in Items)
			{
				if (item.Property is IAttachedPropertyMetadata)
				{
					switch (item.Property.PropertyName)
					{
					case "IsEnabled":
						if (item.PropertyValue is bool isEnabled)
						{
							layerData.IsEnabled = isEnabled;
						}
						break;
					case "Name":
						// A null row value gives a null name rather than keeping the old one.
						layerData.Name = item.PropertyValue?.ToString();
						break;
					case "TypeId":
						if (item.PropertyValue is Guid typeId)
						{
							layerData.TypeId = typeId;
						}
						break;
					default:
						break;
					}
				}
				else
				{
					// Regular properties are written by name, so each row replaces the layer's
					// value for that key.
					layerData.Properties[item.Property.PropertyName] = item.PropertyValue;
				}
			}
			return layerData;
		}

		#endregion
	}
}
