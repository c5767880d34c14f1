/*
 * Column identifiers for a width grid: selection and layer columns first, then the value columns.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.WidthPart
{
    public enum WidthColumnNames
    {
        IsSelected,
        LayerColor,
        Layers,
        Minimum,
        Preferred,
        Maximum
    }
}
