/*
 * COM interface over a registry of plugin items: items are created, then added, removed or updated
 * as interface pointers, enumerated through GetCount and GetItem, looked up by a GUID or HRID
 * string, and persisted with Save.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Because the interface derives from IUnknown, member order fixes the vtable slots; reordering
    /// or inserting methods breaks native callers built against this layout.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("EE591CB7-B83E-4606-9FD0-AD65E977C055")]
    public interface IPluginsRegistry 
    {

        void AddItem([In][MarshalAs(UnmanagedType.Interface)] IPluginsRegistryItem argPluginRegistryItem);

        void RemoveItem([In][MarshalAs(UnmanagedType.Interface)] IPluginsRegistryItem argPluginRegistryItem);

        void UpdateItem([In][MarshalAs(UnmanagedType.Interface)] IPluginsRegistryItem argPluginRegistryItem);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPluginsRegistryItem CreatePluginsRegistryItem();

        int GetCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPluginsRegistryItem GetItem(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPluginsRegistryItem FindItemByGuid([In][MarshalAs(UnmanagedType.BStr)] string argGuid);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPluginsRegistryItem FindItemByHRID([In][MarshalAs(UnmanagedType.BStr)] string argHRID);

        void Save();

        void Lock();

        void Unlock();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBetaExtensionExists();
    }
}
