using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    /// <summary>
    /// Dialog that shares a project.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShareProjectDialog
    {
    }
}
