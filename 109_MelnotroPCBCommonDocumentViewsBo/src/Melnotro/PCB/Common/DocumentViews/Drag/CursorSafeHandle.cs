/*
 * Wraps a native handle value in a SafeHandle that always reports itself valid and cannot release
 * what it holds.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.PCB.Common.DocumentViews.Drag;

public class CursorSafeHandle : SafeHandle
{
    /// <summary>
    /// With ownsHandle left at false, SafeHandle does not call ReleaseHandle when disposed.
    /// </summary>
    public CursorSafeHandle(nint invalidHandleValue, bool ownsHandle = false) : base(invalidHandleValue, ownsHandle)
    {
    }

    protected override bool ReleaseHandle()
    {
        throw new NotSupportedException();
    }

    public override bool IsInvalid => false;
}
