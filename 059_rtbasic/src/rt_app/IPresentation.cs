using System;
using System.Runtime.InteropServices;

namespace rt_app
{
    /// <summary>
    /// How a publishing destination presents itself.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPresentation
    {
    }
}
