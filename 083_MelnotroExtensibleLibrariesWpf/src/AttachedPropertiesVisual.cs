/*
 * Defines fixed display settings for the three attached columns. They get the three lowest
 * orderings, so they come before any property that has a larger ordering.
 */
using Melnotro.ExtensibleLibraries.Data;
using Melnotro.ExtensibleLibraries.Wpf.Implementation;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>How the attached columns are shown: the row number pinned left, the source and type columns optional.</summary>
    public static class AttachedPropertiesVisual
    {
        /// <summary>
        /// An ordering of int.MinValue puts the row number first. It is pinned to the left at width
        /// 40, always visible, and cannot be hidden or configured.
        /// </summary>
        public static readonly IPropertyVisualMetadata RowNumberPropertyVisual = new PropertyVisualMetadata(AttachedProperties.RowNumberProperty.Id)
        {
            Fixed = FixedStyle.Left, Width = 40, IsVisible = true, CanChangeVisibility = false, Ordering = int.MinValue, IsConfigurable = false,
        };

        /// <summary>
        /// Source starts hidden; CanChangeVisibility and IsConfigurable are not set to false here.
        /// </summary>
        public static readonly IPropertyVisualMetadata SourcePropertyVisual = new PropertyVisualMetadata(AttachedProperties.SourceProperty.Id)
        {
            IsVisible = false, Ordering = int.MinValue + 1,
        };

        public static readonly IPropertyVisualMetadata EntityTypePropertyVisual = new PropertyVisualMetadata(AttachedProperties.EntityTypeProperty.Id)
        {
            IsVisible = true, Ordering = int.MinValue + 2,
        };
    }
}
