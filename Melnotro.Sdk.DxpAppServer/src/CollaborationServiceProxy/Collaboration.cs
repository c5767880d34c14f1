namespace Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy
{
    /// <summary>
    /// A collaboration of the collaboration service: two domains of a project working together.
    /// </summary>
    public class Collaboration
    {
    }
}
