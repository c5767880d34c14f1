using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a harness object that shows a designator and a comment (harness wires). No
    /// file of the tree calls a member through it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessDesignatorAndCommentOwner
    {
    }
}
