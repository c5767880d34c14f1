using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// One side of a mate: the face it holds.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA2_SDK_MatingItem : IMBA2_SDK_CoreObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA2_SDK_Face GetFace();
    }
}
