using System;
using System.IO;
using System.Runtime.Serialization;
using PDNAnalyzer.Common;
using PDNAnalyzer.Source_Code;

namespace PDNAnalyzer.Data.Settings
{
    /// <summary>
    /// A simulator's settings (no file of this part held it; written from its callers): the
    /// conductors, the visualisation and the voltage offset groups. Copies are made through the data
    /// contract, a settings file holds one record of it, and a comparison tells how far the
    /// groups' changes outdate the results.
    /// </summary>
    [DataContract]
    public class SimulationSettings : SimulationSettingsBase
    {
        [DataMember]
        public ConductorsSettings Conductors { get; private set; }

        [DataMember]
        public VisualisationSettings Visualisation { get; private set; }

        [DataMember]
        public VoltageSettings Voltage { get; private set; }

        public SimulatorManager Simulator { get; private set; }

        public SimulationSettings()
        {
            Conductors = new ConductorsSettings();
            Visualisation = new VisualisationSettings();
            Voltage = new VoltageSettings();
        }

        public void SetSimulator(SimulatorManager simulator)
        {
            Simulator = simulator;
            Visualisation.SetSimulator(simulator);
        }

        public void Reset()
        {
            Conductors.Reset();
            Visualisation.Reset();
            Voltage.Reset();
        }

        /// <summary>A copy of the stored fields, joined to the simulator given.</summary>
        public SimulationSettings Clone(SimulatorManager simulator)
        {
            var clone = SerializationUtils.DeserializeFromByteArray<SimulationSettings>(SerializationUtils.SerializeToByteArray(this));
            if (simulator != null)
                clone.SetSimulator(simulator);
            return clone;
        }

        public void SaveToStream(FileStream stream)
        {
            SerializationUtils.WriteBytesToFileStream(stream, SerializationUtils.SerializeToByteArray(this));
        }

        public static SimulationSettings LoadFromStream(FileStream stream)
        {
            return SerializationUtils.DeserializeFromByteArray<SimulationSettings>(SerializationUtils.ReadBytesFromFileStream(stream));
        }

        /// <summary>The serializer skips the constructor: groups missing from a file get defaults.</summary>
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (Conductors == null) Conductors = new ConductorsSettings();
            if (Visualisation == null) Visualisation = new VisualisationSettings();
            if (Voltage == null) Voltage = new VoltageSettings();
        }

        public override ObsolescenceType Compare(SimulationSettingsBase settings)
        {
            SimulationSettings other = settings as SimulationSettings;
            if (other == null) throw new Exception();

            ObsolescenceType result = ObsolescenceType.NoObsoleted;
            AddObsolence(ref result, Conductors.Compare(other.Conductors));
            AddObsolence(ref result, Visualisation.Compare(other.Visualisation));
            AddObsolence(ref result, Voltage.Compare(other.Voltage));
            return result;
        }

        public override void ApplyFieldsFrom(SimulationSettingsBase settings)
        {
            SimulationSettings other = settings as SimulationSettings;
            if (other == null) throw new Exception();

            Conductors.ApplyFieldsFrom(other.Conductors);
            Visualisation.ApplyFieldsFrom(other.Visualisation);
            Voltage.ApplyFieldsFrom(other.Voltage);
        }
    }
}
