using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views.PagesAndLayers
{
    /// <summary>
    /// Interaction logic for ComponentPrimitivesView.xaml.
    /// </summary>
    public partial class ComponentPrimitivesView : UserControl
    {
        #region Constructors
        /// <summary>
        /// Create new instance of ComponentPrimitivesView.
        /// </summary>
        public ComponentPrimitivesView()
        {
            // Builds the controls declared in the XAML before anything touches its named elements;
            // no other logic here.
            InitializeComponent();
        }
        #endregion
    }
}
