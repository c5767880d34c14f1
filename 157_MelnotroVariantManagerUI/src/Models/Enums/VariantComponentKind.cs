/*
 * Distinguishes two kinds of variant entry: a single component or a group.
 */
namespace Melnotro.VariantManager.UI.Models.Enums
{
    public enum VariantComponentKind
    {
        Component,
        Group
    }
}
