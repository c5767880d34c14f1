/*
 * A probe object that behaves as a parameter set; on a reset to defaults it applies the base
 * defaults and then names itself "Probe".
 */
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;
using RT_SchDataModel.Primitives;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataProbe : SchDataParameterSet, ISchDataProbe
    {
        private const string DefaultName = "Probe";

        public SchDataProbe(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            // This runs after the base reset, so "Probe" wins if the base also assigns a name.
            SetName(DefaultName);
        }
    }
}
