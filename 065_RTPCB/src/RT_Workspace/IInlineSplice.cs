using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IInlineSplice: an inline splice of a compiled harness document. The callers use
    /// only the design object members, which it inherits.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInlineSplice : IDMObject
    {
    }
}
