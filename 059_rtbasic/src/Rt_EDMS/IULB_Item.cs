using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A vault item: identity, folder, content type, life-cycle definition, revision naming scheme
    /// and parameters (its revisions are IULB_ItemRevision).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_Item : IEDM_Record
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRID();
        void SetHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetFolderGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFolderGUID();
        void SetContentTypeGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetLifeCycleDefinitionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetRevisionNamingSchemeGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLifeCycleDefinitionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionNamingSchemeGUID();
        int GetParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName([In] int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterValue([In] int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsActive();
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetRevisions();
        /// <summary>The content type of the item (schematic, schematic library ...).</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetContentTypeGUID();
        // Whether the user may update the item (068 checks it before editing part choices).
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanUpdate();
        void AddParameter([In, MarshalAs(UnmanagedType.Interface)] IEDM_Parameter argParameter);
    }
}
