namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// The panel's content service: the data object it shows for a host primitive (null when no
    /// provider recognises the primitive).
    /// </summary>
    public interface IContentManagementService
    {
        IDataObject GetDataObjectFromPrimitive(object primitive);
    }
}
