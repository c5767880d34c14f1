/*
 * Declares the COM contract for a harness cable. Native callers reach it through IUnknown vtable
 * slots in declaration order, and it exposes the cable's orientation, component kind, designator,
 * comment and the unique IDs of the wires connected to it.
 */
using RT_Workspace;
using Rt_Schematic;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessCable (implemented by the schematic data model's SchHarnessCable).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessCable : ISchLibraryComponent, IRectangle
    {
        /// <summary>
        /// Reordering or inserting members here shifts every later slot, so native callers built
        /// against the current order would reach the wrong method.
        /// </summary>
        void SetState_Orientation(Rt_Schematic.TRotationBy90 orientation);
        void SetState_DesignatorLocked(bool value);
        void SetState_ComponentKind(RT_Workspace.TComponentKind value);
        RT_Workspace.TComponentKind GetState_ComponentKind();
        Rt_Schematic.TRotationBy90 GetState_Orientation();
        string SuggestedSearchKeywords();
        bool InLibrary();
        string GetState_LibReference();
        Rt_Schematic.ISch_Parameter AddSchParameter();
        Rt_Schematic.ISch_Designator GetState_SchDesignator();
        Rt_Schematic.ISch_Parameter GetState_SchComment();
        bool GetState_DesignatorLocked();
        string GetState_ConnectedWireUniqueId(int index);
        int GetState_ConnectedWiresUniqueIdsCount();
        bool GetState_IsConnectedToAnyWire();
        IDesignator GetState_Designator();
        void ResetDesignator();
        ISchParameter GetState_Description();
        void ResetDesignatorAndCommentPosition();
        /// <summary>
        /// This get-only property still takes one slot, for its getter, at this position.
        /// </summary>
        IEnumerable<string> ConnectedObjectsUniqueIds { get; }
        ISchParameter GetState_Comment();
        rt_basic.TLocation GetState_Corner();
        rt_basic.TLocation GetState_Location();
    }
}
