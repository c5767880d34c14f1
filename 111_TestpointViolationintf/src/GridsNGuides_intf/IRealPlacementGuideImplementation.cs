/*
 * Declares a COM interface for a placement guide that is reached through its vtable only. It
 * restates the base wrapper-lifetime methods and the contained-object methods. It then adds the
 * guide's own members: color, score, snapping, distance, parameter import and export, enabling,
 * source object, guide type and intersection. The runtime lays out the slots in exactly the order
 * written here, so both sides must agree on that order and on how each parameter is marshalled.
 * Members inherited from the three base interfaces are declared again so that they take slots in
 * this interface's own vtable.
 */
using Melnotro.Pcb.DataModel.Net.Common.Classes.DXP.PCB.RowTypeClasses;

namespace GridsNGuides_intf;

/// <summary>
/// The fixed Guid is the interface identifier that callers query for, so changing it breaks every
/// binary built against this layout. InterfaceIsIUnknown provides no IDispatch, so only early-bound
/// vtable calls reach these methods.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType (System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid ("e693fb3b-d358-546b-940e-b916fb40f641")]
public interface IRealPlacementGuideImplementation : IPlacementGuideImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    //########################################################################################
    // BaseInterface
    nint GetOrCreateNativeWrapper ();
    /// <summary>
    /// nint matches the platform pointer size, 4 bytes in a 32-bit process and 8 in a 64-bit one,
    /// so the wrapper handle round-trips without truncation.
    /// </summary>
    void SetNativeWrapper (nint argValue);
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper ();
    /// <summary>
    /// The object parameter is marshalled as a COM interface pointer rather than as a VARIANT, so
    /// the callee receives an IUnknown-based reference, or a null pointer for null.
    /// </summary>
    void SetManagedWrapper ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// UnmanagedType.I1 sends the bool as a single byte instead of the default four-byte Win32
    /// BOOL, so the other side must read exactly one byte here and wherever else I1 appears.
    /// </summary>
    void DoDispose ([System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
    
    //#########################################################################################
    // ContainedObjectInterface object methods
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState ();
    nint GetProperty_vQuadTreeNode ();
    /// <summary>
    /// The value is passed by value and marked In, so the pointer-sized node value only travels
    /// into the callee and nothing is copied back.
    /// </summary>
    void SetProperty_vQuadTreeNode ([System.Runtime.InteropServices.In] nint argValue);
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate (RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// CopyTo takes an existing target as an interface reference plus the same copy-mode enum that
    /// Replicate takes, whereas Replicate returns an object instead of writing into one it is
    /// given.
    /// </summary>
    void CopyTo ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
    void PushSelfOnly ();
    void PushState (RT_PCB.TCopyMode argCopyMode);
    void PopState ();
    void ClearLastState ();
    /// <summary>
    /// The four ints are passed by ref, so the callee can write the rectangle's coordinates
    /// straight into the caller's variables. As C# requires for ref arguments, the caller must
    /// initialise them first.
    /// </summary>
    void GetState_BoundingRectangle (ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// This is an alternative to the ref form above and returns the rectangle as one wrapper value
    /// instead of four separate ints.
    /// </summary>
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle ();
    /// <summary>
    /// A second parameterless initialiser appears further down under a suffixed name, because one
    /// interface cannot declare two methods with the same name and signature. Each of the two takes
    /// its own vtable slot.
    /// </summary>
    void InitAfterCreation ();
    
    // PlacementGuideInterface:
    // Property Color: Cardinal
    uint GetProperty_Color ();
    /// <summary>
    /// Here Cardinal maps to a 32-bit unsigned uint, so the whole range from 0 to 4294967295 passes
    /// without sign conversion.
    /// </summary>
    void SetProperty_Color ([System.Runtime.InteropServices.In] uint argValue);
    
    // Property Score: Double
    double GetProperty_Score ();
    void SetProperty_Score ([System.Runtime.InteropServices.In] double argValue);
    
    // Property ScoreMult: Double
    double GetProperty_ScoreMult ();
    void SetProperty_ScoreMult ([System.Runtime.InteropServices.In] double argValue);
    
    // Property IsMCADSource: WordBool (Read Only)
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_IsMCADSource ();
    
    // Method DistanceToPoint
    double DistanceToPoint ([System.Runtime.InteropServices.In] int argX, [System.Runtime.InteropServices.In] int argY);
    
    // Method SnapPoint
    RT_PCB.TCoordPointWrapper SnapPoint ([System.Runtime.InteropServices.In] int argX, [System.Runtime.InteropServices.In] int argY);
    
    // Method EquivalentOneOfBasePoint
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool EquivalentOneOfBasePoint ([System.Runtime.InteropServices.In] int argX, [System.Runtime.InteropServices.In] int argY);
    
    // Method MoveByXY
    void MoveByXY ([System.Runtime.InteropServices.In] int argdX, [System.Runtime.InteropServices.In] int argdY);
    
    // Method Export_ToParameters
    void Export_ToParameters ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrefix);
    
    // Method Import_FromParameters
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Import_FromParameters ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrefix);
    
    // Method SetGridManager
    void SetGridManager ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] BaseImplementation_intf.IBaseImplementation argGrdiManager);
    
    // Method OwnerBoard
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation OwnerBoard ();
    
    // RealPlacementGuideInterface:
    // Method InitAfterCreation
    void InitAfterCreation_IRealPlacementGuideImplementation ();
    
    // Method Internal_GetState_SourceObject
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Internal_GetState_SourceObject ();
    
    // Property Enabled: WordBool
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Enabled ();
    
    // Method GetState_GuideType
    GridsNGuidesDefs.TGuideType GetState_GuideType ();
    
    // Method SetProperty_Enabled
    void SetProperty_Enabled ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    
    // Method SetState_SourceObject
    void SetState_SourceObject ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    
    // Method SetState_GuideType
    void SetState_GuideType ([System.Runtime.InteropServices.In] GridsNGuidesDefs.TGuideType argValue);
    
    // Method Intersects
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    PointArray_intf.IPointArray Intersects ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] IRealPlacementGuideImplementation argOtherGuide);
    
    // Method Replicate_IRealPlacementGuideImplementation
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    IRealPlacementGuideImplementation Replicate_IRealPlacementGuideImplementation ();
}
