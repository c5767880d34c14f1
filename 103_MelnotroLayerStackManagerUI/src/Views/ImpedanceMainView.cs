/*
 * Code-behind for the impedance view. It builds the XAML-defined content, and its ShowingEditor
 * handler leaves the event arguments untouched, so showing the table's cell editors follows the
 * grid's own rules.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Wpf;
using Melnotro.LayerStackManager.UI.Controls;
using Melnotro.MaterialLibrary.Abstractions;
using Melnotro.MaterialLibrary.Abstractions.Layers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace Melnotro.LayerStackManager.UI.Views
{
    /// <summary>
    /// Interaction logic for ImpedanceMainView.xaml
    /// </summary>
    public partial class ImpedanceMainView : DIView
    {
        public ImpedanceMainView()
        {
            InitializeComponent();
        }

        private void OnImpedanceTableViewShowingEditor(object sender, ShowingEditorEventArgs e)
        {

        }
    }
}
