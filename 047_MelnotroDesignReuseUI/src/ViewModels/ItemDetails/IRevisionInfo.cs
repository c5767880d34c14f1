/*
 * Read-only revision details for binding: two identifiers, a lifecycle state with its display
 * color, and a command that opens revision history.
 */
using System.Windows.Input;
using System.Windows.Media;

namespace Melnotro.DesignReuse.UI.ViewModels.ItemDetails
{
    public interface IRevisionInfo
    {
        string RevisionHrid { get; }

        string RevisionGuid { get; }

        string LifecycleState { get; }

        Color LifecycleStateColor { get; }

        ICommand OpenRevisionHistoryCommand { get; }
    }
}
