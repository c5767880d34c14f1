using Address_Book;
using static Address_Book.Windows_API;
using SDFInterfaces;
using Rt_SimView;

namespace SimView
{
    /// <summary>
    /// Uses standard wave editing unchanged.
    /// </summary>
    public class TGraphicallyEditPoleZeroStandardWave : TGraphicallyEditStandardWave
    {
    }
}
