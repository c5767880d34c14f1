/*
 * Three callout anchor kinds with explicit values 0 to 2.
 */
namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout
{
    public enum CalloutAnchorType
    {
        PointOnPage = 0,
        ContentPoint = 1,
        Snap = 2,
    }
}
