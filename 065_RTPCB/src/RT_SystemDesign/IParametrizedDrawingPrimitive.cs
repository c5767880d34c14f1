using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A drawing object that carries parameters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParametrizedDrawingPrimitive
    {
    }
}
