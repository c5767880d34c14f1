/*
 * Declares a one-member COM interface, reached through IUnknown, that hands back the net name as
 * an ISch_Parameter interface pointer.
 */
namespace Rt_Schematic;

using global::System.Runtime.InteropServices;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("54D20D6E-8BF5-46DC-B6A7-00C4ABE85301")]
public interface ISch_HarnessNetNameOwner
{
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_Parameter GetState_SchNetName();
}
