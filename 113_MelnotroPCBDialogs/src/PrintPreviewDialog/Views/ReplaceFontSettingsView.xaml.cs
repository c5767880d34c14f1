/*
 * Code-behind that only loads the replace font settings view's XAML.
 */
using System.Windows.Controls;
using System.Windows;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views
{
    public partial class ReplaceFontSettingsView : UserControl
    {
        #region Constructors
        /// <summary>
        /// Create new instance of ReplaceFontSettingsView.
        /// </summary>
        public ReplaceFontSettingsView()
        {
            // Builds the elements declared in the XAML; named elements stay null until this call.
            InitializeComponent();
        }
        #endregion
    }
}
