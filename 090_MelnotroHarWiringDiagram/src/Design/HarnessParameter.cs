/*
 * Adapts a schematic parameter so that its edits are forwarded to a compound wire, and its
 * visibility to the same-named parameter on a harness wire. Instances come only from Create, which
 * runs Init right after construction. The name is always reported as read-only.
 */
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Har.WiringDiagram.Design
{
    internal class HarnessParameter : SchParameter
    {
        private readonly HarnessCompoundWire compoundWire;
        private readonly SchHarnessWire wire;

        private ISch_Parameter originalParameter;

        private HarnessParameter(SchDataParameter dataObject, HarnessCompoundWire compoundWire,
            ISch_HarnessWire wire) : base(dataObject)
        {
            this.compoundWire = compoundWire;
            // Null when the given wire is not a SchHarnessWire, even though the lookup below still
            // uses it.
            this.wire = wire as SchHarnessWire;
            // Stays null when there is no wire or the wire has no parameter of this name.
            this.originalParameter = wire?.GetState_SchParameterByName(dataObject.GetName());
        }

        public static HarnessParameter Create(SchDataParameter dataObject, HarnessCompoundWire compoundWire,
            ISch_HarnessWire wire)
        {
            var p = new HarnessParameter(dataObject, compoundWire, wire);
            p.Init();
            return p;
        }

        public override void SetState_ReadOnlyState(TParameter_ReadOnlyState r)
        {
            // The state is only forwarded and not stored here, so the getter below keeps returning
            // eReadOnly_Name.
            compoundWire.UpdateParameterReadOnlyState(GetState_Name(), r);
        }

        public override TParameter_ReadOnlyState GetState_ReadOnlyState() => TParameter_ReadOnlyState.eReadOnly_Name;

        public override void SetState_IsHidden(bool isHidden)
        {
            // The wire parameter is created on first use from this parameter's name and text.
            if (originalParameter == null && wire != null)
            {
                wire.Add_Parameter(GetState_Name(), GetState_Text(), out originalParameter);
            }

            originalParameter?.SetState_IsHidden(isHidden);
        }

        public override bool GetState_IsHidden()
        {
            // With no wire parameter, the parameter counts as hidden.
            return originalParameter?.GetState_IsHidden() ?? true;
        }

        public override void SetState_Text(string text)
        {
            base.SetState_Text(text);
            compoundWire.UpdateParameter(GetState_Name(), text);
        }

        public override void SetState_Name(string newName)
        {
            // The compound wire is told first, while GetState_Name still returns the old name.
            compoundWire.RenameParameter(GetState_Name(), newName);
            base.SetState_Name(newName);
        }
    }
}
