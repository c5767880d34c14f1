/*
 * Gathers schematic editor helpers behind one IUnknown-based COM contract. It covers cursor get
 * and set, undo flushing, drag and location-picking processes on a graphical view, and a
 * viewer-license check. It also adds or removes objects in an expression result set, gives access
 * to a process factory, and unscales sizes for high DPI. Booleans travel as single bytes.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Basic;

namespace SCHInterfaces;

[ComVisible(true)]
[Guid("357F2A34-F01C-4E74-BA30-A6E858F2688C")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAdvSchUtils
{
    void SetUtils([In, MarshalAs(UnmanagedType.Interface)] ISchematicUtils argUtils);
    void SetRecordReplayDelay(int argDelay);
    /// <summary>
    /// GetCursor returns an unsigned 64-bit value, the same type SetSavedCursor accepts, while
    /// SetCursor takes a 32-bit int.
    /// </summary>
    ulong GetCursor();
    void SetSavedCursor(ulong argCursor);
    void SetCursor(int argCursor);
    void FlushUndoIfNotGroupUndo([MarshalAs(UnmanagedType.I1)] bool argForceFlush);
    [return: MarshalAs(UnmanagedType.I1)]
    bool RunProcessGraphicallyDrag([In, MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView,
                                   [In, MarshalAs(UnmanagedType.Interface)] IDragGroup argDragGroup);
    /// <summary>
    /// The location is passed by reference, so the callee can read it and also write a value back
    /// to the caller.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ChooseLocation([In, MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argSchView_Graphical,
                        ref rt_basic.TLocation argLocation,
                        [In, MarshalAs(UnmanagedType.BStr)] string argPrompt);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFunctionalityLicenseLevelViewer();
    void ExpressionResultSet_AddObject(int argLocalKind,
                                       [In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject
                                           argGraphicalObject);
    void ExpressionResultSet_DeleteObject(int argLocalKind,
                                          [In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject
                                              argGraphicalObject);
    [return: MarshalAs(UnmanagedType.Interface)]
    IDelphiInteractiveProcessFactory GetDelphiInteractiveProcessFactory();
    int HighDpi_UnscaleSize(int argValue);
}
