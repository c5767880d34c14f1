using System.Windows.Controls;
using System.Windows;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views
{
    /// <summary>
    /// Interaction logic for Designator Print Settings View.
    /// </summary>
    public partial class DesignatorPrintSettingsView : UserControl
    {
        #region Constructors
        /// <summary>
        /// Default view constructor.
        /// </summary>
        public DesignatorPrintSettingsView()
        {
            // Builds the controls declared in the XAML; behaviour beyond layout is not handled
            // here.
            InitializeComponent();
        }
        #endregion
    }
}
