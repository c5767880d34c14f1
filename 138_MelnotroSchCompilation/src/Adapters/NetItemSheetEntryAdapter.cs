/*
 * Exposes a sheet entry on a sheet symbol as a net item. The owner sheet symbol and the linked
 * port are supplied after construction. The descriptors read the owner symbol's designator and
 * file name, so until SetOwnerSheetSymbol runs those parts come out null. The port linked in the
 * child document is resolved lazily in DM_LinkObject from a port id, a schematic id and a
 * documents provider, then cached.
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
/// Logical model for the SheetEntry object.
/// </summary>
public class NetItemSheetEntryAdapter : NetItemAdapter
{
    /// <summary>
    /// Null until SetOwnerSheetSymbol is called; the parent sheet symbol name and sheet name
    /// accessors then return null.
    /// </summary>
    private SheetSymbolAdapter ownerSheetSymbol;

    /// <summary>
    /// Cache read by DM_LinkObject; null until set directly or resolved.
    /// </summary>
    private NetItemPortAdapter linkedPort;

    private Layer2Id linkedPortId;

    private Layer2Id linkedSchematicId;

    private Func<Layer2Id, DocumentLogicalAdapter> documentsProvider;

    public new SheetEntryInfo Info => base.Info as SheetEntryInfo;

    public TPinElectrical InputOutputType { get; }

    public SheetEntry SheetEntry { get; }

    /// <inheritdoc />
    public NetItemSheetEntryAdapter(Layer3Id id, HierarchyPath hierarchyPath, SheetEntryInfo info,
        Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider, INetItemIdProvider idProvider,
        TPinElectrical inputOutputType, SheetEntry sheetEntry)
        : base(id, hierarchyPath, info, ownerDocumentProvider, idProvider)
    {
        InputOutputType = inputOutputType;
        SheetEntry = sheetEntry;
    }

    /// <inheritdoc />
    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.eSheetEntry;
    }

    public void SetOwnerSheetSymbol(SheetSymbolAdapter ownerSheetSymbol)
    {
        this.ownerSheetSymbol = ownerSheetSymbol;
    }

    public void SetLinkedPort(NetItemPortAdapter? linkedPort)
    {
        this.linkedPort = linkedPort;
    }
    public void SetLinkedPortId(Layer2Id linkedPortId)
    {
        this.linkedPortId = linkedPortId;
    }

    public void SetLinkedSchematicId(Layer2Id linkedSchematicId)
    {
        this.linkedSchematicId = linkedSchematicId;
    }

    /// <summary>
    /// DM_LinkObject can resolve only after the port id, the schematic id and this provider have
    /// all been set.
    /// </summary>
    public void SetDocumentsProvider(Func<Layer2Id, DocumentLogicalAdapter> documentsProvider)
    {
        this.documentsProvider = documentsProvider;
    }

    /// <inheritdoc />
    public override Layer2Id GetObjectIdForNetIndex()
    {
        // A connected entry is keyed by its connection link id, an unconnected one by its own id.
        if (SheetEntry.HasConnection())
        {
            var connectionId = SheetEntry.GetConnectionId();
            return OwnerDocument.Schematic.GetConnectionLink(connectionId).Id;
        }

        return SheetEntry.Id;
    }

    #region IDMSheetEntry
    public override string DM_LongDescriptorString()
    {
        return ObjectsDescriptorsUtils.GetSheetEntryDescriptor(
            DM_IsInferredObject(),
            DM_ParentSheetSymbolName(),
            DM_Id(),
            DM_ElectricalString());
    }

    public override string DM_ShortDescriptorString()
    {
        // Symbol "S1" and entry "IN" give "S1-IN"; with no owner symbol, the null concatenates as
        // empty, giving "-IN".
        return DM_ParentSheetSymbolName() + "-" + DM_Id();
    }

    public override string DM_PrimaryCrossProbeString()
    {
        // The cross-probe string uses the symbol's sheet file name instead of its designator.
        return DM_ParentSheetSymbolSheetName() + "-" + DM_Id();
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdSheetEntry;
    }

    public override ISchDataObject GetSourceObject()
    {
        return SheetEntry.SchData;
    }

    public override ICoreObject GetCoreObject()
    {
        return SheetEntry;
    }

    public override string DM_ParentID()
    {
        // Raw schematic file name taken from the sheet entry's owner object.
        return SheetEntry.OwnerObject.GetSymbolSchematicFileNameRaw();
    }

    #endregion

    #region INetItem

    public override TPinElectrical DM_Electric()
    {
        return InputOutputType;
    }

    #endregion

    #region IDMSheetEntry

    public override TPinElectrical DM_Electrical()
    {
        return InputOutputType;
    }

    public override string DM_ElectricalString()
    {
        return RT_Workspace.Consts.cElectricalStrings[InputOutputType];
    }

    public override ISheetSymbol DM_SheetSymbol()
    {
        return ownerSheetSymbol;
    }

    public override string DM_ParentSheetSymbolSheetName()
    {
        return ownerSheetSymbol?.DM_SheetSymbolFileName();
    }

    public override string DM_ParentSheetSymbolName()
    {
        return ownerSheetSymbol?.DM_PhysicalDesignator();
    }

    public override INetItem DM_LinkObject()
    {
        // Resolves only while nothing is cached and an id is set; a missing provider or document
        // leaves it null, and the next call tries again.
        if(linkedPort is null && linkedPortId != Layer2Id.Empty)
        {
            var document = documentsProvider?.Invoke(linkedSchematicId);
            if (document != null)
            {
                linkedPort = document.GetPort(linkedPortId);
            }
        }
        return linkedPort;
    }

    public override bool DM_IsInferredFromHarness()
    {
        return UDMUtils.IsInferredFromHarness(Info);
    }

    public override string DM_SheetName()
    {
        // Reports the sheet entry's designator as the sheet name.
        return SheetEntry.Designator;
    }
    #endregion
}
