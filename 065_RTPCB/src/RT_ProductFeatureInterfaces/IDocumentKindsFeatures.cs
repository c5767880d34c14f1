/*
 * Exposes through COM which document kinds are enabled. Each flag returns a one-byte boolean, and
 * one member returns a default document kind as text.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("37029CA1-6C6E-4735-828F-E71678643075")]
    public interface IDocumentKindsFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean DatabaseLibrary();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean SVNDatabaseLibrary();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean OutputJob();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ActiveBOM();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean DatabaseLinkFile();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PadViaLibrary();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PCB3DLibrary();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Draftsman();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ProjectLibraries();

        /// <summary>
        /// Returns a BSTR rather than a flag. It is declared last, so it occupies the final vtable
        /// slot of this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String DefaultDocKind_PCB();
    }
}
