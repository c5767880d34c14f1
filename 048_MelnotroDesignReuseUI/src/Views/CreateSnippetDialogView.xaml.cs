/*
 * Dialog window for creating a snippet. It binds the given view model as its DataContext and
 * implements IClosable by closing the window, so code holding only an IClosable can close it.
 */
using Melnotro.Controls.Wpf;
using System.Windows.Controls;
using Melnotro.DesignReuse.UI.Interfaces;
using Melnotro.DesignReuse.UI.ViewModels;

namespace Melnotro.DesignReuse.UI.Views
{
    /// <summary>
    /// Interaction logic for CreateSnippetDialog.xaml
    /// </summary>
    public partial class CreateSnippetDialogView : Window, IClosable
    {
        public CreateSnippetDialogView(CreateSnippetDialogViewModel viewModel)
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
