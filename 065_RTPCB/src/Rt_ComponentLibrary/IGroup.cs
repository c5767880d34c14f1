/*
 * Describes a group in a tree. It holds a GUID, an ID, a path, an item naming scheme string and a
 * state index, and points to a parent group and a component set. It hands out a list of further
 * groups, component definitions, parameters and model choices. Callers move down through Groups()
 * and up through GetParentGroup().
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    [ComVisible(true)]
    [Guid("5B17BF6A-9CB3-4B88-879D-C0BCF972BDE4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGroup : IAbstractGroup, IAbstractItem, IGloballyIdentifiedObject
    {
        /// <summary>
        /// The first three methods repeat IGloballyIdentifiedObject's members, since an
        /// InterfaceIsIUnknown interface doesn't inherit its bases' vtable slots. Counting
        /// IUnknown's three slots, I_ObjectAddress lands in slot 3 and GetGUID in slot 4.
        /// </summary>
        IntPtr I_ObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)] string GetGUID();
        void SetGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetID();
        void SetID([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The parent comes back as the IAbstractGroup base type rather than IGroup.
        /// IPartChoiceListLinkList carries a parent of the same type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IAbstractGroup GetParentGroup();
        void SetParentGroup([MarshalAs(UnmanagedType.Interface)] IAbstractGroup argValue);
        [return: MarshalAs(UnmanagedType.Interface)] IModelChoiceList ModelChoices();
        [return: MarshalAs(UnmanagedType.Interface)] IParameterList Parameters();
        [return: MarshalAs(UnmanagedType.Interface)] IComponentType ComponentTypes();
        /// <summary>
        /// Takes the name as an [In] BSTR, the same argument IParameterList.FindByName takes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IParameter FindParameterByName([In] [MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>
        /// The state index crosses as a plain 32-bit integer and needs no marshaling attribute.
        /// </summary>
        Int32 GetStateIndex();
        void SetStateIndex(Int32 argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string GetItemNamingScheme();
        void SetItemNamingScheme([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)] IComponentSet GetComponentSet();
        void SetComponentSet([MarshalAs(UnmanagedType.Interface)] IComponentSet argValue);
        /// <summary>
        /// Returns a list of IGroup items, which lets the group hierarchy be walked level by level.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IGroupList Groups();
        [return: MarshalAs(UnmanagedType.Interface)] IComponentDefinitionList ComponentDefinitions();
        [return: MarshalAs(UnmanagedType.BStr)] string GetPath();
        void SetPAth([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
