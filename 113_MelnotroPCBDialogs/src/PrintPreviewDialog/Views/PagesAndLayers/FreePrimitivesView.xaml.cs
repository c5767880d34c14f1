using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views.PagesAndLayers
{
    /// <summary>
    /// Interaction logic for FreePrimitivesView.xaml.
    /// </summary>
    public partial class FreePrimitivesView : UserControl
    {
        #region Constructors
        /// <summary>
        /// Create new instance of FreePrimitivesView.
        /// </summary>
        public FreePrimitivesView()
        {
            // Must run before any named XAML element is used; this view holds no other code-behind
            // logic.
            InitializeComponent();
        }
        #endregion
    }
}
