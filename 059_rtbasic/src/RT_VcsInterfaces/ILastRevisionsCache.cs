/*
 * Declares a COM interface over a collection of ILastRevisionsInfo records. Entries are added or
 * replaced through one call and looked up by file path, alongside a count, a clear operation, a
 * needs-update flag and callback registration keyed by an integer id.
 */
using System.Runtime.InteropServices;


namespace RT_VcsInterfaces
{
    [ComVisible (true)]
    [Guid("B3496098-CC9F-42E6-85AA-BEFA193E45C1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILastRevisionsCache 
    {
        void AddOrUpdate([In, MarshalAs(UnmanagedType.Interface)] ILastRevisionsInfo argRevisionInfo);
        void Clear();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILastRevisionsInfo Find([In, MarshalAs(UnmanagedType.BStr)] string argFilePath);
        void UpdateStarted();
        void UpdateFinished();
        void SetCallback(int argCallbackId,
            [In, MarshalAs(UnmanagedType.Interface)] ILastRevisionsCacheCallback argCallback);
        int GetCount();
        void SetNeedsUpdate([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNeedsUpdate();
    }

}
