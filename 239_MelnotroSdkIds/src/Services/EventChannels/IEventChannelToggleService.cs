namespace Melnotro.Sdk.Ids.Services.EventChannels
{
    /// <summary>
    /// Contract for checking whether log-out event synchronisation is switched on.
    /// </summary>
    public interface IEventChannelToggleService
    {
        bool IsLogOutSyncEnabled();
    }
}
