using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The head of a vault search template.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_SearchTemplateHead
    {
    }
}
