/*
 * Exposes a schematic port as a design-model net item, taking its electrical type, port object and
 * signal context at construction. The link to the matching sheet entry is wired after
 * construction. It is either set directly, or described by a sheet entry id, a schematic id and a
 * documents provider, from which DM_LinkObject resolves and caches the entry on first request. Net
 * names come from the signal context, so bus members and wide signals report a prefix.
 */
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using RT_SchDataModel;
using RT_Workspace;
using System;

namespace Melnotro.Sch.Compilation.Adapters;
/// <summary>
/// Logical model for the Port object.
/// </summary>
public class NetItemPortAdapter : NetItemAdapter
{
    /// <summary>
    /// Chooses the DM_NetName result: a bus member context yields the bus prefix, a wide context
    /// its prefix, anything else the base name.
    /// </summary>
    private readonly SignalContext signalContext;

    /// <summary>
    /// Cache read by DM_LinkObject; null until set directly or resolved.
    /// </summary>
    private NetItemSheetEntryAdapter? linkedSheetEntry;

    private Layer2Id linkedSheetEntryId;

    private Layer2Id linkedSchematicId;

    private Func<Layer2Id, DocumentLogicalAdapter> documentsProvider;

    public new PortInfo Info => base.Info as PortInfo;

    public TPinElectrical InputOutputType { get; }

    public Port Port { get; }

    /// <inheritdoc />
    public NetItemPortAdapter(Layer3Id id, HierarchyPath hierarchyPath, PortInfo info,
        Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider, INetItemIdProvider idProvider,
        TPinElectrical inputOutputType, Port port, SignalContext signalContext)
        : base(id, hierarchyPath, info, ownerDocumentProvider, idProvider)
    {
        InputOutputType = inputOutputType;
        Port = port;

        this.signalContext = signalContext;
    }

    /// <inheritdoc />
    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.ePort;
    }

    public void SetLinkedSheetEntry(NetItemSheetEntryAdapter? linkedSheetEntry)
    {
        this.linkedSheetEntry = linkedSheetEntry;
    }
    public void SetLinkedSheetEntryId(Layer2Id linkedSheetEntryId)
    {
        this.linkedSheetEntryId = linkedSheetEntryId;
    }

    public void SetLinkedSchematicId(Layer2Id linkedSchematicId)
    {
        this.linkedSchematicId = linkedSchematicId;
    }

    /// <summary>
    /// Lazy resolution in DM_LinkObject needs the sheet entry id, the schematic id and this
    /// provider all set beforehand; an entry set directly takes precedence.
    /// </summary>
    public void SetDocumentsProvider(Func<Layer2Id, DocumentLogicalAdapter> documentsProvider)
    {
        this.documentsProvider = documentsProvider;
    }

    /// <inheritdoc />
    public override Layer2Id GetObjectIdForNetIndex()
    {
        // Uses pin1 if it is connected, otherwise tries pin2; when neither is connected, the
        // port's own id is returned.
        var pin1 = Port.GetPin1();
        var pin = pin1.HasConnection() ? pin1 : Port.GetPin2();

        if (pin.HasConnection())
        {
            var connectionId = pin.GetConnectionId();
            return OwnerDocument.Schematic.GetConnectionLink(connectionId).Id;
        }

        return Port.Id;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdPort;
    }

    public override ISchDataObject GetSourceObject()
    {
        return Port.SchData;
    }

    public override ICoreObject GetCoreObject()
    {
        return Port;
    }

    #region INetItem
    public override TPinElectrical DM_Electric()
    {
        return InputOutputType;
    }

    public override string DM_NetName()
    {
        switch (signalContext)
        {
            case SubSignalContext subSignalContext:
                return subSignalContext.BusSignalPrefix;
            case WideSignalContext wideSignalContext:
                return wideSignalContext.Prefix;
            default:
                return base.DM_NetName();
        }
    }

    public override string DM_PrintableNetName(out bool shouldBeUsed)
    {
        return DefinePrintableNetName(out shouldBeUsed);
    }
    #endregion

    #region IDMPort
    public override TPinElectrical DM_Electrical()
    {
        return InputOutputType;
    }

    public override string DM_ElectricalString()
    {
        return RT_Workspace.Consts.cElectricalStrings[InputOutputType];
    }

    public override string DM_BusPrefix()
    {
        BusSignals portSignals = Port.Signals.Value;
        // default for a string is null, so a port whose signals are not a bus label reports no
        // prefix.
        return portSignals.IsBusSignalsLabel() ? portSignals.BusPrefix : default;
    }

    public override INetItem DM_LinkObject()
    {
        // Resolves only while nothing is cached and an id is set. If the provider is missing or
        // finds no document, it returns null and tries again on the next call.
        if (linkedSheetEntry is null && linkedSheetEntryId != Layer2Id.Empty)
        {
            var document = documentsProvider?.Invoke(linkedSchematicId);
            if (document != null)
            {
                linkedSheetEntry = document.GetSheetEntry(linkedSheetEntryId);
            }
        }
        return linkedSheetEntry;
    }

    public override bool DM_IsInferredFromHarness()
    {
        return UDMUtils.IsInferredFromHarness(Info);
    }

    public override string DM_PortName()
    {
        return Port.GetName();
    }
    #endregion
}
