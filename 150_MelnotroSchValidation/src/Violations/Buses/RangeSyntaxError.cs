/*
 * Reports a bus range syntax error on one connection item, naming the item and giving its location
 * in the schematic's display unit system.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Buses
{
    public class RangeSyntaxError<T> : BusViolationBase<T> where T : CoreObject, IConnectionItem
    {
        public RangeSyntaxError(TErrorKind errorKind, T connectionItem) : base(errorKind, connectionItem)
        {
        }

        public override string Description()
        {
            Rt_Schematic.TUnitSystem unit = this.ConnectionItem.GetSchematicDisplaySystem();
            string busLocation = GetLocationInCorrectForm(this.ConnectionItem.Location, unit);

            return "Bus range syntax error " + ConnectionItem.GetName() + " at " + busLocation;
        }
    }
}
