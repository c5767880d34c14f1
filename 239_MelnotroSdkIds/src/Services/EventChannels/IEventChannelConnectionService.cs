/*
 * Contract for attempting an event-channel connection for a session.
 */
using System.Threading.Tasks;

namespace Melnotro.Sdk.Ids.Services.EventChannels
{
	public interface IEventChannelConnectionService
	{
		Task<Connection> TryConnectAsync(string baseServiceUrl, string sessionId);
	}
}
