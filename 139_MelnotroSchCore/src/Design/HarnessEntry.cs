/*
 * An entry of a harness connector that carries its own harness type string and exposes its owner
 * typed as HarnessConnector. The type counts as defined only when the string is non-empty.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

public class HarnessEntry : BasicEntry
{
    private readonly string harnessType;

    /// <summary>
    /// Null when the owner is not a HarnessConnector.
    /// </summary>
    public new HarnessConnector OwnerObject => base.OwnerObject as HarnessConnector;

    public HarnessEntry(Layer2Id id, string harnessType)
        : base(id)
    {
        this.harnessType = harnessType;
    }

    public HarnessEntry(HarnessEntry harnessEntry)
        : base(harnessEntry)
    {
        harnessType = harnessEntry.harnessType;
    }

    public virtual string GetHarnessType()
    {
        return harnessType;
    }

    public override bool IsHarnessTypeDefined()
    {
        // A null harness type throws here, since its Length is read directly.
        return harnessType.Length != 0;
    }
}
