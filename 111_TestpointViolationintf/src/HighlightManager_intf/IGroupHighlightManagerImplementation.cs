/*
 * Declares a COM interface, reached through its vtable only, that drives a highlight manager for
 * groups on a board. It restates the base wrapper-lifetime methods, then declares initialisation
 * with an owner board, add, delete and query calls for groups, layer highlighting, clear, show and
 * redraw, push and pop, Masks and Dims enumerations with their counts, and accessors for internal
 * fields. Each group call is declared twice, once taking a Datalib0_intf implementation object and
 * once taking an RT_PCB.IPCB_Primitive. C# allows these as overloads, and each becomes its own
 * slot in the order written. Reordering, inserting or removing any member shifts the slots that
 * existing callers expect.
 */
using Melnotro.Pcb.DataModel.Net.Common.Classes.DXP.PCB.RowTypeClasses;

namespace HighlightManager_intf;

/// <summary>
/// The Guid is the identifier callers request when querying for this interface. A changed value
/// makes existing binaries find no interface at all, and a changed member order makes them call the
/// wrong slot. InterfaceIsIUnknown provides no IDispatch, so late-bound, script-style callers
/// cannot reach these members.
/// </summary>
[System.Runtime.InteropServices.ComVisible (true)]
[System.Runtime.InteropServices.InterfaceType (System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid ("143f8f46-7858-5c00-b42b-cbe2d728e00e")]
public interface IGroupHighlightManagerImplementation : BaseImplementation_intf.IBaseImplementation
{
    //########################################################################################
    // BaseInterface
    nint GetOrCreateNativeWrapper ();
    /// <summary>
    /// These members are inherited from BaseImplementation_intf.IBaseImplementation but are
    /// declared again. The interop layer places only an interface's own declared methods in its
    /// vtable, after the three IUnknown slots, so without them every later slot would move down by
    /// five.
    /// </summary>
    void SetNativeWrapper (nint argValue);
    /// <summary>
    /// The return value is marshalled as an interface pointer, so a null reference crosses as a
    /// null pointer rather than failing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper ();
    /// <summary>
    /// This mirrors the getter above: the wrapper object goes in as an interface pointer and is not
    /// marshalled back to the caller.
    /// </summary>
    void SetManagedWrapper ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// The attribute makes argDestroyNativeWrapper cross as a single byte. Without it the runtime
    /// would send a four-byte BOOL, and a callee that reads one byte would misread the flag.
    /// </summary>
    void DoDispose ([System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
    
    // Method InitAfterCreation
    void InitAfterCreation ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argOwnerBoard);
    
    // Method Add
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Add ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argGroup, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);
    
    // Method Delete
    void Delete ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argGroup, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);
    
    // Method PrimitiveDeleted
    void PrimitiveDeleted ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argGroup);
    
    // Method GroupIsHighlighted
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GroupIsHighlighted ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argGroup);
    
    // Method IsHighlighted
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsHighlighted ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argGroup);
    
    // Method IsNonMasked
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsNonMasked ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argGroup);
    
    // Method Add_1_Interface
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Add ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argGroup, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);
    
    // Method Delete_1_Interface
    void Delete ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argGroup, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);
    
    // Method PrimitiveDeleted_1_Interface
    void PrimitiveDeleted ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argGroup);
    
    // Method GroupIsHighlighted_1_Interface
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GroupIsHighlighted ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argGroup);
    
    // Method IsHighlighted_1_Interface
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsHighlighted ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argGroup);
    
    // Method IsNonMasked_1_Interface
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsNonMasked ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argGroup);
    
    // Method AddLayer
    void AddLayer (RT_PCB.TV7_LayerWrapper argLayer);
    
    // Method DeleteLayer
    void DeleteLayer (RT_PCB.TV7_LayerWrapper argLayer);
    
    // Method LayerisHighlighted
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool LayerisHighlighted (RT_PCB.TV7_LayerWrapper argLayer);
    
    // Method IsActive
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsActive ();
    
    // Method Clear
    void Clear ([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoInvalidate, [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);
    
    // Method Show
    void Show ();
    
    // Method Redraw
    void Redraw ([System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsInteractiveEdit);
    
    // Method Push
    void Push ();
    
    // Method Pop
    void Pop ();
    
    // Method BumpStateID
    void BumpStateID ();
    
    // Method Masks
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable Masks ();
    
    // Method Dims
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable Dims ();
    
    // Method MasksCount
    int MasksCount ();
    
    // Method DimsCount
    int DimsCount ();
    
    // property IPCB_LayerSet FHighlightedLayersDirect 
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetProperty_FHighlightedLayersDirect ();

    // property WordBool FInteractiveEditingDirect (Read Only)
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_FInteractiveEditingDirect ();

    // property Primitive FOwnerBoard (Read/Write)
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_OwnerBoard ();
    /// <summary>
    /// This setter combines In and MarshalAs in one attribute list, which has the same effect as
    /// the separate bracket pairs used elsewhere. Its argument is the same interface type that
    /// InitAfterCreation receives, and the board object travels only into the callee, as an
    /// interface pointer.
    /// </summary>
    void SetProperty_OwnerBoard ([System.Runtime.InteropServices.In,System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    // property WordBool FUnMaskViolationsDirect (Read/Write)
    [return: System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_FUnMaskViolationsDirect ();
    /// <summary>
    /// Like every bool in this interface, the flag is marshalled as one byte in each direction. The
    /// getter above returns it the same way through its return attribute, so both halves of the
    /// property must keep I1 together.
    /// </summary>
    void SetProperty_FUnMaskViolationsDirect ([System.Runtime.InteropServices.In,System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    // property Integer FStateIDDirect (Read Only)
    int GetProperty_FStateIDDirect ();
}
