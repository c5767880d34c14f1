using System.Runtime.InteropServices;

namespace RT_AutomaticReleaser
{
    /// <summary>
    /// One item created by an automatic release (see IAutomaticReleaseResult.GetReleasedItem).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAutomaticReleaseItem
    {
    }
}
