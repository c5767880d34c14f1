/*
 * Declares a COM interface for creating, breaking and querying unions of objects on a schematic
 * document, with unions identified by an integer index and their members gathered into a list.
 */
using System;
using System.Runtime.InteropServices;
using RT_SafeInterfaceList;

namespace SCHInterfaces
{
    [Guid("1C30A14D-589B-4817-824F-A1D3037696DA")][ComVisible(true)][InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUnionManager
    {
       void CreateUnionForSelectedObjects([In][MarshalAs(UnmanagedType.Interface)] ISchDocument argSchDocument, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argSchView);
       /// <summary>
       /// The context-sensitive flag crosses as a single byte, matching the I1 marshalling used
       /// elsewhere.
       /// </summary>
       void BreakUnionForChosenObjects([In][MarshalAs(UnmanagedType.Interface)] ISchDocument argSchDocument, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argSchView, [MarshalAs(UnmanagedType.I1)] bool argContextSensitive);
       void BreakAllUnions([In][MarshalAs(UnmanagedType.Interface)] ISchDocument argSchDocument);
       /// <summary>
       /// Fills a list the caller passes in rather than returning one, so the caller provides and
       /// owns it.
       /// </summary>
       void GetAllObjectsInUnion([In][MarshalAs(UnmanagedType.Interface)] ISchDocument argSchDocument, [In] int argUnionIndex, [In][MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argUnionList);
       int GetHighestUnionIndexOnDocument([In][MarshalAs(UnmanagedType.Interface)] ISchDocument argSchDocument);
    }
}
