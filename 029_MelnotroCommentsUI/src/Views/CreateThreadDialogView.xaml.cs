/*
 * Dialog for creating a comment thread: it loads its XAML, sets the given view model, and passes
 * its content grid to the base Initialize.
 */
using System.Windows;
using Melnotro.Comments.UI.ViewModels;

namespace Melnotro.Comments.UI.Views
{
    public partial class CreateThreadDialogView : CommentDialogView
    {
        #region Constructor

        public CreateThreadDialogView(CreateThreadDialogViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            Initialize(ContentGrid);
        }

        #endregion
    }
}
