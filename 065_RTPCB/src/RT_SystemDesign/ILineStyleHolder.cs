using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A drawing object drawn with a line style.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILineStyleHolder
    {
    }
}
