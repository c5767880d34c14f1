/*
 * Receives notices when options loading starts and finishes, and before an options save starts.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Interfaces
{
    public interface IOptionsPageListener
    {
        void NotifyOptionsLoadingInProgress();

        void NotifyOptionsLoadingIsDone();

        void NotifyOptionsSaveStarting();
    }
}
