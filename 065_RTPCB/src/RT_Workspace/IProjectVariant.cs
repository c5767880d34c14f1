/*
 * Exposes one variant of a project to native code through an IUnknown-based COM interface: its
 * identity, name and description, a list of parameters, a list of component variations, four
 * option flags and its owning project. Lists are read as a count plus an indexed getter and grow
 * through add calls, and variations can also be looked up by designator, unique id, part or unique
 * id name. Slots follow declaration order, so new members belong at the end.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// A variant of a project.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectVariant
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Description();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();
        int DM_ParameterCount();
        /// <summary>
        /// Paired with DM_ParameterCount to walk the parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        /// <summary>
        /// Null when the variant leaves the component with that designator as it is.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentVariation DM_FindComponentVariationByDesignator([MarshalAs(UnmanagedType.BStr)] string argDesignator);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentVariation DM_FindComponentVariationByUniqueId([MarshalAs(UnmanagedType.BStr)] string argUniqueId);
        void DM_SetName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetDescription([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// DM_VariationCount and DM_Variations walk the variations by index, in the same way as the
        /// parameter pair.
        /// </summary>
        int DM_VariationCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentVariation DM_Variations(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentVariation DM_AddComponentVariation();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_Project();
            /// <summary>
            /// The four option flags cross as one-byte booleans, as do the matching setters at the
            /// end of the interface.
            /// </summary>
            [return: MarshalAs(UnmanagedType.I1)]
        bool DM_OverwriteSchematicSymbol();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_OverwritePCBFootprint();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_AllowFabricationOutputs();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_AllowVariationPastMask();
        void DM_AddParameter([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// All four arguments go in by value, as BSTRs and a one-byte bool; the outcome comes back
        /// only as the returned bool, not through the arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_FixVariationAfterUniqueIdChange([MarshalAs(UnmanagedType.BStr)] string argOldUniqueId, [MarshalAs(UnmanagedType.BStr)] string argNewUniqueId, [MarshalAs(UnmanagedType.BStr)] string argPhysicalDesignator, [MarshalAs(UnmanagedType.I1)] bool argRemoveOriginal);
        void DM_SetUniqueId([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentVariation DM_FindComponentVariationByPart([MarshalAs(UnmanagedType.Interface)] IPart argComponent);
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentVariation DM_FindComponentVariationByUniqueIdName([MarshalAs(UnmanagedType.BStr)] string argUniqueId);

        // Adds the variations of the component to the list; false when it has none.
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_FindComponentVariations([MarshalAs(UnmanagedType.Interface)] IPart argComponent, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argVariations);

        // What the variant manager plug-in (156) sets when it saves a variant: its variations and
        // parameters removed, its overwrite and output options.
        void DM_RemoveComponentVariation(int argIndex);
        void DM_RemoveParameter([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        /// <summary>
        /// These setters sit after every getter rather than beside them; since native callers bind
        /// by slot, that order must stay.
        /// </summary>
        void DM_SetOverwriteSchematicSymbol([MarshalAs(UnmanagedType.I1)] bool argValue);
        void DM_SetOverwritePCBFootprint([MarshalAs(UnmanagedType.I1)] bool argValue);
        void DM_SetAllowFabricationOutputs([MarshalAs(UnmanagedType.I1)] bool argValue);
        void DM_SetAllowVariationPastMask([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
