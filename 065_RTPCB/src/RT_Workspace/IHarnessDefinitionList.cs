#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The IHarnessDefinitionList interface exposes the properties and methods of a harness definition list.
    /// </summary>
    [ComVisible(true)]
    [Guid("114EDF44-5297-487B-95F1-814C49B84CF0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessDefinitionList
    {
        /// <summary>
        /// For internal use only.
        /// </summary>
        IntPtr DM_ObjectAddress();
        /// <summary>
        /// For internal use only.
        /// </summary>
        IntPtr DM_AdaptedObjectAddress();

        /// <summary>
        /// For internal use only.
        /// </summary>
        void DM_LoadHarnessDefinitions();

        /// <summary>
        /// Returns the number of harness definitions in the list. Using this and the index, you can enumerate the harness definitions.
        /// </summary>
        int DM_GetState_HarnessDefinitionCount();
        /// <summary>
        /// Returns the n-th harness definition by index, where n is the value given for the argIndex parameter.
        /// </summary>
        /// <param name="argIndex">Index of the harness definition.</param>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IHarnessDefinition DM_GetState_HarnessDefinition_ByIndex(int argIndex);
        /// <summary>
        /// Returns the harness definition with the given type.
        /// </summary>
        /// <param name="argType">"Type" of the harness definition.</param>
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        IHarnessDefinition DM_GetState_HarnessDefinition_ByType([MarshalAs(UnmanagedType.BStr)] string argType);

        /// <summary>
        /// Name of the harness definition list
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_GetState_Name();
    }
}
