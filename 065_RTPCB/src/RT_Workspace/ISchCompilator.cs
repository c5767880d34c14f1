using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Compiles schematic projects, continuously unless suspended for a project.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchCompilator
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool SuspendContinuousCompilation([In, MarshalAs(UnmanagedType.BStr)] string argProjectFileName);
        void ResumeContinuousCompilation([In, MarshalAs(UnmanagedType.BStr)] string argProjectFileName);
    }
}
