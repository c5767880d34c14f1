/*
 * Declares the COM interface at the top of the BOM object graph. It belongs to an IProject, hands
 * out the prototype, production or type-selected IBOMType and an IBOMTypeIterator over them, and
 * carries settings shared across them. Those settings are currency and current-variant strings, a
 * not-fitted switch, flags choosing which parameter sources to add or update, report output
 * options and an Excel template path. Getter and setter pairs sit side by side with the getter
 * first. Their order fixes the vtable, so appending new members at the end leaves existing slots
 * in place.
 */
using System.Runtime.InteropServices;
using RT_BOMItemTypes;
using RT_Outputs;
using RT_Workspace;

namespace RT_BOMItemInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B3984DA1-7278-47A9-ACA5-6D5624879D02")]
    public interface IBOMTypeManager : IBOMBase
    {
        /// <summary>
        /// These six leading members appear in the same order as in IBOMType and IBOMItemParameter.
        /// </summary>
        nint GetState_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMBase Replicate();
        void CopyTo([MarshalAs(UnmanagedType.Interface)] IBOMBase argReplicaObj);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EqualsTo([In][MarshalAs(UnmanagedType.Interface)] IBOMBase argOther);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InstanceValid();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString_Debug();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject GetState_BOMProject();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMType GetState_PrototypeBOM();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMType GetState_ProductionBOM();
        /// <summary>
        /// TBOMType also has eBOMStyle_Unknown, so this lookup accepts a value beyond the two that
        /// have dedicated getters above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMType GetState_BOMByType(TBOMType argBOMType);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Currency();
        void SetState_Currency([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CurrentVariant();
        void SetState_CurrentVariant([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowNotFitted();
        void SetState_ShowNotFitted([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// This master switch is followed by seven AddUpdate flags, one per source, matching in
        /// count the seven TBOMItemParameterKind members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UpdateParams();
        void SetState_UpdateParams([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddUpdateDefaultParams();
        void SetState_AddUpdateDefaultParams([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddUpdateUserParams();
        void SetState_AddUpdateUserParams([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddUpdateSCHDocParams();
        void SetState_AddUpdateSCHDocParams([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddUpdatePCBDocParams();
        void SetState_AddUpdatePCBDocParams([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddUpdateManufactItemParams();
        void SetState_AddUpdateManufactItemParams([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddUpdateLiveSupplierLinksParams();
        void SetState_AddUpdateLiveSupplierLinksParams([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddUpdateDBLinkParams();
        void SetState_AddUpdateDBLinkParams([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// This read-only progress state follows the same order as on IBOMType, with
        /// GetState_AsynchRequestDone inserted before the timeout count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UpdatingVaultLinks();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UpdatingPriceFromLiveLink();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ResettingTargetCost();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TimeOutUpdatingPrice();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AsynchRequestDone();
        int GetState_CountTimeOutUpdatingPrice();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMTypeIterator GetBOMTypeIterator();
        /// <summary>
        /// TReportMode comes from RT_Outputs and is passed by value with [In], like the other
        /// value-typed setters here.
        /// </summary>
        TReportMode GetState_ReportMode();
        void SetState_ReportMode([In] TReportMode argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddReportToProject();
        void SetState_AddReportToProject([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OpenExportedReport();
        void SetState_OpenExportedReport([In][MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The template file name crosses as a BSTR in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ExcelTemplateFileName();
        void SetState_ExcelTemplateFileName([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
