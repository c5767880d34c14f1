namespace Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy
{
    /// <summary>
    /// A channel on which the collaboration service notifies a project's members.
    /// </summary>
    public class NotificationChannel
    {
    }
}
