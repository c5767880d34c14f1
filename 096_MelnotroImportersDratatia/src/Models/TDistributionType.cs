/*
 * Enumerates three distribution kinds by member order: Gaussian, worst case and uniform.
 */
using System.Runtime.CompilerServices;

namespace Melnotro.Importers.Dratatia.Models
{
    public enum TDistributionType
    {
        eGaussian,
        eWorstCase,
        eUniform
    }
}
