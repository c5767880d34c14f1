/*
 * Describes a tree node that exposes a string Header for display.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts
{
    public interface ILayerTreeWithHeader
    {
        string Header { get; }
    }
}
