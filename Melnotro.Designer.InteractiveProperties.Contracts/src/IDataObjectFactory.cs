namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// Builds the data object for a host object or a host interactive process; null when the
    /// provider has no data object for it.
    /// </summary>
    public interface IDataObjectFactory
    {
        IDataObject CreateDataObjectFromExternalObject(object externalObject);
        IDataObject CreateDataObjectFromExternalProcess(object externalProcess);
    }
}
