namespace Melnotro.Sdk.DxpAppServer.OutboundTrafficControl
{
    /// <summary>
    /// How a service client limits its outbound calls; <see cref="None"/> sets no limit.
    /// </summary>
    public sealed class OutboundTrafficControlConfiguration
    {
        public static readonly OutboundTrafficControlConfiguration None = new OutboundTrafficControlConfiguration();

        private OutboundTrafficControlConfiguration()
        {
        }
    }
}
