/*
 * Creates a connection builder for a SignalR endpoint and an authentication token.
 */
namespace Melnotro.Sdk.Ids.Services.SignalR
{
	public interface ISignalRConnectionBuilderFactory
	{
		ISignalRConnectionBuilder Create(string signalrEndpoint, string authToken);
	}
}
