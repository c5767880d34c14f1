namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// The panel's view model service: the view model that shows a data object.
    /// </summary>
    public interface IViewModelService
    {
        IViewModel GetViewModelByDataObject(IDataObject dataObject);
    }
}
