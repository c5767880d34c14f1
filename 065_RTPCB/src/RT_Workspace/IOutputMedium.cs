/*
 * Declares an IUnknown-based COM contract for an object that has the shared DM_ query members of
 * IDMObject plus its own members. Those add a name, a type string and an output path, a lookup of
 * an IOutputer configuration, output file name prediction, a begin/end pair for category runs, and
 * two release queries. In .NET interop an IUnknown-based interface exposes only the methods
 * declared in its own body. The inherited members are therefore restated here, and each vtable
 * slot is fixed by declaration order.
 */
using RT_CommonInterfaces;
using rt_basic;
using System;
using System.Runtime.InteropServices;
namespace RT_Workspace
{
    /// <summary>
    /// This IID and the IUnknown interface type must match the native definition, otherwise
    /// QueryInterface fails. Because the interface type is IUnknown, no IDispatch slots come before
    /// the first method.
    /// </summary>
    [Guid("0D2001F8-F09C-4894-8058-9BEAD43EF5E1"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOutputMedium : IDMObject
    {

        /// <summary>
        /// The restated base members start here. Inserting, removing or reordering any method
        /// shifts every later vtable slot, and calls then reach the wrong native function.
        /// </summary>
        IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

        int DM_ParameterCount();

        /// <summary>
        /// I1 marshals the result as a single byte, so the native side must return a one-byte
        /// boolean rather than a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsInferredObject();

        int DM_LocationX();

        int DM_LocationY();

        int DM_GeneralField();

        /// <summary>
        /// Each BStr return is a BSTR allocated by the callee; the marshaler copies it into a
        /// managed string and frees the BSTR.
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

        /// <summary>
        /// These return raw pointers as IntPtr, and the marshaler neither tracks nor releases what
        /// they point to.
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
        /// Typed as object with UnmanagedType.Interface, the value crosses as an interface pointer,
        /// so callers must cast to whatever interface they need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object DM_GetVCSProject();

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

        TRect DM_BoundingRectangle();

        TRect DM_BoundingRectangle_Full();

        TRect DM_BoundingRectangle_Designator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsObjectDestroyed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_IsPartOfReuseBlock();

        /// <summary>
        /// The members specific to this interface begin here, directly after the last restated base
        /// slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TypeString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_OutputPath();

        void SetState_OutputPath([In][MarshalAs(UnmanagedType.BStr)] string argOutputpath);

        [return: MarshalAs(UnmanagedType.Interface)]
        IOutputer FindConfiguration();

        void PredictOutputFileNames([MarshalAs(UnmanagedType.Interface)] IInterfaceList argConfigurations, [MarshalAs(UnmanagedType.BStr)] string argOutJobFileName, [MarshalAs(UnmanagedType.Interface)] IStrings argFiles);

        void BeginRunCategories();

        void EndRunCategories();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputPathByOutputer([MarshalAs(UnmanagedType.Interface)] IOutputer argOutputer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ReleaseManaged();

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanBeReleaseManaged();
    }
}
