using System;
using Melnotro.ExtensibleLibraries.Data;

namespace Melnotro.LayerStackManager.UI.Controls.Implementation
{
    /// <summary>
    /// The layer grids' columns that are members of the layer, not properties of its type: each is
    /// read from the row's property of its name.
    /// </summary>
    public static class LayerGridAttachedProperties
    {
        public static readonly AttachedPropertyMetadata IsEnabledProperty = new AttachedPropertyMetadata("IsEnabled", typeof(bool), "Enabled", false);

        public static readonly AttachedPropertyMetadata NameProperty = new AttachedPropertyMetadata("Name", typeof(string), "Name", false);

        public static readonly AttachedPropertyMetadata LayerNumberProperty = new AttachedPropertyMetadata("LayerNumber", typeof(int?), "#", true);

        public static readonly AttachedPropertyMetadata TypeIdProperty = new AttachedPropertyMetadata("TypeId", typeof(Guid), "Type", false);
    }
}
