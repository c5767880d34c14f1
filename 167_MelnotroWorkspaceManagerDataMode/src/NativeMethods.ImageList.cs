namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The images of the host's project tree that the data model's tree nodes name (indexes into the
    /// host's image list, in this order; no part holds the list, so the order is this file's).
    /// </summary>
    internal static class NativeMethods
    {
        internal enum ImageList_Contents
        {
            ctComponent,
            ctLibraryComponent,
            ctModelFolder,
            ctPinFolder
        }
    }
}
