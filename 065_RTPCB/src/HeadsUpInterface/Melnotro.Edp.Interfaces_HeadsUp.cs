/*
 * Declares two COM-visible IUnknown-based interfaces, each found through QueryInterface by its own
 * Guid. Their declared member order fixes the vtable slots, so reordering members changes which
 * native method a call reaches.
 */
using System;
using System.Runtime.InteropServices;

namespace HeadsUpInterface
{
    [Guid("5F2E09A8-E246-4E25-949B-AB7A24FA194B")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHeadsUpContentHandlerIntf
    {
        void DoNotUse_HandleHeadsUpContent_0();
    }

    [Guid("870174C7-027F-4696-A08D-E1DB173915EF")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHeadsUpContentHandler
    {
        void DoNotUse_ClearContentHandlers_0();

        void DoNotUse_AddContentHandler_1();

        void DoNotUse_AddContentHandler_2();

        void DoNotUse_RemoveContentHandler_3();

        void DoNotUse_RemoveContentHandler_4();

        void DoNotUse_AddGroup_5();

        void DoNotUse_ClearContent_6();
    }
}
