/*
 * Gives read-only access to coordinate point pairs: read GetCount, then fetch each pair by index.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICoordPointPairList
    {
        int GetCount();

        RT_PCB.TCoordPointPair GetCoordPointPair(int argIndex);
    }
}
