/*
 * Adds a width and height to the parametrized group. These sizes are copied by CopyFieldsTo and
 * take per-unit defaults in SetDefault, which derived classes can overwrite after they call the
 * base.
 */
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataRectangularGroup : SchDataParametrizedGroup, ISchDataRectangularGroup
    {
        private int groupXSize;

        private int groupYSize;

        public SchDataRectangularGroup(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        public int GetXSize() => groupXSize;

        public int GetYSize() => groupYSize;

        public void SetXSize(int argValue)
        {
            groupXSize = argValue;
        }

        public void SetYSize(int argValue)
        {
            groupYSize = argValue;
        }

        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            var group = argDataObject as ISchDataRectangularGroup;
            if (group == null)
            {
                return;
            }

            group.SetXSize(groupXSize);
            group.SetYSize(groupYSize);
        }

        /// <summary>
        /// The default sizes are read from tables indexed by the unit system, so each unit gets its
        /// own default size.
        /// </summary>
        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            groupXSize = Rt_Schematic.Consts.cRectangularGroupDefaultXSize[argUnit];
            groupYSize = Rt_Schematic.Consts.cRectangularGroupDefaultYSize[argUnit];
        }
    }
}
