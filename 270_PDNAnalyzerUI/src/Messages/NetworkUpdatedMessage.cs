/*
 * Carries the sender and one network model fixed at construction, the same shape as
 * NetworkExtendedMessage.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class NetworkUpdatedMessage : MessageBase
{
    public NetworkUpdatedMessage(object sender, INetworkDataModel network) : base(sender)
    {
        Network = network;
    }

    public INetworkDataModel Network { get; }
}
