using System.Runtime.InteropServices;

namespace RT_AutomaticReleaser
{
    /// <summary>
    /// Allows a client to implement methods that are called during progress of an automatic release.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BCD15F57-86FC-4697-8A6C-2E654BE7BCEF")]
    public interface IAutomaticReleaseProgressCallback
    {
        /// <summary>
        /// Called to indicate the release stage that is currently in progress.
        /// </summary>
        /// <param name="argMessage"></param>
        void SetStageMessage([In][MarshalAs(UnmanagedType.BStr)] string argMessage);

        /// <summary>
        /// Called when the release is complete.
        /// </summary>
        /// <param name="argReleaseResult"></param>
        void Complete([MarshalAs(UnmanagedType.Interface)] IAutomaticReleaseResult argReleaseResult);

        /// <summary>
        /// Called to indicate whether the release can/can't be aborted.
        /// </summary>
        /// <param name="argValue"></param>
        void SetCanTerminate([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Called to indicate whether the release has been aborted.
        /// </summary>
        /// <param name="argValue"></param>
        void SetTerminating([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Called when an error to display the error in the release GUI instead of a separate dialog.
        /// </summary>
        /// <param name="argMessage"></param>
        void RaiseError([MarshalAs(UnmanagedType.BStr)] string argMessage);
    }
}
