using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a pin's name or designator text: whether it is positioned automatically.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchPinText : IGraphicalObject, IBasicContainer
    {
        bool GetState_Autoposition();
        void SetState_Autoposition(bool value);
    }
}
