/*
 * Declares a COM interface, reached through IUnknown, with four jobs: it holds a change service
 * through a get/set pair, creates document difference managers, shows a difference given as a
 * string, and returns text for a difference kind.
 */
using System;
using System.Runtime.InteropServices;

namespace Differences.Interfaces
{
    /// <summary>
    /// The interface is IUnknown-based, so native callers bind each method by vtable slot. The
    /// declaration order below is therefore the binary contract and must not be rearranged.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("888D1DEA-D0F2-48BF-8795-D92C52716F80")]
    public interface IDifferenceService
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Changes.Interfaces.IChangeService GetChangeService();
        void SetChangeService([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Changes.Interfaces.IChangeService argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDifferenceManager CreateDocumentDifferenceManager();
        /// <summary>
        /// The difference arrives as a BSTR marked In, so it is marshaled one way, into the callee
        /// only.
        /// </summary>
        void ShowDifference([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argDifference);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetDifferenceTypeDescription(RT_Workspace.TDifferenceKind argDifferenceKind);
    }
}
