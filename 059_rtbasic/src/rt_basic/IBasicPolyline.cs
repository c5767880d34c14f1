using System;
using System.Runtime.InteropServices;

namespace rt_basic
{
    /// <summary>
    /// A polyline primitive as the host's editors pass it (SCHInterfaces mode setters); no caller
    /// names a member.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBasicPolyline
    {
    }
}
