/*
 * Stores a harness twist's state as plain values: the designator text and the IDs of the connected
 * wires. Both are null-safe because their setters substitute empty values. CopyFieldsTo and
 * SetDefault run the base versions first, then copy or reset these two fields.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using rt_basic;

namespace Melnotro.Sch.DataModel.Objects.Harness;

public class SchDataHarnessTwistData : SchDataConnectivityStorage, ISchDataHarnessTwistData
{
    private string designator = string.Empty;
    private IReadOnlyList<string> connectedWiresUniqueIds = ListUtils.EmptyStringList;

    public string Designator
    {
        get => designator;
        set => designator = value ?? string.Empty;
    }

    public IReadOnlyList<string> ConnectedWiresUniqueIds
    {
        get => connectedWiresUniqueIds;
        set => connectedWiresUniqueIds = value ?? ListUtils.EmptyStringList;
    }

    public SchDataHarnessTwistData(ISch_BasicContainer owner, TObjectId objectId)
        : base(owner, objectId)
    {
    }

    public bool IsConnectedToAnyWire() => ConnectedWiresUniqueIds.Count != 0;

    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
        base.CopyFieldsTo(dataObject);

        // Only an ISchDataHarnessTwistData target receives these fields, and the wire list is
        // assigned by reference.
        if (dataObject is ISchDataHarnessTwistData twist)
        {
            twist.Designator = Designator;
            twist.ConnectedWiresUniqueIds = ConnectedWiresUniqueIds;
        }
    }

    public override void SetDefault(TUnitSystem unit)
    {
        base.SetDefault(unit);

        Designator = string.Empty;
        ConnectedWiresUniqueIds = ListUtils.EmptyStringList;
    }
}
