/*
 * Declares a single-method COM interface that asks a document view whether a reuse block object
 * lies under the cursor, answered as a one-byte boolean.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RT_Workspace
{
    [Guid("F2847D05-C231-47C7-93F0-E225E29DB08C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IContextMenuServerDocumentView
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsReuseBlockObjectUnderCursor();
    }
}
