using System.Windows.Controls;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Views.PagesAndLayers
{
    /// <summary>
    ///     Interaction logic for CreatePrintSetView
    /// </summary>
    public partial class CreatePrintSetView : UserControl
    {
        /// <summary>
        ///     Create instance of CreatePrintSetView.
        /// </summary>
        public CreatePrintSetView()
        {
            // Loads the XAML layout; the view has no further code-behind logic.
            InitializeComponent();
        }
    }
}
