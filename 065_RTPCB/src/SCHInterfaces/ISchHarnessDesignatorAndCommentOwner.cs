using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a harness object that shows a designator and a comment (harness wires): the
    /// two parameters, and putting them back at their default places.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessDesignatorAndCommentOwner
    {
        IDesignator GetState_Designator();
        ISchParameter GetState_Comment();
        void ResetDesignatorAndCommentPosition();
    }
}
