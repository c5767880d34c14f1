using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IPinPair: a named pair of pins that a constraint applies to, with the
    /// primitives it joins (read by index up to their count) and whether it comes from the source
    /// documents.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPinPair : IDMObject
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsSource();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMObject DM_Primitive(int argIndex);
        int DM_PrimitivesCount();
    }
}
