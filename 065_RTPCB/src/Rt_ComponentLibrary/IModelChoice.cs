/*
 * Represents one model choice. It ties a required-model object to a model link object and also
 * carries two strings, a map held as text and an excluded-parts value. Each value has its own
 * getter and setter, and objects cross as COM interface pointers. IModelChoiceList stores these
 * entries and IGroup.ModelChoices hands that list out.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("1C44BD09-9910-40DC-A8ED-53843487CC5C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelChoice : IAbstractObject
    {
        IntPtr I_ObjectAddress();
        /// <summary>
        /// Interface-typed getters return COM interface pointers, which the runtime wraps as
        /// managed objects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IRequiredModel GetRequiredModel();
        void SetRequiredModel([MarshalAs(UnmanagedType.Interface)] IRequiredModel argValue);
        [return: MarshalAs(UnmanagedType.Interface)] IModelLink GetModelLink();
        void SetModelLink([MarshalAs(UnmanagedType.Interface)] IModelLink argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetMapAsString();
        void SetMapAsString([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetExcludedParts();
        void SetExcludedParts([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
