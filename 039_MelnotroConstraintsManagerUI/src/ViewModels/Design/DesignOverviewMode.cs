/*
 * Design overview modes; Overview, listed first, is the default value.
 */
namespace Melnotro.ConstraintsManager.UI.ViewModels.Design
{
    public enum DesignOverviewMode
    {
        Overview,
        Validation,
        Compare
    }
}
