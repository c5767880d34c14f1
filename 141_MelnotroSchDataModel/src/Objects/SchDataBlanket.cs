/*
 * A collapsible polygon whose SetDefault, after the base defaults, makes it hollow and transparent
 * with a zero-size dashed outline. It takes border and fill colors from the blanket entries of
 * SchDataColorPreferences, and the base runs first so these settings override its values.
 */
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Preferences;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataBlanket : SchDataCollapsiblePolygon, Melnotro.Sch.Interfaces.Objects.ISchDataBlanket
    {
        public SchDataBlanket(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {
        }

        public override void SetDefault(Rt_Schematic.TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            this.SetIsSolid(false);
            this.SetTransparent(true);
            this.SetLineWidth(Rt_Schematic.TSize.eZeroSize);
            this.SetLineStyle(TLineStyle.eLineStyleDashed);
            this.SetColor(SchDataColorPreferences.Instance.GetBlanketBorder());
            this.SetAreaColor(SchDataColorPreferences.Instance.GetBlanketFill());
        }
    }
}
