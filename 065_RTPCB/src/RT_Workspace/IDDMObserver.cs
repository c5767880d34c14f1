using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDDMObserver: hears of a compiled project's objects added, updated and removed
    /// between BeginUpdate and EndUpdate (the schematic compilator calls its registered observers).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDDMObserver
    {
        void BeginUpdate([MarshalAs(UnmanagedType.BStr)] string projectPath);
        void ObjectAdded([MarshalAs(UnmanagedType.Interface)] IDMObject udmObject);
        void ObjectUpdated([MarshalAs(UnmanagedType.Interface)] IDMObject udmObject);
        void ObjectRemoved(IntPtr udmObjectId);
        void EndUpdate();
        void Compiled([MarshalAs(UnmanagedType.BStr)] string projectPath, [MarshalAs(UnmanagedType.Interface)] IDocument flattenedDocument);
    }
}
