using System;
using System.Collections.Generic;

namespace Melnotro.LayerStackManager.UI.ViewModels.Abstracts
{
    /// <summary>
    /// What a breadcrumb navigates: the path from the root to the item shown (root first), set
    /// back when the user picks another item, and an event when the path changes.
    /// </summary>
    public interface INavigationSource
    {
        IList<object> GetNavigationPath();

        void SetNavigationPath(IList<object> path);

        event EventHandler NavigationPathChanged;
    }
}
