using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// One entity of a batch release: the item and revision it is released as, its folder, texts,
    /// life cycle, revision naming, parameters and the entity itself.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_ReleaseEntityData
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGUID();
        void SetItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetItemHRID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetFolderGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetComment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetLifeCycleDefinitionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetRevisionNamingSchemeGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetEntity([In, MarshalAs(UnmanagedType.IUnknown)] object argEntity);
    }
}
