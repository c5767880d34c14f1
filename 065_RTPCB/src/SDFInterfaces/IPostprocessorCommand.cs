/*
 * Declares a single-method COM command: Run takes no arguments and returns nothing, so any result
 * is carried by side effects.
 */
using BasicTypes;
using rt_basic;
using Rt_SimView;
using RT_VCLCallerInterface;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FD03075F-7A2D-45B0-AC9B-ED1499C46FD3")]
    public interface IPostprocessorCommand
    {
        void Run();
    }
}
