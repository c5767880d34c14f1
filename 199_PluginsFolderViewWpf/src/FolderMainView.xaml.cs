/*
 * Builds a folder view control bound to its own view model, then gives that model the control and
 * the id it was created for.
 */
using Plugins.FolderView.Wpf;

namespace Plugins.FolderView.Wpf
{
    /// <summary>
    /// Interaction logic for FolderMainView.xaml
    /// </summary>
    public partial class FolderMainView
    {
        public FolderMainViewModel ViewModel { get; } = new();

        public FolderMainView(string id)
        {
            // The data context is set before InitializeComponent, so bindings created while the
            // markup loads already see the view model.
            DataContext = ViewModel;
            InitializeComponent();
            ViewModel.ViewContent = this;
            ViewModel.Id = id;
        }

        public string Id => ViewModel.Id;
    }
}
