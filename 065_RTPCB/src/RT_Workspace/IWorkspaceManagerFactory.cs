/*
 * Declares a COM-visible, IUnknown-based factory interface whose one method takes an IProject and
 * returns an IVariantManager, both marshalled as COM interface pointers.
 */
using Melnotro.Interfaces;
using RT_CustomComponentInterface;
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Interface of a creator class for IVariantManager
    /// </summary>
    [ComVisibleAttribute(true), Guid("E4196E36-8A3E-4463-9217-C26487284E6F")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWorkspaceManagerFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariantManager CreateVariantManager([In, MarshalAs(UnmanagedType.Interface)] IProject argProject);
    }
}
