using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels.PagesAndLayers
{
    /// <summary>
    /// A branch of the print preview's layer tree (signal and plane, mechanical, other layers,
    /// classes) with its hot-key prefix: how many of its layers are on the page, and all of them put
    /// on or taken off at once.
    /// </summary>
    public class LayerCollectionTreeAdapter : NotifyPropertyChangedBase, ILayerCollectionTreeItem
    {
        public LayerCollectionTreeAdapter(string name, string hotKey, IEnumerable<ILayerTreeItem> layers)
        {
            Name = name;
            HotKey = hotKey;
            Layers = layers.ToList();
            foreach (var layer in Layers)
                layer.SelectionChanged += OnLayerSelectionChanged;
        }

        public event EventHandler SelectionChanged;

        public string Name { get; }

        public string HotKey { get; }

        public IEnumerable<ILayerTreeItem> Layers { get; }

        public int AllLayersCount => Layers.Count();

        public int SelectedLayersCount => Layers.Count(x => x.IsSelected);

        /// <summary>True while some layer is on the page; setting puts all layers on or takes all off.</summary>
        public bool AreAnyLayersVisible
        {
            get => Layers.Any(x => x.IsSelected);
            set
            {
                foreach (var layer in Layers.Where(x => x.IsSelected != value).ToList())
                    layer.IsSelected = value;
            }
        }

        /// <summary>True when all layers or none are on the page.</summary>
        public bool AreAllLayersVisibleDefined => SelectedLayersCount == 0 || SelectedLayersCount == AllLayersCount;

        private void OnLayerSelectionChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(SelectedLayersCount));
            RaisePropertyChanged(nameof(AreAnyLayersVisible));
            RaisePropertyChanged(nameof(AreAllLayersVisibleDefined));
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
