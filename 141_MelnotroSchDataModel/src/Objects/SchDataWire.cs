/*
 * A polygon-based wire that adds an underline color, the unique ids of the junctions it connects
 * to, and an assigned interface and signal name. Its location is its first vertex, and its
 * defaults use a small line width and the wire color from preferences.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using rt_basic;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataWire : SchDataPolygon, ISchDataWire, ISchDataPolygon, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
    private uint underlineColor;

    public IReadOnlyList<string> ConnectedJunctionsUniqueIds
    {
        get => connectedJunctionsUniqueIds;
        // A null assignment becomes the shared empty list, so Count below can be read without a
        // null check.
        set => connectedJunctionsUniqueIds = value ?? Base.Utils.ListUtils.EmptyStringList;
    }
    private IReadOnlyList<string> connectedJunctionsUniqueIds = Base.Utils.ListUtils.EmptyStringList;

    /// <summary>
    /// Null is stored as an empty string for both interface properties.
    /// </summary>
    public string AssignedInterface { get => assignedInterface; set => assignedInterface = value ?? string.Empty; }
    private string assignedInterface = string.Empty;
    public string AssignedInterfaceSignal { get => assignedInterfaceSignal; set => assignedInterfaceSignal = value ?? string.Empty; }
    private string assignedInterfaceSignal = string.Empty;

    public bool IsConnectedToAnyJunction() => ConnectedJunctionsUniqueIds.Count > 0;

    public SchDataWire(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {
    }

    public uint GetUnderlineColor() => underlineColor;

    public void SetUnderlineColor(uint argValue) => underlineColor = argValue;

    public override TLocation GetLocation()
    {
        ISchDataVertices vertices = GetVertices();
        // A wire with no vertices reports a default-constructed location.
        if (vertices.Count() > 0)
        {
            return vertices.GetLocation(1);
        }
        return new TLocation();
    }

    public override void CopyFieldsTo(ISchDataObject argDataObject)
    {
        base.CopyFieldsTo(argDataObject);
        if (argDataObject is not ISchDataWire argDataObject2)
        {
            return;
        }
        argDataObject2.SetUnderlineColor(underlineColor);
        // Junction ids and interface names go through the target's properties, so the target's
        // setters apply their own null handling.
        argDataObject2.ConnectedJunctionsUniqueIds = this.ConnectedJunctionsUniqueIds;
        argDataObject2.AssignedInterface = this.AssignedInterface;
        argDataObject2.AssignedInterfaceSignal = this.AssignedInterfaceSignal;
    }

    /// <summary>
    /// After the base defaults, clears the underline color to 0 and empties the junction ids and
    /// interface names.
    /// </summary>
    public override void SetDefault(TUnitSystem argUnit)
    {
        base.SetDefault(argUnit);
        underlineColor = 0u;
        SetLineWidth(TSize.eSmall);
        SetColor(SchDataColorPreferences.Instance.GetWire());
        ConnectedJunctionsUniqueIds = Melnotro.Sch.Base.Utils.ListUtils.EmptyStringList;
        this.AssignedInterface = string.Empty;
        this.AssignedInterfaceSignal = string.Empty;
    }
}
