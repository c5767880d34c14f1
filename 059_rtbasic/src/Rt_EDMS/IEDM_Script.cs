using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A release script of the vault: the commands a release runs, which a folder releaser prepares
    /// (part 101's IFolderReleaser.PrepareScript); no caller reads its members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_Script
    {
    }
}
