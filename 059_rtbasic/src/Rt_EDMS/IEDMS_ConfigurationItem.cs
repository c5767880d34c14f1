using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Host interface IEDMS_ConfigurationItem: an item an environment configuration names (an output
    /// job, a template ...), by its vault revision, and whether the configuration requires it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_ConfigurationItem
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRequired();
        [return: MarshalAs(UnmanagedType.BStr)]
        string RevisionGUID();
        // The vault revision of the item once read (null until then).
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_ItemRevision ItemRevision();
        void SetItemRevision([In, MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string RevisionHRID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Description();
    }
}
