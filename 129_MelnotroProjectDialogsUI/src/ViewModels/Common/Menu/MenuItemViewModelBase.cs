/*
 * Base of all menu entries: each says whether it is a separator and carries a visibility flag that
 * notifies.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common.Menu
{
    public abstract class MenuItemViewModelBase : NotifyPropertyChangedBase
    {
        public abstract bool IsSeparator { get; }

        public bool IsVisible
        {
            get => isVisible;
            set => Set(ref isVisible, value);
        }

        private bool isVisible = true;
    }
}
