using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// An object on a system design drawing that stands for a logical object of the design.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILogicalObjectHolder
    {
    }
}
