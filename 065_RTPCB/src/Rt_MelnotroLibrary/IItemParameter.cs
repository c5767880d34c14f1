using System.Runtime.InteropServices;

namespace Rt_MelnotroLibrary
{
    /// <summary>
    /// A named parameter of a library item (a supplier part's extra parameters): its name, value and unit.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IItemParameter
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Unit();
    }
}
