using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// An object of the document that the user can select.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectableObject
    {
    }
}
