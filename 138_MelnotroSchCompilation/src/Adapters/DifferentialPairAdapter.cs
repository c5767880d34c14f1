/*
 * Represents a differential pair as an object class holding at most two nets. A parallel list
 * records each net's positive or negative role, and properties hold the suffix for each role. The
 * positive and negative nets are found by looking up a role's index and then fetching the member
 * at that same index, so netTypes must stay aligned with member order. The core object comes from
 * DifferentialPairInfo's signals unless the adapter is schematic-less.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_SchDataModel;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Adapters;

public class DifferentialPairAdapter : ObjectClassAdapter, IDifferentialPair
{
    public DifferentialPairInfo Info { get; }
    public string PositiveNetSuffix { get; private set; } = string.Empty;
    public string NegativeNetSuffix { get; private set; } = string.Empty;
    /// <summary>
    /// Entry i is the role of member i. An entry is added only after AddMember succeeds, which
    /// keeps the alignment.
    /// </summary>
    private readonly List<TDiffPairNetType> netTypes = [];

    public DifferentialPairAdapter(Layer3Id id, string name, DocumentBaseAdapter ownerDocument, DifferentialPairInfo info, bool isSchematicLessAdapter)
        : base(id, name, ownerDocument, isSchematicLessAdapter)
    {
        Info = info;
    }

    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.eDifferentialPair;
    }

    /// <summary>
    /// Does nothing once two members exist or when AddMember refuses the net. A role other than
    /// positive or negative is still recorded but sets no suffix. A second net with the same role
    /// overwrites that role's suffix.
    /// </summary>
    public void AddNet(NetAdapter net, string netName, TDiffPairNetType netType, string netSuffix)
    {
        if (MemberCount() >= 2 || !AddMember(net, netName))
        {
            return;
        }

        netTypes.Add(netType);

        switch (netType)
        {
            case TDiffPairNetType.eNTPositiveNet:
                PositiveNetSuffix = netSuffix;
                break;

            case TDiffPairNetType.eNTNegativeNet:
                NegativeNetSuffix = netSuffix;
                break;
        }
    }

    public DifferentialPair GetDifferentialPair()
    {
        // Takes the positive signal's pair when that signal exists and either is typed positive or
        // the negative signal cannot serve. For example, if both signals are typed negative, the
        // negative signal's pair is used.
        if (Info.PositiveSignal != null &&
            (Info.PositiveSignal.Type == TDiffPairNetType.eNTPositiveNet ||
             Info.NegativeSignal == null || Info.NegativeSignal.Type != TDiffPairNetType.eNTNegativeNet))
        {
            return Info.PositiveSignal.DiffPair.Value as DifferentialPair;
        }

        return Info.NegativeSignal.DiffPair.Value as DifferentialPair;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdDifferentialPair;
    }

    public override ISchDataObject GetSourceObject()
    {
        return (GetCoreObject() as DifferentialPair)?.SchData;
    }

    public override ICoreObject GetCoreObject()
    {
        // Schematic-less adapters have no core object, so GetSourceObject also returns null for
        // them.
        return GetIsSchematicLessAdapter() ? null : GetDifferentialPair();
    }

    public INet DM_PositiveNet()
    {
        // IndexOf finds the first net with the positive role, and -1 yields null.
        var positiveNetIndex = netTypes.IndexOf(TDiffPairNetType.eNTPositiveNet);

        return positiveNetIndex != -1 ? GetMemberObject(positiveNetIndex) as NetAdapter : null;
    }

    public INet DM_NegativeNet()
    {
        // Same lookup as DM_PositiveNet, but for the first net with the negative role.
        var negativeNetIndex = netTypes.IndexOf(TDiffPairNetType.eNTNegativeNet);

        return negativeNetIndex != -1 ? GetMemberObject(negativeNetIndex) as NetAdapter : null;
    }
}
