/*
 * Lists layer groups, returns the layers of a given group, and says whether groups are hidden.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public interface IGroupLayerSourceCollection
	{
		LayerGroupInfo[] GetGroups();

		ILayerCollectionTreeItem GetLayersForGroup(LayerGroupInfo groupInfo);

		bool AreGroupsHidden { get; }
	}
}
