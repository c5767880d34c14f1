using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using System;

namespace Melnotro.Sch.Compilation.Model;

/// <summary>
/// This structure uniquely identifies a HierarchyObjId and a Channel Index.
/// There are instances where an object, e.g. a part, can have its channels distributed
/// on several logical documents.
/// </summary>
public struct ChannelHierarchyObjId : IEquatable<ChannelHierarchyObjId>
{
    public readonly HierarchyObjId HierarchyObjId;
    public readonly int ChannelIndex;

    public ChannelHierarchyObjId(Layer2Id id, HierarchyPath hierarchyPath, int channelIndex) : this(new HierarchyObjId(id, hierarchyPath), channelIndex)
    {
    }

    public ChannelHierarchyObjId(HierarchyObjId hierarchyObjId, int channelIndex)
    {
        HierarchyObjId = hierarchyObjId;
        ChannelIndex = channelIndex;
    }

    /// <summary>
    /// Both the hierarchy ID and the channel index must match, so one object on channels 0 and 1
    /// gives two distinct keys.
    /// </summary>
    public static bool operator ==(ChannelHierarchyObjId channelHierarchyObjId1, ChannelHierarchyObjId channelHierarchyObjId2) =>
        channelHierarchyObjId1.HierarchyObjId == channelHierarchyObjId2.HierarchyObjId && channelHierarchyObjId1.ChannelIndex == channelHierarchyObjId2.ChannelIndex;

    public static bool operator !=(ChannelHierarchyObjId channelHierarchyObjId1, ChannelHierarchyObjId channelHierarchyObjId2) => !(channelHierarchyObjId1 == channelHierarchyObjId2);

    /// <summary>
    /// Any other type, including null, compares unequal.
    /// </summary>
    public override bool Equals(object obj) => obj is ChannelHierarchyObjId channelHierarchyObjId && Equals(channelHierarchyObjId);

    public bool Equals(ChannelHierarchyObjId other) => HierarchyObjId == other.HierarchyObjId && ChannelIndex == other.ChannelIndex;
}
