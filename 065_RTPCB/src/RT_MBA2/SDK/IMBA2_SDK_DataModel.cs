using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// The assembly's parts and the mates between their faces.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA2_SDK_DataModel : IMBA2_SDK_CoreObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA2_SDK_ArrayList GetParts();

        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA2_SDK_ArrayList GetMates();
    }
}
