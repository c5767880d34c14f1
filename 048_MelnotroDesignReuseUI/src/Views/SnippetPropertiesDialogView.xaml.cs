/*
 * Dialog window for snippet properties. It binds the given view model as its DataContext and
 * implements IClosable by closing the window, so code holding only an IClosable can close it.
 */
using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.UI.Interfaces;
using Melnotro.DesignReuse.UI.ViewModels;

namespace Melnotro.DesignReuse.UI.Views
{
    /// <summary>
    /// Interaction logic for SnippetPropertiesDialog.xaml
    /// </summary>
    public partial class SnippetPropertiesDialogView : Window, IClosable
    {
        public SnippetPropertiesDialogView(SnippetPropertiesDialogViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }

        void IClosable.Close()
        {
            base.Close();
        }
    }
}
