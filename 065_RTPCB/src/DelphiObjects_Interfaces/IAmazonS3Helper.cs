/*
 * COM declaration of a handle-based upload sequence: CreateAmazonAccount yields an account handle,
 * CreateNewStoredObjectForFile binds a local file to a bucket object under that account, and
 * ExportToRepository or DeleteFromRepository act on the pair.
 */
using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Uploads files to an Amazon S3 bucket for the S3 upload publisher. Accounts and stored objects are native handles that ReleaseObject frees.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAmazonS3Helper
    {
        IntPtr CreateAmazonAccount([MarshalAs(UnmanagedType.BStr)] string argAccountName, [MarshalAs(UnmanagedType.BStr)] string argSecretKey, [MarshalAs(UnmanagedType.BStr)] string argAccessKey, [MarshalAs(UnmanagedType.BStr)] string argKeyPrefix);
        /// <summary>
        /// The account argument is a handle from CreateAmazonAccount; the returned stored-object
        /// handle is the one later calls pass.
        /// </summary>
        IntPtr CreateNewStoredObjectForFile(IntPtr argAccount, [MarshalAs(UnmanagedType.BStr)] string argBucket, [MarshalAs(UnmanagedType.BStr)] string argFileName, [MarshalAs(UnmanagedType.BStr)] string argObjectName, int argFlags);
        /// <summary>
        /// Progress is written back through argPercentTransferred by reference; the result is
        /// marshalled as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExportToRepository(IntPtr argStoredObject, IntPtr argAccount, ref double argPercentTransferred, TAmazonPolicy argPolicy, TAmazonFlags argFlags = default);
        void DeleteFromRepository(IntPtr argStoredObject, IntPtr argAccount);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastConnectionError(IntPtr argStoredObject);
        /// <summary>
        /// Takes either kind of handle.
        /// </summary>
        void ReleaseObject(IntPtr argObject);
    }
}
