using Melnotro.Infrastructure.Wpf;

namespace Melnotro.LayerStackManager.Module.Views
{
    /// <summary>
    /// The editor of a layer stack document in its document tab: the stackup editor's tabs over the
    /// document's editor view model, resolved from the document's UI container.
    /// </summary>
    public partial class LsmDocumentEditorView : DIView
    {
        public LsmDocumentEditorView()
        {
            InitializeComponent();
        }
    }
}
