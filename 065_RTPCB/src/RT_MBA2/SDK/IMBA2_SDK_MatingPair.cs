using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// A mate between two items of the assembly.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA2_SDK_MatingPair : IMBA2_SDK_CoreObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA2_SDK_MatingItem GetItemA();

        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA2_SDK_MatingItem GetItemB();
    }
}
