/*
 * Carries the sender, a start net, an end net and an ExtendNetType, all fixed at construction.
 * ComponentToAdd is optional and stays null when it is left out.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class AddSeriesComponentMessage : MessageBase
{
    public AddSeriesComponentMessage(object sender,
        INetDataModel startNet,
        INetDataModel endNet,
        ExtendNetType netType,
        IComponentDataModel componentToAdd = null
    ) : base(sender)
    {
        StartNet = startNet;
        EndNet = endNet;
        NetType = netType;
        ComponentToAdd = componentToAdd;
    }

    public INetDataModel StartNet { get; }

    public INetDataModel EndNet { get; }

    public ExtendNetType NetType { get; }

    public IComponentDataModel ComponentToAdd { get; }
}
