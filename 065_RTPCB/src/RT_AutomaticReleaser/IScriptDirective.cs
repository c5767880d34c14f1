using System.Runtime.InteropServices;

namespace RT_AutomaticReleaser
{
    /// <summary>
    /// What a release script is prepared for (part 101's IFolderReleaser.PrepareScript); no caller
    /// reads its members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScriptDirective
    {
    }
}
