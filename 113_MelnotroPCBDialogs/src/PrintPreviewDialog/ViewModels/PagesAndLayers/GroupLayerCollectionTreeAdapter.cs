using System.Collections.Generic;
using System.Linq;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels.PagesAndLayers
{
    /// <summary>
    /// The component layer pairs' branch of the layer tree: its pairs, grouped by layer stack unless
    /// the groups are hidden (one stack), and all the pairs' top and bottom layers.
    /// </summary>
    public class GroupLayerCollectionTreeAdapter : LayerCollectionTreeAdapter, IGroupLayerSourceCollection
    {
        public GroupLayerCollectionTreeAdapter(string name, string hotKey, IEnumerable<GroupPageLayerViewModel> pairs, bool showGroups)
            : base(name, hotKey, pairs)
        {
            AreGroupsHidden = !showGroups;
        }

        public bool AreGroupsHidden { get; }

        public IEnumerable<ILayerTreeItem> AllLayers => Pairs.SelectMany(x => new[] { x.Top, x.Bottom });

        private IEnumerable<GroupPageLayerViewModel> Pairs => Layers.Cast<GroupPageLayerViewModel>();

        public LayerGroupInfo[] GetGroups()
            => Pairs.Select(x => new LayerGroupInfo(x.SourceIdentity, x.SourceName)).Distinct().ToArray();

        public ILayerCollectionTreeItem GetLayersForGroup(LayerGroupInfo groupInfo)
            => new LayerCollectionTreeAdapter(groupInfo.Name, HotKey, Pairs.Where(x => x.SourceIdentity == groupInfo.Identity));
    }
}
