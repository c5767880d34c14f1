/*
 * Defines a two-method COM contract: a one-byte boolean query, GetCanRunErc, and an action with no
 * result, RunErc.
 */
namespace WS_Interfaces;

using System.Runtime.InteropServices;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("4A090E7A-5BE8-4BEC-9361-C3626B0A4102")]
public interface IErcPerformer
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetCanRunErc();

    void RunErc();
}
