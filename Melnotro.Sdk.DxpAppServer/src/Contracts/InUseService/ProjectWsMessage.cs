namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// A project's state pushed over the notification channel.
    /// </summary>
    public class ProjectWsMessage
    {
        public ProjectState ProjectState { get; set; }
    }
}
