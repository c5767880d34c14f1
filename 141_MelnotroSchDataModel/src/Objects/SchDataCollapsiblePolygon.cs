/*
 * Adds a collapsed flag to the straight polygon; the flag is copied along with the base fields and
 * reset to false by SetDefault.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataCollapsiblePolygon : SchDataStraightPolygon, ISchDataCollapsiblePolygon
    {
        public SchDataCollapsiblePolygon(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {
        }

        public bool GetCollapsed()
        {
            return collapsed;
        }

        public void SetCollapsed(bool argValue)
        {
            collapsed = argValue;
        }

        /// <summary>
        /// Targets that are not ISchDataCollapsiblePolygon keep only what the base copy set; the
        /// collapsed flag is copied last.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);
            if (argDataObject is not ISchDataCollapsiblePolygon dataObject)
            {
	            return;
            }

            dataObject.SetCollapsed(this.collapsed);
        }

        /// <summary>
        /// Base defaults run first, so a defaulted collapsible polygon always starts with collapsed
        /// false.
        /// </summary>
        public override void SetDefault(Rt_Schematic.TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            collapsed = false;
        }

        private bool collapsed;
    }
}
