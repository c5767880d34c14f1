using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// A database link (or a database library read as one): the table row a component links to.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDatabaseLinkDocument
    {
        /// <summary>
        /// The table and field links of the row the component (in the variation, if one is given)
        /// links to; null when none. argCanceled is set when the user cancels the lookup.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ITableLink LookUpValues_Comp([In, MarshalAs(UnmanagedType.Interface)] IComponent argComponent, [In, MarshalAs(UnmanagedType.Interface)] IComponentVariation argVariation, [MarshalAs(UnmanagedType.I1)] ref bool argCanceled);
        void ClearDbCache();
    }
}
