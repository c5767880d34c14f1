namespace Melnotro.Sdk.DxpAppServer.OutboundTrafficControl
{
    /// <summary>
    /// The workspace session a call to a global service is made in; <see cref="None"/> when it is
    /// made in the global session only.
    /// </summary>
    public sealed class LocalSessionId
    {
        public static readonly LocalSessionId None = new LocalSessionId(null);

        public LocalSessionId(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
