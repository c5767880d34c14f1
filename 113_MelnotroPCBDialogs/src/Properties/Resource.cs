/*
 * Supplies the dialogs' display texts by looking each one up by key in the resources embedded in
 * this assembly. Every text property passes its own name to one shared lookup. That lookup reads
 * through a single resource manager, created on first use, and passes the culture currently set on
 * the class. Nothing is cached in the properties themselves, so each read performs a fresh lookup
 * and a change of Culture shows on the next read. Callers need no setup, and Culture may stay
 * unset.
 */
using System.Globalization;
using System.Resources;

namespace Melnotro.PCB.Dialogs.Properties
{
    /// <summary>
    /// The PCB dialogs' texts (Resource.resx; the first commit held neither it nor its designer
    /// class, so the texts are plain ones made from their names).
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// Shared by every text property for the life of the process. It stays null until
        /// ResourceManager is first read, so touching the class does not load any resources.
        /// </summary>
        private static ResourceManager resourceManager;

        /// <summary>
        /// Created on the first read by the null-coalescing assignment and reused afterwards. The
        /// base name must equal the embedded resource's full name in this assembly. If no such
        /// resource exists, lookups throw MissingManifestResourceException instead of returning
        /// null. The manager keeps the resource sets it has loaded, so repeated lookups do not
        /// reload them.
        /// </summary>
        public static ResourceManager ResourceManager => resourceManager ??= new ResourceManager("Melnotro.PCB.Dialogs.Properties.Resource", typeof(Resource).Assembly);

        /// <summary>
        /// When null, the resource manager uses the current thread's UI culture for each lookup.
        /// When set, it forces that culture for every text of this class. Lookups fall back from a
        /// specific culture to its parent and then to the neutral resources. For example, with
        /// fr-CA set and no fr-CA or fr entry, the neutral text is returned.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Returns the text stored under the key, or null when no culture on the fallback path has
        /// the key; the caller then gets null, not an exception. Keys are matched case-sensitively,
        /// because the manager's IgnoreCase stays at its default of false.
        /// </summary>
        private static string Get(string name) => ResourceManager.GetString(name, Culture);

        /// <summary>
        /// Each property passes nameof of itself, so its key is exactly the property's name,
        /// spelled and cased as written. Renaming a property therefore changes the key it reads.
        /// The resource entry must be renamed to match, or the property starts returning null.
        /// </summary>
        public static string FabricationDialog_AddMechanicalLayersTo => Get(nameof(FabricationDialog_AddMechanicalLayersTo));
        public static string FabricationDialog_AddMechanicalLayersToAllPlots => Get(nameof(FabricationDialog_AddMechanicalLayersToAllPlots));
        public static string FabricationDialog_AddMechanicalLayersToThisPlot => Get(nameof(FabricationDialog_AddMechanicalLayersToThisPlot));
        public static string FabricationDialog_All_Plots => Get(nameof(FabricationDialog_All_Plots));
        public static string FabricationDialog_AperturesDcode => Get(nameof(FabricationDialog_AperturesDcode));
        public static string FabricationDialog_AperturesHoleSize => Get(nameof(FabricationDialog_AperturesHoleSize));
        public static string FabricationDialog_AperturesHoleType => Get(nameof(FabricationDialog_AperturesHoleType));
        public static string FabricationDialog_AperturesRotation => Get(nameof(FabricationDialog_AperturesRotation));
        public static string FabricationDialog_AperturesShape => Get(nameof(FabricationDialog_AperturesShape));
        public static string FabricationDialog_AperturesUsage => Get(nameof(FabricationDialog_AperturesUsage));
        public static string FabricationDialog_AperturesXOffset => Get(nameof(FabricationDialog_AperturesXOffset));
        public static string FabricationDialog_AperturesXSize => Get(nameof(FabricationDialog_AperturesXSize));
        public static string FabricationDialog_AperturesYOffset => Get(nameof(FabricationDialog_AperturesYOffset));
        public static string FabricationDialog_AperturesYSize => Get(nameof(FabricationDialog_AperturesYSize));
        public static string FabricationDialog_BackdrillsPrefix => Get(nameof(FabricationDialog_BackdrillsPrefix));
        /// <summary>
        /// Texts whose names end in DefaultName are plain lookups like the rest; nothing here
        /// substitutes another text when their entry is missing.
        /// </summary>
        public static string FabricationDialog_BoardDefaultName => Get(nameof(FabricationDialog_BoardDefaultName));
        public static string FabricationDialog_BoardOutline => Get(nameof(FabricationDialog_BoardOutline));
        public static string FabricationDialog_Bot => Get(nameof(FabricationDialog_Bot));
        public static string FabricationDialog_Bottom => Get(nameof(FabricationDialog_Bottom));
        public static string FabricationDialog_BottomLayerDefaultName => Get(nameof(FabricationDialog_BottomLayerDefaultName));
        /// <summary>
        /// The key read here is FabricationDialog_CooperLayers exactly as spelled, so the resource
        /// entry must carry that same spelling to be found.
        /// </summary>
        public static string FabricationDialog_CooperLayers => Get(nameof(FabricationDialog_CooperLayers));
        public static string FabricationDialog_CopperPrefix => Get(nameof(FabricationDialog_CopperPrefix));
        public static string FabricationDialog_Coverlay => Get(nameof(FabricationDialog_Coverlay));
        public static string FabricationDialog_CustomLayers => Get(nameof(FabricationDialog_CustomLayers));
        public static string FabricationDialog_DrawingPrefix => Get(nameof(FabricationDialog_DrawingPrefix));
        public static string FabricationDialog_Drill => Get(nameof(FabricationDialog_Drill));
        public static string FabricationDialog_DrillmapPrefix => Get(nameof(FabricationDialog_DrillmapPrefix));
        public static string FabricationDialog_Drills => Get(nameof(FabricationDialog_Drills));
        public static string FabricationDialog_FileName => Get(nameof(FabricationDialog_FileName));
        /// <summary>
        /// The FileSubject_ texts are separate keys that do not depend on one another, so a missing
        /// entry leaves only its own property returning null.
        /// </summary>
        public static string FabricationDialog_FileSubject_Autodetect => Get(nameof(FabricationDialog_FileSubject_Autodetect));
        public static string FabricationDialog_FileSubject_Coupon => Get(nameof(FabricationDialog_FileSubject_Coupon));
        public static string FabricationDialog_FileSubject_CustomerPanel => Get(nameof(FabricationDialog_FileSubject_CustomerPanel));
        public static string FabricationDialog_FileSubject_None => Get(nameof(FabricationDialog_FileSubject_None));
        public static string FabricationDialog_FileSubject_Other => Get(nameof(FabricationDialog_FileSubject_Other));
        public static string FabricationDialog_FileSubject_ProductionPanel => Get(nameof(FabricationDialog_FileSubject_ProductionPanel));
        public static string FabricationDialog_FileSubject_Single => Get(nameof(FabricationDialog_FileSubject_Single));
        public static string FabricationDialog_GerberTitle => Get(nameof(FabricationDialog_GerberTitle));
        public static string FabricationDialog_GerberTitleX2 => Get(nameof(FabricationDialog_GerberTitleX2));
        public static string FabricationDialog_IPC4761ViaTypeFeatures => Get(nameof(FabricationDialog_IPC4761ViaTypeFeatures));
        public static string FabricationDialog_InvalidFileExtension => Get(nameof(FabricationDialog_InvalidFileExtension));
        public static string FabricationDialog_KeepOutPrefix => Get(nameof(FabricationDialog_KeepOutPrefix));
        public static string FabricationDialog_LayerClasses => Get(nameof(FabricationDialog_LayerClasses));
        public static string FabricationDialog_LayerName => Get(nameof(FabricationDialog_LayerName));
        public static string FabricationDialog_LegendPrefix => Get(nameof(FabricationDialog_LegendPrefix));
        public static string FabricationDialog_MechanicalLayers => Get(nameof(FabricationDialog_MechanicalLayers));
        public static string FabricationDialog_MechanicalPrefix => Get(nameof(FabricationDialog_MechanicalPrefix));
        public static string FabricationDialog_MidLayerDefaultName => Get(nameof(FabricationDialog_MidLayerDefaultName));
        public static string FabricationDialog_Mirror => Get(nameof(FabricationDialog_Mirror));
        public static string FabricationDialog_NPTHPrefix => Get(nameof(FabricationDialog_NPTHPrefix));
        public static string FabricationDialog_Other => Get(nameof(FabricationDialog_Other));
        public static string FabricationDialog_OtherLayers => Get(nameof(FabricationDialog_OtherLayers));
        public static string FabricationDialog_PTHPrefix => Get(nameof(FabricationDialog_PTHPrefix));
        public static string FabricationDialog_PadsPrefix => Get(nameof(FabricationDialog_PadsPrefix));
        public static string FabricationDialog_PasteMask => Get(nameof(FabricationDialog_PasteMask));
        public static string FabricationDialog_PastePrefix => Get(nameof(FabricationDialog_PastePrefix));
        public static string FabricationDialog_Plane => Get(nameof(FabricationDialog_Plane));
        public static string FabricationDialog_PlatedPrefix => Get(nameof(FabricationDialog_PlatedPrefix));
        public static string FabricationDialog_Plot => Get(nameof(FabricationDialog_Plot));
        public static string FabricationDialog_ProfilePrefix => Get(nameof(FabricationDialog_ProfilePrefix));
        public static string FabricationDialog_Signal => Get(nameof(FabricationDialog_Signal));
        public static string FabricationDialog_Silkscreen => Get(nameof(FabricationDialog_Silkscreen));
        public static string FabricationDialog_SolderMask => Get(nameof(FabricationDialog_SolderMask));
        public static string FabricationDialog_SoldermaskPrefix => Get(nameof(FabricationDialog_SoldermaskPrefix));
        public static string FabricationDialog_Top => Get(nameof(FabricationDialog_Top));
        public static string FabricationDialog_TopLayerDefaultName => Get(nameof(FabricationDialog_TopLayerDefaultName));
        public static string FabricationDialog_UndefinedLayerDefaultName => Get(nameof(FabricationDialog_UndefinedLayerDefaultName));
        /// <summary>
        /// The lowercase u in FabricationDialog_uViasPrefix is part of the key. Because the lookup
        /// is case-sensitive, an entry written with different casing would not be found.
        /// </summary>
        public static string FabricationDialog_uViasPrefix => Get(nameof(FabricationDialog_uViasPrefix));
        /// <summary>
        /// Keys from here on begin with PrintPreviewDialog_ followed by a section part such as
        /// Advanced, Layers, Pages or PresetCreation. The whole underscore-joined name is one flat
        /// key; the resources have no nesting.
        /// </summary>
        public static string PrintPreviewDialog_Advanced_ColorSettings_Override_Description => Get(nameof(PrintPreviewDialog_Advanced_ColorSettings_Override_Description));
        public static string PrintPreviewDialog_Advanced_ColorSettings_ResetToDefault_Description => Get(nameof(PrintPreviewDialog_Advanced_ColorSettings_ResetToDefault_Description));
        public static string PrintPreviewDialog_Advanced_ColorSettings_RetrieveFromPcb_Description => Get(nameof(PrintPreviewDialog_Advanced_ColorSettings_RetrieveFromPcb_Description));
        public static string PrintPreviewDialog_Advanced_ColorSettings_SaveAsDefault_Description => Get(nameof(PrintPreviewDialog_Advanced_ColorSettings_SaveAsDefault_Description));
        public static string PrintPreviewDialog_Advanced_ColorSettings_UpdateColors_Title => Get(nameof(PrintPreviewDialog_Advanced_ColorSettings_UpdateColors_Title));
        public static string PrintPreviewDialog_Advanced_ColorsSettings => Get(nameof(PrintPreviewDialog_Advanced_ColorsSettings));
        public static string PrintPreviewDialog_Advanced_DesignatorPrintSettings => Get(nameof(PrintPreviewDialog_Advanced_DesignatorPrintSettings));
        public static string PrintPreviewDialog_Advanced_Options => Get(nameof(PrintPreviewDialog_Advanced_Options));
        public static string PrintPreviewDialog_Advanced_ReplaceStrokeFonts => Get(nameof(PrintPreviewDialog_Advanced_ReplaceStrokeFonts));
        public static string PrintPreviewDialog_Advanced_TabHeader => Get(nameof(PrintPreviewDialog_Advanced_TabHeader));
        public static string PrintPreviewDialog_Common_SelectAreaCommandDescription => Get(nameof(PrintPreviewDialog_Common_SelectAreaCommandDescription));
        /// <summary>
        /// CreatePrintSet_ keys and the later PresetCreation_ keys share last parts such as
        /// Composite, Final, Mask and PowerPlane. They are still distinct keys, and each needs its
        /// own resource entry.
        /// </summary>
        public static string PrintPreviewDialog_CreatePrintSet_AssemblyDrawing => Get(nameof(PrintPreviewDialog_CreatePrintSet_AssemblyDrawing));
        public static string PrintPreviewDialog_CreatePrintSet_Composite => Get(nameof(PrintPreviewDialog_CreatePrintSet_Composite));
        public static string PrintPreviewDialog_CreatePrintSet_CompositeDrillGuide => Get(nameof(PrintPreviewDialog_CreatePrintSet_CompositeDrillGuide));
        public static string PrintPreviewDialog_CreatePrintSet_DrillDrawing => Get(nameof(PrintPreviewDialog_CreatePrintSet_DrillDrawing));
        public static string PrintPreviewDialog_CreatePrintSet_Final => Get(nameof(PrintPreviewDialog_CreatePrintSet_Final));
        public static string PrintPreviewDialog_CreatePrintSet_Mask => Get(nameof(PrintPreviewDialog_CreatePrintSet_Mask));
        public static string PrintPreviewDialog_CreatePrintSet_PowerPlane => Get(nameof(PrintPreviewDialog_CreatePrintSet_PowerPlane));
        /// <summary>
        /// PrintPreviewDialog_LayersTotal_Pattern is returned exactly as stored. This getter
        /// applies no formatting, so any placeholders in the text are left for the caller to fill.
        /// </summary>
        public static string PrintPreviewDialog_LayersTotal_Pattern => Get(nameof(PrintPreviewDialog_LayersTotal_Pattern));
        public static string PrintPreviewDialog_Layers_Category_Bottom => Get(nameof(PrintPreviewDialog_Layers_Category_Bottom));
        public static string PrintPreviewDialog_Layers_Category_Top => Get(nameof(PrintPreviewDialog_Layers_Category_Top));
        public static string PrintPreviewDialog_Layers_Classes => Get(nameof(PrintPreviewDialog_Layers_Classes));
        public static string PrintPreviewDialog_Layers_ComponentLayerPairs => Get(nameof(PrintPreviewDialog_Layers_ComponentLayerPairs));
        public static string PrintPreviewDialog_Layers_MechanicalLayers => Get(nameof(PrintPreviewDialog_Layers_MechanicalLayers));
        public static string PrintPreviewDialog_Layers_OtherLayers => Get(nameof(PrintPreviewDialog_Layers_OtherLayers));
        public static string PrintPreviewDialog_Layers_OverlayLayer => Get(nameof(PrintPreviewDialog_Layers_OverlayLayer));
        public static string PrintPreviewDialog_Layers_PasteLayer => Get(nameof(PrintPreviewDialog_Layers_PasteLayer));
        public static string PrintPreviewDialog_Layers_SignalAndPlaneLayers => Get(nameof(PrintPreviewDialog_Layers_SignalAndPlaneLayers));
        public static string PrintPreviewDialog_Layers_SolderLayer => Get(nameof(PrintPreviewDialog_Layers_SolderLayer));
        /// <summary>
        /// The message box texts are fetched when the property is read, so a message built after
        /// Culture changes already uses the new culture.
        /// </summary>
        public static string PrintPreviewDialog_MessageBox_CanNotRunPrinterInstalation => Get(nameof(PrintPreviewDialog_MessageBox_CanNotRunPrinterInstalation));
        public static string PrintPreviewDialog_MessageBox_ErrorTitle => Get(nameof(PrintPreviewDialog_MessageBox_ErrorTitle));
        public static string PrintPreviewDialog_MessageBox_InformationTitle => Get(nameof(PrintPreviewDialog_MessageBox_InformationTitle));
        public static string PrintPreviewDialog_MessageBox_PaperKindChanged => Get(nameof(PrintPreviewDialog_MessageBox_PaperKindChanged));
        public static string PrintPreviewDialog_Pages_AddPageDrillGuideSet => Get(nameof(PrintPreviewDialog_Pages_AddPageDrillGuideSet));
        public static string PrintPreviewDialog_Pages_CustomSettings => Get(nameof(PrintPreviewDialog_Pages_CustomSettings));
        public static string PrintPreviewDialog_Pages_DefaultPageName => Get(nameof(PrintPreviewDialog_Pages_DefaultPageName));
        public static string PrintPreviewDialog_Pages_DefaultSettings => Get(nameof(PrintPreviewDialog_Pages_DefaultSettings));
        public static string PrintPreviewDialog_Pages_DrillGuideSet_DefaultLayerName => Get(nameof(PrintPreviewDialog_Pages_DrillGuideSet_DefaultLayerName));
        public static string PrintPreviewDialog_Pages_PageAllLayers_DefaultLayerName => Get(nameof(PrintPreviewDialog_Pages_PageAllLayers_DefaultLayerName));
        public static string PrintPreviewDialog_Pages_PageAllLayers_DefaultName => Get(nameof(PrintPreviewDialog_Pages_PageAllLayers_DefaultName));
        public static string PrintPreviewDialog_Pages_PagesListHeader => Get(nameof(PrintPreviewDialog_Pages_PagesListHeader));
        public static string PrintPreviewDialog_Pages_TabHeader => Get(nameof(PrintPreviewDialog_Pages_TabHeader));
        public static string PrintPreviewDialog_PresetCreation_AssemblyDrawingDescription => Get(nameof(PrintPreviewDialog_PresetCreation_AssemblyDrawingDescription));
        public static string PrintPreviewDialog_PresetCreation_CompositeDescription => Get(nameof(PrintPreviewDialog_PresetCreation_CompositeDescription));
        public static string PrintPreviewDialog_PresetCreation_CompositeDrawingDescription => Get(nameof(PrintPreviewDialog_PresetCreation_CompositeDrawingDescription));
        public static string PrintPreviewDialog_PresetCreation_Description => Get(nameof(PrintPreviewDialog_PresetCreation_Description));
        public static string PrintPreviewDialog_PresetCreation_DrillDrawingDescription => Get(nameof(PrintPreviewDialog_PresetCreation_DrillDrawingDescription));
        public static string PrintPreviewDialog_PresetCreation_FinalDescription => Get(nameof(PrintPreviewDialog_PresetCreation_FinalDescription));
        public static string PrintPreviewDialog_PresetCreation_MaskDescription => Get(nameof(PrintPreviewDialog_PresetCreation_MaskDescription));
        public static string PrintPreviewDialog_PresetCreation_Notification => Get(nameof(PrintPreviewDialog_PresetCreation_Notification));
        public static string PrintPreviewDialog_PresetCreation_PowerPlaneDescription => Get(nameof(PrintPreviewDialog_PresetCreation_PowerPlaneDescription));
        public static string PrintPreviewDialog_ShortTitle => Get(nameof(PrintPreviewDialog_ShortTitle));
        /// <summary>
        /// ReuseTopologyDialog_ keys follow. As elsewhere, each is read anew on every access, so a
        /// view reading one of them gets the culture in effect at that moment.
        /// </summary>
        public static string ReuseTopologyDialog_Loading => Get(nameof(ReuseTopologyDialog_Loading));
        public static string ReuseTopologyDialog_MissingPinBottomText => Get(nameof(ReuseTopologyDialog_MissingPinBottomText));
        public static string ReuseTopologyDialog_MissingPinCaption => Get(nameof(ReuseTopologyDialog_MissingPinCaption));
        public static string ReuseTopologyDialog_MissingPinCategory => Get(nameof(ReuseTopologyDialog_MissingPinCategory));
        public static string ReuseTopologyDialog_MissingPinTopText => Get(nameof(ReuseTopologyDialog_MissingPinTopText));
        public static string ReuseTopologyDialog_NoLocalNetsFound => Get(nameof(ReuseTopologyDialog_NoLocalNetsFound));
        public static string ReuseTopologyDialog_NoLocalNetsFoundDescription => Get(nameof(ReuseTopologyDialog_NoLocalNetsFoundDescription));
        public static string ReuseTopologyDialog_NoRouting => Get(nameof(ReuseTopologyDialog_NoRouting));
        public static string ReuseTopologyDialog_NoSelectedComponentsCaption => Get(nameof(ReuseTopologyDialog_NoSelectedComponentsCaption));
        public static string ReuseTopologyDialog_NoSelectedComponentsCategory => Get(nameof(ReuseTopologyDialog_NoSelectedComponentsCategory));
        public static string ReuseTopologyDialog_NoSelectedComponentsDescription => Get(nameof(ReuseTopologyDialog_NoSelectedComponentsDescription));
        public static string ReuseTopologyDialog_NoTargetBlockCaption => Get(nameof(ReuseTopologyDialog_NoTargetBlockCaption));
        public static string ReuseTopologyDialog_NoTargetBlocksDetectedCategory => Get(nameof(ReuseTopologyDialog_NoTargetBlocksDetectedCategory));
        public static string ReuseTopologyDialog_NoTargetBlocksDetectedDescription => Get(nameof(ReuseTopologyDialog_NoTargetBlocksDetectedDescription));
        public static string ReuseTopologyDialog_RoutingDetected => Get(nameof(ReuseTopologyDialog_RoutingDetected));
        public static string ReuseTopologyDialog_TargetBlock => Get(nameof(ReuseTopologyDialog_TargetBlock));
        public static string ReuseTopologyDialog_Wait => Get(nameof(ReuseTopologyDialog_Wait));
        /// <summary>
        /// Two prefixes appear below, SilkScreenDialog_ and SilkScreenDialogs_. Each property's key
        /// keeps its own prefix, so each resource entry must be named with the matching one.
        /// </summary>
        public static string SilkScreenDialog_OverlayLayers_Both => Get(nameof(SilkScreenDialog_OverlayLayers_Both));
        public static string SilkScreenDialog_OverlayLayers_Bottom => Get(nameof(SilkScreenDialog_OverlayLayers_Bottom));
        public static string SilkScreenDialog_OverlayLayers_Top => Get(nameof(SilkScreenDialog_OverlayLayers_Top));
        public static string SilkScreenDialogs_FillAndRegionAction_Clip => Get(nameof(SilkScreenDialogs_FillAndRegionAction_Clip));
        public static string SilkScreenDialogs_FillAndRegionAction_Move => Get(nameof(SilkScreenDialogs_FillAndRegionAction_Move));
        public static string SilkScreenDialogs_FillAndRegionAction_None => Get(nameof(SilkScreenDialogs_FillAndRegionAction_None));
        public static string SilkScreenDialogs_Objects_All => Get(nameof(SilkScreenDialogs_Objects_All));
        public static string SilkScreenDialogs_Objects_Selected => Get(nameof(SilkScreenDialogs_Objects_Selected));
    }
}
