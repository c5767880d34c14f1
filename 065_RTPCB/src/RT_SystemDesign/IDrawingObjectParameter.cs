using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A parameter of an object on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectParameter
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
    }
}
