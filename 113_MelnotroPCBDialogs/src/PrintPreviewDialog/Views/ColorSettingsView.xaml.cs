/*
 * Code-behind that only loads the color settings view's XAML.
 */
using System.Windows.Controls;
using System.Windows;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views
{
    public partial class ColorSettingsView : UserControl
    {
        #region Constructors
        /// <summary>
        ///     Create new instance of ColorSettingsView
        /// </summary>
        public ColorSettingsView()
        {
            // Builds the elements declared in the XAML; named elements stay null until it runs.
            InitializeComponent();
        }
        #endregion
    }
}
