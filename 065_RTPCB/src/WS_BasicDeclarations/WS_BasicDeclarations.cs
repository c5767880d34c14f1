/*
 * Declares byte-sized enums shared with native code, each paired with a static class whose First
 * and Last constants bound its range, plus one struct of paired strings. The byte base type keeps
 * every enum value in 0..255 and one byte wide when it crosses to native code. Loops or range
 * checks can run from First to Last; for TDocumentMode that is 0 through 5, six values. Because
 * the bounds are fixed constants, a member appended past Last stays outside the range until Last
 * is updated to name it.
 */
using System.Runtime.InteropServices;

namespace WS_BasicDeclarations
{
    public static class TDataSourceKindConsts
	{
		/// <summary>
		/// First and Last name the lowest and highest declared members, 0 and 1 here, giving two
		/// kinds.
		/// </summary>
		public const TDataSourceKind First = TDataSourceKind.eDataSourceKind_Project;
		public const TDataSourceKind Last  = TDataSourceKind.eDataSourceKind_Document;
	}
	/// <summary>
	/// Declared after its bounds class; C# resolves the constants regardless of source order.
	/// </summary>
	public enum TDataSourceKind : byte
	{
		eDataSourceKind_Project = 0,
		eDataSourceKind_Document = 1};

    /// <summary>
    /// Fields lie in declaration order with up to 8-byte packing; each string crosses as a BSTR
    /// pointer, so the struct holds two pointers, 16 bytes in a 64-bit process and 8 in a 32-bit
    /// one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 8)]
	public struct TDiffPairSuffix
	{
		[MarshalAs(UnmanagedType.BStr)] public string Positive;
		[MarshalAs(UnmanagedType.BStr)] public string Negative;
	}

    public static class TDocumentModeConsts
	{
		/// <summary>
		/// The range runs from Unknown (0) to ControlPanel (5); Unknown sits at 0, so a zeroed or
		/// default value reads as Unknown.
		/// </summary>
		public const TDocumentMode First = TDocumentMode.eDocumentMode_Unknown;
		public const TDocumentMode Last  = TDocumentMode.eDocumentMode_ControlPanel;
	}
	public enum TDocumentMode : byte
	{
		eDocumentMode_Unknown                    = 0,
		eDocumentMode_Library                    = 1,
		eDocumentMode_SourceDocument             = 2,
		eDocumentMode_Output                     = 3,
		eDocumentMode_PrimaryImplementationDocument = 4,
		eDocumentMode_ControlPanel               = 5};

    public static class TFabOutput2CAMtasticConsts
	{
		/// <summary>
		/// eNoCAMtastic is 0 and is therefore also the default of an unset field; the range runs to
		/// 4.
		/// </summary>
		public const TFabOutput2CAMtastic First = TFabOutput2CAMtastic.eNoCAMtastic;
		public const TFabOutput2CAMtastic Last  = TFabOutput2CAMtastic.eIPC356DOutput;
	}
	public enum TFabOutput2CAMtastic : byte
	{
		eNoCAMtastic   = 0,
		eODBOutput     = 1,
		eGerberOutput  = 2,
		eNCDrillOutput = 3,
		eIPC356DOutput = 4};

    public static class TNetItemKindsConsts
	{
		public const TNetItemKinds First = TNetItemKinds.eNetItemIdPin;
		/// <summary>
		/// Last is ikNetTie_NoBOM, which is implicitly 15: ikNet follows 7 and takes 8, and each
		/// later member adds one, so the range spans 16 kinds.
		/// </summary>
		public const TNetItemKinds Last  = TNetItemKinds.ikNetTie_NoBOM;
	}
	public enum TNetItemKinds : byte
	{
		eNetItemIdPin                     = 0,
        eNetItemIdSheetEntry              = 1,
        eNetItemIdNetLabel                = 2,
        eNetItemIdPowerObject             = 3,
        eNetItemIdCrossSheet              = 4,
        eNetItemIdPort                    = 5,
        eNetItemIdSLDiagramBlock          = 6,
		eNetItemIdSLDiagramConnector      = 7,
        // Another version's net item kinds (167's nets and buses) with no declared kind of the same meaning.
        ikNet,
        ikBus,
        ikHarnessEntry,
        ikSignalHarness,
        ikNoErc,
        ikShortCircuit,
        ikNetTie_BOM,
        ikNetTie_NoBOM};

    public static class TOutputCapabilityConsts
	{
		/// <summary>
		/// Twelve capabilities, 0 through 11, all with explicit values, so reordering the members
		/// does not change their numbers.
		/// </summary>
		public const TOutputCapability First = TOutputCapability.eCapability_GenerateNetlist;
		public const TOutputCapability Last  = TOutputCapability.eCapability_PrintFitPageWidth;
	}
	public enum TOutputCapability : byte
	{
		eCapability_GenerateNetlist     = 0,
		eCapability_Simulate            = 1,
		eCapability_GenerateReport      = 2,
		eCapability_GenerateOutputFiles = 3,
		eCapability_GenerateMetaPages   = 4,
		eCapability_PreferencesForm     = 5,
		eCapability_PropertiesForm      = 6,
		eCapability_PackageDesigns      = 7,
		eCapability_GenerateWebPages    = 8,
		eCapability_SupportsProject     = 9,
		eCapability_SupportsDocument    = 10,
		eCapability_PrintFitPageWidth   = 11};

    public static class TOutputFlagConsts
	{
		public const TOutputFlag First = TOutputFlag.eOutputFlag_IgnorePredefined;
		/// <summary>
		/// Last is opts_Batch, 1, so the flag range holds two values.
		/// </summary>
		public const TOutputFlag Last  = TOutputFlag.opts_Batch;
	}
	public enum TOutputFlag : byte
	{
		eOutputFlag_IgnorePredefined = 0,
		// Part 167's flag of a batch generation.
		opts_Batch = 1};

    public static class TOutputFolderSelectorConsts
	{
		/// <summary>
		/// ofsNone, 0, heads the range and is the zero default; Last is 4.
		/// </summary>
		public const TOutputFolderSelector First = TOutputFolderSelector.ofsNone;
		public const TOutputFolderSelector Last  = TOutputFolderSelector.ofsOutputCustomName;
	}
	public enum TOutputFolderSelector : byte
	{
		ofsNone                = 0,
		ofsOutputName          = 1,
		ofsOutputType          = 2,
		ofsOutputPrefix        = 3,
		ofsOutputCustomName    = 4};

    public static class TPageSetupResultConsts
	{
		/// <summary>
		/// Cancel is 0, so a zeroed result reads as Cancel; the range ends at Advanced, 5.
		/// </summary>
		public const TPageSetupResult First = TPageSetupResult.ePageSetup_Cancel;
		public const TPageSetupResult Last  = TPageSetupResult.ePageSetup_Advanced;
	}
	public enum TPageSetupResult : byte
	{
		ePageSetup_Cancel       = 0,
		ePageSetup_OK           = 1,
		ePageSetup_Print        = 2,
		ePageSetup_Preview      = 3,
		ePageSetup_SetupPrinter = 4,
		ePageSetup_Advanced     = 5};

    public static class TPanelKindConsts
	{
		/// <summary>
		/// Eleven panel kinds, 0 through 10.
		/// </summary>
		public const TPanelKind First = TPanelKind.ePanel_NewDocuments;
		public const TPanelKind Last  = TPanelKind.ePanel_QuickLaunch;
	}
	public enum TPanelKind : byte
	{
		ePanel_NewDocuments   = 0,
		ePanel_Workspace      = 1,
		ePanel_MessageList    = 2,
		ePanel_ToDoList       = 3,
		ePanel_Navigation     = 4,
		ePanel_InternalProperties = 5,
		ePanel_Errors         = 6,
		ePanel_Differences    = 7,
		ePanel_Output         = 8,
		ePanel_Clipboard      = 9,
		ePanel_QuickLaunch    = 10};

    public static class TPrintModeConsts
	{
		/// <summary>
		/// Eight modes, PageSetup 0 through ToFile 7.
		/// </summary>
		public const TPrintMode First = TPrintMode.ePrintMode_PageSetup;
		public const TPrintMode Last  = TPrintMode.ePrintMode_ToFile;
	}
	public enum TPrintMode : byte
	{
		ePrintMode_PageSetup      = 0,
		ePrintMode_PrintDocument  = 1,
		ePrintMode_PrintVariant   = 2,
		ePrintMode_PrintWithDialog = 3,
		ePrintMode_PrinterSetup   = 4,
		ePrintMode_PrintSelection = 5,
		ePrintMode_PrintPreview   = 6,
		ePrintMode_ToFile         = 7};

    public static class TPrinterOptionSectionConsts
	{
		/// <summary>
		/// Cancel 0 and OK 1 lead the range, followed by sections 2 through 6.
		/// </summary>
		public const TPrinterOptionSection First = TPrinterOptionSection.ePrinterOption_Cancel;
		public const TPrinterOptionSection Last  = TPrinterOptionSection.ePrinterOption_ReleaseManagement;
	}
	public enum TPrinterOptionSection : byte
	{
		ePrinterOption_Cancel           = 0,
		ePrinterOption_OK               = 1,
		ePrinterOption_What             = 2,
		ePrinterOption_Range            = 3,
		ePrinterOption_Copies           = 4,
		ePrinterOption_JobOptions       = 5,
		ePrinterOption_ReleaseManagement = 6};

    public static class TProjectOptionsModeConsts
	{
		/// <summary>
		/// The widest range here: All at 0 through NoERCManager at 36, 37 modes, still well within
		/// a byte.
		/// </summary>
		public const TProjectOptionsMode First = TProjectOptionsMode.eProjectOptions_All;
		public const TProjectOptionsMode Last  = TProjectOptionsMode.eProjectOptions_NoERCManager;
	}
	public enum TProjectOptionsMode : byte
	{
		eProjectOptions_All                                  = 0,
	    eProjectOptions_OutputJobManagement                  = 1,
	    eProjectOptions_ViewChannels                         = 2,
	    eProjectOptions_ComponentLinking                     = 3,
	    eProjectOptions_VariantManagement                    = 4,
	    eProjectOptions_Structure                            = 5,
	    eProjectOptions_ViolationLevels                      = 6,
	    eProjectOptions_ViolationMatrix                      = 7,
	    eProjectOptions_DifferenceLevels                     = 8,
	    eProjectOptions_ChangeOrderLevels                    = 9,
	    eProjectOptions_ProjectParameters                    = 10,
	    eProjectOptions_Options                              = 11,
	    eProjectOptions_SearchPaths                          = 12,
	    eProjectOptions_SectionsReservedAreas                = 13,
	    eProjectOptions_AnnotateGUI                          = 14,
	    eProjectOptions_AnnotateResetDesignators             = 15,
	    eProjectOptions_AnnotateResetDuplicates              = 16,
	    eProjectOptions_AnnotateQuiet                        = 17,
	    eProjectOptions_AnnotateQuietAll                     = 18,
	    eProjectOptions_BackAnnotate                         = 19,
	    eProjectOptions_AnnotatePhysicalGUI                  = 20,
	    eProjectOptions_DefaultPrints                        = 21,
	    eProjectOptions_ParameterManagement                  = 22,
	    eProjectOptions_ImplementationManagement             = 23,
	    eProjectOptions_LibrarySynch                         = 24,
	    eProjectOptions_PCBLibrarySynch                      = 25,
	    eProjectOptions_DatabaseUpdate                       = 26,
	    eProjectOptions_Order                                = 27,
	    eProjectOptions_FPGAConfigurationsManagement         = 28,
	    eProjectOptions_PCBConfigurationsManagement          = 29,
	    eProjectOptions_EmbeddedConfigurationsManagement     = 30,
	    eProjectOptions_SheetNumber                          = 31,
	    eProjectOptions_ApplicationMemory                    = 32,
	    eProjectOptions_DeviceSheetFolders                   = 33,
	    eProjectOptions_HDLSimulation                        = 34,
	    eProjectOptions_ItemManager                          = 35,
	    eProjectOptions_NoERCManager                         = 36}; 

    public static class TPublishMethodConsts
	{
		/// <summary>
		/// Six methods, pmPDF 0 through pmWMV 5.
		/// </summary>
		public const TPublishMethod First = TPublishMethod.pmPDF;
		public const TPublishMethod Last  = TPublishMethod.pmWMV;
	}
	public enum TPublishMethod : byte
	{
		pmPDF      = 0,
		pmMultiPDF = 1,
		pmWeb      = 2,
		pmFFmpeg   = 3,
		pmAVI      = 4,
		pmWMV      = 5};

    public static class TStructureComponentTypeConsts
	{
		/// <summary>
		/// Five component types, eFPGAComponent 0 through eCoreProjectComponent 4.
		/// </summary>
		public const TStructureComponentType First = TStructureComponentType.eFPGAComponent;
		public const TStructureComponentType Last  = TStructureComponentType.eCoreProjectComponent;
  }
	public enum TStructureComponentType : byte
	{
		eFPGAComponent          = 0,
		eHardProcessorComponent = 1,
		eNexusCoreComponent     = 2,
		eAspCoreComponent       = 3,
		eCoreProjectComponent   = 4};
}
