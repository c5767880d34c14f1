/*
 * Adds a secondary radius to the arc data object; the value travels with the base arc fields when
 * copied to another elliptical arc and is reset from a per-unit-system default table.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

#nullable enable

namespace Melnotro.Sch.DataModel.Objects
{
  public class SchDataEllipticalArc : SchDataArc, ISchDataEllipticalArc
  {
    private int secondaryRadius;

    public SchDataEllipticalArc(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {
    }

    public int GetSecondaryRadius()
    {
      return this.secondaryRadius;
    }

    public void SetSecondaryRadius(int argValue)
    {
      this.secondaryRadius = argValue;
    }

    public override void CopyFieldsTo(ISchDataObject argDataObject)
    {
      base.CopyFieldsTo(argDataObject);
      // Targets that are not elliptical arcs still receive the base arc fields; only the secondary
      // radius is skipped.
      if (!(argDataObject is ISchDataEllipticalArc schDataEllipticalArc))
        return;
      schDataEllipticalArc.SetSecondaryRadius(this.secondaryRadius);
    }

    public override void SetDefault(TUnitSystem argUnit)
    {
      base.SetDefault(argUnit);
      // The default is looked up by the unit system passed in.
      this.secondaryRadius = Rt_Schematic.Consts.cDefaultEllipticalArcSecondaryRadius[argUnit];
    }
  }
}
