using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host window an external form is placed in (IExternalForm.SetParentWindow); no caller
    /// names a member.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExternalFormHolder
    {
    }
}
