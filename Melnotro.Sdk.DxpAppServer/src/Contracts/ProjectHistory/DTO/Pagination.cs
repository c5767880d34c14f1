namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>A page of events: how many (0: all) after the event with the given GUID (empty: from the start).</summary>
    public class Pagination
    {
        public int EventsNumber { get; set; }

        public string LastEventGuid { get; set; }
    }
}
