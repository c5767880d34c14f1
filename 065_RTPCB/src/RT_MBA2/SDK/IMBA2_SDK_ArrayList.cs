using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// A list of SDK objects, indexed from 0 to GetCount() - 1.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA2_SDK_ArrayList
    {
        int GetCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA2_SDK_CoreObject GetItems(int argIndex);
    }
}
