using System.Windows.Controls;
using System.Windows;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views
{
    /// <summary>
    ///     Interaction logic for AdvancedSettingsView
    /// </summary>
    public partial class AdvancedSettingsView : UserControl
    {
        #region Constructors
        /// <summary>
        ///     Create Instance of AdvancedSettingsView
        /// </summary>
        public AdvancedSettingsView()
        {
            // Must run first so named elements from the XAML exist; no further code-behind logic
            // follows.
            InitializeComponent();
        }
        #endregion
    }
}
