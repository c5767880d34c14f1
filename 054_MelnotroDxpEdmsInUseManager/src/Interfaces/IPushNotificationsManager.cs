namespace Melnotro.Dxp.Edms.InUseManager.Interfaces
{
    /// <summary>
    /// Subscribes the locally open projects to the server's push notifications of their state.
    /// </summary>
    public interface IPushNotificationsManager
    {
    }
}
