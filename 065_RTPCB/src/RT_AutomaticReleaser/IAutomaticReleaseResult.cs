using System.Runtime.InteropServices;

namespace RT_AutomaticReleaser
{
    /// <summary>
    /// Provides a set of methods and properties that encapsulate the information of a created release.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C8D1E578-7C4C-4658-90C6-48024E8DDDCC")]
    public interface IAutomaticReleaseResult
    {
        /// <summary>
        /// Return the count of items released.
        /// </summary>
        /// <returns></returns>
        int GetReleasedItemCount();

        /// <summary>
        /// Gets the released item at the given index.
        /// </summary>
        /// <param name="argIndex"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAutomaticReleaseItem GetReleasedItem(int argIndex);

        /// <summary>
        /// Gets the complete net path and file name for the created .zip.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetZipFileName();
    }
}
