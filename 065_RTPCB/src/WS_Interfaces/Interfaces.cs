/*
 * Declares COM interfaces for exchanging parameter objects with native code, using marshaling
 * attributes to fix how each argument and result crosses the boundary. IWSM_Parameter restates
 * every member it inherits from IParameter and IDMObject and then adds its own, so its vtable
 * matches the native layout slot for slot. IWSM_ParameterValidator is a one-method interface
 * handed into DoEditPropertiesEx2 and called back with an IParameter.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;
using rt_basic;

namespace WS_Interfaces
{
    /// <summary>
    /// The Guid is the interface identity that QueryInterface matches on, so it must equal the
    /// value the native side uses. InterfaceIsIUnknown means the vtable starts right after the
    /// three IUnknown slots, with no IDispatch slots in between.
    /// </summary>
    [ComVisible(true),
    Guid("6B00FB73-0153-494B-B62B-C058F38A1775"),
    InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_Parameter : IParameter, IDMObject
    {
        /// <summary>
        /// In .NET COM interop, an IUnknown interface's vtable holds only the members declared in
        /// that interface, not inherited ones. The base members are therefore restated here with
        /// new. Declaration order is slot order, so moving, inserting or deleting any line shifts
        /// every later call onto the wrong native function.
        /// </summary>
        new IntPtr DM_ObjectAdress();

        new  IParameter DM_Parameters([MarshalAs(UnmanagedType.I4)] int argIndex);
        new int DM_ParameterCount();
        /// <summary>
        /// MarshalAs I1 passes the bool as a single byte. Without it the interop default is a
        /// four-byte BOOL, and the native method's return value would be misread.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsInferredObject();
        new int DM_LocationX();
        new int DM_LocationY();
        new  int DM_GeneralField();
        new string DM_LocationString();
        new string DM_LongDescriptorString();
        new string DM_ShortDescriptorString();
        new string DM_ObjectKindString();
        new string DM_ObjectKindStringForCrossProbe();
        new string DM_PrimaryCrossProbeString();
        new string DM_SecondaryCrossProbeString();
        new string DM_FullCrossProbeString();
        new int DM_ImageIndex();
        new  IDocument DM_OwnerDocument();

        new string DM_OwnerDocumentName();

        new string DM_OwnerDocumentFullPath();
        new int DM_CurrentSheetInstanceNumber();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_ValidForNavigation();
        new int DM_NetIndex_Flat();
        new int DM_NetIndex_Sheet();
        new int DM_NetIndex_SubNet();
        new int DM_SheetIndex_Logical();
        new int DM_SheetIndex_Physical();
        new IntPtr DM_PCBObjectHandle();
        new IntPtr DM_SCHObjectHandle();

        new string DM_PcbHandle();
        new string DM_SchHandle();
        new IVHDLEntity DM_VHDLEntity();

        /// <summary>
        /// Returned as a bare COM interface pointer typed Object, so the caller must cast it to the
        /// interface it expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Object DM_GetVCSProject();

        new void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        /// <summary>
        /// The returned string has no MarshalAs, so it uses the interop default for COM interface
        /// strings, a BSTR, like the explicitly annotated arguments.
        /// </summary>
        new string DM_CalculateParameterValue(
                               [MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        new TWorkspaceObjectId DM_ObjectKind();
        new void DM_ParameterChangesClear();
        new string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        new IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
        new void DM_AddParameterBase(
                               [MarshalAs(UnmanagedType.BStr)] string argName,
                               [MarshalAs(UnmanagedType.BStr)] string argValue);
        new void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsDDMHarnessObject();
        new TRect DM_BoundingRectangle();
        new TRect DM_BoundingRectangle_Full();
        new TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsPartOfReuseBlock();

        new string DM_Name();
        new string DM_ConfigurationName();
        new TParameterKind DM_Kind();
        new string DM_Value();
        new string DM_RawText();
        new string DM_UniqueId();
        new string DM_Description();
        new string DM_NewName();
        new string DM_NewValue();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_CalculatingFormula();
        new IDMObject DM_OriginalOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_Visible();
        new void DM_SetValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsVirtual();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_GetAllowLibrarySynchronize();
        new void DM_SetNewName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        new void DM_SetNewValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        new void DM_SetCalculatingFormula([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_GetAllowDatabaseSynchronize();
        new string DM_FullName();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_IsSystemParameter();

        new IVariedValueItem DM_VariedValueItems([MarshalAs(UnmanagedType.I4)] int argIndex);
        new int DM_VariedValueItemCount();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DM_AreVariedValuesEqual([In, MarshalAs(UnmanagedType.Interface)] IParameter argOther);

        new void DM_SetName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        new IParameter DM_Replicate();
        new void DM_CopyFrom([In, MarshalAs(UnmanagedType.Interface)] IParameter argSource);
        /// <summary>
        /// The members below are the ones this interface adds. They take the slots after all
        /// restated base members, so any further additions belong at the end of the interface.
        /// </summary>
        void SetIsVisible([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoEditProperties();
        /// <summary>
        /// The validator is passed as an interface pointer, so native code can call back into a
        /// managed implementation of IWSM_ParameterValidator. The two int limits go by value with
        /// default four-byte marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoEditPropertiesEx2(
                               [In, MarshalAs(UnmanagedType.Interface)] IWSM_ParameterValidator argValidator,
                               int argMaxLengthName,
                               int argMaxLengthValue
                               );
    }




    /// <summary>
    /// A separate Guid lets native code query for and call this interface independently of
    /// IWSM_Parameter.
    /// </summary>
    [ComVisible(true),
    Guid("816E045A-BEEB-4263-8060-B1B9CC07DC93"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_ParameterValidator
    {
        /// <summary>
        /// Validate takes the parameter as a COM interface and returns a one-byte bool, matching
        /// the other boolean results in this file.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Validate([In, MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
    }


}
