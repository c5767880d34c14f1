/*
 * Pole-zero cellular waves reuse cellular-wave editing, including cellular drag handling.
 */
using SDFInterfaces;
using Rt_SimView;

namespace SimView
{
    public class TGraphicallyEditPoleZeroCellularWave : TGraphicallyEditCellularWave
    {
    }
}
