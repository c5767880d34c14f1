using Address_Book;
using static Address_Book.Windows_API;
using SDFInterfaces;
using Rt_SimView;

using rt_basic; using rt_util;

namespace SimView
{
    /// <summary>
    /// Histogram drawing in cellular plots reuses the standard histogram drawing unchanged.
    /// </summary>
    public class TDrawHistogramCellularWave : TDrawHistogramStandardWave
    {
    }
}
