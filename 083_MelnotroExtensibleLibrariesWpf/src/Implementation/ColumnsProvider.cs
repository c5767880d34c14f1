/*
 * Builds the ordered column list for an entity grid from a type and every type the provider
 * reports as derived from it. Each type's own and attached properties go into one list keyed by
 * property id. They are then grouped by property name, so same-named properties of different types
 * share a column. Groups are sorted and given stored or factory-made settings, then stamped with a
 * running order and a visible position. Each is coerced against locked visibility and returned
 * keyed by property name.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.ExtensibleLibraries.Data;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
  public class ColumnsProvider : IColumnsProvider
  {
    public IReadOnlyHashedList<string, IColumnInfo> GetColumns(
      ITypeMetadataProvider typeMetadataProvider,
      ITypeMetadata type,
      IAttachedPropertiesProvider attachedPropertyProvider,
      IPropertyVisualMetadataProvider propertyVisualMetadataProvider,
      IReadOnlyDictionary<string, ColumnSettings> columnsSettings,
      IDefaultColumnSettingsFactory defaultColumnSettingsFactory,
      string defaultSourceName)
    {
      // Visual metadata is fetched once for the requested type and reused for the derived types
      // too. Per-type defaults serve only as a fallback when this collection has no entry.
      IReadOnlyHashedCollection<PropertyId, IPropertyVisualMetadata> propertiesVisualMetadata =
        propertyVisualMetadataProvider?.GetPropertiesVisualForType(typeMetadataProvider, type);

      // Keyed by property id. The collecting method skips ids already present, so the first type
      // to add a property wins, and the requested type is collected before its derived types.
      var extendedProperties = new HashedList<PropertyId, PropertyMetadataEx>(ep => ep.PropertyId);

      CollectExtendedPropertiesOfType(
        typeMetadataProvider,
        type,
        attachedPropertyProvider,
        propertyVisualMetadataProvider,
        propertiesVisualMetadata,
        extendedProperties);

      foreach (ITypeMetadata derivedType in typeMetadataProvider.GetDerivedTypes(type.Id))
      {
        CollectExtendedPropertiesOfType(
          typeMetadataProvider,
          derivedType,
          attachedPropertyProvider,
          propertyVisualMetadataProvider,
          propertiesVisualMetadata,
          extendedProperties);
      }

      // Sort order puts left-fixed columns first (-1), unfixed next (0) and right-fixed last (1).
      // Ties go to stored settings ordering, then visual ordering, then metadata ordering, with
      // missing values sent to the end as int.MaxValue. Min over nullable orderings skips nulls
      // and is null only when every property lacks one.
      var columns = extendedProperties
        .GroupBy(pe => pe.PropertyId.Name)
        .Select(g => new { Key = g.Key, Properties = g.ToList(), Settings = columnsSettings.GetOrDefault(g.Key) })
        .Select(x => new
        {
          PropertyName = x.Key,
          x.Properties,
          x.Settings,
          FixedLeft = x.Properties.Any(ep => ep.VisuaMetadata?.Fixed == FixedStyle.Left),
          FixedRight = x.Properties.Any(ep => ep.VisuaMetadata?.Fixed == FixedStyle.Right),
          MetadataOrdering = x.Properties.Min(ep => ep.Metadata.DefaultOrdering),
          VisualOrdering = x.Properties.Min(ep => ep.VisuaMetadata?.Ordering),
        })
        .OrderBy(x => x.FixedLeft ? -1 : x.FixedRight ? 1 : 0)
        .ThenBy(x => x.Settings?.Ordering ?? int.MaxValue)
        .ThenBy(x => x.VisualOrdering ?? int.MaxValue)
        .ThenBy(x => x.MetadataOrdering);

      var propertiesList = new HashedList<string, IColumnInfo>(ci => ci.PropertyName);

      // ordering counts every column, while visualIndex counts only visible ones and is read
      // before it is increased. So visible A, hidden B and visible C get orderings 0, 1, 2 and
      // visual indexes 0, 1, 1.
      var ordering = 0;
      var visualIndex = 0;
      foreach (var column in columns)
      {
        var columnProperties = new HashedList<PropertyId, PropertyMetadataEx>(ep => ep.PropertyId);
        columnProperties.AddRange(column.Properties);

        ColumnSettings settings = column.Settings ?? defaultColumnSettingsFactory.CreateDefaultColumnSettings(columnProperties, defaultSourceName);
        settings.Ordering = ordering; //this, in real case, tell us about our ordering and does user changed it. We assume it not even it was "user" request
        settings.VisualIndex = visualIndex;

        var columnInfo = new ColumnInfo(column.PropertyName, columnProperties, settings);

        // Coercion runs before the visibility check below, so a locked visibility decides whether
        // this column advances visualIndex.
        CoerceSettings(columnInfo);

        propertiesList.Add(columnInfo);

        ordering++;
        if (settings.IsVisible)
          visualIndex++;
      }
      return propertiesList;
    }

    private void CoerceSettings(ColumnInfo columnInfo)
    {
      // A property that is shown and locked forces the column visible even if another property is
      // hidden and locked. The hidden lock applies only when no visible lock exists, and with
      // neither lock the settings stay as given.
      bool allColumnMustBeVisible = columnInfo.Properties.Any(pe => pe.VisuaMetadata?.IsVisible == true && pe.VisuaMetadata?.CanChangeVisibility == false);
      bool allColumnMustBeInvisible = columnInfo.Properties.Any(pe => pe.VisuaMetadata?.IsVisible == false && pe.VisuaMetadata?.CanChangeVisibility == false);
      if (allColumnMustBeVisible)
      {
        columnInfo.Settings.IsVisible = true;
      }
      else if (allColumnMustBeInvisible)
      {
        columnInfo.Settings.IsVisible = false;
      }
    }

    /// <summary>
    /// Adds the type's default properties, then its attached properties, skipping any property id
    /// already in the list. Visual metadata comes from the shared collection when it has an entry,
    /// otherwise from the provider's default for this type. It stays null when neither source
    /// yields a value.
    /// </summary>
    protected virtual void CollectExtendedPropertiesOfType(
      ITypeMetadataProvider typeMetadataProvider,
      ITypeMetadata type,
      IAttachedPropertiesProvider attachedPropertyProvider,
      IPropertyVisualMetadataProvider propertyVisualMetadataProvider,
      IReadOnlyHashedCollection<PropertyId, IPropertyVisualMetadata> propertiesVisualMetadata,
      HashedList<PropertyId, PropertyMetadataEx> extendedProperties)
    {
      foreach (IPropertyMetadata property in type.DefaultProperties)
      {
        if (!extendedProperties.ContainsKey(property.Id))
        {
          var propertyMetadataEx = new PropertyMetadataEx(property.Id)
          {
            Metadata = property,
            VisuaMetadata = propertiesVisualMetadata?.Dictionary.GetOrDefault(property.Id) ??
                            propertyVisualMetadataProvider?.GetDefaultPropertyVisual(typeMetadataProvider, type, property)
          };
          extendedProperties.Add(propertyMetadataEx);
        }
      }

      // A null provider or a null result means the type adds no attached properties.
      IReadOnlyHashedCollection<PropertyId, IAttachedPropertyMetadata> attachedPropertiesOfType = attachedPropertyProvider?.GetAttachedPropertiesForType(typeMetadataProvider, type);

      if (attachedPropertiesOfType != null)
      {
        foreach (IAttachedPropertyMetadata attachedPropertyMetadata in attachedPropertiesOfType)
        {
          if (!extendedProperties.ContainsKey(attachedPropertyMetadata.Id))
          {
            var propertyMetadataEx = new PropertyMetadataEx(attachedPropertyMetadata.Id)
            {
              Metadata = attachedPropertyMetadata,
              VisuaMetadata = propertiesVisualMetadata?.Dictionary.GetOrDefault(attachedPropertyMetadata.Id) ??
                              propertyVisualMetadataProvider?.GetDefaultPropertyVisual(typeMetadataProvider, type, attachedPropertyMetadata)
            };
            extendedProperties.Add(propertyMetadataEx);
          }
        }
      }
    }

    /// <summary>
    /// Walks the inheritance tree: all direct inherited types of a node are collected before
    /// recursing into any of them. As a result, properties of nearer types claim an id before
    /// deeper ones.
    /// </summary>
    private void CollectExtendedPropertiesOfDerivedTypes(
      IExtensibleLibraryDataSource dataSource,
      ITypeMetadata baseType,
      IAttachedPropertiesProvider attachedPropertyProvider,
      IPropertyVisualMetadataProvider propertyVisualMetadataProvider,
      IReadOnlyHashedCollection<PropertyId, IPropertyVisualMetadata> propertiesVisualMetadata,
      HashedList<PropertyId, PropertyMetadataEx> extendedProperties)
    {
      foreach (ITypeMetadata inheritedType in baseType.InheritedTypes)
      {
        CollectExtendedPropertiesOfType(
          dataSource,
          inheritedType,
          attachedPropertyProvider,
          propertyVisualMetadataProvider,
          propertiesVisualMetadata,
          extendedProperties);
      }

      foreach (ITypeMetadata inheritedType in baseType.InheritedTypes)
      {
        CollectExtendedPropertiesOfDerivedTypes(
          dataSource,
          inheritedType,
          attachedPropertyProvider,
          propertyVisualMetadataProvider,
          propertiesVisualMetadata,
          extendedProperties);
      }
    }
  }
}
