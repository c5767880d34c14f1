using Melnotro.ExtensibleLibraries.Data;

namespace Melnotro.ExtensibleLibraries.Wpf.Implementation
{
    internal static class GridHelper
    {
        /// <summary>The property a cell shows: the column's property for the row's type, or null.</summary>
        public static PropertyMetadataEx GetPropertyMetadataFromCell(EntityGridColumn column, EntityGridRow row) =>
            column?.Info?.GetExtendedPropertyForType(row?.Type);
    }
}
