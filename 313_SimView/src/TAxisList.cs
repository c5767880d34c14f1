/*
 * An axis list: a TPrimitiveList exposed as IAxisList, adding nothing.
 */
namespace SimView;



using rt_basic;
using SDFInterfaces;

public class TAxisList : TPrimitiveList, IAxisList {
}
