using System;
using System.Runtime.InteropServices;

namespace PadViaLibraryDragDrop
{
    /// <summary>
    /// The pad/via templates a drag carries to the board editor, by the native objects' addresses
    /// (IPCB_PadViaTemplate.I_ObjectAddress); handed to the GUI manager's BeginDragDrop.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropPadViaTemplateList : RT_DragDrop.IDragDropObject
    {
        void InsertTemplate(IntPtr argTemplateAddress);

        int GetState_Count();
    }
}
