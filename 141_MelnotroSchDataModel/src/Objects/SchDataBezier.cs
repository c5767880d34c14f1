/*
 * A polygon variant whose only own behaviour is its defaults. After the polygon defaults run,
 * SetDefault switches the line width to eSmall and the color to the bezier color from
 * SchDataColorPreferences.
 */
using RT_SchDataModel;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataBezier : SchDataPolygon, ISchDataBezier
    {
        public SchDataBezier(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId)
            : base(owner, objectId)
        {
        }

        public override void SetDefault(Rt_Schematic.TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            this.SetLineWidth(Rt_Schematic.TSize.eSmall);
            this.SetColor(SchDataColorPreferences.Instance.GetBezier());
        }
    }
}
