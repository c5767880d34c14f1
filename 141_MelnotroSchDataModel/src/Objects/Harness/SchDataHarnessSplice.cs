/*
 * Models a harness splice: a styled shape with a border color, a designator child object and the
 * IDs of the wires joined to it. It also holds at most one inline wire, stored as a single ID
 * string. An empty string stands for no inline wire. Both setters map null to empty values, so the
 * IsConnected checks never see null. CopyFieldsTo and SetDefault call their base versions before
 * handling the fields declared here.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Symbols;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.Objects.Harness;

public class SchDataHarnessSplice : SchDataHarnessAssociatedPartsOwner,
    ISchDataHarnessSplice
{
    private IReadOnlyList<string> connectedWiresUniqueIds = ListUtils.EmptyStringList;
    private string connectedInlineWireUniqueId = string.Empty;

    private ISchDataDesignator designator;

    public THarnessSpliceStyle Style { get; set; }
    public bool ShowName { get; set; }
    public uint BorderColor { get; set; }

    public bool DesignatorLocked { get; set; }

    public IReadOnlyList<string> ConnectedWiresUniqueIds
    {
        get => connectedWiresUniqueIds;
        set => connectedWiresUniqueIds = value ?? ListUtils.EmptyStringList;
    }

    public string ConnectedInlineWireUniqueId
    {
        get => connectedInlineWireUniqueId;
        set => connectedInlineWireUniqueId = value ?? string.Empty;
    }

    public SchDataHarnessSplice(ISch_BasicContainer owner, TObjectId objectId)
        : base(owner, objectId)
    {
        // The designator has no owner and starts with the text SPL1.
        designator = new SchDataDesignator(null, TObjectId.eDesignator);
        designator.SetName("Designator");
        designator.SetText("SPL1");
    }

    public bool IsConnectedToAnyWire() => ConnectedWiresUniqueIds.Count != 0;

    /// <summary>
    /// A length of 0 means no inline wire, because the setter stores an empty string instead of
    /// null.
    /// </summary>
    public bool IsConnectedToAnyInlineWire() => ConnectedInlineWireUniqueId.Length != 0;

    /// <summary>
    /// Fields are copied onto an ISchDataHarnessSplice target after the base copy. The wire list
    /// goes over by reference, and the designator object is not copied by this method.
    /// </summary>
    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
        base.CopyFieldsTo(dataObject);

        if (dataObject is ISchDataHarnessSplice splice)
        {
            splice.Style = Style;
            splice.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
            splice.ConnectedInlineWireUniqueId = ConnectedInlineWireUniqueId;
            splice.BorderColor = BorderColor;
            splice.DesignatorLocked = DesignatorLocked;
        }
    }

    /// <summary>
    /// Sets fixed style, border color and area color values and clears both connections. The
    /// designator and its text are left as they are.
    /// </summary>
    public override void SetDefault(TUnitSystem unit)
    {
        base.SetDefault(unit);

        Style = THarnessSpliceStyle.eRectangular;

        BorderColor = 0xC0C0C0;

        SetAreaColor(0xFFFFFF);

        ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
        ConnectedInlineWireUniqueId = string.Empty;
    }

    public ISchDataDesignator GetDesignator()
    {
        return designator;
    }

    public void SetDesignator(ISchDataDesignator value)
    {
        designator = value;
    }

    #region ISchDataGraphicalObject


    /// <summary>
    /// Base field objects are yielded first, then the designator.
    /// </summary>
    public override IEnumerable<ISchDataObject> GetFieldObjects()
    {
        foreach (var o in base.GetFieldObjects())
        {
            yield return o;
        }

        yield return designator;
    }

    #endregion
}
