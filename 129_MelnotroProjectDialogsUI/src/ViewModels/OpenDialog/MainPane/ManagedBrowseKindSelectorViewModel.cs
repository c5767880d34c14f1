/*
 * Holds the selected managed browse kind and raises change notification through Set, so bindings
 * see each change.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Enums;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane
{
    public class ManagedBrowseKindSelectorViewModel : NotifyPropertyChangedBase
    {
        private ManagedBrowseKind browseKind;
        public ManagedBrowseKind BrowseKind
        {
            get => browseKind;
            set => Set(ref browseKind, value);
        }
    }

}
