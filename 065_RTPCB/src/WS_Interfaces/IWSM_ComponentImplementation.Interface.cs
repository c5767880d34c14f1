/*
 * Declares a COM-visible interface for a component implementation object, covering its parameters,
 * location, descriptor and cross-probe strings, owner document, net and sheet indices, bounding
 * rectangles, model datafile links and part. Every member is a plain method, so property-like
 * state is reached through getter and setter pairs such as GetPart and SetPart. The marshaling
 * attributes on each return and parameter fix how strings, booleans and interface pointers cross
 * the boundary. The declaration order of the methods fixes their vtable slots.
 */
namespace WS_Interfaces;

using System.Runtime.InteropServices;

using RT_Library;

using rt_basic;

using RT_Workspace;
using Rt_Schematic;

/// <summary>
/// The fixed Guid is the interface identifier that callers query for. InterfaceIsIUnknown gives an
/// early-bound vtable with no IDispatch, so inserting, removing or reordering members shifts every
/// later slot and breaks native callers built against this layout. COM interop lays out only the
/// members declared here, not those inherited from the two base interfaces.
/// </summary>
[Guid("D776E656-9E1D-4B0A-BE69-2BC39C799991")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWSM_ComponentImplementation : RT_Workspace.IComponentImplementation, RT_Workspace.IDMObject
{
    /// <summary>
    /// Returns a raw pointer-sized value. Unlike the interface-typed returns, it gets no reference
    /// counting or wrapper from the marshaler.
    /// </summary>
    nint DM_ObjectAdress();

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters(int argIndex);

    int DM_ParameterCount();

    /// <summary>
    /// UnmanagedType.I1 marshals the result as a single byte, where zero is false and any other
    /// value is true. Without it, COM interop would use a two-byte VARIANT_BOOL for bool by
    /// default, so every bool member here repeats the attribute to read the native value correctly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsInferredObject();

    int DM_LocationX();

    int DM_LocationY();

    int DM_GeneralField();

    /// <summary>
    /// The returned BSTR is copied into a managed string and then freed by the marshaler, so
    /// callers receive an ordinary string and need no cleanup.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_LocationString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_LongDescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ShortDescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ObjectKindString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ObjectKindStringForCrossProbe();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PrimaryCrossProbeString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SecondaryCrossProbeString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FullCrossProbeString();

    int DM_ImageIndex();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDocument DM_OwnerDocument();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_OwnerDocumentName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_OwnerDocumentFullPath();

    int DM_CurrentSheetInstanceNumber();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_ValidForNavigation();

    int DM_NetIndex_Flat();

    int DM_NetIndex_Sheet();

    int DM_NetIndex_SubNet();

    int DM_SheetIndex_Logical();

    int DM_SheetIndex_Physical();

    nint DM_PCBObjectHandle();

    nint DM_SCHObjectHandle();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PcbHandle();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SchHandle();

    [return: MarshalAs(UnmanagedType.Interface)]
    IVHDLEntity DM_VHDLEntity();

    /// <summary>
    /// Because the return is typed as object, the interface pointer arrives as a runtime callable
    /// wrapper that must be cast to a concrete interface before use. DM_SetVCSProject passes the
    /// same kind of value back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object DM_GetVCSProject();

    void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs (UnmanagedType.BStr)] string argFormula);
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue([MarshalAs (UnmanagedType.Interface)] IParameter argParameter);
    
    TWorkspaceObjectId DM_ObjectKind();
    
    void DM_ParameterChangesClear();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
    
    void DM_AddParameterBase([MarshalAs (UnmanagedType.BStr)] string argName, [MarshalAs (UnmanagedType.BStr)] string argValue);
    
    void DM_DoCrossProbeBase();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMObject();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMHarnessObject();
    
    /// <summary>
    /// TRect and the enum-typed results in this interface carry no MarshalAs, so they use the
    /// default marshaling for their types.
    /// </summary>
    TRect DM_BoundingRectangle();
    
    TRect DM_BoundingRectangle_Full();
    
    TRect DM_BoundingRectangle_Designator();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsObjectDestroyed();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsPartOfReuseBlock();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Description();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ModelName();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ModelType();
    
    /// <summary>
    /// The datafile accessors take a plain int index and do no range check on this side of the
    /// boundary. Any out-of-range index is handled by the implementation, not here.
    /// </summary>
    int DM_DatafileCount();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_DatafileLocation(int argIndex);
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_DatafileEntity(int argIndex);
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_DatafileKind(int argIndex);
    
    void DM_SetDatafileLocation(
        int argIndex,
        [MarshalAs (UnmanagedType.BStr)] string argLocation);
    
    void DM_SetDatafileEntity(int argIndex, [MarshalAs (UnmanagedType.BStr)] string argEntity);
    
    void DM_SetDatafileKind(int argIndex, [MarshalAs (UnmanagedType.BStr)] string argKind);
    
    void DM_SetDatafileCount(int argCount);
    
    /// <summary>
    /// argFoundIn is a by-reference BSTR that travels in both directions. The current string goes
    /// in, and whatever the native side writes back replaces the managed variable once the call
    /// returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_DatafileFullPath(
        int argIndex,
        [MarshalAs (UnmanagedType.BStr)] string argEntityName,
        [MarshalAs (UnmanagedType.BStr)] string argFileKind,
        [MarshalAs (UnmanagedType.BStr)] ref string argFoundIn);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IntegratedModel();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_DatalinksLocked();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsCurrent();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IPart DM_Part();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PortMap();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PortMapList();
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_UseComponentLibrary();
    
    TLibIdentifierKind DM_DatafileLibIdentifierKind(int argIndex);
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_DatafileLibraryIdentifier(int argIndex);
    
    void DM_SetUseComponentLibrary([MarshalAs (UnmanagedType.I1)] bool argValue);
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string ModelItemGUID();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string ModelRevisionGUID();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string ModelVaultGUID();
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IPart GetPart();
    
    void SetPart([In, MarshalAs(UnmanagedType.Interface)] IPart argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsCurrent();
    
    void SetIsCurrent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetCrossProbeToModel();
    
    void SetCrossProbeToModel([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    
    void SetModelName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    
    void SetModelType([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    
    void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    
    void SetPortMap([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    
    void SetUseComponentLibrary([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    
    void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ISch_Implementation argSchImpl);
    
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_ComponentImplementation Replicate([In, MarshalAs(UnmanagedType.Interface)] IWSM_Document argSourceDocument);
    
    void AddDatafileLink([In, MarshalAs(UnmanagedType.Interface)] object argDatafileLink);
}
