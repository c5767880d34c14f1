/*
 * Declares read access to a life-cycle definition, with its content type links and its stages each
 * read as a count and then by index.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A life-cycle definition: its stages in order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_LifeCycleDefinition
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetControlPerContentType();
        int GetContentTypeLinkCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ContentTypeLink GetContentTypeLink([In] int argIndex);
        /// <summary>
        /// Looks a link up by content type GUID instead of walking the indexed list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ContentTypeLink FindContentTypeLink([In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID);
        int GetStageCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleStage GetStage([In] int argIndex);
        /// <summary>
        /// The management mode comes back as a TULB_LifeCycleManagement enum value.
        /// </summary>
        TULB_LifeCycleManagement GetLifeCycleManagement();
    }
}
