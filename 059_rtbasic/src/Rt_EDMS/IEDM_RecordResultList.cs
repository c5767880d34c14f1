using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The results of an edit of several vault records, one a record.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_RecordResultList : IEDM_Result, IEDM_Object
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_RecordResult AddRecord();
        void ClearRecords();
        void DeleteRecord([In] int argIndex);
        int GetFirstErrorIndex();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_RecordResult GetRecord([In] int argIndex);
        int GetRecordsCount();
    }
}
