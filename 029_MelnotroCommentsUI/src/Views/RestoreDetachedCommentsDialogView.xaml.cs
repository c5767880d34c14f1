/*
 * Window for restoring detached comments. The view model gets the window as its view and is
 * initialized with the old document's identity before it becomes the DataContext. IClosable's
 * Closing event and Close are forwarded to the window's own members, so the view model can close
 * it.
 */
using System.ComponentModel;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Comments.UI.ViewModels;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.Views
{
    public partial class RestoreDetachedCommentsDialogView : Window, IClosable
    {
        #region Constructor

        public RestoreDetachedCommentsDialogView(RestoreDetachedCommentsDialogViewModel viewModel, DocumentIdentity oldDocument)
        {
            InitializeComponent();
            viewModel.SetView(this);
            viewModel.Initialize(oldDocument);
            DataContext = viewModel;
        }

        event CancelEventHandler IClosable.Closing
        {
            add => base.Closing += value;
            remove => base.Closing -= value;
        }

        void IClosable.Close() => base.Close();

        #endregion
    }
}
