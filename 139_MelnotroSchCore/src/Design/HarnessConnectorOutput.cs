/*
 * A harness connector output entry that takes its placement from schematic connector data and
 * reports its harness type through the object that owns it.
 */
namespace Melnotro.Sch.Core.Design;

using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using DesignUtils;

public sealed class HarnessConnectorOutput : HarnessEntry, IHasHarnessType
{
    public HarnessConnectorOutput(Layer2Id id)
        : base(id, string.Empty)
    {
    }

    public HarnessConnectorOutput(HarnessConnectorOutput harnessEntry)
        : base(harnessEntry)
    {
    }

    /// <summary>
    /// Replaces location, side and distance from top together, all read from the same connector
    /// data.
    /// </summary>
    public void SetSchData(ISchDataHarnessConnector newSchData)
    {
        Location               = SchematicUtils.GetHarnessConnectorOutputLocation(newSchData);
        Orientation            = newSchData.GetSide();
        DistanceFromTop        = newSchData.GetPrimaryConnectionPosition();
    }

    public override string GetHarnessType()
    {
        // The result is whatever harness type the owner reports.
        return OwnerObject.GetHarnessType();
    }

    public override bool IsHarnessTypeDefined()
    {
        return true;
    }
}
