namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff
{
    /// <summary>Whether an event's design differences are ready.</summary>
    public enum DiffStatus
    {
        NotAvailable,
        TemporarilyUnavailable,
        Processing,
        Ready
    }
}
