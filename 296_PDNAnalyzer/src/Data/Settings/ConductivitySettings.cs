/*
 * Holds the conductivity choice as serializable fields and works out the base and working
 * conductivity from them on each read. Compare looks only at the derived WorkConductivity, so a
 * change of source or temperature that leaves it equal makes nothing obsolete. ApplyFieldsFrom
 * copies the stored fields, and the derived values follow.
 */
using System;
using System.Runtime.Serialization;
using PDNAnalyzer.Common;

namespace PDNAnalyzer.Data.Settings
{
    /// <summary>
    /// The metal's conductivity (no file of this part held it; written from its callers): pure
    /// copper, PCB copper or a custom value (S/m) at a base temperature (Celsius), brought to the
    /// work temperature by the temperature coefficient Alpha (percent per degree).
    /// </summary>
    [DataContract]
    public class ConductivitySettings : SimulationSettingsBase
    {
        /// <summary>
        /// PureCopper and PCBCopper take their base values from SimulationConstants, and Custom
        /// takes them from the Custom fields.
        /// </summary>
        public enum ConductivitySourceType { PureCopper, PCBCopper, Custom }

        [DataMember] public ConductivitySourceType ConductivitySource { get; set; }
        /// <summary>
        /// Used only when the source is Custom. The data member's name is the property name, so
        /// renaming it changes the stored settings.
        /// </summary>
        [DataMember] public double CustomBaseConductiviy { get; set; }
        [DataMember] public double CustomBaseTemperature { get; set; }
        [DataMember] public double WorkTemperature { get; set; }
        [DataMember] public double Alpha { get; set; }

        public double BaseConductiviy
        {
            get
            {
                // Any source other than the first two, Custom included, falls to the custom value.
                switch (ConductivitySource)
                {
                    case ConductivitySourceType.PureCopper: return SimulationConstants.BasePureCopperConductivity;
                    case ConductivitySourceType.PCBCopper: return SimulationConstants.BasePcbCopperConductivity;
                    default: return CustomBaseConductiviy;
                }
            }
        }

        public double BaseTemperature
        {
            get { return ConductivitySource == ConductivitySourceType.Custom ? CustomBaseTemperature : SimulationConstants.BaseTemp; }
        }

        /// <summary>The resistivity grows by Alpha percent a degree above the base temperature.</summary>
        public double WorkConductivity
        {
            // Example: base 100 at 20 degrees, work 70 degrees and Alpha 0.4 give 1 + 50 * 0.4 *
            // 0.01 = 1.2, so 100 / 1.2 = 83.33. A work temperature below the base raises the
            // value, and a zero denominator gives infinity.
            get { return BaseConductiviy / (1 + (WorkTemperature - BaseTemperature) * Alpha * 0.01); }
        }

        public ConductivitySettings()
        {
            // Data contract deserialization does not run constructors, so deserialized fields come
            // only from the stream.
            Reset();
        }

        public void Reset()
        {
            // The defaults are PCB copper at the base temperature, so WorkConductivity starts
            // equal to the PCB copper base.
            ConductivitySource = ConductivitySourceType.PCBCopper;
            CustomBaseConductiviy = SimulationConstants.BasePcbCopperConductivity;
            CustomBaseTemperature = SimulationConstants.BaseTemp;
            WorkTemperature = SimulationConstants.BaseTemp;
            Alpha = SimulationConstants.BaseAlpha;
        }

        public override ObsolescenceType Compare(SimulationSettingsBase settings)
        {
            ConductivitySettings other = settings as ConductivitySettings;
            // Comparing against null or another settings type throws.
            if (other == null) throw new Exception();

            ObsolescenceType result = ObsolescenceType.NoObsoleted;
            // Compares only the derived value, with exact double equality.
            AddObsolence(() => WorkConductivity != other.WorkConductivity, ref result, ObsolescenceType.NeedFullyRecalculate);
            return result;
        }

        public override void ApplyFieldsFrom(SimulationSettingsBase settings)
        {
            ConductivitySettings other = settings as ConductivitySettings;
            // Copying from null or another settings type throws.
            if (other == null) throw new Exception();

            ConductivitySource = other.ConductivitySource;
            CustomBaseConductiviy = other.CustomBaseConductiviy;
            CustomBaseTemperature = other.CustomBaseTemperature;
            WorkTemperature = other.WorkTemperature;
            Alpha = other.Alpha;
        }
    }
}
