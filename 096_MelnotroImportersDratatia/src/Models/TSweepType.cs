/*
 * Enumerates three sweep kinds by member order: linear, octave and decade steps.
 */
using System.Runtime.CompilerServices;

namespace Melnotro.Importers.Dratatia.Models
{
    public enum TSweepType
    {
        eLinearSweep,
        eOctaveSweep,
        eDecadeSweep
    }
}
