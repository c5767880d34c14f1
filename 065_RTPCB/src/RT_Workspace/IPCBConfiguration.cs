/*
 * Declares the COM contract for a configuration object that derives from both IBaseConfiguration
 * and IDMObject. It first restates the IDMObject members in their native slot order. It then adds
 * a name and its setter, the current revision and release item as Rt_EDMS types, and the
 * configuration type and supported content types as strings. It also adds a local release target
 * with a setter and a default content type GUID returned as a string. In IUnknown-based interop
 * only members declared in this body occupy vtable slots, which is why the base list is repeated.
 */
using rt_basic;
using System;
using System.Runtime.InteropServices;
namespace RT_Workspace
{
    /// <summary>
    /// Neither base interface adds slots to this interface's vtable, so the layout native callers
    /// see is exactly the method list in this body.
    /// </summary>
    [Guid("F3A2A2F2-2070-4F35-A15E-D873C132D90F"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBConfiguration : IBaseConfiguration, IDMObject
    {

        /// <summary>
        /// These are the restated IDMObject members. Moving, adding or removing one shifts every
        /// later slot, including the configuration members below.
        /// </summary>
        IntPtr DM_ObjectAdress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter DM_Parameters(int argIndex);

        int DM_ParameterCount();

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
        /// The IntPtr results are raw native handles, and nothing on the managed side frees or
        /// tracks them.
        /// </summary>
        IntPtr DM_PCBObjectHandle();

        IntPtr DM_SCHObjectHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_PcbHandle();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();

        [return: MarshalAs(UnmanagedType.Interface)]
        IVHDLEntity DM_VHDLEntity();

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
        /// The configuration members begin here, directly after the last restated base member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();

        void DM_SetName([MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Rt_EDMS types are marshaled as interface pointers and arrive wrapped, and a null pointer
        /// comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IULB_ItemRevision DM_CurrentRevision();

        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IULB_Item DM_ReleaseItem();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetConfigurationType();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SupportedContentTypes();

        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_GetLocalReleaseTarget();

        /// <summary>
        /// [In] marks the BSTR as input only, so changes the callee makes to it are not copied
        /// back.
        /// </summary>
        void DM_SetLocalReleaseTarget([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void DM_SetConfigurationType([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The GUID arrives as a BSTR string rather than a System.Guid, so callers must parse it
        /// themselves if they need the structured form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_DefaultContentTypeGUID();
    }
}
