using Melnotro.ExtensibleLibraries.Wpf.Implementation;

namespace Melnotro.LayerStackManager.UI.Controls.Implementation
{
    /// <summary>A layer's row of a layer grid: the layer, its state, and the layer members its attached columns show.</summary>
    public class LayerGridRow : EntityGridRow
    {
        private LayerState layerState;

        public LayerGridRow(LayerGrid grid, ILayer layer)
            : base(grid, layer)
        {
            SourceLayer = layer;
        }

        public ILayer SourceLayer { get; }

        public LayerState LayerState
        {
            get => layerState;
            set => SetAndNotify(ref layerState, value);
        }

        public bool IsEnabled => SourceLayer.IsEnabled;

        public string Name => SourceLayer.Name;

        public int? LayerNumber => SourceLayer.LayerNumber;
    }
}
