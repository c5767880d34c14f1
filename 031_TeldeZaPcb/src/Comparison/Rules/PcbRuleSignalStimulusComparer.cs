/*
 * Registers the signal stimulus properties: two enums (kind and start level) and three times in
 * seconds. Each time uses the parent's DoubleComparer and SecondsConverter, and its metadata is a
 * culture-invariant string so it reads the same on every locale.
 */
using System;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleSignalStimulusComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_SignalStimulus
    {
        public PcbRuleSignalStimulusComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleSignalStimulus";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // The enum values are compared directly, formatted by the parent's converters, and
            // their ToString names are kept as metadata.
            this.RegisterProperty<RT_PCB.TStimulusType>("StimulusKind",
                obj => obj.GetState_Kind(),
                converter: Parent.StimulusTypeConverter, getPropertyMetadataFunc: obj => obj.GetState_Kind().ToString());

            this.RegisterProperty<RT_PCB.TSignalLevel>("StartLevel",
                obj => obj.GetState_Level(),
                converter: Parent.StartLevelConverter, getPropertyMetadataFunc: obj => obj.GetState_Level().ToString());

            // StartTime, StopTime and PeriodTime all follow this pattern: the parent's
            // DoubleComparer replaces the default equality check, and MathHelper writes the raw
            // double in invariant form.
            this.RegisterProperty<double>("StartTime",
                obj => obj.GetState_StartTime(),
                comparer: Parent.DoubleComparer, converter: Parent.SecondsConverter, getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.GetState_StartTime()));

            this.RegisterProperty<double>("StopTime",
                obj => obj.GetState_StopTime(),
                comparer: Parent.DoubleComparer, converter: Parent.SecondsConverter, getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.GetState_StopTime()));

            this.RegisterProperty<double>("PeriodTime",
                obj => obj.GetState_PeriodTime(),
                comparer: Parent.DoubleComparer, converter: Parent.SecondsConverter, getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.GetState_PeriodTime()));
        }
    }
}
