/*
 * Provides a directive object whose defaults differ only in taking their colour from the directive
 * colour preference.
 */
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.DataModel.Preferences;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
  public class SchDataErrorMarker : SchDataDirective, ISchDataErrorMarker, ISchDataObject
  {
    public SchDataErrorMarker(ISch_BasicContainer owner, TObjectId objectId)
      : base(owner, objectId)
    {
    }

    public override void SetDefault(TUnitSystem argUnit)
    {
      base.SetDefault(argUnit);
      // Set after the base defaults, so this colour is the one that remains.
      this.SetColor(SchDataColorPreferences.Instance.GetDirective());
    }
  }
}
