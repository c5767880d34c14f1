using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Melnotro.Importers.Dratatia;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCode]
internal class ResourceDratatia
{
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal ResourceDratatia()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
            {
                resourceMan = new ResourceManager("Melnotro.Importers.Dratatia.ResourceDratatia", typeof(ResourceDratatia).Assembly);
            }
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    internal static string FileTitle_AllegroBoardView => ResourceManager.GetString("FileTitle_AllegroBoardView", resourceCulture);

    internal static string FileTitle_AllegroCompositePadView => ResourceManager.GetString("FileTitle_AllegroCompositePadView", resourceCulture);

    internal static string FileTitle_AllegroConnectivityView => ResourceManager.GetString("FileTitle_AllegroConnectivityView", resourceCulture);

    internal static string FileTitle_AllegroFullGeometryView => ResourceManager.GetString("FileTitle_AllegroFullGeometryView", resourceCulture);

    internal static string FileTitle_AllegroGeometryView => ResourceManager.GetString("FileTitle_AllegroGeometryView", resourceCulture);

    internal static string FileTitle_AllegroLayerView => ResourceManager.GetString("FileTitle_AllegroLayerView", resourceCulture);

    internal static string FileTitle_AllegroMultiStackupView => ResourceManager.GetString("FileTitle_AllegroMultiStackupView", resourceCulture);

    internal static string FileTitle_AllegroNetRulesView => ResourceManager.GetString("FileTitle_AllegroNetRulesView", resourceCulture);

    internal static string FileTitle_AllegroPadStackView => ResourceManager.GetString("FileTitle_AllegroPadStackView", resourceCulture);

    internal static string FileTitle_AllegroSymbolDefinitionsView => ResourceManager.GetString("FileTitle_AllegroSymbolDefinitionsView", resourceCulture);

    internal static string FileTitle_AllegroSymbolInstancesView => ResourceManager.GetString("FileTitle_AllegroSymbolInstancesView", resourceCulture);

    internal static string Message_AddedNewObjType => ResourceManager.GetString("Message_AddedNewObjType", resourceCulture);

    internal static string Message_BoardViewSectionIsEmpty => ResourceManager.GetString("Message_BoardViewSectionIsEmpty", resourceCulture);

    internal static string Message_BrdConversionFailed => ResourceManager.GetString("Message_BrdConversionFailed", resourceCulture);

    internal static string Message_CannotCreatePad => ResourceManager.GetString("Message_CannotCreatePad", resourceCulture);

    internal static string Message_CouldNotImportBasicDesingRules => ResourceManager.GetString("Message_CouldNotImportBasicDesingRules", resourceCulture);

    internal static string Message_CouldNotImportClassClassRules => ResourceManager.GetString("Message_CouldNotImportClassClassRules", resourceCulture);

    internal static string Message_CouldNotImportDiffPairRules => ResourceManager.GetString("Message_CouldNotImportDiffPairRules", resourceCulture);

    internal static string Message_CouldNotImportElectricalCSetRules => ResourceManager.GetString("Message_CouldNotImportElectricalCSetRules", resourceCulture);

    internal static string Message_CouldNotImportNetClassRules => ResourceManager.GetString("Message_CouldNotImportNetClassRules", resourceCulture);

    internal static string Message_CouldNotImportNetRules => ResourceManager.GetString("Message_CouldNotImportNetRules", resourceCulture);

    internal static string Message_CouldNotImportPhysicalCSetRules => ResourceManager.GetString("Message_CouldNotImportPhysicalCSetRules", resourceCulture);

    internal static string Message_CouldNotImportSameNetSpacingCSetRules => ResourceManager.GetString("Message_CouldNotImportSameNetSpacingCSetRules", resourceCulture);

    internal static string Message_CouldNotImportSpacingCSetRules => ResourceManager.GetString("Message_CouldNotImportSpacingCSetRules", resourceCulture);

    internal static string Message_CouldNotImportThermalRules => ResourceManager.GetString("Message_CouldNotImportThermalRules", resourceCulture);

    internal static string Message_CouldNotSetThermalConstraint => ResourceManager.GetString("Message_CouldNotSetThermalConstraint", resourceCulture);

    internal static string Message_DeleteTemporaryData => ResourceManager.GetString("Message_DeleteTemporaryData", resourceCulture);

    internal static string Message_DifferentScope2ForSameRuleSet => ResourceManager.GetString("Message_DifferentScope2ForSameRuleSet", resourceCulture);

    internal static string Message_DuplicatedPinNumbers => ResourceManager.GetString("Message_DuplicatedPinNumbers", resourceCulture);

    internal static string Message_Error => ResourceManager.GetString("Message_Error", resourceCulture);

    internal static string Message_ExceptionRaised => ResourceManager.GetString("Message_ExceptionRaised", resourceCulture);

    internal static string Message_ExtractaFreeze => ResourceManager.GetString("Message_ExtractaFreeze", resourceCulture);

    internal static string Message_ExtractaNotFound => ResourceManager.GetString("Message_ExtractaNotFound", resourceCulture);

    internal static string Message_ExtractingDataFromBinary => ResourceManager.GetString("Message_ExtractingDataFromBinary", resourceCulture);

    internal static string Message_ExtractingFileData => ResourceManager.GetString("Message_ExtractingFileData", resourceCulture);

    internal static string Message_FileVersion => ResourceManager.GetString("Message_FileVersion", resourceCulture);

    internal static string Message_FixupPolygons => ResourceManager.GetString("Message_FixupPolygons", resourceCulture);

    internal static string Message_IOError_AccessDenied => ResourceManager.GetString("Message_IOError_AccessDenied", resourceCulture);

    internal static string Message_IOError_Converted => ResourceManager.GetString("Message_IOError_Converted", resourceCulture);

    internal static string Message_IOError_FileNotFound => ResourceManager.GetString("Message_IOError_FileNotFound", resourceCulture);

    internal static string Message_IOError_InsufficientMemory => ResourceManager.GetString("Message_IOError_InsufficientMemory", resourceCulture);

    internal static string Message_IOError_InvalidFlag => ResourceManager.GetString("Message_IOError_InvalidFlag", resourceCulture);

    internal static string Message_IOError_InvalidFunction => ResourceManager.GetString("Message_IOError_InvalidFunction", resourceCulture);

    internal static string Message_IOError_InvalidName => ResourceManager.GetString("Message_IOError_InvalidName", resourceCulture);

    internal static string Message_IOError_InvalidParameter => ResourceManager.GetString("Message_IOError_InvalidParameter", resourceCulture);

    internal static string Message_IOError_InvalidPointer => ResourceManager.GetString("Message_IOError_InvalidPointer", resourceCulture);

    internal static string Message_IOError_Reverted => ResourceManager.GetString("Message_IOError_Reverted", resourceCulture);

    internal static string Message_IOError_TooManyOpenFiles => ResourceManager.GetString("Message_IOError_TooManyOpenFiles", resourceCulture);

    internal static string Message_IOError_Unknown => ResourceManager.GetString("Message_IOError_Unknown", resourceCulture);

    internal static string Message_LayerViewSectionIsEmpty => ResourceManager.GetString("Message_LayerViewSectionIsEmpty", resourceCulture);

    internal static string Message_LoadingBoardSection => ResourceManager.GetString("Message_LoadingBoardSection", resourceCulture);

    internal static string Message_LoadingGeometrySection => ResourceManager.GetString("Message_LoadingGeometrySection", resourceCulture);

    internal static string Message_LoadingLayerSection => ResourceManager.GetString("Message_LoadingLayerSection", resourceCulture);

    internal static string Message_LoadingMultiStackupSection => ResourceManager.GetString("Message_LoadingMultiStackupSection", resourceCulture);

    internal static string Message_LoadingNetlistSection => ResourceManager.GetString("Message_LoadingNetlistSection", resourceCulture);

    internal static string Message_LoadingNetRulesSection => ResourceManager.GetString("Message_LoadingNetRulesSection", resourceCulture);

    internal static string Message_LoadingPadsSection => ResourceManager.GetString("Message_LoadingPadsSection", resourceCulture);

    internal static string Message_LoadingPadStackSection => ResourceManager.GetString("Message_LoadingPadStackSection", resourceCulture);

    internal static string Message_LoadingSymbolInstancesSection => ResourceManager.GetString("Message_LoadingSymbolInstancesSection", resourceCulture);

    internal static string Message_MissingClassKeyword => ResourceManager.GetString("Message_MissingClassKeyword", resourceCulture);

    internal static string Message_MissingGraphicDataNameKeyword => ResourceManager.GetString("Message_MissingGraphicDataNameKeyword", resourceCulture);

    internal static string Message_MissingKeyword => ResourceManager.GetString("Message_MissingKeyword", resourceCulture);

    internal static string Message_MissingPinNameOrPinNumber => ResourceManager.GetString("Message_MissingPinNameOrPinNumber", resourceCulture);

    internal static string Message_MissingRefdesKeyword => ResourceManager.GetString("Message_MissingRefdesKeyword", resourceCulture);

    internal static string Message_MissingSubclassKeywordInGeometryView => ResourceManager.GetString("Message_MissingSubclassKeywordInGeometryView", resourceCulture);

    internal static string Message_MissingSubclassKeywordInSymbolDefinitions => ResourceManager.GetString("Message_MissingSubclassKeywordInSymbolDefinitions", resourceCulture);

    internal static string Message_MissingSymbolName => ResourceManager.GetString("Message_MissingSymbolName", resourceCulture);

    internal static string Message_MissingSymNameKeyword => ResourceManager.GetString("Message_MissingSymNameKeyword", resourceCulture);

    internal static string Message_MissingSymTypeKeyword => ResourceManager.GetString("Message_MissingSymTypeKeyword", resourceCulture);

    internal static string Message_MultipleDefaultWidthRules => ResourceManager.GetString("Message_MultipleDefaultWidthRules", resourceCulture);

    internal static string Message_MultiStackupSectionIsEmpty => ResourceManager.GetString("Message_MultiStackupSectionIsEmpty", resourceCulture);

    internal static string Message_NetListViewSectionIsEmpty => ResourceManager.GetString("Message_NetListViewSectionIsEmpty", resourceCulture);

    internal static string Message_NetRulesViewSectionIsEmpty => ResourceManager.GetString("Message_NetRulesViewSectionIsEmpty", resourceCulture);

    internal static string Message_PadInformationNotFound => ResourceManager.GetString("Message_PadInformationNotFound", resourceCulture);

    internal static string Message_PcbFactoryWrongType => ResourceManager.GetString("Message_PcbFactoryWrongType", resourceCulture);

    internal static string Message_ReadingLine => ResourceManager.GetString("Message_ReadingLine", resourceCulture);

    internal static string Message_RebuildPadCaches => ResourceManager.GetString("Message_RebuildPadCaches", resourceCulture);

    internal static string Message_RebuildPolygons => ResourceManager.GetString("Message_RebuildPolygons", resourceCulture);

    internal static string Message_RemoveViaAirGapCutouts => ResourceManager.GetString("Message_RemoveViaAirGapCutouts", resourceCulture);

    internal static string Message_RouteGeometryViewSectionIsEmpty => ResourceManager.GetString("Message_RouteGeometryViewSectionIsEmpty", resourceCulture);

    internal static string Message_RuleNameWasSetBeforeDefaultWidthRule => ResourceManager.GetString("Message_RuleNameWasSetBeforeDefaultWidthRule", resourceCulture);

    internal static string Message_SymbolDefinitionsSection => ResourceManager.GetString("Message_SymbolDefinitionsSection", resourceCulture);

    internal static string Message_SymbolDefinitionsViewIsEmpty => ResourceManager.GetString("Message_SymbolDefinitionsViewIsEmpty", resourceCulture);

    internal static string Message_SymbolInstancesViewFileIsEmpty => ResourceManager.GetString("Message_SymbolInstancesViewFileIsEmpty", resourceCulture);

    internal static string Message_TranslatingComponent => ResourceManager.GetString("Message_TranslatingComponent", resourceCulture);

    internal static string Message_TranslatingComponentEmptyIndex => ResourceManager.GetString("Message_TranslatingComponentEmptyIndex", resourceCulture);

    internal static string Message_TranslatingComponents => ResourceManager.GetString("Message_TranslatingComponents", resourceCulture);

    internal static string Message_TranslatingLayer => ResourceManager.GetString("Message_TranslatingLayer", resourceCulture);

    internal static string Message_TranslatingLayerInfo => ResourceManager.GetString("Message_TranslatingLayerInfo", resourceCulture);

    internal static string Message_TranslatingNet => ResourceManager.GetString("Message_TranslatingNet", resourceCulture);

    internal static string Message_TranslatingNets => ResourceManager.GetString("Message_TranslatingNets", resourceCulture);

    internal static string Message_TranslatingObjects => ResourceManager.GetString("Message_TranslatingObjects", resourceCulture);

    internal static string Message_TranslatingOutlineAndCutouts => ResourceManager.GetString("Message_TranslatingOutlineAndCutouts", resourceCulture);

    internal static string Message_TranslatingSingleLayerObjects => ResourceManager.GetString("Message_TranslatingSingleLayerObjects", resourceCulture);

    internal static string Message_TranslatingVias => ResourceManager.GetString("Message_TranslatingVias", resourceCulture);

    internal static string Message_UnknownNetFound => ResourceManager.GetString("Message_UnknownNetFound", resourceCulture);

    internal static string Message_UnknownObjType => ResourceManager.GetString("Message_UnknownObjType", resourceCulture);

    internal static string Subsection_ImportMessages => ResourceManager.GetString("Subsection_ImportMessages", resourceCulture);

    internal static string Subsection_LoadMessages => ResourceManager.GetString("Subsection_LoadMessages", resourceCulture);
}
