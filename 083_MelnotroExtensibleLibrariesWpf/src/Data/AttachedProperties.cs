using System;

namespace Melnotro.ExtensibleLibraries.Data
{
    /// <summary>The attached properties of an entity grid: the row's number, the source it came from, its type.</summary>
    public static class AttachedProperties
    {
        public static readonly AttachedPropertyMetadata RowNumberProperty = new AttachedPropertyMetadata("RowNumber", typeof(int), "#", true);

        public static readonly AttachedPropertyMetadata SourceProperty = new AttachedPropertyMetadata("Source", typeof(string), "Source", true);

        public static readonly AttachedPropertyMetadata EntityTypeProperty = new AttachedPropertyMetadata("TypeId", typeof(Guid), "Type", false);
    }
}
