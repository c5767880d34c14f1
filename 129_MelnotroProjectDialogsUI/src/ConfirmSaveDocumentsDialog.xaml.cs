/*
 * Code-behind for the save-confirmation window; it only loads its XAML-defined content.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI
{
    public partial class ConfirmSaveDocumentsDialog : ExternallyOwnedWindow
    {
        public ConfirmSaveDocumentsDialog()
        {
            InitializeComponent();
        }
    }
}
