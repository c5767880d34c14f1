/*
 * Hosts the snippet properties dialog window: the constructor hands the window to its view model
 * and makes the view model the DataContext, and IClosable lets the view model close the window.
 */
using Melnotro.Controls.Wpf;

using Melnotro.DesignReuse.UI.ViewModels;

namespace Melnotro.DesignReuse.UI.Views
{
    /// <summary>
    /// Interaction logic for SnippetPropertiesDialog.xaml
    /// </summary>
    public partial class SnippetPropertiesDialogView : Window, IClosable
    {
        #region Constructor

        public SnippetPropertiesDialogView(SnippetPropertiesDialogViewModel viewModel)
        {
            InitializeComponent();

            // Handing the window over first lets the view model close it through IClosable.
            viewModel.SetView(this);
            DataContext = viewModel;
        }

        #endregion

        #region Implementation of IClosable

        void IClosable.Close()
        {
            Close();
        }

        #endregion
    }
}
