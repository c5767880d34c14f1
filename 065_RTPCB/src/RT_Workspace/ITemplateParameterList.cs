/*
 * Declares the COM interface for a collection of template parameters. It can build, add, find,
 * count, fetch by position and remove entries.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [Guid("7A2A41BF-2630-4AA9-BD01-B8253D44682D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface ITemplateParameterList
    {
        void Add([In, MarshalAs(UnmanagedType.Interface)] ITemplateParameter argParameter);

        void Clear();

        Int32 IndexOf([In, MarshalAs(UnmanagedType.Interface)] ITemplateParameter argParameter);

        Int32 GetCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        ITemplateParameter GetParameterByIndex(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        ITemplateParameter NewTemplateParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Removal by position and removal by interface pointer need separate names and slots,
        /// because COM interfaces cannot overload a method name.
        /// </summary>
        void RemoveByIndex(int argIndex);
        void Remove([In, MarshalAs(UnmanagedType.Interface)] ITemplateParameter argParameter);
    }
}
