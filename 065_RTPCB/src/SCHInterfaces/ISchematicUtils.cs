/*
 * Gathers the schematic engine's shared helpers behind one COM interface. Most members hand back a
 * manager or utility interface for the caller to work with, three build hit tests at a location,
 * and a few read or set state of the running interactive command. Slots follow declaration order,
 * as in the other IUnknown-based interfaces here.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// Helper calls on the schematic engine.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchematicUtils
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWirerManager WirerManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchHitTest CreateAccessibleObjectsHitTest_Basic([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject, TLocation argLocation);
        [return: MarshalAs(UnmanagedType.Interface)]
        IUnionManager UnionManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICmdLogger CmdLogger();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchSaveLoadUtils SaveLoadUtils();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDataModelUtils DataModelUtils();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchHitTest CreateAccessibleObjectsHitTest_Filtered([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject, TLocation argLocation, ref Rt_Schematic.TObjectSet argObjectSet, ref Rt_Schematic.TObjectSet argParentObjectSet);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchHitTest CreateAccessibleObjectsHitTest_GriddedCursor([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject, TLocation argLocation, [MarshalAs(UnmanagedType.I1)] bool argGriddedCursor);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object InteractiveProcessFactory();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISpatialAnalysisContextsManager SpatialAnalysisContextsManager(Rt_Schematic.TObjectId argDocObjectId);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWireCreatorLogger WireCreatorLogger();
        /// <summary>
        /// Enter and Exit are separate slots, and nothing in this interface ties one call to the
        /// other.
        /// </summary>
        void EnterContinuousCommand();
        void ExitContinuousCommand();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetContinuousPanning();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProcessLaunchedByClickAndHold();
        void SetProcessLaunchedByClickAndHold([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAdvSchUtils AdvSchUtils();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetAndSymbolLinker SheetAndSymbolLinker([MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argSheet, [MarshalAs(UnmanagedType.Interface)] ISchSheetSymbol argSheetSymbol);
        ISubcircuitManager SubcircuitManager();
    }
}
