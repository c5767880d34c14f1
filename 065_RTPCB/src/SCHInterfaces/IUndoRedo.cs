/*
 * Declares a COM undo/redo interface: entries are added as two containers, the second named as the
 * before state, between cluster open/close calls, with empty checks for both stacks.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    [Guid("A26398C3-0BDA-451D-92D9-A75E9A4E9290")][ComVisible(true)][InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUndoRedo
    {
       void OpenNewCluster();
       void CloseNewCluster();
       void AddEntryToUndoList([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argP, [In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argPBefore);
       void ClearUndoRedoStacks();
       void DoRedo();
       void DoUndo();
       /// <summary>
       /// Marshalled as a single byte rather than the default boolean marshalling.
       /// </summary>
       [return: MarshalAs(UnmanagedType.I1)]
       bool UndoIsEmpty();
       [return: MarshalAs(UnmanagedType.I1)]
       bool RedoIsEmpty();
       [return: MarshalAs(UnmanagedType.Interface)]
       IUndoRedoStack GetState_GetMasterUndo();
    }
}
