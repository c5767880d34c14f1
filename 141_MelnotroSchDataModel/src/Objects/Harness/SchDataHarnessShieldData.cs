/*
 * Holds a harness shield's state as plain values: designator and comment as strings, a style, a
 * component kind, two connected-wire ID lists and five library identification strings. The
 * designator, comment and list setters turn null into empty values, so readers such as the
 * IsConnected checks need no null tests. CopyFieldsTo and SetDefault each call the base version
 * first and then handle the fields declared here.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using rt_basic;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.Objects.Harness;

public class SchDataHarnessShieldData : SchDataConnectivityStorage, ISchDataHarnessShieldData
{
    private string designator = string.Empty;
    private string comment = string.Empty;

    private TComponentKind componentKind;

    private IReadOnlyList<string> connectedWiresUniqueIds = ListUtils.EmptyStringList;
    private IReadOnlyList<string> connectedPinWiresUniqueIds = ListUtils.EmptyStringList;

    public string Designator
    {
        get => designator;
        set => designator = value ?? string.Empty;
    }


    public string Comment
    {
        get => comment;
        set => comment = value ?? string.Empty;
    }


    /// <summary>
    /// Unlike Designator and Comment, these setters keep null as given, and SetDefault leaves them
    /// unchanged.
    /// </summary>
    public string VaultGUID { get; set; }
    public string ItemGUID { get; set; }
    public string RevisionGUID { get; set; }
    public string DesignItemId { get; set; }
    public string SourceLibraryName { get; set; }


    public THarnessShieldStyle Style { get; set; }


    public IReadOnlyList<string> ConnectedWiresUniqueIds
    {
        get => connectedWiresUniqueIds;
        set => connectedWiresUniqueIds = value ?? ListUtils.EmptyStringList;
    }

    public IReadOnlyList<string> ConnectedPinWiresUniqueIds
    {
        get => connectedPinWiresUniqueIds;
        set => connectedPinWiresUniqueIds = value ?? ListUtils.EmptyStringList;
    }

    public SchDataHarnessShieldData(ISch_BasicContainer owner, TObjectId objectId)
        : base(owner, objectId)
    {
    }

    public bool IsConnectedToAnyWire() => ConnectedWiresUniqueIds.Count != 0;

    public bool IsConnectedToAnyPinWire() => ConnectedPinWiresUniqueIds.Count != 0;

    public TComponentKind GetComponentKind() => componentKind;
    public void SetComponentKind(TComponentKind value) => componentKind = value;

    /// <summary>
    /// Fields are copied only when the target implements ISchDataHarnessShieldData. Strings and
    /// list references are assigned directly, so the wire lists are not duplicated here.
    /// </summary>
    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
        base.CopyFieldsTo(dataObject);

        if (dataObject is ISchDataHarnessShieldData shield)
        {
            shield.Designator = Designator;
            shield.Comment = Comment;
            shield.Style = Style;
            shield.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
            shield.ConnectedPinWiresUniqueIds = ConnectedPinWiresUniqueIds;

            shield.VaultGUID = VaultGUID;
            shield.ItemGUID = ItemGUID;
            shield.RevisionGUID = RevisionGUID;
            shield.DesignItemId = DesignItemId;
            shield.SourceLibraryName = SourceLibraryName;

            shield.SetComponentKind(GetComponentKind());
        }
    }

    /// <summary>
    /// Clears the designator and comment to empty strings and empties both wire lists. The
    /// component kind is written through the field, which gives the same result as calling
    /// SetComponentKind.
    /// </summary>
    public override void SetDefault(TUnitSystem unit)
    {
        base.SetDefault(unit);

        Designator = string.Empty;
        Comment = string.Empty;

        Style = THarnessShieldStyle.eUnrounded;

        ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
        ConnectedPinWiresUniqueIds = ListUtils.EmptyStringList;

        componentKind = TComponentKind.eComponentKind_Standard;
    }
}
