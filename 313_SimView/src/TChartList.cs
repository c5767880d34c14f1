/*
 * A chart list: a TPrimitiveList exposed as IChartList, adding nothing.
 */
namespace SimView;



using rt_basic;
using SDFInterfaces;

public class TChartList : TPrimitiveList, IChartList {
}
