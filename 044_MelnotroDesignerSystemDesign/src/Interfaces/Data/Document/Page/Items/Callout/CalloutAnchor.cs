namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout
{
    // Where a callout is anchored, which no file of the tree held: written from its callers.
    public class CalloutAnchor
    {
    }
}
