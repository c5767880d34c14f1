/*
 * Defines byte-sized option enums with First/Last bounds, and COM-visible interfaces based on
 * IUnknown through which code on either side of the COM boundary asks which product features are
 * on. IProductFeatures is the root: each of its getters returns a narrower interface for one area,
 * and some of those (IUIFeatures, IWSMFeatures, IPCB_IPP_UIFeatures) return further nested
 * interfaces, so a caller walks from root to area to flag. Most answers are one-byte booleans, and
 * text crosses as BSTR. IDirectiveProperties pairs indexed getters with count methods to walk
 * constraint objects, and adds, removes, renames and shows or hides them through untyped interface
 * references.
 */
using System.Runtime.InteropServices;

namespace RT_ProductFeatures.Types
{
    /// <summary>
    /// Backed by byte, so a value takes one byte wherever it is stored or marshaled. The members
    /// run without gaps from 0 to 3, which lets the First/Last pair below cover every member.
    /// </summary>
    public enum THealthCheckMonitor_Mode : byte
    {
        eHCM_Off = 0,

        eHCM_UserMode = 1,

        eHCM_DebugMode = 2,

        // No health check monitor option (part 091 reads it).
        eHCM_NoOption = 3
    }

    /// <summary>
    /// First and Last bound a loop over the enum. With 0 and 3 the loop visits Last - First + 1 = 4
    /// values. A member added after eHCM_NoOption must also move Last, or such loops stop one value
    /// short.
    /// </summary>
    public static class THealthCheckMonitor_ModeConsts
    {
        public const THealthCheckMonitor_Mode First = THealthCheckMonitor_Mode.eHCM_Off;

        public const THealthCheckMonitor_Mode Last = THealthCheckMonitor_Mode.eHCM_NoOption;
    }

    /// <summary>
    /// Three one-byte values, 0 to 2. eMechLayerCount_NoLimit is 0, so a field of this type left at
    /// its default holds the no-limit value.
    /// </summary>
    public enum TMechLayerCount_Limit : byte
    {
        eMechLayerCount_NoLimit = 0,

        eMechLayerCount_16Limit = 1,

        eMechLayerCount_32Limit = 2
    }

    /// <summary>
    /// Spans 0 to 2, which is three values. Last must follow any member appended to the enum.
    /// </summary>
    public static class TMechLayerCount_LimitConsts
    {
        public const TMechLayerCount_Limit First = TMechLayerCount_Limit.eMechLayerCount_NoLimit;

        public const TMechLayerCount_Limit Last = TMechLayerCount_Limit.eMechLayerCount_32Limit;
    }

    /// <summary>
    /// Zero, the default of a field that was never assigned, is eComponentSelection_Legacy, so an
    /// unset selection reads as legacy.
    /// </summary>
    public enum TPCBComponentSelection : byte
    {
        eComponentSelection_Legacy = 0,

        eComponentSelection_ByLayer = 1,

        eComponentSelection_ByGraphic = 2
    }

    /// <summary>
    /// Bounds 0 to 2 for range loops over TPCBComponentSelection; these constants hold only while
    /// the members stay contiguous.
    /// </summary>
    public static class TPCBComponentSelectionConsts
    {
        public const TPCBComponentSelection First = TPCBComponentSelection.eComponentSelection_Legacy;

        public const TPCBComponentSelection Last = TPCBComponentSelection.eComponentSelection_ByGraphic;
    }
}

namespace RT_ProductFeatureInterfaces
{

    /// <summary>
    /// Each interface here is declared InterfaceIsIUnknown, so its methods fill vtable slots after
    /// the three IUnknown slots, in declaration order. Inserting, removing or reordering a method
    /// shifts every later slot and breaks callers built against the old layout. The Guid is the
    /// identity QueryInterface matches, so it must stay fixed for as long as the layout does.
    /// </summary>
    [ComVisible(true)]
    [Guid("78A7F60A-5517-4727-A2C6-98DB11223F74")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemFeatures
    {
        /// <summary>
        /// I1 sends the boolean as a single byte, zero for false and nonzero for true, in place of
        /// the wider default boolean. Each I1 member must meet a one-byte boolean on the native
        /// side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSystemLevelDesign();
        [return: MarshalAs(UnmanagedType.I1)]
        bool VaultOnlyLibraries();
        [return: MarshalAs(UnmanagedType.I1)]
        bool FPGADesign();
        [return: MarshalAs(UnmanagedType.I1)]
        bool EmbeddedDesign();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObsoleteButSupportedFileTypes();
        [return: MarshalAs(UnmanagedType.I1)]
        bool OnlyManagedProjects();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Melnotro365();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SmartValues();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleLocalFiles();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CommentsBySubjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HarnessDesignAvailable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsConstraintManagerAvailable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SystemLevelDesignViewOnly();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HarnessDesignViewOnly();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowSelfSignedCertificates();
        [return: MarshalAs(UnmanagedType.I1)]
        bool LongPathsSupport();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ElectronicsSystemDesignAvailable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ElectronicsSystemDesignViewOnly();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DesignReuse20();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetManageMissingFiles();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ForceSignin();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MBAUseOpenCascade();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PriorityChineseSignin();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MelnotroLiveSignin();
        /// <summary>
        /// Returned as a BSTR. Under the COM rule for return values, ownership passes from the
        /// implementer to the caller, and the marshaler frees the native copy after converting it
        /// to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ClientCode();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Multithreading();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AdvancedViaFencing();
    }

    [ComVisible(true)]
    [Guid("6CC62BAE-7D42-40A5-8221-09DD0A5CD6B0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchematicFeatures
    {
        /// <summary>
        /// Plain int returns cross as 32-bit signed values and need no marshaling attribute. The
        /// two methods give the sheet size along the two axes.
        /// </summary>
        int SchLibSheetSizeX();
        int SchLibSheetSizeY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DialogsInInteractiveProcesses();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PauseInteractiveProcesses();
        [return: MarshalAs(UnmanagedType.I1)]
        bool UseNewRouter();
        [return: MarshalAs(UnmanagedType.I1)]
        bool UseAutomaticCrossReferences();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExtraPerformanceOptimizations();
        [return: MarshalAs(UnmanagedType.I1)]
        bool UseAutomaticSheetNumbering();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowRecursiveParametersInIPP();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GroupUndo();
        /// <summary>
        /// A 32-bit count with no range enforced by the interface, so callers receive whatever the
        /// implementation returns, zero included.
        /// </summary>
        int UndoStackSize();
        [return: MarshalAs(UnmanagedType.I1)]
        bool UseBitmapTransparencyForPdfExport();
        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableSmartComponentPlacement();
        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableCompactAutopositionForDiscreteParts();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AutoGenerateSupplyNetsRule();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ForceLoadDynamicParametersInIPP();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AdvancedNetStaggering();
        [return: MarshalAs(UnmanagedType.I1)]
        bool OptimizeMultipartComponents();
    }

    [ComVisible(true)]
    [Guid("88EB378A-7F7C-46A3-B41E-44C5EBFB383F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISCHFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool SpecificNoERCViolations();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NetElectricalParameters();
    }

    [ComVisible(true)]
    [Guid("A334EEE2-362C-49DD-AA72-8333A8C30855")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectDialogFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVCSSupport();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTemplatesSupport();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProjectParametersSupport();
    }

    [ComVisible(true)]
    [Guid("1D6ABE44-11FF-4550-B85D-FB04F703B64A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPreferencesPageFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetComponentTypes();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetManagedTemplates();
    }

    [ComVisible(true)]
    [Guid("C5FAE685-79EA-4D39-B77F-6D2516EABF00")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUIFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetRenameIPPToInspector();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSimpleOptionsDialog();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVaultExplorer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetConnectionToCustomServer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNonModalPreferences();
        /// <summary>
        /// Returns a nested feature interface instead of a flag. UnmanagedType.Interface passes it
        /// as an interface pointer, and a null pointer arrives as null, so callers should test it
        /// before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPreferencesPageFeatures GetPreferencesPages();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCloudLogin();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCloudVCS();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPanelComponents();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEDMSpecialStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVCSSpecialStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetWPF();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPanelClipboard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPanelToDoList();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCheckAuditExportFeature();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrintPreviewCompositeDialog();
    }

    [ComVisible(true)]
    [Guid("EC6B81CB-B82B-4ADC-BA9A-3EDEC12C4243")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVCSFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGitCommit();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowRemoveCommand();
    }

    [ComVisible(true)]
    [Guid("E4E8F797-CBC9-466F-AF69-3638ABB59117")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSMFeatures
    {
        /// <summary>
        /// Every member except the last three returns a sub-interface for one area of the workspace
        /// features. The last three return a boolean or a struct directly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocumentKindsFeatures GetDocumentKindsFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVariationKindFeatures GetVariationKindFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IManagedTemplateFeatures GetManagedTemplateFeatures();
        /// <summary>
        /// The error kind crosses as a plain int, and each call yields the IViolationTypeInfo for
        /// the one kind passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IViolationTypeInfo GetViolationTypeInfo(int argErrorKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        IECOFeatures GetECOFeatures();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMultiThreadedCompilation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetWarnIfVcsProjectOpenInAnotherInstance();
        /// <summary>
        /// Returns a struct by value with the default marshaling for its type. Its field layout
        /// must therefore agree on both sides of the boundary, and changing the struct changes this
        /// method's contract.
        /// </summary>
        RT_Workspace.TViolationTypeDescription GetERCViolationTypeInformation(RT_Workspace.TErrorKind argKind);
    }

    [ComVisible(true)]
    [Guid("F24D7CE5-5CF1-474E-965A-C830E51DF027")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVariationKindFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool AlternatePart();
    }

    [ComVisible(true)]
    [Guid("FA7137C8-18CC-40AE-ADBB-B93A4856EA02")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IViolationTypeInfo
    {
        /// <summary>
        /// The four getters describe a single violation kind: a default level, a group number as a
        /// 32-bit int, a BSTR description and a one-byte flag.
        /// </summary>
        RT_ClientServerInterface.TErrorLevel GetDefaultLevel();
        int GetGroup();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSupported();
    }

    [ComVisible(true)]
    [Guid("B4A370E2-8132-4922-B813-DBC927062760")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_IPP_UIFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveParameters();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ViewConfigurationPresets();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ManageLayerSets();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsNetInformationShown();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SimpleSnapToObjects();
        /// <summary>
        /// Another nested interface, reached through this UI feature set rather than from the root.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBTestpointFeatures Testpoint();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreaCalculation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonActions();
    }

    [ComVisible(true)]
    [Guid("5A8A82E4-1423-44DA-A477-4D2BF8814E05")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBTextFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool MultilineSupport();
        [return: MarshalAs(UnmanagedType.I1)]
        bool BarCodeSupport();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SpecialStrings();
    }

    [ComVisible(true)]
    [Guid("B9CDD288-B4D4-4D8E-986F-03181DDE8F7C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimulationFeatures
    {
        /// <summary>
        /// Both paths and names come back as BSTRs that the caller owns once returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string MixedSimExtensionName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SimulationGenericsLibraryPath();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DuplicateSpicePrefixes();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowChartsWithSameNames();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MeasurementsEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool StressEnabled();
    }

    [ComVisible(true)]
    [Guid("7D0E90CB-D576-49E4-954E-394D2DE81A3D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProductFeatures
    {
        /// <summary>
        /// Root of the feature tree. A caller obtains one area interface here and then queries that
        /// area's flags or nested interfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISystemFeatures GetSystemFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILibraryMigratorFeatures GetLibraryMigratorFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchematicFeatures GetSchematicFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentAndPartSearchFeatures GetComponentAndPartSearchFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBFeatures GetPCBFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISimulationFeatures GetSimulationFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackManagerFeatures GetLayerStackManagerFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISCHFeatures GetSCHFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        INativeSupportFeatures GetNativeSupportFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IWSMFeatures GetWSMFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectDialogFeatures GetProjectDialogFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IUIFeatures GetUIFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDAFeatures GetEDAFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMFeatures GetBOMFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IIntegratedLibraryFeatures GetIntegratedLibraryFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IConstraintManagerFeatures GetConstraintManagerFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVCSFeatures GetVCSFeatures();
        [return: MarshalAs(UnmanagedType.Interface)]
        IHarnessDesignFeatures GetHarnessDesignFeatures();
    }
}

namespace RT_PropertiesDataModel
{
    [ComVisible(true)]
    [Guid("B357EA3B-46CF-452D-8038-6805DD66A80B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDirectiveProperties
    {
        /// <summary>
        /// The result is a raw interface reference typed as object, so the caller must cast it or
        /// QueryInterface for the interface it expects. The argIndex pairs with
        /// GetConstraintRulesCount, and every later Get/Count pair follows the same scheme for its
        /// own kind of constraint object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetConstraintRule(int argIndex);
        int GetConstraintRulesCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetConstraintNetClass(int argIndex);
        int GetConstraintNetClassesCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetConstraintDiffPair(int argIndex);
        int GetConstraintDiffPairsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetConstraintDiffPairClass(int argIndex);
        int GetConstraintDiffPairClassesCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetConstraintCleranceMatrixRule(int argIndex);
        int GetConstraintCleranceMatrixRulesCount();

        /// <summary>
        /// Takes argUniqueId, argKind as a plain int, argName, argDescription and argttributes, and
        /// returns the resulting rule as an untyped interface. The strings are [In] BSTRs, so the
        /// callee only reads them and the caller keeps ownership.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object AddOrUpdateConstraintRule([In, MarshalAs(UnmanagedType.BStr)] string argUniqueId, int argKind, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argDescription, [In, MarshalAs(UnmanagedType.BStr)] string argttributes);
        /// <summary>
        /// Receives a constraint object as an [In] interface reference. The one-byte boolean return
        /// is the only outcome this signature reports.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveConstraintRule([In, MarshalAs(UnmanagedType.Interface)] object argSchConstraint);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetConstraintObjectVisibility([In, MarshalAs(UnmanagedType.Interface)] object argSchConstraint);
        /// <summary>
        /// argVisible is also marshaled as I1, one byte, matching the I1 return of
        /// GetConstraintObjectVisibility, so both directions use the same boolean width.
        /// </summary>
        void SetConstraintObjectVisibility([In, MarshalAs(UnmanagedType.Interface)] object argSchConstraint, [MarshalAs(UnmanagedType.I1)] bool argVisible);

        /// <summary>
        /// Both the rename and the validity check take the new name as an [In] BSTR and report
        /// their result as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetConstraintObjectName([In, MarshalAs(UnmanagedType.Interface)] object argSchConstraintClass, [In, MarshalAs(UnmanagedType.BStr)] string argNewName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsConstraintObjectNameValid([In, MarshalAs(UnmanagedType.BStr)] string argNewName);

        /// <summary>
        /// Like the constraint getters, this returns an untyped interface that the caller must cast
        /// to the expected type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetParameterSet();

        /// <summary>
        /// The scope comes back as a BSTR, and ownership passes to the caller when it is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDataScope();
    }
}
