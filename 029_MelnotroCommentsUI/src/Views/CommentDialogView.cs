using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Comments.UI.ViewModels;

namespace Melnotro.Comments.UI.Views
{
    /// <summary>
    /// Base of the thread dialogs (create, details): a window over its thread dialog view model,
    /// the view model's content grid as its data context; it tells whether it was closed, as a
    /// closed window cannot be shown again.
    /// </summary>
    public class CommentDialogView : Melnotro.Controls.Wpf.Window, IClosable
    {
        public CommentThreadDialogViewModel ViewModel { get; protected set; }

        public bool IsClosed { get; private set; }

        /// <summary>Binds the content to the view model and hands the view model this view.</summary>
        protected void Initialize(Grid contentGrid)
        {
            contentGrid.DataContext = ViewModel;
            DataContext = ViewModel;
            ViewModel.SetView(this);
            Closed += (sender, e) => IsClosed = true;
        }

        event CancelEventHandler IClosable.Closing
        {
            add => Closing += value;
            remove => Closing -= value;
        }

        void IClosable.Close() => Close();
    }
}
