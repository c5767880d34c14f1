using System;
using System.Collections.Generic;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    /// <summary>
    /// An impedance profile of the layer stack: its target impedance and tolerance and the
    /// transmission lines that realise it per layer.
    /// </summary>
    public class ImpedanceProfileData
    {
        public ImpedanceProfileData(Guid id, string name, ImpedanceProfileType type, ElectricResistanceValue impedance, RelativeValue tolerance)
        {
            Id = id;
            Name = name;
            Type = type;
            Impedance = impedance;
            Tolerance = tolerance;
        }

        public Guid Id { get; }
        public string Name { get; set; }
        public ImpedanceProfileType Type { get; }
        public ElectricResistanceValue Impedance { get; set; }
        public RelativeValue Tolerance { get; set; }
        public IList<TraceImpedanceData> TransmissionLines { get; } = new List<TraceImpedanceData>();

        public override string ToString() => Name;
    }
}
