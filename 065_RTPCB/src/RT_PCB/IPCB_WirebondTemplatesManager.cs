/*
 * Declares the COM vtable contract for managing wirebond templates: it hands out a template
 * factory, looks up and deletes templates by string ID, adds templates, lists them and creates an
 * iterator. The runtime fixes vtable slot order from declaration order, so members must not be
 * reordered.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("A65A024A-39F8-4A2E-85EC-3494114F5848")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_WirebondTemplatesManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WirebondTemplateFactory GetTemplateFactory();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WirebondTemplate GetTemplateByID([In] string argWirebondTemplateID);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_SafeInterfaceList.ISafeInterfaceList GetTemplates();

        void AddTemplate([In, MarshalAs(UnmanagedType.Interface)] IPCB_WirebondTemplate argWirebondTemplate);

        void DeleteTemplate([In] string argWirebondTemplateID);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WirebondTemplatesIterator CreateIterator();
    }
}
