using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// The constraints of a schematic project: whether a directive has been imported into them, whether
    /// their scopes follow the schematic's directives, and the handler of the changes an ECO makes to
    /// them (an RT_SchConstraintsECOHandler.ISchConstraintsECOHandler). The constraint manager's
    /// editor (part 181) reads and edits the constraint objects through further members, which come
    /// with it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintsManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectiveImported([MarshalAs(UnmanagedType.BStr)] string uniqueId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreScopesSynchronizedWithSchematicDirectives();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetECOHandler();
        void StartTransaction([MarshalAs(UnmanagedType.I1)] bool argUndoable);
        void FinishTransaction();
    }
}
