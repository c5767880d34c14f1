/*
 * Holds a property's column look: width, visibility, order, whether visibility may change, and
 * fixed position. The nullable values may stay unset, and IsConfigurable starts as true.
 */
using DevExpress.Xpf.Grid;
using System;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
    public class PropertyVisualMetadata : IPropertyVisualMetadata
    {
        public Boolean IsConfigurable { get; set; } = true;

        public PropertyVisualMetadata(PropertyId id)
        {
            Id = id;
        }

        public PropertyId Id { get; }
        public Double? Width { get; set; }
        public Boolean? IsVisible { get; set; }
        public Int32? Ordering { get; set; }
        public Boolean? CanChangeVisibility { get; set; }
        public FixedStyle Fixed { get; set; }
    }
}
