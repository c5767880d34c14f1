using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// A component of a part (the board itself or one of its components).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA2_SDK_Component : IMBA2_SDK_CoreObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA2_SDK_Part GetPart();
    }
}
