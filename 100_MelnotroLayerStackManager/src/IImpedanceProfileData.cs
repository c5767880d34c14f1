/*
 * Read-only impedance profile data: Guid id, custom and auto names, profile type, an impedance
 * value and a relative percent tolerance.
 */
using System;
using Melnotro.Data.Dimensional;

namespace Melnotro.LayerStackManager
{
    public interface IImpedanceProfileData
    {
        Guid Id { get; }

        string CustomName { get; }

        string AutoName { get; }

        ImpedanceProfileType Type { get; }

        ElectricResistanceValue Impedance { get; }

        RelativePercentValue Tolerance { get; }
    }
}
