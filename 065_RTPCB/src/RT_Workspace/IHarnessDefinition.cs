#pragma warning disable 1591

using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The IHarnessDefinition interface exposes the properties and methods of a harness definition.
    /// </summary>
    [ComVisible(true)]
    [Guid("715D0211-34D0-45A7-8916-77D302B6648C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessDefinition
    {
        /// <summary>
        /// For internal use only.
        /// </summary>
        IntPtr DM_ObjectAddress();
        /// <summary>
        /// For internal use only.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_GetState_HarnessID();

        /// <summary>
        /// Number of parameters stored in the harness definition document.
        /// </summary>
        int DM_GetState_EntryCount();
        /// <summary>
        /// Returns the parameter at the specified index in the harness definition document
        /// </summary>
        /// <param name="argIndex"></param>
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string DM_GetState_Entry(int argIndex);
    }
}
