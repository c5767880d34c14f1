/*
 * Immutable pairing of a top and a bottom PageLayer under a pair kind name, plus settable stack id
 * and name.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;

public class PageLayerGroup
{
    public PageLayerGroup(PageLayer top, PageLayer bottom, string pairKindName)
    {
        Top = top;
        Bottom = bottom;
        PairKindName = pairKindName;
    }

    public string StackId { set; get; }
    public string StackName { set; get; }
    public PageLayer Top { get; }
    public PageLayer Bottom { get; }
    public string PairKindName { get; }
}
