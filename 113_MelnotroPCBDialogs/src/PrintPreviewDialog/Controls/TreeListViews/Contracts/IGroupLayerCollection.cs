/*
 * Adds a string Identity to a tree node that has a header.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts
{
    public interface IGroupLayerCollection : ILayerTreeWithHeader
    {
        string Identity { get; }
    }
}
