namespace Melnotro.Importers.Allegro
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    internal class ResourceAllegro
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute
            ("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceAllegro()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    System.Resources.ResourceManager temp =
                        new System.Resources.ResourceManager("Melnotro.Importers.Allegro.ResourceAllegro",
                            typeof(ResourceAllegro).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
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

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string Caption_Error
        {
            get
            {
                return ResourceManager.GetString("Caption_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extracta Not Found.
        /// </summary>
        internal static string Caption_ExtractaNotFound
        {
            get
            {
                return ResourceManager.GetString("Caption_ExtractaNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Incompatible File Version.
        /// </summary>
        internal static string Caption_IncompatibleFileVersion
        {
            get
            {
                return ResourceManager.GetString("Caption_IncompatibleFileVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro BOARD.
        /// </summary>
        internal static string FileTitle_AllegroBoardView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroBoardView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro COMPOSITEPAD.
        /// </summary>
        internal static string FileTitle_AllegroCompositePadView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroCompositePadView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro CONNLIST.
        /// </summary>
        internal static string FileTitle_AllegroConnectivityView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroConnectivityView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro FULLGEOMETRY.
        /// </summary>
        internal static string FileTitle_AllegroFullGeometryView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroFullGeometryView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro GEOMETRY.
        /// </summary>
        internal static string FileTitle_AllegroGeometryView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroGeometryView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro LAYERLIST.
        /// </summary>
        internal static string FileTitle_AllegroLayerView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroLayerView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro MULTI_STACKUP.
        /// </summary>
        internal static string FileTitle_AllegroMultiStackupView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroMultiStackupView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro RULES.
        /// </summary>
        internal static string FileTitle_AllegroNetRulesView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroNetRulesView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro PADSTACK.
        /// </summary>
        internal static string FileTitle_AllegroPadStackView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroPadStackView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro SYMDEFS.
        /// </summary>
        internal static string FileTitle_AllegroSymbolDefinitionsView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroSymbolDefinitionsView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Allegro SYMBOLS.
        /// </summary>
        internal static string FileTitle_AllegroSymbolInstancesView
        {
            get
            {
                return ResourceManager.GetString("FileTitle_AllegroSymbolInstancesView", resourceCulture);
            }
        }
        
     

        /// <summary>
        ///   Looks up a localized string similar to Added new object type #&apos;{0}&apos;.
        /// </summary>
        internal static string Message_AddedNewObjType
        {
            get
            {
                return ResourceManager.GetString("Message_AddedNewObjType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to find Board section..
        /// </summary>
        internal static string Message_BoardViewSectionIsEmpty
        {
            get
            {
                return ResourceManager.GetString("Message_BoardViewSectionIsEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to convert .OLA file.
        /// </summary>
        internal static string Message_BrdConversionFailed
        {
            get
            {
                return ResourceManager.GetString("Message_BrdConversionFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot create Pad.
        /// </summary>
        internal static string Message_CannotCreatePad
        {
            get
            {
                return ResourceManager.GetString("Message_CannotCreatePad", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importer could not import &apos;Basic Design Rules&apos;.
        /// </summary>
        internal static string Message_CouldNotImportBasicDesingRules
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotImportBasicDesingRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importer could not import &apos;Class Class Rules&apos;.
        /// </summary>
        internal static string Message_CouldNotImportClassClassRules
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotImportClassClassRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importer could not import &apos;Differential Pair Minimum Rules&apos;.
        /// </summary>
        internal static string Message_CouldNotImportDiffPairRules
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotImportDiffPairRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importer could not import &apos;Electrical CSet Rules&apos;.
        /// </summary>
        internal static string Message_CouldNotImportElectricalCSetRules
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotImportElectricalCSetRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importer could not import &apos;Net Class Rules&apos;.
        /// </summary>
        internal static string Message_CouldNotImportNetClassRules
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotImportNetClassRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importer could not import &apos;Net Rules&apos;.
        /// </summary>
        internal static string Message_CouldNotImportNetRules
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotImportNetRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importer could not import &apos;Physical CSet Rules&apos;.
        /// </summary>
        internal static string Message_CouldNotImportPhysicalCSetRules
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotImportPhysicalCSetRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importer could not import &apos;Same Net Spacing CSet Rules&apos;.
        /// </summary>
        internal static string Message_CouldNotImportSameNetSpacingCSetRules
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotImportSameNetSpacingCSetRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importer could not import &apos;Spacing CSet Rules&apos;.
        /// </summary>
        internal static string Message_CouldNotImportSpacingCSetRules
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotImportSpacingCSetRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importer could not import &apos;Thermal Rules&apos;.
        /// </summary>
        internal static string Message_CouldNotImportThermalRules
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotImportThermalRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not set Thermal Constraint, because it exceeds the rule bounds.
        /// </summary>
        internal static string Message_CouldNotSetThermalConstraint
        {
            get
            {
                return ResourceManager.GetString("Message_CouldNotSetThermalConstraint", resourceCulture);
            }
        }
        
        

        /// <summary>
        ///   Looks up a localized string similar to The netlist information will be loaded from the binary file provided due to the customer settings configuration..
        /// </summary>
        internal static string Message_CustomBrdFileReaderUsed
        {
            get
            {
                return ResourceManager.GetString("Message_CustomBrdFileReaderUsed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deleted unused temporary data..
        /// </summary>
        internal static string Message_DeleteTemporaryData
        {
            get
            {
                return ResourceManager.GetString("Message_DeleteTemporaryData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Different scope 2 for same rule scope1=&apos;{1}&apos;,..
        /// </summary>
        internal static string Message_DifferentScope2ForSameRuleSet
        {
            get
            {
                return ResourceManager.GetString("Message_DifferentScope2ForSameRuleSet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Following pin numbers are duplicited &apos;{0}&apos;.
        /// </summary>
        internal static string Message_DuplicatedPinNumbers
        {
            get
            {
                return ResourceManager.GetString("Message_DuplicatedPinNumbers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exception raised during conversion &apos;{0}&apos;.
        /// </summary>
        internal static string Message_ExceptionRaised
        {
            get
            {
                return ResourceManager.GetString("Message_ExceptionRaised", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot extract &apos;{0}&apos;!\Possible cause:.
        /// </summary>
        internal static string Message_ExtractaFreeze
        {
            get
            {
                return ResourceManager.GetString("Message_ExtractaFreeze", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not find Extracta.
        /// </summary>
        internal static string Message_ExtractaNotFound
        {
            get
            {
                return ResourceManager.GetString("Message_ExtractaNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Version &apos;{0}&apos; of Extracta.exe was found but not supported
        /// in this application! Version &apos;{1}&apos; was found in this path &apos;{2}&apos;!.
        /// </summary>
        internal static string Message_ExtractaVersionAndPath
        {
            get
            {
                return ResourceManager.GetString("Message_ExtractaVersionAndPath", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Version &apos;{0}&apos; of Extracta.exe was found but not supported
        /// in this application!.
        /// </summary>
        internal static string Message_ExtractaVersionToLow
        {
            get
            {
                return ResourceManager.GetString("Message_ExtractaVersionToLow", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data extraction from binary to files completed after {0} msec..
        /// </summary>
        internal static string Message_ExtractingDataFromBinaryToFiles
        {
            get
            {
                return ResourceManager.GetString("Message_ExtractingDataFromBinaryToFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data extraction from binary to stream completed after {0} msec..
        /// </summary>
        internal static string Message_ExtractingDataFromBinaryToStream
        {
            get
            {
                return ResourceManager.GetString("Message_ExtractingDataFromBinaryToStream", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extracting files data from binary..
        /// </summary>
        internal static string Message_ExtractingFileData
        {
            get
            {
                return ResourceManager.GetString("Message_ExtractingFileData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File version=&apos;{0}&apos;.
        /// </summary>
        internal static string Message_FileVersion
        {
            get
            {
                return ResourceManager.GetString("Message_FileVersion", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fix up Polygon dimensions delayed by {0} ms..
        /// </summary>
        internal static string Message_FixupPolygons
        {
            get
            {
                return ResourceManager.GetString("Message_FixupPolygons", resourceCulture);
            }
        }
        
        

        /// <summary>
        ///   Looks up a localized string similar to Unable to find Layer section..
        /// </summary>
        internal static string Message_LayerViewSectionIsEmpty
        {
            get
            {
                return ResourceManager.GetString("Message_LayerViewSectionIsEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Learn more.
        /// </summary>
        internal static string Message_LearnMore
        {
            get
            {
                return ResourceManager.GetString("Message_LearnMore", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading Board Section.
        /// </summary>
        internal static string Message_LoadingBoardSection
        {
            get
            {
                return ResourceManager.GetString("Message_LoadingBoardSection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading Geometry Section.
        /// </summary>
        internal static string Message_LoadingGeometrySection
        {
            get
            {
                return ResourceManager.GetString("Message_LoadingGeometrySection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading Layer Section.
        /// </summary>
        internal static string Message_LoadingLayerSection
        {
            get
            {
                return ResourceManager.GetString("Message_LoadingLayerSection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading Multistackup Section.
        /// </summary>
        internal static string Message_LoadingMultiStackupSection
        {
            get
            {
                return ResourceManager.GetString("Message_LoadingMultiStackupSection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading Netlist Section.
        /// </summary>
        internal static string Message_LoadingNetlistSection
        {
            get
            {
                return ResourceManager.GetString("Message_LoadingNetlistSection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading Net Rules Section.
        /// </summary>
        internal static string Message_LoadingNetRulesSection
        {
            get
            {
                return ResourceManager.GetString("Message_LoadingNetRulesSection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading Pad Section.
        /// </summary>
        internal static string Message_LoadingPadsSection
        {
            get
            {
                return ResourceManager.GetString("Message_LoadingPadsSection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading PadStack Section.
        /// </summary>
        internal static string Message_LoadingPadStackSection
        {
            get
            {
                return ResourceManager.GetString("Message_LoadingPadStackSection", resourceCulture);
            }
        }
        
        

        /// <summary>
        ///   Looks up a localized string similar to Loading Symbol instancess section.
        /// </summary>
        internal static string Message_LoadingSymbolInstancesSection
        {
            get
            {
                return ResourceManager.GetString("Message_LoadingSymbolInstancesSection", resourceCulture);
            }
        }
        
      

        /// <summary>
        ///   Looks up a localized string similar to Could not find Class Keyword.
        /// </summary>
        internal static string Message_MissingClassKeyword
        {
            get
            {
                return ResourceManager.GetString("Message_MissingClassKeyword", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not find graphic data name keyword.
        /// </summary>
        internal static string Message_MissingGraphicDataNameKeyword
        {
            get
            {
                return ResourceManager.GetString("Message_MissingGraphicDataNameKeyword", resourceCulture);
            }
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Missing Keyword &apos;{0}&apos;!.
        /// </summary>
        internal static string Message_MissingKeyword
        {
            get
            {
                return ResourceManager.GetString("Message_MissingKeyword", resourceCulture);
            }
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Missing pin name or pin number.
        /// </summary>
        internal static string Message_MissingPinNameOrPinNumber
        {
            get
            {
                return ResourceManager.GetString("Message_MissingPinNameOrPinNumber", resourceCulture);
            }
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Could not find refdes keyword.
        /// </summary>
        internal static string Message_MissingRefdesKeyword
        {
            get
            {
                return ResourceManager.GetString("Message_MissingRefdesKeyword", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Subclass Keyword not found in Geometry view section.
        /// </summary>
        internal static string Message_MissingSubclassKeywordInGeometryView
        {
            get
            {
                return ResourceManager.GetString("Message_MissingSubclassKeywordInGeometryView", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Missing subclass Keyword.
        /// </summary>
        internal static string Message_MissingSubclassKeywordInSymbolDefinitions
        {
            get
            {
                return ResourceManager.GetString("Message_MissingSubclassKeywordInSymbolDefinitions", resourceCulture);
            }
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Empty Keyword File invalid!.
        /// </summary>
        internal static string Message_MissingSymbolName
        {
            get
            {
                return ResourceManager.GetString("Message_MissingSymbolName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not find SymName Keyword.
        /// </summary>
        internal static string Message_MissingSymNameKeyword
        {
            get
            {
                return ResourceManager.GetString("Message_MissingSymNameKeyword", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Could not find SymType Keyword.
        /// </summary>
        internal static string Message_MissingSymTypeKeyword
        {
            get
            {
                return ResourceManager.GetString("Message_MissingSymTypeKeyword", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Net &apos;{0}&apos; that defines the default width rule has multiple default width rules.
        /// (Only the first one is used, all others are ignored).
        /// </summary>
        internal static string Message_MultipleDefaultWidthRules
        {
            get
            {
                return ResourceManager.GetString("Message_MultipleDefaultWidthRules", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to find Multi Stackup section..
        /// </summary>
        internal static string Message_MultiStackupSectionIsEmpty
        {
            get
            {
                return ResourceManager.GetString("Message_MultiStackupSectionIsEmpty", resourceCulture);
            }
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Unable to find Netlist section..
        /// </summary>
        internal static string Message_NetListViewSectionIsEmpty
        {
            get
            {
                return ResourceManager.GetString("Message_NetListViewSectionIsEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to find Net Rules section..
        /// </summary>
        internal static string Message_NetRulesViewSectionIsEmpty
        {
            get
            {
                return ResourceManager.GetString("Message_NetRulesViewSectionIsEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Padstack information missed for component   &apos;{0}&apos; pad &apos;{1}&apos;.
        /// </summary>
        internal static string Message_PadInformationNotFound
        {
            get
            {
                return ResourceManager.GetString("Message_PadInformationNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Wrong factory type #29..
        /// </summary>
        internal static string Message_PcbFactoryWrongType
        {
            get
            {
                return ResourceManager.GetString("Message_PcbFactoryWrongType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rebuilding Pad Caches.
        /// </summary>
        internal static string Message_RebuildPadCaches
        {
            get
            {
                return ResourceManager.GetString("Message_RebuildPadCaches", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rebuilding Polygon outlines.
        /// </summary>
        internal static string Message_RebuildPolygons
        {
            get
            {
                return ResourceManager.GetString("Message_RebuildPolygons", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Removing Via Air Gap cutouts.
        /// </summary>
        internal static string Message_RemoveViaAirGapCutouts
        {
            get
            {
                return ResourceManager.GetString("Message_RemoveViaAirGapCutouts", resourceCulture);
            }
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Unable to find Route Geometry section..
        /// </summary>
        internal static string Message_RouteGeometryViewSectionIsEmpty
        {
            get
            {
                return ResourceManager.GetString("Message_RouteGeometryViewSectionIsEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rule name is assigned in net &apos;{0}&apos;, but before the default width assignment&apos;{1}&apos; was executed. The processing continues with the names before..
        /// </summary>
        internal static string Message_RuleNameWasSetBeforeDefaultWidthRule
        {
            get
            {
                return ResourceManager.GetString("Message_RuleNameWasSetBeforeDefaultWidthRule", resourceCulture);
            }
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Section for symbol definitions.
        /// </summary>
        internal static string Message_SymbolDefinitionsSection
        {
            get
            {
                return ResourceManager.GetString("Message_SymbolDefinitionsSection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to find Symbol Definitions section..
        /// </summary>
        internal static string Message_SymbolDefinitionsViewIsEmpty
        {
            get
            {
                return ResourceManager.GetString("Message_SymbolDefinitionsViewIsEmpty", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to find Symbol Instances section..
        /// </summary>
        internal static string Message_SymbolInstancesViewFileIsEmpty
        {
            get
            {
                return ResourceManager.GetString("Message_SymbolInstancesViewFileIsEmpty", resourceCulture);
            }
        }
        

        /// <summary>
        ///   Looks up a localized string similar to Processing component &apos;{0}&apos;.
        /// </summary>
        internal static string Message_TranslatingComponent
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingComponent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing component with index=&apos;{0}&apos; because name is missing.
        /// </summary>
        internal static string Message_TranslatingComponentEmptyIndex
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingComponentEmptyIndex", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing components.
        /// </summary>
        internal static string Message_TranslatingComponents
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingComponents", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing layer &apos;{0}&apos;.
        /// </summary>
        internal static string Message_TranslatingLayer
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingLayer", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing layer &apos;{0}&apos; information.
        /// </summary>
        internal static string Message_TranslatingLayerInfo
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingLayerInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing net  &apos;{0}&apos;.
        /// </summary>
        internal static string Message_TranslatingNet
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingNet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing nets.
        /// </summary>
        internal static string Message_TranslatingNets
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingNets", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Conversion of objects.
        /// </summary>
        internal static string Message_TranslatingObjects
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingObjects", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing outline section and cutouts.
        /// </summary>
        internal static string Message_TranslatingOutlineAndCutouts
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingOutlineAndCutouts", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing single layer objects.
        /// </summary>
        internal static string Message_TranslatingSingleLayerObjects
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingSingleLayerObjects", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing vias.
        /// </summary>
        internal static string Message_TranslatingVias
        {
            get
            {
                return ResourceManager.GetString("Message_TranslatingVias", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Found unknown net &apos;{0}&apos; on graphic.
        /// </summary>
        internal static string Message_UnknownNetFound
        {
            get
            {
                return ResourceManager.GetString("Message_UnknownNetFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unknown object type #&apos;{0}&apos;.
        /// </summary>
        internal static string Message_UnknownObjType
        {
            get
            {
                return ResourceManager.GetString("Message_UnknownObjType", resourceCulture);
            }
        }
        
        

        /// <summary>
        ///   Looks up a localized string similar to Use Customer Converter.
        /// </summary>
        internal static string Message_UseCustomConverter
        {
            get
            {
                return ResourceManager.GetString("Message_UseCustomConverter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import Messages.
        /// </summary>
        internal static string Subsection_ImportMessages
        {
            get
            {
                return ResourceManager.GetString("Subsection_ImportMessages", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Load messages.
        /// </summary>
        internal static string Subsection_LoadMessages
        {
            get
            {
                return ResourceManager.GetString("Subsection_LoadMessages", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Process binary file.
        /// </summary>
        internal static string Subsection_ProcessBinaryFile
        {
            get
            {
                return ResourceManager.GetString("Subsection_ProcessBinaryFile", resourceCulture);
            }
        }
    }
}
