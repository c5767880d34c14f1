using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// A multi-board assembly document as the SDK sees it: its data model, and parts removed or
    /// placed by id.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA2_SDK_Document
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMBA2_SDK_DataModel GetDataModel();

        void RemovePart([MarshalAs(UnmanagedType.Interface)] IMBA2_SDK_Part argPart);

        void SetPartTransformByPartId(int argPartId, TMBAMat4 argTransform);
    }
}
