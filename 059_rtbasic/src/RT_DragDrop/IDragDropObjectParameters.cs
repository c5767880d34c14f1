using System;
using System.Runtime.InteropServices;

namespace RT_DragDrop
{
    /// <summary>
    /// A dragged object that also carries a parameter string (e.g. the StartTime of a placement).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropObjectParameters
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAsString();
        void SetAsString([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
