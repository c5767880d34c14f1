using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews;
using Melnotro.Common.Dialogs.FabricationDialog.Helpers;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views.PagesAndLayers
{
    /// <summary>
    /// Interaction logic for LayersView.xaml.
    /// </summary>
    public partial class LayersView : UserControl
    {
        #region Constructors
        /// <summary>
        /// Create new instance of LayersView.
        /// </summary>
        public LayersView()
        {
            // Builds the XAML-declared controls; unlike PagesAndLayersView, this view handles no
            // mouse or focus events in code-behind.
            InitializeComponent();
        }
        #endregion
    }
}
