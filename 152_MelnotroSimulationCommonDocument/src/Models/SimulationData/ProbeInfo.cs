using System;
using RT_Workspace;
using Melnotro.Simulation.Common.DocumentViews.Models.Preparation;

namespace Melnotro.Simulation.Common.DocumentViews.Models.SimulationData
{
    /// <summary>
    /// Stores probe information to compare it with another probe.
    /// </summary>
    public class ProbeInfo
    {
        private readonly INetItem probe;

        public ProbeInfo(INetItem probe)
        {
            this.probe = probe;
            // Custom name, value and color are copied at construction so later edits to the probe
            // do not alter this snapshot.
            Probe = new ProbeSource(probe);
            // A null probe gets location 0, 0, but is still invalid for comparison.
            X = probe?.DM_LocationX() ?? 0;
            Y = probe?.DM_LocationY() ?? 0;
            CustomName = Probe.CustomName;
            Value = Probe.Value;
            Color = Probe.Color;
        }

        public ProbeSource Probe { get; }

        private bool IsValid => probe != null;
        
        private int X { get; }
        private int Y { get; }
        private string CustomName { get; }
        private string Value { get; }
        private uint? Color { get; }

        /// <summary>
        /// Determines whether the specified probe have the same information.
        /// </summary>
        /// <param name="other">The probe to compare with.</param>
        /// <returns>True if the specified probe have the same information; otherwise, false.</returns>
        public bool Equals(ProbeInfo other) =>
            CheckIsValid(other)
            && CheckLocation(other)
            && CheckColor(other)
            && CheckCustomName(other)
            && CheckValue(other);
        
        private bool CheckIsValid(ProbeInfo other) => IsValid && other.IsValid;
        /// <summary>
        /// Moving a probe on the sheet counts as a change.
        /// </summary>
        private bool CheckLocation(ProbeInfo other) => X == other.X && Y == other.Y;
        private bool CheckColor(ProbeInfo other) => Color == other.Color;
        private bool CheckCustomName(ProbeInfo other) => string.Equals(CustomName, other.CustomName, StringComparison.OrdinalIgnoreCase);
        private bool CheckValue(ProbeInfo other) => string.Equals(Value, other.Value, StringComparison.OrdinalIgnoreCase);
    }
}
