namespace Melnotro.Sdk.Ids.Services.EventChannels
{
	public interface IEventChannelToggleService
	{
		bool IsLogOutSyncEnabled();
	}
}
