/*
 * Editing modes Free, Constrained and AutoCorrect, fixed at 0 to 2.
 */
namespace Melnotro.LayerStackManager.Services
{
    public enum EditingMode
    {
        Free = 0,
        Constrained = 1,
        AutoCorrect = 2,
    }
}
