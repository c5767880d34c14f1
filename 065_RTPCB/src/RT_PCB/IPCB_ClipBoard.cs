/*
 * Declares a one-method COM contract that returns, for a TObjectSet argument, a 32-bit primitive
 * count from the native clipboard object.
 */
using System;
using Basic;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("08FF613C-97DA-4E59-9F54-4EC1A49F7A6C")]

    public interface IPCB_ClipBoard
    {
        int GetPrimitiveCount(TObjectSet argObjSet);
    }
}
