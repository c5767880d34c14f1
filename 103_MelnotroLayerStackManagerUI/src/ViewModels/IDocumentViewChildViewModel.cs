namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>A view model shown inside a document's view: the document view model it belongs to.</summary>
    public interface IDocumentViewChildViewModel
    {
        IDocumentViewModel DocumentViewModel { get; }
    }
}
