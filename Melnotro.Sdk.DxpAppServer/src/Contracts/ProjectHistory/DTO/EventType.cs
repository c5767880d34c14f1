namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>What happened to a project in one event of its history.</summary>
    public enum EventType
    {
        Created,
        Committed,
        Released,
        Cloned,
        MCADChangesSuggested,
        MCADChangesAccepted,
        AvailableOnline,
        Commit = Committed,
        Release = Released
    }
}
