using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// An object of the multi-board assembly SDK: what kind it is and the document it belongs to.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA2_SDK_CoreObject
    {
        RT_MBA.Types.TMBAObjectKind GetObjectKind();

        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA2_SDK_Document GetDocument();
    }
}
