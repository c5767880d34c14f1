/*
 * Carries the sender and one network model, which is fixed at construction.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class NetworkExtendedMessage : MessageBase
{
    public NetworkExtendedMessage(object sender, INetworkDataModel network) : base(sender)
    {
        Network = network;
    }
    public INetworkDataModel Network { get; }
}
