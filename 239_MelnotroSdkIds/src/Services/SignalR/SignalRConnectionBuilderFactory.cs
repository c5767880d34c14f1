namespace Melnotro.Sdk.Ids.Services.SignalR
{
    /// <summary>
    /// Creates a new builder per endpoint and token; the builder rejects null or empty arguments.
    /// </summary>
    public class SignalRConnectionBuilderFactory : ISignalRConnectionBuilderFactory
    {
        public ISignalRConnectionBuilder Create(string signalrEndpoint, string authToken)
        {
            return new SignalRConnectionBuilder(signalrEndpoint, authToken);
        }
    }
}
