using System.Windows.Controls;
using Melnotro.ActiveBOM.Server.ViewModels;

namespace Melnotro.ActiveBOM.Server.Views
{
    /// <summary>
    /// The BOM document's main view (its XAML is not in the tree): the BOM's lines.
    /// </summary>
    public class MainDocumentView : UserControl
    {
        public MainDocumentView(BillOfMaterials bom)
        {
            Model = new MainDocumentViewModel(bom);
            DataContext = Model;
            ItemsView = new BomItemsView(Model.BomViewModel);
            Content = ItemsView;
        }

        public MainDocumentViewModel Model { get; }

        public BomItemsView ItemsView { get; }
    }
}
