/*
 * Describes a layer collection that can be split into groups. Layers for one group are fetched by
 * passing a LayerGroupInfo from GetGroups. AllLayers is exposed separately from the Layers
 * property.
 */
using System.Collections.Generic;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts
{
    public interface IGroupLayerSourceCollection : ILayerCollectionTreeItem
    {
        LayerGroupInfo[] GetGroups();
        ILayerCollectionTreeItem GetLayersForGroup(LayerGroupInfo groupInfo);
  
        bool AreGroupsHidden { get; }

        IEnumerable<ILayerTreeItem> AllLayers { get; }
    }
}
