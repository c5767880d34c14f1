using Melnotro.Designer.InteractiveProperties.Contracts.DataObjects;

namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// An object shown in the interactive properties panel: the id of the host object kind it stands
    /// for, its domain and whether it wraps an object or a process of the host.
    /// </summary>
    public interface IDataObject
    {
        int ObjectId { get; }
        DataObjectDomain GetDomain();
        ExternalObjectType GetExternalObjectType();
        PropertiesPanelDisplayMode DisplayMode { get; set; }
    }
}
