/*
 * Holds the one serialized choice of when simulated voltages get an offset, with text for each
 * option. The constructor and deserialization both start from Reset, so a missing stored value
 * falls back to ExceptNegativeVoltageSource. Clone copies through a serialization round trip.
 * Compare reports that a change in this choice needs a new analysis.
 */
using System.Runtime.Serialization;
using PDNAnalyzer.Common;
using System;

namespace PDNAnalyzer.Data.Settings
{
    [DataContract]
    public class VoltageSettings : SimulationSettingsBase
    {
        public enum VoltageOffset { Always = 0, ExceptNegativeVoltageSource = 1, Never = 2 }
        /// <summary>
        /// An undefined enum value returns null instead of text.
        /// </summary>
        public static String GetVoltageOffsetDescription(VoltageOffset voffset)
        {
            switch (voffset)
            {
                case VoltageOffset.Always: return "Always";
                case VoltageOffset.ExceptNegativeVoltageSource: return "Except when there is one or more negative voltage source in the simulation";
                case VoltageOffset.Never: return "Never";
                default: return null;
            }
        }

        [DataMember]
        public VoltageOffset CurrentVoltageOffset { get; set; }

        public VoltageSettings()
        {
            this.Reset();
        }

        /// <summary>
        /// Runs before stored members are applied, so the default stays in place only when the
        /// stream has no value for it.
        /// </summary>
        [OnDeserializing]
        internal void OnDeserializing(StreamingContext context)
        {
            this.Reset();
        }

        public void Reset()
        {
            this.CurrentVoltageOffset = VoltageOffset.ExceptNegativeVoltageSource;
        }

        #region Clone
        public VoltageSettings Clone()
        {
            return SerializationUtils.DeserializeFromByteArray<VoltageSettings>(SerializationUtils.SerializeToByteArray(this));
        }
        #endregion
        #region Comparer

        /// <summary>
        /// A different offset choice requires re-analysis; any argument that is not a
        /// VoltageSettings throws.
        /// </summary>
        public override ObsolescenceType Compare(SimulationSettingsBase settings)
        {
            VoltageSettings vset = settings as VoltageSettings;
            if (vset == null) throw new Exception();

            ObsolescenceType result = ObsolescenceType.NoObsoleted;
            AddObsolence(() => (CurrentVoltageOffset != vset.CurrentVoltageOffset), ref result, ObsolescenceType.NeedAnalize);
            return result;
        }

        public override void ApplyFieldsFrom(SimulationSettingsBase settings)
        {
            VoltageSettings vset = settings as VoltageSettings;
            if (vset == null) throw new Exception();

            CurrentVoltageOffset = vset.CurrentVoltageOffset;
        }
        #endregion
    }
}
