using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A group of the nets of a connection.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectConnectionNetGroup
    {
    }
}
