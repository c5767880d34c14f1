/*
 * Three effort levels for glossing: none, weak or strong.
 */
namespace Melnotro.PCB.DocumentViews.GlossPanel.Models
{
    public enum GlossEffortType
    {
        None,
        Weak,
        Strong
    }
}
