using System;
using System.Runtime.InteropServices;

namespace EDMS_BatchRelease
{
    /// <summary>
    /// An object that the batch release can release to the vault (a schematic component). No file of
    /// the tree calls a member through it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReleasable
    {
    }
}
