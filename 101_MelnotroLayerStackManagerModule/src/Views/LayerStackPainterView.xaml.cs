using Melnotro.Infrastructure.Wpf;

namespace Melnotro.LayerStackManager.Module.Views
{
    /// <summary>
    /// The read-only preview of a layer stack document that the board editor paints (the painter
    /// view puts the document in read-only mode before it builds this view).
    /// </summary>
    public partial class LayerStackPainterView : DIView
    {
        public LayerStackPainterView()
        {
            InitializeComponent();
        }
    }
}
