/*
 * COM interface whose single method takes two double thresholds and returns an IMultiShape
 * interface pointer.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("2C316984-C2B5-481B-BEC7-9E195CC989DA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMultiShapeUtils
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMultiShape RemoveNecks(double argMinNeckWidth, double argMinIslandArea);
    };
}
