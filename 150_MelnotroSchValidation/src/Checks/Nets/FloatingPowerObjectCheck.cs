/*
 * Flags a power object whose pin is left floating. Visit looks up the connection link of the
 * object's pin and returns without a violation if that link reaches some other pin or carries a
 * net label. A pin with no connection at all, or a link that has neither, gets a
 * FloatingPowerObject violation with the object's suppression info.
 */
using System.Linq;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Validation.CheckEngine;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    public class FloatingPowerObjectCheck : SchematicViolationCheck
    {
        public FloatingPowerObjectCheck()
            : base(RT_Workspace.TErrorKind.eParamDeclBad)
        {
        }

        public override void Visit(Core.Design.PowerObject powerObject)
        {
            Core.Design.PinBase pin = powerObject.GetPin();

            if (pin.HasConnection())
            {
                Core.Design.ConnectionLink link = Schematic.GetConnectionLink(pin.GetConnectionId());
                if (LinkContainsConnectedPinOtherThan(link, pin.Id) || link.GetNetLabelsIds(Schematic, false).Any())
                {
                    return;
                }
            }

            AddViolation(new Violations.Nets.FloatingPowerObject(RT_Workspace.TErrorKind.eParamDeclBad, powerObject),
                Suppression.GetNoErcsCollectiveInfo(powerObject));
        }

        private bool LinkContainsConnectedPinOtherThan(Core.Design.ConnectionLink link,
            Layer2Base.Design.Layer2Id pinIdToCheck)
        {
            // Pins enumerated from the link are tied to this scope, and the scope is disposed on
            // both the early and the final return.
            using (Base.ObjectPooling.PooledObjectsReturnScope scope = new Base.ObjectPooling.PooledObjectsReturnScope())
            {
                foreach (Core.Design.PinBase p in link.GetConnectedPins(Schematic, scope))
                {
                    // The power object's own pin is excluded, so the answer is true only when a
                    // second pin shares the link.
                    if (p.Id != pinIdToCheck)
                        return true;
                }

                return false;
            }
        }
    }
}
