/*
 * Declares the COM-visible interfaces through which managed code and native code call placement
 * grids and placement guides, including arc and polygon guides, with no logic of its own. Each
 * interface derives from IUnknown only, so a caller reaches members by vtable slot, in declaration
 * order, after QueryInterface, AddRef and Release. Because a derived IUnknown interface does not
 * inherit its bases' slots, each one repeats its bases' members in the same order before adding
 * its own. The marshaling attributes fix how values cross the boundary: one-byte booleans, BSTR
 * strings, interface pointers and pointer-sized IntPtr handles.
 */
namespace GridsNGuides_intf
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the identity the native side asks for through QueryInterface, so it must stay
    /// fixed while any binary depends on it. Slot positions follow the member order below, and the
    /// native vtable has to list the same methods in the same order; moving or inserting a line
    /// shifts every later slot and makes calls land on the wrong method.
    /// </summary>
    [ComVisible(true)]
    [Guid("A54CAA04-E67A-5C47-A3A0-DCEC5A835849")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPlacementGridImplementation : IPlacementGuideImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// From here through OwnerBoard the list matches IPlacementGuideImplementation at the end
        /// of the file, entry for entry and in the same order, so those slots keep the same
        /// positions as in that base interface.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// IntPtr is pointer-sized and passed through uninterpreted, so the marshaler neither
        /// converts nor releases whatever this handle refers to.
        /// </summary>
        void SetNativeWrapper (IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// An object parameter marked UnmanagedType.Interface crosses as a plain IUnknown pointer
        /// rather than as a typed interface.
        /// </summary>
        void SetManagedWrapper ([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// Marshaled as a one-byte boolean (I1) and not as a four-byte Win32 BOOL, so the native
        /// signature has to take a single byte here.
        /// </summary>
        void DoDispose ([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The getter and setter both use a raw pointer-sized value, and nothing in this
        /// declaration converts it.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode ([In] IntPtr argValue);
        /// <summary>
        /// The copy mode is an enum passed by value, so its underlying size must match on both
        /// sides for the calls that take it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate (RT_PCB.TCopyMode argCopyMode);
        void CopyTo ([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState (RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints are passed as pointers to caller-owned integers; being ref rather than
        /// out, they are also copied in, so the caller's starting values reach the callee.
        /// </summary>
        void GetState_BoundingRectangle (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        UInt32 GetProperty_Color();
        void SetProperty_Color ([In] UInt32 argValue);
        double GetProperty_Score();
        void SetProperty_Score ([In] double argValue);
        double GetProperty_ScoreMult();
        void SetProperty_ScoreMult ([In] double argValue);
        /// <summary>
        /// Every boolean return in these interfaces carries the I1 attribute, so the native side
        /// returns a single byte; reading it as a wider type would pick up unrelated bits.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsMCADSource();
        double DistanceToPoint ([In] int argX, [In] int argY);
        RT_PCB.TCoordPointWrapper SnapPoint ([In] int argX, [In] int argY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EquivalentOneOfBasePoint ([In] int argX, [In] int argY);
        void MoveByXY ([In] int argdX, [In] int argdY);
        /// <summary>
        /// The prefix crosses as a BSTR. On Import the bool result also comes back as one byte.
        /// </summary>
        void Export_ToParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
        /// <summary>
        /// The manager is typed only as IBaseImplementation, so the marshaler accepts any object
        /// that exposes that interface.
        /// </summary>
        void SetGridManager ([In, MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argGrdiManager);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation OwnerBoard();
        /// <summary>
        /// Slots for members declared by this interface start here, after the repeated base block;
        /// a new member belongs at the end of the list so existing positions stay put.
        /// </summary>
        void InitAfterCreation_IPlacementGridImplementation();
        RT_PCB.TUnit GetProperty_DisplayUnit();
        void SetProperty_DisplayUnit ([In] RT_PCB.TUnit argValue);
        /// <summary>
        /// A string passed in becomes a BSTR for the duration of the call. A returned BSTR is
        /// turned into a managed string and then released by the marshaler, so the native side
        /// gives up ownership of it.
        /// </summary>
        void SetProperty_Name ([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        UInt32 GetProperty_Priority();
        void SetProperty_Priority ([In] UInt32 argValue);
        UInt32 GetProperty_ColorLarge();
        void SetProperty_ColorLarge ([In] UInt32 argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        void SetProperty_Enabled ([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ComponentGrid();
        void SetProperty_ComponentGrid ([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsDefault();
        /// <summary>
        /// The origin getter and its setter sit in separate slots with other members between them;
        /// slots follow declaration order and not getter/setter pairing, so pairing them up in the
        /// source would shift everything after.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_Origin();
        void SetProperty_DrawMultiplier ([In] Int32 argValue);
        Int32 GetProperty_DrawMultiplier();
        void SetProperty_DrawMultiplierLarge ([In] Int32 argValue);
        Int32 GetProperty_DrawMultiplierLarge();
        void SetProperty_DrawMode ([In] RT_PCB.TDrawGridMode argValue);
        RT_PCB.TDrawGridMode GetProperty_DrawMode();
        void SetProperty_DrawModeLarge ([In] RT_PCB.TDrawGridMode argValue);
        RT_PCB.TDrawGridMode GetProperty_DrawModeLarge();
        void SetProperty_ShowOrigin ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ShowOrigin();
        /// <summary>
        /// SetClipWindow takes the rectangle struct by value, in the same form that
        /// GetProperty_ClipWindow returns it.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetProperty_ClipWindow();
        void SetClipWindow ([In] RT_PCB.TCoordRectWrapper argClipRect);
        void SetProperty_Origin ([In] RT_PCB.TCoordPointWrapper argValue);
        UInt32 GetSecondaryColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShouldBePainted();
        /// <summary>
        /// The snapped coordinates come back through out parameters, which the marshaler passes as
        /// pointers for the callee to fill; argCheckInsideGrid is a single byte like the other
        /// booleans.
        /// </summary>
        void Snap (out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [In, MarshalAs(UnmanagedType.I1)] bool argCheckInsideGrid);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InsideGrid ([In] int argX, [In] int argY);
        RT_PCB.TCoordRectWrapper Bounds();
        [return: MarshalAs(UnmanagedType.BStr)]
        string MinorDetailsAsString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStepDetailsAsString();
        /// <summary>
        /// GridDec and GridInc share one shape: a coordinate and two single-byte per-axis flags go
        /// in, a one-byte result comes back, and the new coordinate is written through the two out
        /// parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GridDec (out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [MarshalAs(UnmanagedType.I1)] bool argDecrX, [MarshalAs(UnmanagedType.I1)] bool argDecrY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GridInc (out int argSnappedX, out int argSnappedY, [In] int argX, [In] int argY, [MarshalAs(UnmanagedType.I1)] bool argIncrX, [MarshalAs(UnmanagedType.I1)] bool argIncrY);
        void TrimBounds();
        /// <summary>
        /// The container reference itself is only passed in, so anything this call produces has to
        /// end up inside the container the caller supplies.
        /// </summary>
        void AddCellEdgesAroundPointAsGuides ([In] int argX, [In] int argY, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argout_GuideList);
        RT_PCB.TCoordRectWrapper GetGridCellBoundingRectangle ([In] int argX, [In] int argY);
    }

    /// <summary>
    /// Arc guide interface; its own Guid and slot order apply as for the grid. The member list
    /// first repeats IPlacementGuideImplementation, then IRealPlacementGuideImplementation, then
    /// adds the arc-specific slots.
    /// </summary>
    [ComVisible(true)]
    [Guid("B0764885-A17F-53D2-B997-C834DCB6D3F7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPlacementGuideArcImplementation : IRealPlacementGuideImplementation, IPlacementGuideImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Same base block, in the same order, as in IPlacementGuideImplementation, ending at
        /// OwnerBoard.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper (IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper ([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose ([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode ([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate (RT_PCB.TCopyMode argCopyMode);
        void CopyTo ([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState (RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        void GetState_BoundingRectangle (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        UInt32 GetProperty_Color();
        void SetProperty_Color ([In] UInt32 argValue);
        double GetProperty_Score();
        void SetProperty_Score ([In] double argValue);
        double GetProperty_ScoreMult();
        void SetProperty_ScoreMult ([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsMCADSource();
        double DistanceToPoint ([In] int argX, [In] int argY);
        RT_PCB.TCoordPointWrapper SnapPoint ([In] int argX, [In] int argY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EquivalentOneOfBasePoint ([In] int argX, [In] int argY);
        void MoveByXY ([In] int argdX, [In] int argdY);
        void Export_ToParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
        void SetGridManager ([In, MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argGrdiManager);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation OwnerBoard();
        /// <summary>
        /// From here through Replicate_IRealPlacementGuideImplementation the list repeats the
        /// IRealPlacementGuideImplementation members; the polygon interface carries the identical
        /// block in the identical order.
        /// </summary>
        void InitAfterCreation_IRealPlacementGuideImplementation();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Internal_GetState_SourceObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        GridsNGuidesDefs.TGuideType GetState_GuideType();
        void SetProperty_Enabled ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SourceObject ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetState_GuideType ([In] GridsNGuidesDefs.TGuideType argValue);
        /// <summary>
        /// Takes another guide as an interface pointer and returns the result as an IPointArray
        /// interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray Intersects ([In, MarshalAs(UnmanagedType.Interface)] IRealPlacementGuideImplementation argOtherGuide);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRealPlacementGuideImplementation Replicate_IRealPlacementGuideImplementation();
        /// <summary>
        /// Five values cross by value: three 32-bit ints followed by two doubles, in this order,
        /// which the native signature must mirror.
        /// </summary>
        void InitAfterCreation_IPlacementGuideArcImplementation (int argcx, int argcy, int argRadius, double argngle1, double argngle2);
        /// <summary>
        /// Returns the arc struct by value, so its layout has to agree with the native definition.
        /// </summary>
        Melnotro.Pcb.Common.BaseGeometry.ThinArcType GetProperty_Arc();
    }

    /// <summary>
    /// Polygon guide interface, laid out like the arc interface except for its last slot. It
    /// repeats the same two base blocks in the same order and adds one initializer.
    /// </summary>
    [ComVisible(true)]
    [Guid("436ACACA-007A-5E50-AC52-0F4A4B4654F0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPlacementGuideGPCPolyImplementation : IRealPlacementGuideImplementation, IPlacementGuideImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper (IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper ([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose ([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode ([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate (RT_PCB.TCopyMode argCopyMode);
        void CopyTo ([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState (RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        void GetState_BoundingRectangle (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        UInt32 GetProperty_Color();
        void SetProperty_Color ([In] UInt32 argValue);
        double GetProperty_Score();
        void SetProperty_Score ([In] double argValue);
        double GetProperty_ScoreMult();
        void SetProperty_ScoreMult ([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsMCADSource();
        double DistanceToPoint ([In] int argX, [In] int argY);
        RT_PCB.TCoordPointWrapper SnapPoint ([In] int argX, [In] int argY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EquivalentOneOfBasePoint ([In] int argX, [In] int argY);
        void MoveByXY ([In] int argdX, [In] int argdY);
        void Export_ToParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
        void SetGridManager ([In, MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argGrdiManager);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation OwnerBoard();
        void InitAfterCreation_IRealPlacementGuideImplementation();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Internal_GetState_SourceObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        GridsNGuidesDefs.TGuideType GetState_GuideType();
        void SetProperty_Enabled ([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SourceObject ([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetState_GuideType ([In] GridsNGuidesDefs.TGuideType argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray Intersects ([In, MarshalAs(UnmanagedType.Interface)] IRealPlacementGuideImplementation argOtherGuide);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRealPlacementGuideImplementation Replicate_IRealPlacementGuideImplementation();
        /// <summary>
        /// The polygon is handed over as an interface pointer to IPCB_GeometricPolygon; this is the
        /// only slot this interface adds.
        /// </summary>
        void InitAfterCreation_IPlacementGuideGPCPolyImplementation ([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon argOwnedPoly);
    }

    /// <summary>
    /// Base guide interface whose member order is repeated at the start of the three interfaces
    /// above; changing the order here without changing it there makes the shared slots disagree.
    /// </summary>
    [ComVisible(true)]
    [Guid("2C551674-2CCF-54E6-8937-5AC5880F0ED7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPlacementGuideImplementation : ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The first slot after the three IUnknown entries; the positions of every later member are
        /// counted from here.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper (IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper ([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        void DoDispose ([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode ([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate (RT_PCB.TCopyMode argCopyMode);
        void CopyTo ([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState (RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        void GetState_BoundingRectangle (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        UInt32 GetProperty_Color();
        void SetProperty_Color ([In] UInt32 argValue);
        double GetProperty_Score();
        void SetProperty_Score ([In] double argValue);
        double GetProperty_ScoreMult();
        void SetProperty_ScoreMult ([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsMCADSource();
        /// <summary>
        /// Returns a double computed from two 32-bit integer coordinates.
        /// </summary>
        double DistanceToPoint ([In] int argX, [In] int argY);
        RT_PCB.TCoordPointWrapper SnapPoint ([In] int argX, [In] int argY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EquivalentOneOfBasePoint ([In] int argX, [In] int argY);
        void MoveByXY ([In] int argdX, [In] int argdY);
        void Export_ToParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromParameters ([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);
        /// <summary>
        /// As elsewhere, argGrdiManager is typed only as IBaseImplementation, and OwnerBoard below
        /// is the last slot this interface declares.
        /// </summary>
        void SetGridManager ([In, MarshalAs(UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argGrdiManager);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation OwnerBoard();
    }
}
