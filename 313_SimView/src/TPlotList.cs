/*
 * Narrows the primitive list's indexer so that items read as IPlot, or as null otherwise.
 */
namespace SimView;



using rt_basic;
using SDFInterfaces;

public class TPlotList : TPrimitiveList, IPlotList {
    public IPlot GetProperty_Plot(int argIndex) { return base[argIndex] as IPlot; }

    public new IPlot this[int index] {
        get { return GetProperty_Plot(index); }
    }
}
