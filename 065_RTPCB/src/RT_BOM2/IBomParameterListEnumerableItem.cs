using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// One name=value pair of a parameter list.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomParameterListEnumerableItem
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();
    }
}
