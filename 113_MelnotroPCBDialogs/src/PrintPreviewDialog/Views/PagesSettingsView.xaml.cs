using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views
{
    /// <summary>
    /// Interaction logic for Pages Settings View.
    /// </summary>
    public partial class PagesSettingsView : UserControl
    {
        #region Constructors
        /// <summary>
        /// Default view constructor.
        /// </summary>
        public PagesSettingsView()
        {
            // Loads the XAML-declared controls; this view adds no code-behind behaviour of its
            // own.
            InitializeComponent();
        }
        #endregion
    }
}
