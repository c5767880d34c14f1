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

        // The compiled board project of a project file, and the schematic data model utilities (ISch_DataModelUtils).
        [return: MarshalAs(UnmanagedType.Interface)]
        IDDMBoardProject GetDDMProject([In, MarshalAs(UnmanagedType.BStr)] string argProjectFullPath);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSchDataModelUtils();
    }
}
