/*
 * Declares the COM-visible contract for a split line dividing board regions. It redeclares
 * wrapper, lifetime, state-copy and data-model members from its base interfaces, then adds
 * anchor-point access, conversion between relative and absolute lines, string import and export,
 * and from/to point state. Every member is only a signature; native callers reach them through
 * this interface's IUnknown vtable.
 */
using System;
using System.Runtime.InteropServices;

using RT_PCB;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.SplitLines;

using BaseImplementation_intf;
using SplitPolyLineAbstractObj_intf;
using PCBDMSupport.DataModelWrapper_intf;
using ContainedObject_intf;

namespace BoardOutlineObj_intf
{
    /// <summary>
    /// Defines the methods associated with the ISplitBoardRegionLineImplementation interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("9e82cb47-fa01-5ed0-a5e7-90c8e74260f3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISplitBoardRegionLineImplementation :
        ISplitPolyLineAbstractImplementation,
        IPCBDataModelWrapperImplementation,
        IContainedObjectImplementation,
        IBaseImplementation
    {
        #region Wrapper and contained object members

        /// <summary>
        /// With InterfaceIsIUnknown, members are laid out in vtable slots in declaration order, and
        /// COM interop does not include inherited members in this vtable, so the base members are
        /// redeclared here; inserting, removing or reordering any member shifts every later slot.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        void SetNativeWrapper(nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The flag is marshalled as a single byte (I1), as are all bool parameters and returns in
        /// this interface; dropping the attribute would change it to a four-byte value and break
        /// the native call.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();

        nint GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);

        void PushSelfOnly();

        void PushState(TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four corners come back through ref parameters, so C# callers must assign the
        /// variables before the call; Get_BoundingRectangle returns a TCoordRectWrapper instead.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        TCoordRectWrapper Get_BoundingRectangle();

        void InitAfterCreation();

        nint GetProperty_PCBDMObjectWeakRef();

        void SetProperty_PCBDMObjectWeakRef([In] nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_ClientMapper GetProperty_PCBDMObject();

        void RemoveCachedDMPointers();

        void SetDataModel([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argPCBDMObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, nint argIntf);

        /// <summary>
        /// The pointer comes back through an out parameter, so the caller need not initialise it;
        /// the bool result is a one-byte value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);

        void DestroyPCBDMObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsInvalid();

        void SetProperty_IsInvalid([MarshalAs(UnmanagedType.I1)] bool argValue);

        #endregion

        #region Split polyline members

        /// <summary>
        /// Gets the point that is 'From' from this Split Line.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnchorPointImplementation GetProperty_FromPoint();

        /// <summary>
        /// Gets the point that is 'To' this Split Line.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnchorPointImplementation GetProperty_ToPoint();

        /// <summary>
        /// The To conversions take an anchor point and yield an absolute line, and the From
        /// conversions take an absolute line plus an anchor point; each has a TCoordLine form and a
        /// LineType form.
        /// </summary>
        TCoordLine ToAbsoluteCoordLine([In] TCoordPointWrapper argAnchorPoint);

        Melnotro.Pcb.Common.BaseGeometry.LineType ToAbsoluteLine([In] TCoordPointWrapper argAnchorPoint);

        void FromAbsoluteCoordLine([In] TCoordLine argLine, [In] TCoordPointWrapper argAnchorPoint);

        void FromAbsoluteLine([In] Melnotro.Pcb.Common.BaseGeometry.LineType argLine, [In] TCoordPointWrapper argAnchorPoint);

        /// <summary>
        /// The string crosses as a COM BSTR; the interop marshaller converts it to a managed string
        /// and frees the returned BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToString();

        void ImportFromString([In][MarshalAs(UnmanagedType.BStr)] string argSource);

        /// <summary>
        /// Gets the opposite point of a given one.
        /// </summary>
        /// <param name="argPoint">The point to find the opposite of.</param>
        /// <returns>The opposite point.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnchorPointImplementation GetOppositePoint([In][MarshalAs(UnmanagedType.Interface)] IAnchorPointImplementation argPoint);

        void Expand([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argParentPrimitive,
            [In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);

        /// <summary>
        /// argPoly is marshalled as a bare COM interface pointer typed object, so any COM object
        /// can be passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MovePoint([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argParentPrimitive,
            [In][MarshalAs(UnmanagedType.Interface)] IAnchorPointImplementation argPoint,
            [In][MarshalAs(UnmanagedType.Interface)] object argPoly,
            [In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);

        #endregion

        #region Methods

        /// <summary>
        /// The two overloads differ only by parameter type; each takes its own vtable slot in this
        /// order, so swapping them changes which native entry each one calls.
        /// </summary>
        void InitAfterCreation_ISplitBoardRegionLineImplementation(
            [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void InitAfterCreation_ISplitBoardRegionLineImplementation(
            [In][MarshalAs(UnmanagedType.Interface)] IPCBDM_SplitBoardRegionLine argDMSplitBoardRegionLine);

        /// <summary>
        /// Sets the from and to points of this split line.
        /// </summary>
        /// <param name="argFromPoint">The from point.</param>
        /// <param name="argToPoint">The to point.</param>
        void SetState_FromToPoints([In] TCoordPointWrapper argFromPoint, [In] TCoordPointWrapper argToPoint);

        #endregion

        #region Properties

        /// <summary>
        /// Returns the data-model object typed as IPCBDM_SplitBoardRegionLine, the same type the
        /// second InitAfterCreation overload accepts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SplitBoardRegionLine GetProperty_DMSplitBoardRegionLine();

        /// <summary>
        /// Gets the attribute specifying whether this object is hidden.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Hidden();

        /// <summary>
        /// Sets the attribute specifying whether this object is hidden.
        /// </summary>
        void SetProperty_Hidden([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Returns a plain coordinate wrapper, unlike GetProperty_FromPoint, which returns the
        /// anchor point object.
        /// </summary>
        TCoordPointWrapper GetState_FromPoint();

        TCoordPointWrapper GetState_ToPoint();

        #endregion
    }
}
