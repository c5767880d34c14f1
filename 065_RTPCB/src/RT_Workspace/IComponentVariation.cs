using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// How one component (by designator) differs in a project variant: not fitted, or fitted as an
    /// alternate part with its own parameter values.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentVariation
    {
        TVariationKind DM_VariationKind();
        /// <summary>
        /// Null when the variation does not change that parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterVariation DM_FindParameterVariation([MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
        void DM_SetUniqueId([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PhysicalDesignator();
        void DM_SetPhysicalDesignator([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetVariationKind(TVariationKind argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_AlternatePart();
        void DM_SetAlternatePart([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentLibraryLink DM_AlternateLibraryLink();
        int DM_VariationCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterVariation DM_Variations(int argIndex);
        void DM_RemoveParameterVariation(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_TryApplyAlternateComponent([MarshalAs(UnmanagedType.Interface)] object argReferenceComponent, [MarshalAs(UnmanagedType.I1)] bool argCheckOnly, [MarshalAs(UnmanagedType.I1)] bool argUpdateParameters);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameterVariation DM_AddParameterVariation();
            [return: MarshalAs(UnmanagedType.Interface)]
        IParameterVariation DM_AddVariation([MarshalAs(UnmanagedType.BStr)] string argParameterName, [MarshalAs(UnmanagedType.BStr)] string argVariedValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsRedundant();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectVariant DM_ProjectVariant();
        void DM_RemoveParameterVariationByName([MarshalAs(UnmanagedType.BStr)] string argName);
        void DM_RemoveRedundantParameterVariations();
        void DM_SetNeedsUpdate([MarshalAs(UnmanagedType.I1)] bool argValue);
        // What the variant manager plug-in (156) sets and reads: the kind without a recompile, the
        // group option the variation comes from (its unique id).
        void DM_SetVariationKindWithNoCompilation(TVariationKind argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ReferenceGroupOption();
        void DM_SetReferenceGroupOption([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
