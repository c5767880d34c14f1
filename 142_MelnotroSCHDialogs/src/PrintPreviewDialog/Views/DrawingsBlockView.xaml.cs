/*
 * Code-behind for the drawings block view, whose constructor only loads its XAML markup.
 */
namespace Melnotro.SCH.Dialogs.PrintPreviewDialog.Views
{
    using System.Windows.Controls;

    public partial class DrawingsBlockView : UserControl
    {
        public DrawingsBlockView()
        {
            InitializeComponent();
        }
    }
}
