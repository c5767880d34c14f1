using System;
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager.UI.Controls.Implementation
{
    /// <summary>
    /// A layer type offered by a layer grid's insert menu: its id is the parameter of the grid's
    /// insert-above and insert-below commands.
    /// </summary>
    public class InsertLayerItem
    {
        public InsertLayerItem(LayerGrid grid, ITypeMetadata type)
        {
            Grid = grid;
            Type = type;
        }

        public LayerGrid Grid { get; }

        public ITypeMetadata Type { get; }

        public Guid TypeId => Type.Id;

        public string DisplayName => Type.DisplayName?.ToString();
    }
}
