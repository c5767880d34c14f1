/*
 * Code-behind for the comment editing content, exposed as IEditCommentView, which moves focus to
 * the comment box once the markup is loaded.
 */
using System.Windows.Controls;
using Melnotro.VersionControl.Contracts.Interfaces.Views;

namespace Melnotro.VersionControl.Wpf.Views
{
    /// <summary>
    /// Interaction logic for EditCommentView.xaml
    /// </summary>
    public partial class EditCommentView : UserControl, IEditCommentView
    {
        #region  ---Constructors and desctructors---

        public EditCommentView()
        {
            InitializeComponent();
            // CurrentComment is only assigned inside InitializeComponent, so this call must stay
            // after it.
            CurrentComment.Focus();
        }

        #endregion
    }
}
