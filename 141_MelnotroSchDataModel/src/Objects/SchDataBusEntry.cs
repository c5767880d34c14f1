/*
 * A line whose SetDefault sets the corner's X and Y both to the per-unit cBusEntryLength value and
 * applies the wire color. If that table entry were 10, the corner would become (10, 10).
 */
using RT_SchDataModel;
using rt_basic;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataBusEntry : SchDataLine, ISchDataBusEntry
    {
        public SchDataBusEntry(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            TLocation tlocation = default(TLocation);
            tlocation.X = Rt_Schematic.Consts.cBusEntryLength[argUnit];
            tlocation.Y = tlocation.X;
            this.SetCorner(tlocation);
            this.SetColor(SchDataColorPreferences.Instance.GetWire());
        }
    }
}
