using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>A vault edit's result with a record for each object it touched (in the order asked).</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_AsyncRecordResultList : IEDM_AsyncBasicResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        new IEDM_RecordResultList GetResult();
    }

    /// <summary>How many items folders hold.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_FolderItemsCountResult : IEDM_AsyncBasicResult
    {
        int GetItemsCount();
    }
}
