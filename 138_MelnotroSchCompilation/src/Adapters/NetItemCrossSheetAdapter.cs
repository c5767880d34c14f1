/*
 * Adapts a cross-sheet connector as a net item. Its source and core objects are the connector
 * itself. For net indexing, a connector whose pin has a connection is identified by that
 * connection link in the owner schematic, and an unconnected one by its own id. Its net name is
 * the bus signal prefix for a sub-signal, otherwise the global signal's full name.
 */
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Common;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using JetBrains.Annotations;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class NetItemCrossSheetAdapter : NetItemAdapter, ICrossSheet
{
    private readonly CrossSheetConnector crossSheet;

    /// <summary>
    /// Null when the base info is not an ObjectInfo.
    /// </summary>
    public new ObjectInfo Info => base.Info as ObjectInfo;

    public NetItemCrossSheetAdapter(Layer3Id id, HierarchyPath hierarchyPath, [NotNull] ObjectInfo info, [NotNull] Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider, INetItemIdProvider idProvider, [NotNull] CrossSheetConnector crossSheet)
        : base(id, hierarchyPath, info, ownerDocumentProvider, idProvider)
    {
        this.crossSheet = crossSheet;
    }

    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.eCrossSheet;
    }

    /// <summary>
    /// Connected connectors share the index of their connection link, looked up in the owner
    /// document's schematic.
    /// </summary>
    public override Layer2Id GetObjectIdForNetIndex()
    {
        var pin = crossSheet.GetPin();

        if (pin.HasConnection())
        {
            var connectionId = pin.GetConnectionId();
            return OwnerDocument.Schematic.GetConnectionLink(connectionId).Id;
        }

        return crossSheet.Id;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdCrossSheet;
    }

    public override RT_SchDataModel.ISchDataObject GetSourceObject()
    {
        return crossSheet.SchData;
    }

    public override ICoreObject GetCoreObject()
    {
        return crossSheet;
    }

    /// <summary>
    /// For a member of a bus, the bus prefix is reported rather than the member's own name.
    /// </summary>
    public override string? DM_NetName()
    {
        if (Info.GlobalSignal.Context is SubSignalContext subSignalContext)
        {
            return subSignalContext.BusSignalPrefix;
        }

        return Info.GlobalSignal.FullNameInfo.FullName;
    }

    public override bool DM_IsInferredFromHarness()
    {
        return UDMUtils.IsInferredFromHarness(Info);
    }

    public override string? DM_CrossSheetText()
    {
        return crossSheet.GetName();
    }
}
