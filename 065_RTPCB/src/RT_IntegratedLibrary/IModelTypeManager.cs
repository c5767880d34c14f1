/*
 * Exposes the known component model types in two ways: looked up by name, or enumerated by reading
 * ModelTypeCount and calling ModelTypeAt for each index.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// Knows the model types components may have.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelTypeManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelType ModelTypeFromName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        int ModelTypeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelType ModelTypeAt(int argIndex);
    }
}
