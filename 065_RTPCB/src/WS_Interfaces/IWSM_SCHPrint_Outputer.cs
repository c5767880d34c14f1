/*
 * Declares a COM-visible interface for a schematic print outputer, so native and .NET code can
 * call one object through a shared vtable. The interface has no behaviour of its own. Its
 * marshaling attributes fix how each value crosses the boundary: strings as BSTRs, flags as
 * one-byte booleans, object references as COM interface pointers and raw handles as IntPtr. The
 * order of the declarations is the slot order that callers depend on, so members must not be
 * reordered, inserted in the middle or removed.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using melnotro_workspace;
using DelphiTypes2;
using rt_basic;
using RT_Workspace;

namespace WS_Interfaces
{
  /// <summary>
  /// The interface derives from IUnknown rather than IDispatch, so callers bind early through the
  /// vtable, and QueryInterface identifies it by the GUID. COM interop gives slots only to members
  /// declared in this body, so the base interfaces' DM_ members repeated here are what place those
  /// methods in this vtable.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("7847F292-46AB-407A-BE15-3D22BD2BC11E")]
  public interface IWSM_SCHPrint_Outputer : TeldeZa.ISCHPrint_Outputer, RT_Workspace.IOutputer, RT_Workspace.IDMObject
  {
    /// <summary>
    /// Returns a raw native address, not a managed reference, so nothing here counts a reference to
    /// the object or keeps it alive.
    /// </summary>
    IntPtr DM_ObjectAdress();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IParameter DM_Parameters(int argIndex);

    int DM_ParameterCount();

    /// <summary>
    /// UnmanagedType.I1 makes the result a single byte instead of the two-byte VARIANT_BOOL that
    /// COM interop uses by default. Zero reads as false and any other value reads as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsInferredObject();

    int DM_LocationX();

    int DM_LocationY();

    int DM_GeneralField();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_LocationString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_LongDescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_ShortDescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_ObjectKindString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_ObjectKindStringForCrossProbe();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_PrimaryCrossProbeString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_SecondaryCrossProbeString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_FullCrossProbeString();

    int DM_ImageIndex();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IDocument DM_OwnerDocument();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_OwnerDocumentName();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_OwnerDocumentFullPath();

    int DM_CurrentSheetInstanceNumber();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_ValidForNavigation();

    int DM_NetIndex_Flat();

    int DM_NetIndex_Sheet();

    int DM_NetIndex_SubNet();

    int DM_SheetIndex_Logical();

    int DM_SheetIndex_Physical();

    IntPtr DM_PCBObjectHandle();

    IntPtr DM_SCHObjectHandle();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_PcbHandle();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_SchHandle();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IVHDLEntity DM_VHDLEntity();

    /// <summary>
    /// The result is typed as Object with Interface marshaling, so the caller gets a
    /// runtime-callable wrapper around a COM interface pointer and must cast it to the interface it
    /// expects.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Object DM_GetVCSProject();

    void DM_SetVCSProject([MarshalAs(UnmanagedType.Interface), In] Object argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] String argFormula);

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IParameter argParameter);

    RT_Workspace.TWorkspaceObjectId DM_ObjectKind();

    void DM_ParameterChangesClear();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_GetStringParameterValue([MarshalAs(UnmanagedType.BStr), In] String argParameterName);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IParameter DM_GetParameterByName([MarshalAs(UnmanagedType.BStr), In] String argParameterName);

    void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] String argName, [MarshalAs(UnmanagedType.BStr)] String argValue);

    void DM_DoCrossProbeBase();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMObject();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMHarnessObject();

    rt_basic.TRect DM_BoundingRectangle();

    rt_basic.TRect DM_BoundingRectangle_Full();

    rt_basic.TRect DM_BoundingRectangle_Designator();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsObjectDestroyed();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsPartOfReuseBlock();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_ViewName();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_GeneratorName();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_EditProperties();

    /// <summary>
    /// The StringBuilder is marshaled as a writable, zero-terminated UTF-16 buffer sized from its
    /// Capacity. The caller must set enough capacity before the call, because the callee cannot
    /// write past that size.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_Generate_OutputFilesTo([MarshalAs(UnmanagedType.BStr)] String argOutputDirectory, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameterOverrides);

    /// <summary>
    /// This overload follows the same LPWStr buffer rules, and it and the BStr ref overload below
    /// take separate vtable slots even though they share a name.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_Generate_OutputFiles([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argGeneratedFilename);

    void DM_SetPrintScale(double argPrintScale);

    void DM_SetPrintMode([MarshalAs(UnmanagedType.I1)] bool argFitPrintToPage);

    void DM_SetDocumentPath([MarshalAs(UnmanagedType.BStr)] String argDocPath);

    void DM_ClearParameters();

    void DM_AddParameter([MarshalAs(UnmanagedType.BStr)] String argName, [MarshalAs(UnmanagedType.BStr)] String argValue);

    void DM_DeleteParameter(int argIndex);

    /// <summary>
    /// Both strings are passed by ref as BSTRs, so the callee may free and replace either one, and
    /// the caller sees the replacement after the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_Generate_Report([MarshalAs(UnmanagedType.BStr)] ref String argGeneratedFilename, [MarshalAs(UnmanagedType.BStr)] ref String argTemplateFilename);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_Generate_OutputFiles([MarshalAs(UnmanagedType.BStr)] ref String argGeneratedFilenames);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IPredefinedOutput DM_PredefinedOutput();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_SupportsVariants();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_GetState_VariantName();

    void DM_SetState_VariantName([MarshalAs(UnmanagedType.BStr), In] String argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_GetDescription();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_GetDocumentPath();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_GetDocumentKind();

    void DM_SetViewName([MarshalAs(UnmanagedType.BStr), In] String argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_SharedConfiguration();

    void DM_SetConfigurationLevelVariant([MarshalAs(UnmanagedType.BStr)] String argVariant);

    void DM_ClearConfigurationLevelVariant();

    RT_Workspace.TOutputCategory DM_GetOutputCategory();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_GetViewName();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_GetRawDocumentPath();

    /// <summary>
    /// This is the final slot, so anything appended would follow it, while inserting a member
    /// before it would shift every later slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool UsePhysicalDocuments();
  }
}
