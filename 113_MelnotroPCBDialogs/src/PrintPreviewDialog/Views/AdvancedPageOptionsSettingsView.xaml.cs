using System.Windows.Controls;
using System.Windows;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views
{
    /// <summary>
    /// Interaction logic for Advanced Page Options Settings View.
    /// </summary>
    public partial class AdvancedPageOptionsSettingsView : UserControl
    {
        #region Constructors
        /// <summary>
        /// Default view constructor.
        /// </summary>
        public AdvancedPageOptionsSettingsView()
        {
            // Builds the controls declared in the XAML; this view has no other code-behind logic.
            InitializeComponent();
        }
        #endregion
    }
}
