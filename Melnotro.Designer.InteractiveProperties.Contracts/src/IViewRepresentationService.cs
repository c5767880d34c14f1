namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// Refreshes the panel's view of the selection of a document.
    /// </summary>
    public interface IViewRepresentationService
    {
        void UpdateSelectionView(object document);
    }
}
