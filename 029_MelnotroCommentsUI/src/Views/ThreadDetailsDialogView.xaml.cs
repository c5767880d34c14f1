/*
 * Comment thread details dialog: it loads its XAML, sets the view model, and records the dialog
 * kind, Details by default, before the base Initialize receives the content grid.
 */
using System.Windows;
using Melnotro.Comments.UI.ViewModels;
using Melnotro.Comments.UI.Models;

namespace Melnotro.Comments.UI.Views
{
    public partial class ThreadDetailsDialogView : CommentDialogView
    {
        #region Properties

        /// <summary>
        /// Set once in the constructor; only derived types can change it afterwards.
        /// </summary>
        public ThreadDetailsDialogKind DialogKind { get; protected set; }

        #endregion

        #region Constructor

        public ThreadDetailsDialogView(ThreadDetailsDialogViewModel viewModel, ThreadDetailsDialogKind threadDialogKind = ThreadDetailsDialogKind.Details)
        {
            InitializeComponent();
            ViewModel = viewModel;
            DialogKind = threadDialogKind;
            Initialize(ContentGrid);
        }

        #endregion
    }
}
