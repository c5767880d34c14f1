namespace Melnotro.Edp.Search.Common.Interfaces.PartRequest;

/// <summary>
/// Where a part request is started from.
/// </summary>
public enum PartRequestMode
{
    PartSearch,
    ComponentSearch,
    AcquisitionRequest,
    DxpCommands,
    InSearchPanel,
    SyncWithWorkflow
}
