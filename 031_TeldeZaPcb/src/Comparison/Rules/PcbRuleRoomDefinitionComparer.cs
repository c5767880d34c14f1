/*
 * Registers the properties compared for room (confinement constraint) rules, on top of the ones
 * the base rule comparer registers. Each entry pairs a property name with a getter run on the rule
 * object, and some also give a converter and a metadata getter. GetKind tags every object handled
 * here with one fixed kind string.
 */
using System;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleRoomDefinitionComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_ConfinementConstraint
    {
        public PcbRuleRoomDefinitionComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleConfinementConstraint";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // The compared value is the short layer text, while the last lambda records the
            // layer's numeric enum value as metadata, so the exact layer survives even if two
            // layers share a short name.
            this.RegisterProperty<string>("RoomLayer",
                obj => EdpHelper.ToStringShort(obj.GetState_ConstraintLayer()),
                null, null, obj => ((int)obj.GetState_ConstraintLayer()).ToString());

            // The rule exposes "moveable", so the value is negated here: a rule that cannot move
            // reports RoomLocked = true.
            this.RegisterProperty<bool>("RoomLocked",
                obj => !obj.GetState_Moveable());

            this.RegisterProperty<bool>("LockComponents",
                obj => obj.GetState_LockComponents());

            this.RegisterProperty<RT_PCB.TConfinementStyle>("RoomKind",
                obj => obj.GetState_Kind(),
                converter: Parent.RuleRoomKindConverter, getPropertyMetadataFunc: obj => obj.GetState_Kind().ToString());

            // Geometry is compared by hash, so any change to the room's region outline registers
            // as a difference. The full region is kept as JSON metadata for display.
            this.RegisterProperty<string>("Geometry",
                obj => GeometryHasher.GetGeometryHash(EdpHelper.GetRegion(obj)), null, null,
                obj => PcbHelper.GetGeometryJsonString(EdpHelper.GetRegion(obj)));
        }
    }
}
