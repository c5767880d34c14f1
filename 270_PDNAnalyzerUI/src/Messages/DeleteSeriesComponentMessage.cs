/*
 * Carries the sender and an ExtendNetType, which is set at construction and read-only afterwards.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Messages;

namespace PDNAnalyzer.UI.Messages;

public class DeleteSeriesComponentMessage : MessageBase
{
    public DeleteSeriesComponentMessage(object sender, ExtendNetType netType) : base(sender)
    {
        NetType = netType;
    }
    public ExtendNetType NetType { get;}
}
