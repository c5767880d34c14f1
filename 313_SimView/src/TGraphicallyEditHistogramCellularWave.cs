using Address_Book;
using static Address_Book.Windows_API;
using SDFInterfaces;
using Rt_SimView;

namespace SimView
{
    /// <summary>
    /// Uses cellular wave editing unchanged.
    /// </summary>
    public class TGraphicallyEditHistogramCellularWave : TGraphicallyEditCellularWave
    {
    }
}
