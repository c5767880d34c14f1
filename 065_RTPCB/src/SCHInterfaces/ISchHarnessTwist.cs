/*
 * Declares the COM contract for a harness twist, with slots bound in declaration order. It exposes
 * the twist's orientation, designator and its lock, corner and location, and the unique IDs of the
 * wires connected to it.
 */
using Rt_Schematic;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessTwist (implemented by the schematic data model's SchHarnessTwist).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessTwist : ISchLibraryComponent, IRectangle
    {
        void ResetDesignatorPosition();
        void SetState_Orientation(TRotationBy90 orientation);
        TRotationBy90 GetState_Orientation();
        string GetState_ConnectedWireUniqueId(int index);
        int GetState_ConnectedWiresUniqueIdsCount();
        bool GetState_IsConnectedToAnyWire();
        /// <summary>
        /// This get-only property still takes one vtable slot, for its getter, at this position
        /// between the wire-ID methods and the designator getters.
        /// </summary>
        IEnumerable<string> ConnectedObjectsUniqueIds { get; }
        ISch_Designator GetState_SchDesignator();
        ISch_Parameter GetState_SchComment();
        IDesignator GetState_Designator();
        bool GetState_DesignatorLocked();
        void SetState_DesignatorLocked(bool value);
        void ResetDesignator();
        rt_basic.TLocation GetState_Corner();
        rt_basic.TLocation GetState_Location();
    }
}
