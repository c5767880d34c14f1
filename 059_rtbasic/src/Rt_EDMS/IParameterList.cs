using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The parameters of a component item (Rt_ComponentLibrary.IAbstractItem.Parameters); no caller
    /// names a member.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameterList
    {
    }
}
