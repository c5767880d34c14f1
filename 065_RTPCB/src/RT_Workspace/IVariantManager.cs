using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_ClientServerInterface;
namespace RT_Workspace
{
    /// <summary>
    /// Host interface IVariantManager.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVariantManager
    {
        void Export_ToFile([MarshalAs(UnmanagedType.Interface)] IOptionsWriter writer, [MarshalAs(UnmanagedType.I1)] bool padPasteMaskOutputForVariants);
        void Import_FromFile([MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.I1)] bool padPasteMaskOutputForVariants);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentLibraryLink DM_CreateComponentLibraryLink();
        void DM_RemoveGroup(int index);
        void DM_FixVariationAfterUniqueIdChange([MarshalAs(UnmanagedType.BStr)] string oldUniqueId, [MarshalAs(UnmanagedType.BStr)] string newUniqueId, [MarshalAs(UnmanagedType.BStr)] string physicalDesignator, [MarshalAs(UnmanagedType.BStr)] string projectVariantUniqueId, [MarshalAs(UnmanagedType.BStr)] string projectVariantDescription, [MarshalAs(UnmanagedType.I1)] bool removeOriginal);
        void DM_RemoveVariant(int index);
        int DM_VariantCount();
        int DM_GroupCount();
        void DM_Destroy();
        void DM_RemoveRedundantVariations();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_Variant(int index);
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_CurrentProjectVariant();
        // What 167's projects and outputs ask of a project's variant manager (163's implements them):
        // the current variant and its setting (with or without notification, or silently), the
        // "no variant", a variant by its description, a new variant and its addition.
        void DM_SetCurrentProjectVariant([MarshalAs(UnmanagedType.Interface)] IProjectVariant projectVariant);
        void DM_SetCurrentProjectVariantSilently([MarshalAs(UnmanagedType.Interface)] IProjectVariant projectVariant);
        void DM_SetCurrentProjectVariantNoNotification([MarshalAs(UnmanagedType.Interface)] IProjectVariant projectVariant);
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_NoVariant();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_FindVariantByDescription([MarshalAs(UnmanagedType.BStr)] string description);
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_CreateProjectVariant();
        void DM_AddVariant([MarshalAs(UnmanagedType.Interface)] IProjectVariant projectVariant);
        // What the variant manager plug-in (156) asks of it: a group by index, a new group, a new
        // variant.
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantGroup DM_Group(int index);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantGroup DM_AddGroup();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_AddVariant();
    }
}
