/*
 * Adapts one harness pin to the design-model pin interface, reading its name, designator,
 * location, wires and cavities from the HarnessPinBase given at construction. Parameters are
 * evaluated against the project adapter and wrapped as parameter adapters. Part questions go to
 * the owning part adapter. A wired pin takes its net-index id from its first wire, and pins sort
 * by name, then by wire count.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Base.Utils;
using Melnotro.Har.Core.Interfaces;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.Utils;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.Adapters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchDataModel;
using RT_Schematic;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Har.Core.UDM.Adapters;

public class PinAdapter : NetItemAdapter, IDDMPin
{
    #region Object access

    /// <summary>
    /// Cast with as: if the owner is not a PartAdapter, this is null and DM_Part returns null.
    /// </summary>
    private PartAdapter OwnerObject => base.OwnerObject as PartAdapter;

    private HarnessPinBase PinBase { get; }

    private IProjectAdapter ProjectAdapter { get; }

    #endregion

    public PinAdapter(Guid id, HarnessPinBase subObject, PartAdapterBase parentComponentAdapter, IProjectAdapter projectAdapter) :
        base(id, subObject.Id, parentComponentAdapter)
    {
        PinBase = subObject;
        ProjectAdapter = projectAdapter;
    }

    /// <inheritdoc />
    public IEnumerable<IHarnessAssociatedPart> GetAssociatedParts()
    {
        // The cavity key is ignored and each cavity's parts are yielded in order; a part listed
        // under two cavities is yielded twice. Iteration is deferred until enumeration.
        foreach (var (_, associatedParts) in PinBase.HarnessCavities)
        {
            foreach (var associatedPart in associatedParts)
            {
                yield return associatedPart;
            }
        }
    }

    #region Parameters

    /// <summary>
    /// Parameters are evaluated in the context of this pin and the project before being wrapped.
    /// </summary>
    protected override IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters() =>
        ParameterInfoAdaptersBuilder.Build(
            HarnessParametersUtils.GetEvaluatedParametersFromObject(PinBase.Parameters, PinBase, ProjectAdapter), this);

    #endregion

    /// <inheritdoc />
    public IReadOnlyList<Layer2Id> ConnectedWiresIds => PinBase.ConnectedWiresIds;

    /// <summary>
    /// A wired pin shares the net index of its first connected wire; an unwired pin uses its own
    /// id.
    /// </summary>
    public override Layer2Id GetObjectIdForNetIndex() =>
        PinBase.ConnectedWiresIds.Count > 0 ? PinBase.ConnectedWiresIds[0] : PinBase.Id;

    #region DM_Text

    /// <summary>
    /// Falls back to the designator when the name is null or empty: name "" and designator "3" give
    /// "3". DM_PinName still returns the raw name.
    /// </summary>
    public string PinName => string.IsNullOrEmpty(PinBase.Name) ? PinBase.Designator : PinBase.Name;

    #endregion

    #region Base methods

    /// <inheritdoc />
    public override string DM_LongDescriptorString() =>
        ObjectsDescriptorsUtils.GetPinDescriptor(DM_IsInferredObject(), DM_PhysicalPartDesignator(), DM_Id());

    /// <inheritdoc />
    public override string DM_ShortDescriptorString() => $"{DM_PhysicalPartDesignator()}-{DM_Id()}";

    /// <inheritdoc />
    public override int DM_LocationX() => PinBase.Location.X;

    /// <inheritdoc />
    public override int DM_LocationY() => PinBase.Location.Y;

    /// <inheritdoc />
    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdPin;

    public override ISchDataObject? GetSourceObject() => PinBase.DataObject;

    #endregion

    #region IDDMPin

    public override string DM_Id() => PinBase.Designator;

    public override IPart? DM_Part() => OwnerObject;

    /// <inheritdoc />
    public override int DM_PartID() => OwnerObject.DM_PartID();

    /// <inheritdoc />
    public override string DM_PinName() => PinBase.Name;

    #endregion

    protected override int Compare(DMObjectAdapter obj)
    {
        if (obj is not PinAdapter pinAdapter)
        {
            // Any non-pin object compares as equal.
            return 0;
        }

        // Pins are ordered by name first, using AlphaNumericComparatorFast.
        var resultValue = AlphaNumericComparatorFast.CompareStr(PinBase.Name, pinAdapter.PinBase.Name);

        if (resultValue != 0)
        {
            return resultValue;
        }

        // Ties on name fall to wire count, fewer wires first: 1 wire against 3 gives -2.
        resultValue = PinBase.ConnectedWiresIds.Count - pinAdapter.PinBase.ConnectedWiresIds.Count;

        return resultValue;
    }

    /// <summary>
    /// Same value as DM_Id, the pin designator.
    /// </summary>
    protected override string GetDesignator() => DM_Id();

    protected override Point GetLocation() => PinBase.Location;
}
