using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// A face of a component that a mate refers to.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA2_SDK_Face : IMBA2_SDK_CoreObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA2_SDK_Component GetComponent();
    }
}
