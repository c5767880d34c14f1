/*
 * Wraps one net item as a node of a signal and answers node queries by reading the wrapped item
 * and the owning SignalAdapter. Two kinds are derived from the item. ObjectType is cached and
 * comes from the adapter's runtime type; SignalSubNetAdapter uses it to filter nodes.
 * DM_ObjectKind is recomputed on each call from the item's workspace kind. DM_SubNet finds the
 * node's sub-net with the same connection-link and hierarchy-path test that SignalSubNetAdapter
 * uses to collect its nodes, so the two sides agree. Bus range, width and driver answers come from
 * the item's bus ranges, its electrical type and a ConstantExpression parameter.
 */
using System;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Exceptions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Adapters;

public class SignalNodeAdapter : BaseAdapter, ISignalNode
{
    private readonly SignalAdapter signal;
    private readonly DocumentAdapter document;
    private SignalSubNetAdapter subNet;
    /// <summary>
    /// Cache for ObjectType; it is null until the first call.
    /// </summary>
    private IDMObjectType? objectType;

    public NetItemAdapter NetItem { get; }

    public SignalNodeAdapter(Layer3Id id, NetItemAdapter netItem, SignalAdapter signal, DocumentAdapter document) : base(id)
    {
        NetItem = netItem;
        this.signal = signal;
        this.document = document;
    }

    internal override IDMObjectType ObjectType()
    {
        // Computed once. Type patterns do not match null, so a null NetItem falls to the default
        // and caches eLast.
        if (!objectType.HasValue)
        {
            switch (NetItem)
            {
                case NetItemCrossSheetAdapter:
                    objectType = IDMObjectType.eSignalNodeCrossSheet;
                    break;
                case NetItemDirectiveAdapter:
                    objectType = IDMObjectType.eSignalNodeDirective;
                    break;
                case NetItemHarnessEntryAdapter:
                    objectType = IDMObjectType.eSignalNodeHarnessEntry;
                    break;
                case NetItemLabelAdapter:
                    objectType = IDMObjectType.eSignalNodeLabel;
                    break;
                case NetItemPinAdapter:
                    objectType = IDMObjectType.eSignalNodePin;
                    break;
                case NetItemPortAdapter:
                    objectType = IDMObjectType.eSignalNodePort;
                    break;
                case NetItemPowerObjectAdapter:
                    objectType = IDMObjectType.eSignalNodePowerObject;
                    break;
                case NetItemSheetEntryAdapter:
                    objectType = IDMObjectType.eSignalNodeSheetEntry;
                    break;
                default:
                    objectType = IDMObjectType.eLast;
                    break;
            }
        }

        return objectType.Value;
    }

    public override string DM_LongDescriptorString() => DM_ObjectKindString();

    public override IDocument DM_OwnerDocument() => document;

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        // A node without a net item reports itself as a pin.
        if (NetItem == null)
        {
            return TWorkspaceObjectId.eIdPin;
        }

        TWorkspaceObjectId clientServerObjectKind = NetItem.DM_ObjectKind();
        // Port, sheet and plain harness entries share one signal-node kind, and sheet entries have
        // their own; every other item kind maps to the generic signal-node kind.
        switch (clientServerObjectKind)
        {
            case TWorkspaceObjectId.ePortHarnessEntry:
            case TWorkspaceObjectId.eSheetHarnessEntry:
            case TWorkspaceObjectId.eIdHarnessEntry:
            {
                return TWorkspaceObjectId.eSignalNodeHarnessEntry;
            }
            case TWorkspaceObjectId.eIdSheetEntry:
            {
                return TWorkspaceObjectId.eSignalNodeSheetEntry;
            }
            default:
            {
                return TWorkspaceObjectId.eIdSignalNode;
            }
        }
    }

    public INetItem DM_NetItem() => NetItem;

    public ISubNet DM_SubNet()
    {
        // Only a found sub-net is cached; a null result is searched for again on the next call.
        if (subNet != null)
        {
            return subNet;
        }

        var connectionId = UDMUtils.GetConnectionId(NetItem.Info.Value);
        // An item with no connection id belongs to no sub-net, so the method returns null.
        if (connectionId == Layer2Id.Empty)
        {
            return subNet;
        }

        // The loop does not stop at a match, so if several sub-nets qualify, the last one is kept.
        foreach (var signalSubNet in signal.SubNets.Value)
        {
            if (signalSubNet.ConnectionLink.Contains(connectionId) &&
                signalSubNet.HierarchyPath.Equals(NetItem.HierarchyPath))
            {
                subNet = signalSubNet;
            }
        }

        return subNet;
    }

    public virtual string DM_GetDescription() => NetItem.DM_LongDescriptorString();

    public string DM_GetName()
    {
        if (NetItem == null)
        {
            return string.Empty;
        }

        // The bus prefix wins over the item id; an item with prefix "D" returns "D" whatever its
        // id.
        string name = NetItem.DM_BusPrefix();
        if (!string.IsNullOrEmpty(name))
        {
            return name;
        }

        return NetItem.DM_Id();
    }

    public TSignalDirection DM_Direction() =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_Direction), this);

    public bool DM_IsDriver()
    {
        // A non-empty constant expression makes any node a driver, before its kind or electrical
        // type is looked at.
        if (!string.IsNullOrEmpty(DM_ConstantExpression()))
        {
            return true;
        }

        TPinElectrical electrical = NetItem.DM_Electrical();
        // Sheet entries drive when Input or IO, and port or sheet harness entries when Output or
        // IO. Directives never drive and power objects always do. Every other kind, or a
        // non-matching electrical type, falls through to false.
        switch (NetItem.DM_ObjectKind())
        {
            case TWorkspaceObjectId.eIdSheetEntry:
            {
                if (electrical.OneOf(TPinElectrical.eElectricInput, TPinElectrical.eElectricIO))
                {
                    return true;
                }
                break;
            }
            case TWorkspaceObjectId.ePortHarnessEntry:
            case TWorkspaceObjectId.eSheetHarnessEntry:
            {
                if (electrical.OneOf(TPinElectrical.eElectricOutput, TPinElectrical.eElectricIO))
                {
                    return true;
                }
                break;
            }
            case TWorkspaceObjectId.eIdDirective:
            {
                return false;
            }
            case TWorkspaceObjectId.eIdPowerObject:
            {
                return true;
            }
        }

        return false;
    }

    public string DM_Range1() => NetItem.DM_BusRange1();

    public string DM_Range2() => NetItem.DM_BusRange2();

    public int DM_RangeValue1()
        => NetItem.DM_BusRangeValue1();

    public int DM_RangeValue2()
        => NetItem.DM_BusRangeValue2();

    public int DM_RangeMax()
        => throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_RangeMax), this);

    public int DM_RangeMin()
        => throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_RangeMin), this);

    public int DM_BusIndex()
    {
        // With a null signal the lifted comparison is false, which gives -1. Otherwise both of the
        // signal's range values must be non-negative before the item's own bus index is used.
        if (signal?.DM_RangeValue1() >= 0 && signal.DM_RangeValue2() >= 0)
        {
            return NetItem.DM_BusIndex();
        }

        return -1;
    }

    public int DM_Width()
    {
        int rangeValue1 = DM_RangeValue1();
        int rangeValue2 = DM_RangeValue2();

        // Width is the absolute difference of the two range values: ranges 7 and 0 give 7, and so
        // do 0 and 7. If either value is negative, the node counts as width 1.
        if (rangeValue1 >= 0 && rangeValue2 >= 0)
        {
            return Math.Abs(rangeValue2 - rangeValue1);
        }

        return 1;
    }

    /// <summary>
    /// Signal links are not provided for nodes; these four members throw.
    /// </summary>
    public ISignalLink DM_TargetLinks(int argIndex) =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_TargetLinks), this);

    public ISignalLink DM_DriverLinks(int argIndex) =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_DriverLinks), this);

    public int DM_TargetLinkCount() =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_TargetLinkCount), this);

    public int DM_DriverLinkCount() =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_DriverLinkCount), this);

    public ISignal DM_Signal() => signal;

    public IEntityPort DM_EntityPort() =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_EntityPort), this);

    public string DM_ConstantExpression()
    {
        // A missing ConstantExpression parameter yields an empty string, which DM_IsDriver treats
        // as no constant.
        var constExpression = NetItem.DM_GetParameterByName("ConstantExpression");
        if (constExpression != null)
        {
            return constExpression.DM_Value();
        }

        return string.Empty;
    }
}
