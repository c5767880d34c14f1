/*
 * Carries the sender, a deleted net model and its integer index, both read-only after
 * construction. The constructor takes the net before the index.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class TerminalOutNetDeletedMessage : MessageBase
{
    public TerminalOutNetDeletedMessage(object sender, INetDataModel deletedNet, int netIndex) : base(sender)
    {
        DeletedNet = deletedNet;
        NetIndex = netIndex;
    }

    public int NetIndex { get; }

    public INetDataModel DeletedNet { get; }
}
