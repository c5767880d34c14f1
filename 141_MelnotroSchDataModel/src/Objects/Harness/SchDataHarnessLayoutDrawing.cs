/*
 * Harness layout drawing document that adds only default colors to its base: SetDefault runs the
 * base defaults first and then overrides the line and area colors with fixed values.
 */
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessLayoutDrawing : SchDataHarnessDocument, ISchDataHarnessLayoutDrawing
    {
        public SchDataHarnessLayoutDrawing(ISch_BasicContainer owner, TObjectId objectId) :
            base(owner, objectId)
        {
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            SetColor(2105376);
            SetAreaColor(16774124);
        }
    }
}
