using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// The component library manager: the component library server ("UnifiedComponent") makes
    /// component templates and their entries, and hands out the component library open now.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentLibraryManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplate CreateTemplate();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateParameter CreateTemplateParameter();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateModelLink CreateTemplateModelLink();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentTemplateComponentType CreateTemplateComponentType();

        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentLibraryDocument GetCurrentComponentLibrary();

        /// <summary>The vault's component types with the component template each is associated with.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetComponentTypeComponentTemplatePairList();

        /// <summary>The same list, handed to the callback as an IComponentLibraryAsyncResultList.</summary>
        void GetComponentTypeComponentTemplatePairListAsync([In, MarshalAs(UnmanagedType.Interface)] IComponentLibraryAsyncCallback argCallback);

        /// <summary>The create-component dialog: the chosen component template's revision, component and component type; false when cancelled.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunCreateComponentDialog([MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IULB_ItemRevision argComponentTemplateRevision, [MarshalAs(UnmanagedType.Interface)] out object argComponent, [MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IULB_Tag argComponentType);
    }
}
