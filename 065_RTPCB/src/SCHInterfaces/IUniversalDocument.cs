/*
 * Declares a COM interface exposing a document's release item and item revision identifiers as
 * BSTR get/set pairs, and its wire, harness wire and bus connections as connection arrays.
 */
using System;
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace SCHInterfaces
{
    [Guid("270AB2EB-AA35-4F51-9083-719A33F27700")][ComVisible(true)][InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUniversalDocument
    {
       void SetState_ReleaseItemGUID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
       void SetState_ItemRevisionGUID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
       /// <summary>
       /// The connection arrays have getters only, unlike the two identifiers above.
       /// </summary>
       [return: MarshalAs(UnmanagedType.Interface)]
       IConnectionsArray GetState_WireConnections();
       [return: MarshalAs(UnmanagedType.Interface)]
       IConnectionsArray GetState_HarnessWireConnections();
       [return: MarshalAs(UnmanagedType.Interface)]
       IConnectionsArray GetState_BusConnections();
       [return: MarshalAs(UnmanagedType.BStr)]
       string GetState_ReleaseItemGUID();
       [return: MarshalAs(UnmanagedType.BStr)]
       string GetState_ItemRevisionGUID();
    }
}
