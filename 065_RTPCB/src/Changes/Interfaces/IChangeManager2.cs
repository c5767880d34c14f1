using System;
using System.Runtime.InteropServices;

namespace Changes.Interfaces
{
    /// <summary>
    /// The change manager's newer interface; no file calls a member of its own.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChangeManager2 : RT_Workspace.IChangeManager
    {
    }
}
