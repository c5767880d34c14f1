/*
 * Declares a COM contract holding a list of serialized extra-data strings, read by count and index
 * as BSTRs, appended one at a time and cleared together.
 */
using System;
using System.Runtime.InteropServices;
    namespace RT_PCB
    {
        [ComVisible(true)]
        [Guid("452F99C0-B743-4A17-BC1F-82AC7AF838F0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IPCB_BoardConstraintManager
        {
            int GetState_ConstraintManagerExtraDataCount();
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            string GetState_ConstraintManagerExtraData([In] int argIndex);
            void AddConstraintManagerExtraData([In] [MarshalAs(UnmanagedType.BStr)] string argSerializedData);
            void ClearConstraintManagerExtraDatas();
        }
    }
