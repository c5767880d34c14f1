/*
 * Exposes a schematic power object as a net item whose electrical type is always power and whose
 * net name is the full name of its global signal. Net indexing keys it by its single pin's
 * connection link, or by the power object's own id when unconnected. The info can be rebuilt from
 * the same id, value and hierarchy path against the owner document's schematic.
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
/// Logical model for the Power object.
/// </summary>
public class NetItemPowerObjectAdapter : NetItemAdapter
{
    private readonly PowerObject powerObject;

    public new PowerObjectInfo Info => base.Info as PowerObjectInfo;

    /// <inheritdoc />
    public NetItemPowerObjectAdapter(Layer3Id id, HierarchyPath hierarchyPath, PowerObjectInfo info,
        Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider, INetItemIdProvider idProvider,
        PowerObject powerObject)
        : base(id, hierarchyPath, info, ownerDocumentProvider, idProvider)
    {
        this.powerObject = powerObject;
    }

    /// <inheritdoc />
    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.ePowerObject;
    }

    /// <inheritdoc />
    public override Layer2Id GetObjectIdForNetIndex()
    {
        var pin = powerObject.GetPin();

        if (pin.HasConnection())
        {
            var connectionId = pin.GetConnectionId();
            return OwnerDocument.Schematic.GetConnectionLink(connectionId).Id;
        }

        return powerObject.Id;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdPowerObject;
    }

    public override ISchDataObject GetSourceObject()
    {
        return powerObject.SchData;
    }

    public override ICoreObject GetCoreObject()
    {
        return powerObject;
    }

    #region INetItem

    public override TPinElectrical DM_Electric()
    {
        return TPinElectrical.eElectricPower;
    }

    public override string DM_NetName()
    {
        // Info.GlobalSignal must be set; unlike the pin adapter, there is no "?" fallback.
        return Info.GlobalSignal.FullNameInfo.FullName;
    }

    public override string DM_PrintableNetName(out bool shouldBeUsed)
    {
        return DefinePrintableNetName(out shouldBeUsed);
    }

    protected override ObjectInfo CreateObjectInfoWithoutRepeatValue()
    {
        // Builds a new info from the current id, value and hierarchy path with the owner
        // document's schematic, rather than returning the existing info.
        return new PowerObjectInfo(Info.Id, Info.Value, OwnerDocument.Schematic, Info.HierarchyPath);
    }

    #endregion

    #region IDMPin

    public override TPinElectrical DM_Electrical()
    {
        return TPinElectrical.eElectricPower;
    }

    public override string DM_ElectricalString()
    {
        return RT_Workspace.Consts.cElectricalStrings[TPinElectrical.eElectricPower];
    }

    public override bool DM_IsInferredFromHarness()
    {
        return UDMUtils.IsInferredFromHarness(Info);
    }

    public override string DM_NetLabelText()
    {
        // The label text is the info's name, while DM_NetName uses the global signal's full name.
        return Info.Name;
    }

    #endregion
}
