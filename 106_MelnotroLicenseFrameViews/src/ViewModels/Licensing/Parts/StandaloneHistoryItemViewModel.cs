/*
 * A read-only wrapper that exposes one standalone history item's activation text and user name,
 * read from the wrapped item on each access.
 */
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Models.Licenses;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    public class StandaloneHistoryItemViewModel : ViewModelBase
    {
        private readonly StandaloneHistoryItem historyItem;

        public StandaloneHistoryItemViewModel(StandaloneHistoryItem historyItem)
        {
            this.historyItem = historyItem;
        }

        public string Activated => historyItem.Activated;

        public string UserName => historyItem.UserName;
    }
}
