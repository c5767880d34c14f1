using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews;
using System.Windows.Controls;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views.PagesAndLayers
{
    /// <summary>
    /// Interaction logic for OtherPrimitivesView.xaml.
    /// </summary>
    public partial class OtherPrimitivesView : UserControl
    {
        #region Constructors
        /// <summary>
        /// Create new instance of OtherPrimitivesView.
        /// </summary>
        public OtherPrimitivesView()
        {
            // Creates the controls declared in the XAML; all other behaviour of this view lives
            // outside code-behind.
            InitializeComponent();
        }
        #endregion
    }
}
