/*
 * Histogram waves on cellular plots draw exactly like standard histogram waves.
 */
using SDFInterfaces;
using Rt_SimView;

using rt_basic;

namespace SimView
{
    public class TDrawHistogramCellularWave : TDrawHistogramStandardWave
    {
    }
}
