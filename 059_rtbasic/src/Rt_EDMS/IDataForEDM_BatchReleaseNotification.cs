using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The data of a batch release notification: the released revisions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataForEDM_BatchReleaseNotification
    {
        int GetRevisionsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision GetRevisions([In] int index);
    }
}
