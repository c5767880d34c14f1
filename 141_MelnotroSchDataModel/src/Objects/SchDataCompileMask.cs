/*
 * A collapsible rectangle whose SetDefault, after the base defaults, makes it transparent and
 * takes its border and fill colors from the compile-mask entries of SchDataColorPreferences. It
 * adds no state of its own.
 */
using RT_SchDataModel;
using Melnotro.Sch.DataModel.Preferences;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataCompileMask : SchDataCollapsibleRectangle, Melnotro.Sch.Interfaces.Objects.ISchDataCompileMask
    {
        public SchDataCompileMask(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {
        }

        public override void SetDefault(Rt_Schematic.TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            this.SetTransparent(true);
            this.SetColor(SchDataColorPreferences.Instance.GetCompileMaskBorder());
            this.SetAreaColor(SchDataColorPreferences.Instance.GetCompileMaskFill());
        }
    }
}
