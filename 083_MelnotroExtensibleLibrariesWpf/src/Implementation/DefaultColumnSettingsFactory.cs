/*
 * Builds column settings for a column that has no stored settings, from the visibility and width
 * hints of its properties.
 */
using System.Linq;

using Melnotro.ExtensibleLibraries.Data;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
  internal class DefaultColumnSettingsFactory : IDefaultColumnSettingsFactory
  {
    public ColumnSettings CreateDefaultColumnSettings(
      IReadOnlyHashedCollection<PropertyId, PropertyMetadataEx> columnProperties,
      string defaultSourceName)
    {
      bool needShowByUI = columnProperties.Any(pe => pe.VisuaMetadata?.IsVisible == true);
      bool mustShowByUI = columnProperties.Any(pe => pe.VisuaMetadata?.IsVisible == true && pe.VisuaMetadata?.CanChangeVisibility == false);
      bool needHideByUI = columnProperties.Any(pe => pe.VisuaMetadata?.IsVisible == false && pe.VisuaMetadata?.CanChangeVisibility == false);
      bool needShowByMetadata = columnProperties.Any(pe => !pe.Metadata.IsOptional && pe.VisuaMetadata?.CanChangeVisibility is null);
      bool hasDefaultSourceProperty = columnProperties.Any(pe => pe.Metadata.Source == defaultSourceName);

      // A visible lock on any property wins, and otherwise a hidden lock hides the column.
      // Otherwise the column is shown if any property is marked visible, is required with no lock
      // information, or comes from the default source. Width is the largest visual width, or 100
      // when no property sets one.
      return new ColumnSettings
      {
        IsVisible = mustShowByUI || (!needHideByUI && (needShowByUI || needShowByMetadata || hasDefaultSourceProperty)),
        Width = columnProperties.Max(pe => pe.VisuaMetadata?.Width) ?? 100
      };
    }

    /// <summary>
    /// Ignores its arguments and always returns a visible column of width 100.
    /// </summary>
    public ColumnSettings CreateDefaultColumnSettings(
      IPropertyDefinition propertyDefinition,
      IPropertyVisualMetadata propertyVisual,
      string defaultSourceName)
    {
      return new ColumnSettings()
      {
        IsVisible = true,
        Width = 100
      };
    }
  }
}
