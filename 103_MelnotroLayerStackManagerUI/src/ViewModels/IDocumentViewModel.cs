using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// A document's view model as its technology's layout services see it: the document it shows.
    /// </summary>
    public interface IDocumentViewModel
    {
        IStackupDocumentInternal Document { get; }
    }
}
