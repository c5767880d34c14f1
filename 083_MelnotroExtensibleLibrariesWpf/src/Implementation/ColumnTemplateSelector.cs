/*
 * Picks the template for a grid column from its info. If the column's first attached property
 * matches the row-number or source-name property id, that property's template is used. Every other
 * column gets the default template, and so does one with no info or no attached property. The key
 * is resolved through the container's resource lookup, so the container must be a FrameworkElement
 * from which the resources can be reached.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Melnotro.ExtensibleLibraries.Data;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Extensions;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
  public class ColumnTemplateSelector : DataTemplateSelector
  {
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      EntityGridColumn column = item as EntityGridColumn;

      return SelectTemplateCore(column?.Info, container);
    }

    protected virtual DataTemplate SelectTemplateCore(IColumnInfo columnInfo, DependencyObject container)
    {
      ComponentResourceKey resourceKey = EntityGridResourceKeys.DefaultColumnTemplate;

      // Only the first attached property is checked, so a column with several attached properties
      // is decided by that one alone.
      PropertyMetadataEx attachedPropertyMetadata = columnInfo?.Properties
        .Where(ep => ep.Metadata is IAttachedPropertyMetadata)
        .FirstOrDefault();

      if (attachedPropertyMetadata != null)
      {
        if (attachedPropertyMetadata.PropertyId.Equals(AttachedProperties.RowNumberProperty.Id))
          resourceKey = EntityGridResourceKeys.RowNumberColumnTemplate;
        else if (attachedPropertyMetadata.PropertyId.Equals(AttachedProperties.SourceProperty.Id))
          resourceKey = EntityGridResourceKeys.SourceNameColumnTemplate;
      }

      return (DataTemplate)((FrameworkElement)container).TryFindResource(resourceKey);
    }
  }
}
