/*
 * Declares the COM contract for the native collection of reuse blocks. After the shared object
 * members, it offers a count with indexed access and two lookups, one from a component and one
 * from a block ID string. Each of these hands back an IReuseBlock interface. The runtime turns
 * every call into an HRESULT-returning native call, delivers the result through a hidden trailing
 * out parameter, and raises a managed exception when the HRESULT reports failure.
 */
namespace RT_Workspace;

using Melnotro;
using System;
using System.Runtime.InteropServices;

using RT_Basic;
using RT_Board;
using VCLBridge;

/// <summary>
/// Casting a COM reference to IReuseBlocks issues QueryInterface for this GUID, and this GUID
/// differs from IReuseBlock's, so the two casts ask the native object for separate interfaces.
/// </summary>
[ComVisible(true)]
[InterfaceTypeAttribute (ComInterfaceType.InterfaceIsIUnknown)]
[GuidAttribute ("09E20DCB-84A6-40CF-BE1C-38580DA5A3A6")]

public interface IReuseBlocks :  IDMObject 
{
     /// <summary>
     /// Slot order comes from the declarations on this interface rather than from IDMObject. These
     /// shared members therefore keep their places ahead of the block-specific methods, and moving
     /// one would send calls to the wrong native entry.
     /// </summary>
     nint DM_ObjectAdress ();

 
    [return: MarshalAs(UnmanagedType.Interface)]
     IParameter DM_Parameters ( int argIndex );


     int DM_ParameterCount ();

    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsInferredObject ();

     int DM_LocationX ();

     int DM_LocationY ();

     int DM_GeneralField ();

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

     rt_basic.TRect DM_BoundingRectangle ();
     

     rt_basic.TRect DM_BoundingRectangle_Full ();
     

     rt_basic.TRect DM_BoundingRectangle_Designator ();
     

    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsObjectDestroyed ();

    [return: MarshalAs(UnmanagedType.I1)]
     bool DM_IsPartOfReuseBlock ();

     /// <summary>
     /// Read this count, then fetch each block with DM_GetReuseBlockByIndex. Each IReuseBlock
     /// returned is its own COM reference, which the runtime releases when the wrapper is
     /// collected.
     /// </summary>
     int DM_GetReuseBlockCount ();


    [return: MarshalAs(UnmanagedType.Interface)]
     IReuseBlock DM_GetReuseBlockByIndex ( int argIndex );


    /// <summary>
    /// The component is passed in as an [In] interface pointer, and a null interface pointer coming
    /// back marshals to null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
     IReuseBlock DM_FindReuseBlockByComponent ( [In, MarshalAs(UnmanagedType.Interface)] IComponent argComponent );


    /// <summary>
    /// Under [In] BStr, the marshaller allocates a native BSTR copy of the managed ID for the call
    /// and frees it when the call returns, so the native side must not keep that pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
     IReuseBlock DM_FindReuseBlockByID ( [In, MarshalAs(UnmanagedType.BStr)] string argBlockID );
};
