using System;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;

namespace Melnotro.Sdk.Ids.Services.SignalR
{
    /// <summary>
    /// Configures an ASP.NET SignalR HubConnection with an auth header, one hub message processor
    /// and one handler each for slow connection, error and state change, then starts it and returns
    /// itself as the disposable handle. Each handler wraps the caller's action to add the current
    /// ConnectionId and is kept in a field so Dispose can detach it. Each registration may be made
    /// once; a second throws InvalidOperationException.
    /// </summary>
    public class SignalRConnectionBuilder : ISignalRConnectionBuilder, IDisposable
    {
        private readonly HubConnection hubConnection;
        private Action slowConnectionHandler;
        private Action<StateChange> stateChangeHandler;
        private Action<Exception> errorHandler;
        private IDisposable subscription;

        public SignalRConnectionBuilder(string endpointUrl, string authToken)
        {
            if (string.IsNullOrEmpty(endpointUrl))
            {
                throw new ArgumentNullException(nameof(endpointUrl));
            }

            if (string.IsNullOrEmpty(authToken))
            {
                throw new ArgumentNullException(nameof(authToken));
            }

            hubConnection = new HubConnection(endpointUrl);
            // Set before Start so the token travels with the connection's requests.
            hubConnection.Headers["AFSAuthToken"] = authToken;
        }

        public void AddProcessor<TEventContract>(string channel, string method, Action<TEventContract> processor)
        {
            // Only one processor is allowed in total, not one per channel.
            ValidateHandler(subscription, nameof(processor));

            subscription = hubConnection.CreateHubProxy(channel).On(method, processor);
        }

        public void OnSlowConnection(Action<string> action)
        {
            // The name in the error message is the event's name, "ConnectionSlow".
            ValidateHandler(slowConnectionHandler, nameof(Connection.ConnectionSlow));

            slowConnectionHandler = () => action(hubConnection.ConnectionId);
            hubConnection.ConnectionSlow += slowConnectionHandler;
        }

        public void OnError(Action<string, Exception> action)
        {
            ValidateHandler(errorHandler, nameof(Connection.Error));

            errorHandler = exception => action(hubConnection.ConnectionId, exception);
            hubConnection.Error += errorHandler;
        }

        public void OnStateChanged(Action<string, string, string> action)
        {
            ValidateHandler(stateChangeHandler, nameof(Connection.StateChanged));

            // States are passed as enum names such as "Disconnected", which callers can compare as
            // text.
            stateChangeHandler = state => action(hubConnection.ConnectionId, state.OldState.ToString(), state.NewState.ToString());
            hubConnection.StateChanged += stateChangeHandler;
        }

        public async Task<IDisposable> StartAndRetrieveAsync()
        {
            await hubConnection.Start().ConfigureAwait(false);
            // Returning the builder means disposing the handle tears down the subscription, the
            // connection and the handlers.
            return this;
        }

        public void Dispose()
        {
            subscription?.Dispose();

            if (hubConnection == null)
            {
                return;
            }

            hubConnection.Dispose();

            if (slowConnectionHandler != null)
            {
                hubConnection.ConnectionSlow -= slowConnectionHandler;
            }

            if (errorHandler != null)
            {
                hubConnection.Error -= errorHandler;
            }

            if (stateChangeHandler != null)
            {
                hubConnection.StateChanged -= stateChangeHandler;
            }
        }

        /// <summary>
        /// Throws once a handler for this slot is already stored.
        /// </summary>
        private static void ValidateHandler<T>(T handler, string name)
        {
            if (handler != null)
            {
                throw new InvalidOperationException($"\"{name}\" handler is already specified.");
            }
        }
    }
}
