/*
 * Configures per-channel processors and callbacks for slow connections, errors and state changes,
 * then starts the connection and returns a disposable handle.
 */
using System;
using System.Threading.Tasks;

namespace Melnotro.Sdk.Ids.Services.SignalR
{
	public interface ISignalRConnectionBuilder
	{
		void AddProcessor<TEventContract>(string channel, string method, Action<TEventContract> processor);
		void OnSlowConnection(Action<string> action);
		void OnError(Action<string, Exception> action);
		void OnStateChanged(Action<string, string, string> action);

		Task<IDisposable> StartAndRetrieveAsync();
	}
}
