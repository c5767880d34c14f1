using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews;

/// <summary>
/// The header row the layer tree puts first under a node that has a header (the column titles of
/// its layers); not selectable.
/// </summary>
public class LayersTreeListHeader
{
    public LayersTreeListHeader(object data)
    {
        this.Data = data;
    }

    /// <summary>The node's item whose header this is.</summary>
    public object Data { get; }

    public string Header => (this.Data as ILayerTreeWithHeader)?.Header;
}
