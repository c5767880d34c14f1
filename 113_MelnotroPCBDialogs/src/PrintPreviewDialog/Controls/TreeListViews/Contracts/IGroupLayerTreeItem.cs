/*
 * Describes a tree item that pairs a Top and a Bottom layer item and records the identity and name
 * of the source it came from.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts
{
    public interface IGroupLayerTreeItem : ILayerTreeItem
    {
        ILayerTreeItem Top { get; }
        ILayerTreeItem Bottom { get; }

        string SourceIdentity { get; }

        string SourceName { get; }
    }
}
