using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The model choices of a component item (Rt_ComponentLibrary.IAbstractItem.ModelChoices); no
    /// caller names a member.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelChoiceList
    {
    }
}
