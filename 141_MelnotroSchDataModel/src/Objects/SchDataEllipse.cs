/*
 * Extends the circle with a second radius: the base supplies the primary radius and this class
 * keeps the secondary one. Copying and defaults handle the extra field on top of the base
 * behaviour.
 */
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;
using Consts = Rt_Schematic.Consts;

namespace Melnotro.Sch.DataModel.Objects
{
  public class SchDataEllipse : SchDataCircle, ISchDataEllipse, ISchDataObject
  {
    private int secondaryRadius;

    public SchDataEllipse(ISch_BasicContainer owner, TObjectId objectId)
      : base(owner, objectId)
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
      // The secondary radius is copied only when the target is itself an ellipse.
      if (!(argDataObject is ISchDataEllipse))
        return;
      ((ISchDataEllipse) argDataObject).SetSecondaryRadius(this.secondaryRadius);
    }

    public override void SetDefault(TUnitSystem argUnit)
    {
      base.SetDefault(argUnit);
      // Both radii come from per-unit-system tables. The defaults then give a zero-width outline
      // and a solid fill.
      this.secondaryRadius = Consts.cDefaultEllipseSecondaryRadius[argUnit];
      this.SetRadius(Consts.cDefaultEllipseRadius[argUnit]);
      this.SetLineWidth(TSize.eZeroSize);
      this.SetIsSolid(true);
    }
  }
}
