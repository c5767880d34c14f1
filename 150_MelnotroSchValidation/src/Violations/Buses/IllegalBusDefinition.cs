/*
 * Reports an illegal bus definition on one connection item. The message names the item and gives
 * its location in the display unit system of the item's schematic; unlike the sibling bus
 * messages, it wraps that location in parentheses.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Buses
{
    public class IllegalBusDefinition<T> : BusViolationBase<T> where T : CoreObject, IConnectionItem
    {
        public IllegalBusDefinition(TErrorKind errorKind, T connectionItem) : 
            base(errorKind, connectionItem)
        {
        }

        public override string Description()
        {
            Rt_Schematic.TUnitSystem unit = this.ConnectionItem.GetSchematicDisplaySystem();
            string busLocation = GetLocationInCorrectForm(this.ConnectionItem.Location, unit);

            return $"Illegal bus definition {ConnectionItem.GetName()} at ({busLocation})";
        }
    }
}
