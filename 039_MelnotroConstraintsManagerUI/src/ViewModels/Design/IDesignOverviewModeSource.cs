/*
 * Anything that holds a read-write design overview mode.
 */
namespace Melnotro.ConstraintsManager.UI.ViewModels.Design
{
    public interface IDesignOverviewModeSource
    {
        DesignOverviewMode Mode { get; set; }
    }
}
