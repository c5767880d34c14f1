/*
 * Carries the target view for a page navigation and an optional scope group, which stays null when
 * the caller names none.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public class NavigateToPageEventArgs : NavigationEventArgs
    {
        public NavigateToPageEventArgs(ConstraintsViewType viewType, ScopeGroupType? scopeGroupType = null)
        {
            this.ViewType = viewType;
            this.ScopeGroupType = scopeGroupType;
        }

        public ConstraintsViewType ViewType { get; }
        public ScopeGroupType? ScopeGroupType { get; }
    }
}
