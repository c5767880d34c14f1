namespace Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy
{
    /// <summary>
    /// A design domain of the collaboration service (schematic, PCB, harness, MCAD ...), known by
    /// its guid.
    /// </summary>
    public class Domain
    {
        public string Guid { get; set; }

        public string Description { get; set; }
    }
}
