/*
 * Carries the sender, a net model and a component name; the net and the name are read-only after
 * construction.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class NetExtensionComponentChangedMessage : MessageBase
{
    public NetExtensionComponentChangedMessage(object sender, INetDataModel net, string componentName) : base(sender)
    {
        Net = net;
        ComponentName = componentName;
    }

    public INetDataModel Net { get; }

    public string ComponentName { get; }
}
