/*
 * Declares the COM callback pair held by an ISupplyInformationView, where BeginEditing and
 * EndEditing take no arguments and return nothing.
 */
using System.Runtime.InteropServices;

namespace RT_Catalog
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("488F98CA-EB22-4CC5-AEF0-227784AEBE40")]
    public interface ISupplyInformationViewNotificationHandler
    {
        void BeginEditing();
        void EndEditing();
    }
}
