/*
 * Code-behind for the variant dialog window; it only loads its XAML, and the provider sets the
 * view model as DataContext after construction.
 */
using Melnotro.Controls.Wpf;
using Melnotro.WorkspaceManager.UI.ViewModels;
namespace Melnotro.WorkspaceManager.UI.Views
{
    /// <summary>
    /// Interaction logic for EditComponentVariantDialog.xaml
    /// </summary>
    public partial class EditComponentVariantDialog : ExternallyOwnedWindow
    {
        #region Constructors

        public EditComponentVariantDialog()
        {
            InitializeComponent();
        }
        #endregion
    }
}
