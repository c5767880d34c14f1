using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDMInterfaceModel: the model a system design interface follows, by its kind.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDMInterfaceModel
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ModelKindString();
    }
}
