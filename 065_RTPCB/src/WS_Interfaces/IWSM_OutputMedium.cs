/*
 * Declares a COM-visible contract for an output medium that also exposes the design-object members
 * of its base interfaces. Native or managed callers reach it through an IUnknown vtable: identity,
 * location, cross-probe and parameter queries come first, then the output-medium state and
 * generation calls, then the extension members. Strings cross the boundary as BSTRs, booleans as
 * one-byte values, and object arguments and results as COM interface pointers.
 */
using RT_CommonInterfaces;
using rt_basic;
using RT_InterfaceListAdapter;
using RT_Workspace;
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// The Guid fixes the interface ID, and InterfaceIsIUnknown gives a vtable with no IDispatch.
    /// Slot order follows declaration order, so inserting, removing or reordering members shifts
    /// every later slot and breaks binary callers built against this layout.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A09FE0D6-3DC5-4176-80FC-0E88F8D30398")]
    public interface IWSM_OutputMedium : IOutputMedium, IDMObject
    {
        /// <summary>
        /// For IUnknown-based COM interop interfaces, inherited members are not laid out in the
        /// derived vtable, so the base-interface members are declared again here to occupy slots.
        /// </summary>
        IntPtr DM_ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);
        int DM_ParameterCount();
        /// <summary>
        /// Marshalling as I1 makes the boolean a single byte, not the default four-byte Win32 BOOL.
        /// Both sides must agree on this, or the returned value is misread.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();
        int DM_LocationX();
        int DM_LocationY();
        int DM_GeneralField();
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
        /// <summary>
        /// The IntPtr results are raw native values that the marshaller passes through untouched,
        /// with no reference counting or ownership transfer.
        /// </summary>
        IntPtr DM_PCBObjectHandle();
        IntPtr DM_SCHObjectHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();
        /// <summary>
        /// The project is typed only as object, so callers receive a plain COM interface pointer
        /// and must query for the interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();
        /// <summary>
        /// The [In] attribute limits marshalling to the caller-to-callee direction, so any change
        /// the callee makes to the argument is not copied back.
        /// </summary>
        void DM_SetVCSProject([In][MarshalAs(UnmanagedType.Interface)] object argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
        TWorkspaceObjectId DM_ObjectKind();
        void DM_ParameterChangesClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetStringParameterValue([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_GetParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_DoCrossProbeBase();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMObject();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsDDMHarnessObject();
        /// <summary>
        /// The three rectangle queries share one return type and differ only by name, so callers
        /// pick the variant by which method they call.
        /// </summary>
        TRect DM_BoundingRectangle();
        TRect DM_BoundingRectangle_Full();
        TRect DM_BoundingRectangle_Designator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        // OutputMedium specific functions
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_Name();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_TypeString();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_OutputPath();
        void SetState_OutputPath([In][MarshalAs(UnmanagedType.BStr)] string argOutputpath);
        [return: MarshalAs(UnmanagedType.Interface)] IOutputer FindConfiguration();
        /// <summary>
        /// argFiles is not marked [In], which leaves the direction to the default parameter
        /// marshalling for an interface pointer.
        /// </summary>
        void PredictOutputFileNames([MarshalAs(UnmanagedType.Interface)] IInterfaceList argConfigurations, [MarshalAs(UnmanagedType.BStr)] string argOutJobFileName, [MarshalAs(UnmanagedType.Interface)] IStrings argFiles);
        /// <summary>
        /// BeginRunCategories and EndRunCategories form a named pair, so calls are expected to
        /// bracket a run between them.
        /// </summary>
        void BeginRunCategories();
        void EndRunCategories();
        [return: MarshalAs(UnmanagedType.BStr)] string GetOutputPathByOutputer([MarshalAs(UnmanagedType.Interface)] IOutputer argOutputer);
        /// <summary>
        /// Both release calls report their outcome as one-byte booleans, like the other flag
        /// queries.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool ReleaseManaged();
        [return: MarshalAs(UnmanagedType.I1)] bool CanBeReleaseManaged();

        // extension part
        void SetName([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)] IWSM_OutputMediumSettings Settings();
        [return: MarshalAs(UnmanagedType.Interface)] IWSM_OutputJob OutputGroup();
        [return: MarshalAs(UnmanagedType.Interface)] IWSM_OutputMedium Clone();

        /// <summary>
        /// This overload takes the extended outputer interface, while GetOutputPathByOutputer above
        /// takes the base IOutputer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string OutputPathForConfiguration([In][MarshalAs(UnmanagedType.Interface)] IWSM_Outputer argOutputConfiguration);

        /// <summary>
        /// Generate receives the configurations through a list adapter, parameters and the job file
        /// name as strings, and two separate progress handler interfaces for the before and after
        /// stages of output.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool Generate([In][MarshalAs(UnmanagedType.Interface)] IInterfaceListAdapter argConfigurations, [In][MarshalAs(UnmanagedType.BStr)] string argParameters, [In][MarshalAs(UnmanagedType.BStr)] string argOutJobFileName, [In][MarshalAs(UnmanagedType.Interface)] IOutputProgressHandler argOnBeforeOutput, [In][MarshalAs(UnmanagedType.Interface)] IOutputProgressHandler argOnAfterOutput);
        /// <summary>
        /// argReadOnly is marshalled as a one-byte boolean, matching the return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool RunSettingsForm([In][MarshalAs(UnmanagedType.BStr)] string argOutJobFileName, [In][MarshalAs(UnmanagedType.BStr)] string argParams, [MarshalAs(UnmanagedType.I1)] bool argReadOnly);
    }
}
