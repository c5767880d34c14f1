/*
 * Pole-zero standard waves reuse standard-wave editing, which leaves chart cursors untouched.
 */
using SDFInterfaces;
using Rt_SimView;

namespace SimView
{
    public class TGraphicallyEditPoleZeroStandardWave : TGraphicallyEditStandardWave
    {
    }
}
