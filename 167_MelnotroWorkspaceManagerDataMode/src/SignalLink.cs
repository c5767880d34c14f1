/*
 * Represents one directed connection from a driver SignalNode to a target SignalNode and answers
 * questions about both ends by delegating to those nodes. The two signals are read through each
 * node's Signal property at call time rather than stored. The range helpers return the nodes'
 * bounds or their min and max.
 */
using System;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// The object builds connections between the two named signal objects.
/// 
/// The entire result is all stored in these links, which keeps all the
/// hair out of the signal and subnet objects.
/// </summary>
internal class SignalLink : SignalObject
{
    public SignalNode DriverNode { get; private set; }

    public SignalNode TargetNode { get; private set; }

    /// <summary>
    /// aDriverNode must be non-null because its SignalManager is read before the body runs; the
    /// target node is not checked.
    /// </summary>
    public SignalLink(SignalNode aDriverNode, SignalNode aTargetNode) :
        base(aDriverNode.SignalManager)
    {
        DriverNode = aDriverNode;
        TargetNode = aTargetNode;
    }

    protected override IAdapter DoCreateAdapter()
    {
        return new SignalLinkAdapter(this);
    }

    public Signal DriverSignal()
    {
        return DriverNode.Signal;
    }

    public Signal TargetSignal()
    {
        return TargetNode.Signal;
    }

    /// <summary>
    /// Min and max ignore bound order: target 7..0 gives max 7 and min 0; an unindexed node's -1
    /// values pass through unchanged.
    /// </summary>
    public int TargetRangeMax()
    {
        return Math.Max(TargetNodeRangeValue1(), TargetNodeRangeValue2());
    }

    public int TargetRangeMin()
    {
        return Math.Min(TargetNodeRangeValue1(), TargetNodeRangeValue2());
    }

    public int TargetNodeRangeValue1()
    {
        return TargetNode.RangeValue1();
    }

    public int TargetNodeRangeValue2()
    {
        return TargetNode.RangeValue2();
    }

    public int DriverRangeMax()
    {
        return Math.Max(DriverNodeRangeValue1(), DriverNodeRangeValue2());
    }

    public int DriverRangeMin()
    {
        return Math.Min(DriverNodeRangeValue1(), DriverNodeRangeValue2());
    }

    public int DriverNodeRangeValue1()
    {
        return DriverNode.RangeValue1();
    }

    public int DriverNodeRangeValue2()
    {
        return DriverNode.RangeValue2();
    }

    public string DriverNodeRange1()
    {
        return DriverNode.Range1();
    }

    public string DriverNodeRange2()
    {
        return DriverNode.Range2();
    }

    public string TargetNodeRange1()
    {
        return TargetNode.Range1();
    }

    public string TargetNodeRange2()
    {
        return TargetNode.Range2();
    }

    /// <summary>
    /// Example shape: "D:A(7..0) &lt;driver description&gt;  T:B(3..0)&lt;target description&gt;",
    /// with two spaces before T: and none before the target node's text.
    /// </summary>
    public override string GetDescription()
    {
        return @"D:" + DriverSignal().GetName() +
               @"(" + DriverNodeRange1() + @".." + DriverNodeRange2() +
               @") " + DriverNode.GetDescription() +
               @"  T:" + TargetSignal().GetName() +
               @"(" + TargetNodeRange1() + @".." + TargetNodeRange2() +
               @")" + TargetNode.GetDescription();
    }
}
