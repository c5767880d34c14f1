namespace Melnotro.Importers.Expedition {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourceExpedition {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceExpedition() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.Importers.Expedition.ResourceExpedition", typeof(ResourceExpedition).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Board View.
        /// </summary>
        internal static string FileTitle_AllegroBoardView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroBoardView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Pad Composite View.
        /// </summary>
        internal static string FileTitle_AllegroCompositePadView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroCompositePadView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Connectivity View.
        /// </summary>
        internal static string FileTitle_AllegroConnectivityView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroConnectivityView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Full Geometry View.
        /// </summary>
        internal static string FileTitle_AllegroFullGeometryView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroFullGeometryView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Geometry View.
        /// </summary>
        internal static string FileTitle_AllegroGeometryView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroGeometryView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Layer View.
        /// </summary>
        internal static string FileTitle_AllegroLayerView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroLayerView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Multi Stackup View.
        /// </summary>
        internal static string FileTitle_AllegroMultiStackupView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroMultiStackupView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Net Rules View.
        /// </summary>
        internal static string FileTitle_AllegroNetRulesView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroNetRulesView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Pad Stack View.
        /// </summary>
        internal static string FileTitle_AllegroPadStackView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroPadStackView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Symbol Definitions View.
        /// </summary>
        internal static string FileTitle_AllegroSymbolDefinitionsView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroSymbolDefinitionsView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allegro Symbol Instances View.
        /// </summary>
        internal static string FileTitle_AllegroSymbolInstancesView {
            get {
                return ResourceManager.GetString("FileTitle_AllegroSymbolInstancesView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Added &apos;{0}&apos; type.
        /// </summary>
        internal static string Message_AddedNewObjType {
            get {
                return ResourceManager.GetString("Message_AddedNewObjType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Board view section is empty.
        /// </summary>
        internal static string Message_BoardViewSectionIsEmpty {
            get {
                return ResourceManager.GetString("Message_BoardViewSectionIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Conversion was failed. Error code {0}: {1}.
        /// </summary>
        internal static string Message_BrdConversionFailed {
            get {
                return ResourceManager.GetString("Message_BrdConversionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unable to create pad. Padstack {0} was not loaded..
        /// </summary>
        internal static string Message_CannotCreatePad {
            get {
                return ResourceManager.GetString("Message_CannotCreatePad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not import BASIC DSIGN rules..
        /// </summary>
        internal static string Message_CouldNotImportBasicDesingRules {
            get {
                return ResourceManager.GetString("Message_CouldNotImportBasicDesingRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not import CLASS CLASS rules..
        /// </summary>
        internal static string Message_CouldNotImportClassClassRules {
            get {
                return ResourceManager.GetString("Message_CouldNotImportClassClassRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not import DIFFERENTIAL PAIR rules..
        /// </summary>
        internal static string Message_CouldNotImportDiffPairRules {
            get {
                return ResourceManager.GetString("Message_CouldNotImportDiffPairRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not import ELECTRICAL CONSTRAINT SET rules..
        /// </summary>
        internal static string Message_CouldNotImportElectricalCSetRules {
            get {
                return ResourceManager.GetString("Message_CouldNotImportElectricalCSetRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not import NET CLASS rules..
        /// </summary>
        internal static string Message_CouldNotImportNetClassRules {
            get {
                return ResourceManager.GetString("Message_CouldNotImportNetClassRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not import NET rules..
        /// </summary>
        internal static string Message_CouldNotImportNetRules {
            get {
                return ResourceManager.GetString("Message_CouldNotImportNetRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not import PHYSICAL CONSTRAINT SET rules..
        /// </summary>
        internal static string Message_CouldNotImportPhysicalCSetRules {
            get {
                return ResourceManager.GetString("Message_CouldNotImportPhysicalCSetRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not import SAME NET SPACING rules..
        /// </summary>
        internal static string Message_CouldNotImportSameNetSpacingCSetRules {
            get {
                return ResourceManager.GetString("Message_CouldNotImportSameNetSpacingCSetRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not import SPACING rules..
        /// </summary>
        internal static string Message_CouldNotImportSpacingCSetRules {
            get {
                return ResourceManager.GetString("Message_CouldNotImportSpacingCSetRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not import THERMAL rules..
        /// </summary>
        internal static string Message_CouldNotImportThermalRules {
            get {
                return ResourceManager.GetString("Message_CouldNotImportThermalRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Could not set New Thermal constraint..
        /// </summary>
        internal static string Message_CouldNotSetThermalConstraint {
            get {
                return ResourceManager.GetString("Message_CouldNotSetThermalConstraint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Deleting temporary data.
        /// </summary>
        internal static string Message_DeleteTemporaryData {
            get {
                return ResourceManager.GetString("Message_DeleteTemporaryData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Different Scope 2 &apos;{0}&apos; for the same rule set &apos;{1}&apos;. Skipping..
        /// </summary>
        internal static string Message_DifferentScope2ForSameRuleSet {
            get {
                return ResourceManager.GetString("Message_DifferentScope2ForSameRuleSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Duplicated pin numbers &apos;{0}&apos; were changed to &apos;{1}&apos;.
        /// </summary>
        internal static string Message_DuplicatedPinNumbers {
            get {
                return ResourceManager.GetString("Message_DuplicatedPinNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error.
        /// </summary>
        internal static string Message_Error {
            get {
                return ResourceManager.GetString("Message_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Exception: {0}.
        /// </summary>
        internal static string Message_ExceptionRaised {
            get {
                return ResourceManager.GetString("Message_ExceptionRaised", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Failed to extracta freeze ({0}).
        /// </summary>
        internal static string Message_ExtractaFreeze {
            get {
                return ResourceManager.GetString("Message_ExtractaFreeze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на EXTRACTA.EXE could not be found. Please make sure it is installed and properly configured..
        /// </summary>
        internal static string Message_ExtractaNotFound {
            get {
                return ResourceManager.GetString("Message_ExtractaNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Extracting data from binary..
        /// </summary>
        internal static string Message_ExtractingDataFromBinary {
            get {
                return ResourceManager.GetString("Message_ExtractingDataFromBinary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Extracting file &apos;{0}&apos; data..
        /// </summary>
        internal static string Message_ExtractingFileData {
            get {
                return ResourceManager.GetString("Message_ExtractingFileData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на File version: &apos;{0}&apos;.
        /// </summary>
        internal static string Message_FileVersion {
            get {
                return ResourceManager.GetString("Message_FileVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Fix polygons..
        /// </summary>
        internal static string Message_FixupPolygons {
            get {
                return ResourceManager.GetString("Message_FixupPolygons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Access denied..
        /// </summary>
        internal static string Message_IOError_AccessDenied {
            get {
                return ResourceManager.GetString("Message_IOError_AccessDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Corrupted source file hase been converted..
        /// </summary>
        internal static string Message_IOError_Converted {
            get {
                return ResourceManager.GetString("Message_IOError_Converted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на File not found..
        /// </summary>
        internal static string Message_IOError_FileNotFound {
            get {
                return ResourceManager.GetString("Message_IOError_FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Insufficient memory..
        /// </summary>
        internal static string Message_IOError_InsufficientMemory {
            get {
                return ResourceManager.GetString("Message_IOError_InsufficientMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid flag..
        /// </summary>
        internal static string Message_IOError_InvalidFlag {
            get {
                return ResourceManager.GetString("Message_IOError_InvalidFlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid function..
        /// </summary>
        internal static string Message_IOError_InvalidFunction {
            get {
                return ResourceManager.GetString("Message_IOError_InvalidFunction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid file name..
        /// </summary>
        internal static string Message_IOError_InvalidName {
            get {
                return ResourceManager.GetString("Message_IOError_InvalidName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid parameter..
        /// </summary>
        internal static string Message_IOError_InvalidParameter {
            get {
                return ResourceManager.GetString("Message_IOError_InvalidParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Invalid pointer..
        /// </summary>
        internal static string Message_IOError_InvalidPointer {
            get {
                return ResourceManager.GetString("Message_IOError_InvalidPointer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Corrupted source file hase been reverted..
        /// </summary>
        internal static string Message_IOError_Reverted {
            get {
                return ResourceManager.GetString("Message_IOError_Reverted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Too many open files..
        /// </summary>
        internal static string Message_IOError_TooManyOpenFiles {
            get {
                return ResourceManager.GetString("Message_IOError_TooManyOpenFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unknown..
        /// </summary>
        internal static string Message_IOError_Unknown {
            get {
                return ResourceManager.GetString("Message_IOError_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Layer view section is empty.
        /// </summary>
        internal static string Message_LayerViewSectionIsEmpty {
            get {
                return ResourceManager.GetString("Message_LayerViewSectionIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loading board section..
        /// </summary>
        internal static string Message_LoadingBoardSection {
            get {
                return ResourceManager.GetString("Message_LoadingBoardSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loading geometry section..
        /// </summary>
        internal static string Message_LoadingGeometrySection {
            get {
                return ResourceManager.GetString("Message_LoadingGeometrySection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loading layer section..
        /// </summary>
        internal static string Message_LoadingLayerSection {
            get {
                return ResourceManager.GetString("Message_LoadingLayerSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Importing multistackup information..
        /// </summary>
        internal static string Message_LoadingMultiStackupSection {
            get {
                return ResourceManager.GetString("Message_LoadingMultiStackupSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loading netlist section..
        /// </summary>
        internal static string Message_LoadingNetlistSection {
            get {
                return ResourceManager.GetString("Message_LoadingNetlistSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loading net rules section..
        /// </summary>
        internal static string Message_LoadingNetRulesSection {
            get {
                return ResourceManager.GetString("Message_LoadingNetRulesSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loading pads section..
        /// </summary>
        internal static string Message_LoadingPadsSection {
            get {
                return ResourceManager.GetString("Message_LoadingPadsSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loading padstacks section..
        /// </summary>
        internal static string Message_LoadingPadStackSection {
            get {
                return ResourceManager.GetString("Message_LoadingPadStackSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loading symbol instances section..
        /// </summary>
        internal static string Message_LoadingSymbolInstancesSection {
            get {
                return ResourceManager.GetString("Message_LoadingSymbolInstancesSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing &apos;CLASS&apos; keyword in net information section: &apos;{0}&apos;.
        /// </summary>
        internal static string Message_MissingClassKeyword {
            get {
                return ResourceManager.GetString("Message_MissingClassKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing &apos;GRAPHIC_DATA_NAME&apos; keyword in net information section: &apos;{0}&apos;.
        /// </summary>
        internal static string Message_MissingGraphicDataNameKeyword {
            get {
                return ResourceManager.GetString("Message_MissingGraphicDataNameKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing &apos;{0}&apos; keyword in net information section..
        /// </summary>
        internal static string Message_MissingKeyword {
            get {
                return ResourceManager.GetString("Message_MissingKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing FIELD_PIN_NAME or FIELD_PIN_NUMBER pad stack section..
        /// </summary>
        internal static string Message_MissingPinNameOrPinNumber {
            get {
                return ResourceManager.GetString("Message_MissingPinNameOrPinNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing &apos;REFDES&apos; keyword in net information section..
        /// </summary>
        internal static string Message_MissingRefdesKeyword {
            get {
                return ResourceManager.GetString("Message_MissingRefdesKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing SUBCLASS keyword in Board geometry information section..
        /// </summary>
        internal static string Message_MissingSubclassKeywordInGeometryView {
            get {
                return ResourceManager.GetString("Message_MissingSubclassKeywordInGeometryView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing SUBCLASS keyword in Symbol definition information section..
        /// </summary>
        internal static string Message_MissingSubclassKeywordInSymbolDefinitions {
            get {
                return ResourceManager.GetString("Message_MissingSubclassKeywordInSymbolDefinitions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing symbol name in symbol definition section..
        /// </summary>
        internal static string Message_MissingSymbolName {
            get {
                return ResourceManager.GetString("Message_MissingSymbolName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing &apos;SYM_NAME&apos; keyword in symbol definition section: &apos;{0}&apos;.
        /// </summary>
        internal static string Message_MissingSymNameKeyword {
            get {
                return ResourceManager.GetString("Message_MissingSymNameKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Missing &apos;SYM_TYPE&apos; keyword in symbol definition section: &apos;{0}&apos;.
        /// </summary>
        internal static string Message_MissingSymTypeKeyword {
            get {
                return ResourceManager.GetString("Message_MissingSymTypeKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на More than one default width rule was found. Default width will be ignored..
        /// </summary>
        internal static string Message_MultipleDefaultWidthRules {
            get {
                return ResourceManager.GetString("Message_MultipleDefaultWidthRules", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Multi stackup section is empty.
        /// </summary>
        internal static string Message_MultiStackupSectionIsEmpty {
            get {
                return ResourceManager.GetString("Message_MultiStackupSectionIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Netlist view section is empty.
        /// </summary>
        internal static string Message_NetListViewSectionIsEmpty {
            get {
                return ResourceManager.GetString("Message_NetListViewSectionIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Net rules view section is empty.
        /// </summary>
        internal static string Message_NetRulesViewSectionIsEmpty {
            get {
                return ResourceManager.GetString("Message_NetRulesViewSectionIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Pad information was not found for pad name &apos;{0}&apos;..
        /// </summary>
        internal static string Message_PadInformationNotFound {
            get {
                return ResourceManager.GetString("Message_PadInformationNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PcbFactory must be returned from PCB.Document.EDAData..
        /// </summary>
        internal static string Message_PcbFactoryWrongType {
            get {
                return ResourceManager.GetString("Message_PcbFactoryWrongType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Reading line {0}.
        /// </summary>
        internal static string Message_ReadingLine {
            get {
                return ResourceManager.GetString("Message_ReadingLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Rebuild pad caches..
        /// </summary>
        internal static string Message_RebuildPadCaches {
            get {
                return ResourceManager.GetString("Message_RebuildPadCaches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Rebuild polygons..
        /// </summary>
        internal static string Message_RebuildPolygons {
            get {
                return ResourceManager.GetString("Message_RebuildPolygons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Remove via air gap cutouts..
        /// </summary>
        internal static string Message_RemoveViaAirGapCutouts {
            get {
                return ResourceManager.GetString("Message_RemoveViaAirGapCutouts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Route geometry view section is empty.
        /// </summary>
        internal static string Message_RouteGeometryViewSectionIsEmpty {
            get {
                return ResourceManager.GetString("Message_RouteGeometryViewSectionIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Rule name was set before &apos;DEFAULT_LINE_WIDTH&apos; rule. Default width is replaced by value encodded in rule name but it is not safe..
        /// </summary>
        internal static string Message_RuleNameWasSetBeforeDefaultWidthRule {
            get {
                return ResourceManager.GetString("Message_RuleNameWasSetBeforeDefaultWidthRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loaded symbol definition &apos;{0}&apos; of type &apos;{1}&apos;..
        /// </summary>
        internal static string Message_SymbolDefinitionsSection {
            get {
                return ResourceManager.GetString("Message_SymbolDefinitionsSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Symbol definitions view file is empty.
        /// </summary>
        internal static string Message_SymbolDefinitionsViewIsEmpty {
            get {
                return ResourceManager.GetString("Message_SymbolDefinitionsViewIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Symbol instances view section is empty.
        /// </summary>
        internal static string Message_SymbolInstancesViewFileIsEmpty {
            get {
                return ResourceManager.GetString("Message_SymbolInstancesViewFileIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating component &apos;{0}&apos;..
        /// </summary>
        internal static string Message_TranslatingComponent {
            get {
                return ResourceManager.GetString("Message_TranslatingComponent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating {0} components. Component with empty index &apos;{1}&apos; will be skiped.
        /// </summary>
        internal static string Message_TranslatingComponentEmptyIndex {
            get {
                return ResourceManager.GetString("Message_TranslatingComponentEmptyIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating {0} components..
        /// </summary>
        internal static string Message_TranslatingComponents {
            get {
                return ResourceManager.GetString("Message_TranslatingComponents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating layer {0}..
        /// </summary>
        internal static string Message_TranslatingLayer {
            get {
                return ResourceManager.GetString("Message_TranslatingLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating layer &apos;{0}&apos;..
        /// </summary>
        internal static string Message_TranslatingLayerInfo {
            get {
                return ResourceManager.GetString("Message_TranslatingLayerInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating net &apos;{0}&apos;..
        /// </summary>
        internal static string Message_TranslatingNet {
            get {
                return ResourceManager.GetString("Message_TranslatingNet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating {0} nets..
        /// </summary>
        internal static string Message_TranslatingNets {
            get {
                return ResourceManager.GetString("Message_TranslatingNets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating {0} objects..
        /// </summary>
        internal static string Message_TranslatingObjects {
            get {
                return ResourceManager.GetString("Message_TranslatingObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating {0} contours with external and internal outlines..
        /// </summary>
        internal static string Message_TranslatingOutlineAndCutouts {
            get {
                return ResourceManager.GetString("Message_TranslatingOutlineAndCutouts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating {0} single layer objects..
        /// </summary>
        internal static string Message_TranslatingSingleLayerObjects {
            get {
                return ResourceManager.GetString("Message_TranslatingSingleLayerObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Translating {0} vias..
        /// </summary>
        internal static string Message_TranslatingVias {
            get {
                return ResourceManager.GetString("Message_TranslatingVias", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Found net &apos;{0}&apos; that is not in net list but has objects. Net will be created from objects..
        /// </summary>
        internal static string Message_UnknownNetFound {
            get {
                return ResourceManager.GetString("Message_UnknownNetFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unknown obj type &apos;{0}&apos;.
        /// </summary>
        internal static string Message_UnknownObjType {
            get {
                return ResourceManager.GetString("Message_UnknownObjType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Import messages:.
        /// </summary>
        internal static string Subsection_ImportMessages {
            get {
                return ResourceManager.GetString("Subsection_ImportMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Load messages:.
        /// </summary>
        internal static string Subsection_LoadMessages {
            get {
                return ResourceManager.GetString("Subsection_LoadMessages", resourceCulture);
            }
        }
    }
}
