/*
 * Holds view state: the read-write last open tab, the advanced view states, and access to the help
 * widget service.
 */
using Melnotro.ConstraintsManager.UI.Models.ViewStates;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public interface IVisualStatesService
    {
        TabVisualState LastOpenTab { get; set; }
        AdvancedViewStates AdvancedViewStates { get; }

        IHelpWidgetService GetWidgetService();
    }
}
