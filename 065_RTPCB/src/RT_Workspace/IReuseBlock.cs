/*
 * Declares the COM contract through which managed code reads a reuse block held by native code.
 * The shared object members come first, then block identity strings, counted and indexed access to
 * its reuse components and nets, lookups from an IComponent or INet, and boolean and string
 * queries. The interface is IUnknown-based and has no PreserveSig, so each native method returns
 * an HRESULT and passes its result through a hidden trailing out parameter. A failing HRESULT
 * becomes a managed exception.
 */
namespace RT_Workspace;

using Melnotro;
using System;
using System.Runtime.InteropServices;

using RT_Basic;
using RT_Board;
using VCLBridge;

/// <summary>
/// ComVisible exposes the interface to COM. The GUID is the IID requested through QueryInterface
/// when a COM reference is cast to IReuseBlock, so changing it makes casts of native objects fail
/// with InvalidCastException.
/// </summary>
[ComVisible(true)]
[InterfaceTypeAttribute (ComInterfaceType.InterfaceIsIUnknown)]
[GuidAttribute ("7DD674B0-F9DB-449D-9A89-97D7B722634F")]

public interface IReuseBlock :  IDMObject 
{
     /// <summary>
     /// The runtime builds this interface's COM vtable only from members declared on it, not from
     /// IDMObject, so every slot follows declaration order here. Inserting, removing or reordering
     /// any line shifts the later slots and calls the wrong native method. An nint is four bytes in
     /// a 32-bit process and eight in a 64-bit one.
     /// </summary>
     nint DM_ObjectAdress ();

 
    [return: MarshalAs(UnmanagedType.Interface)]
     IParameter DM_Parameters ( int argIndex );


     int DM_ParameterCount ();

    /// <summary>
    /// I1 marshals the result as one byte, zero for false and any other value for true, instead of
    /// the default two-byte VARIANT_BOOL, so it must match a one-byte native boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsInferredObject ();

     int DM_LocationX ();

     int DM_LocationY ();

     int DM_GeneralField ();

    /// <summary>
    /// The returned BSTR is copied into a managed string and then freed by the marshaller, so
    /// callers never hold a native buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_LocationString ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_LongDescriptorString ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_ShortDescriptorString ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_ObjectKindString ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_ObjectKindStringForCrossProbe ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_PrimaryCrossProbeString ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_SecondaryCrossProbeString ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_FullCrossProbeString ();

     int DM_ImageIndex ();


    [return: MarshalAs(UnmanagedType.Interface)]
     IDocument DM_OwnerDocument ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_OwnerDocumentName ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_OwnerDocumentFullPath ();

     int DM_CurrentSheetInstanceNumber ();

    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_ValidForNavigation ();

     int DM_NetIndex_Flat ();

     int DM_NetIndex_Sheet ();

     int DM_NetIndex_SubNet ();

     int DM_SheetIndex_Logical ();

     int DM_SheetIndex_Physical ();

     nint DM_PCBObjectHandle ();

     nint DM_SCHObjectHandle ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_PcbHandle ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_SchHandle ();


    [return: MarshalAs(UnmanagedType.Interface)]
     IVHDLEntity DM_VHDLEntity ();


    [return: MarshalAs(UnmanagedType.Interface)]
     object DM_GetVCSProject ();

     void DM_SetVCSProject ( [In, MarshalAs (UnmanagedType.Interface)] object  argValue);


    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsFormulaString ( [MarshalAs(UnmanagedType.BStr)] string argFormula );


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_CalculateParameterValue ( [MarshalAs(UnmanagedType.Interface)] IParameter argParameter );

     TWorkspaceObjectId DM_ObjectKind ();

     void DM_ParameterChangesClear ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_GetStringParameterValue ( [In, MarshalAs(UnmanagedType.BStr)] string argParameterName );


    [return: MarshalAs(UnmanagedType.Interface)]
     IParameter DM_GetParameterByName ( [In, MarshalAs (UnmanagedType.BStr)] string argParameterName );


     void DM_AddParameterBase ( [MarshalAs (UnmanagedType.BStr)] string  argName, [MarshalAs (UnmanagedType.BStr)] string  argValue);

     void DM_DoCrossProbeBase ();

    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsDDMObject ();

    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsDDMHarnessObject ();

     /// <summary>
     /// TRect comes back by value without MarshalAs, so its managed layout must match the native
     /// rectangle field for field.
     /// </summary>
     rt_basic.TRect DM_BoundingRectangle ();
     

     rt_basic.TRect DM_BoundingRectangle_Full ();
     

     rt_basic.TRect DM_BoundingRectangle_Designator ();
     

    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsObjectDestroyed ();

    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsPartOfReuseBlock ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_BlockID ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_BlockVaultGUID ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_BlockItemGUID ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_BlockItemRevisionGUID ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_BlockItemRevisionHRID ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_SelectedPCBVaultGUID ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_SelectedPCBItemGUID ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_SelectedPCBItemRevisionGUID ();

     int DM_GetReuseComponentCount ();


    [return: MarshalAs(UnmanagedType.Interface)]
     IReuseComponent DM_GetReuseComponentByIndex ( int argIndex );


    /// <summary>
    /// The component goes in as an [In] interface pointer, and a null pointer returned from the
    /// search arrives as null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
     IReuseComponent DM_FindReuseComponent ( [In, MarshalAs(UnmanagedType.Interface)] IComponent argComponent );

     int DM_GetReuseNetCount ();


    [return: MarshalAs(UnmanagedType.Interface)]
     IReuseNet DM_GetReuseNetByIndex ( int argIndex );


    [return: MarshalAs(UnmanagedType.Interface)]
     IReuseNet DM_FindReuseNet ( [In, MarshalAs(UnmanagedType.Interface)] INet argNet );

    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsFormal ();

    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsDissolved ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_Designator ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_LogicalDesignator ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_BlockName ();


    [return: MarshalAs(UnmanagedType.BStr)]
     string DM_Description ();
};
