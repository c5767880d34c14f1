/*
 * Declares a COM contract for a collection of boards that is read by count and integer index, with
 * add, remove-by-reference and clear operations.
 */
using System;
using System.Runtime.InteropServices;
    namespace RT_PCB
    {
        [ComVisible(true)]
        [Guid("1DF11078-FE9C-4F04-8898-11A06113F333"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IPCB_BoardCollection
        {
            int GetCount();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_Board GetBoard(int argIndex);
            void AddBoard([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
            void RemoveBoard([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
            void Clear();
        }
    }
