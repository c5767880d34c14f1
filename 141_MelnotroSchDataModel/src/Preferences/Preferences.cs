/*
 * Holds every schematic editor preference as a private field and exposes each one through paired
 * Get_/Set_ methods, with one shared instance created on first use. State arrives by four routes:
 * SetState_Default loads factory values, Import_FromIniFile reads the "Schematic Preferences"
 * section, SetState_FromParameters applies a parsed parameter string, and Notify takes
 * mouse-configuration text from the options manager. Export_ToIniFile erases and rewrites that
 * section, and ReportUsageStatistics sends a subset of the values to analytics. Grid presets and
 * mouse options live in helper objects that this class forwards to. The constructor must build its
 * dictionaries before SetState_Default writes into them, and RegisterMessageListener must run
 * before Dispose for the listener to be removed.
 */
using Melnotro.GenericComponents;
using Melnotro.GenericComponents.Contracts;
#nullable enable
using TLibraryScope = rt_basic.TLibraryScope;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Performance;
using Melnotro.Sch.Base.SpatialIndex;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.Handler;
using Melnotro.Sch.DataModel.Schematic;
using Melnotro.Sch.DataModel.SelectionFilter;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Rendering;
using RT_Workspace;
using RT_ClientServerInterface;
using RT_MouseConfigurationOptions;
using RT_ProductFeatureInterfaces;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

// ReSharper disable once CheckNamespace
namespace Melnotro.Sch.DataModel.Preferences
{
    /// <summary>
    /// Apart from the noted exceptions, setters store what they are given without range checks.
    /// Clamping happens only in SetState_FromParameters for MultiPartNamingMethod.
    /// Set_ConvertSpecialStrings and Set_DisplayStringsAsRotated OR the given value with a product
    /// feature or a locale test. Fields keep whatever value was written last, whichever route wrote
    /// it.
    /// </summary>
    public class Preferences : IPreferences, ISch_Preferences, IOptionsMessageCallbackRecv, IDisposable
    {
        /// <summary>
        /// Backing field for Instance. It stays null until Instance is first read, and nothing in
        /// this class clears it afterwards.
        /// </summary>
        private static Preferences? instanceValue;

        /// <summary>
        /// The ??= operator assigns only while the field is null. The first read therefore builds
        /// the object through PreferencesFactory, and every later read returns that same object.
        /// </summary>
        public static Preferences Instance => instanceValue ??= PreferencesFactory.CreateInstance();

        /// <summary>
        /// These menu ids seed docMenuId, libMenuId, openBusMenuId and fsmMenuId in
        /// SetState_Default. The two harness constants are never stored in a field;
        /// Get_HarnessWiringMenuID and Get_HarnessLayoutMenuID return them directly.
        /// </summary>
        private const string DefaultSchDocMenu = "PUSCHMENU";
        private const string DefaultSchLibMenu = "PUSCHLIBMENU";
        private const string DefaultOpenBusMenu = "PUOPENBUSMENU";
        private const string DefaultHarnessWiringMenu = "PUHARWIRMENU";
        private const string DefaultHarnessLayoutMenu = "PUHARLDRMENU";
        private const string DefaultFSMMenu = "PUFSMMENU";
        /// <summary>
        /// Per-unit-system grid presets. The grid wrapper methods forward to this object, and the
        /// INI export and import walk its entries for each TUnitSystem value. SetState_Default does
        /// not touch it.
        /// </summary>
        private readonly GridPresets gridPresets;
        /// <summary>
        /// The keys use OrdinalIgnoreCase, so "sch" or "SchLib" find the same filters as "SCH" and
        /// "SCHLIB". The four entries are created once in the constructor, and
        /// GetInspectorSelectionFilter hands out those same instances.
        /// </summary>
        private readonly Dictionary<string, ISch_SelectionFilter> selectionFilters;
        /// <summary>
        /// Owns the mouse action settings. SetState_Default resets it, the INI export and import
        /// delegate to it, and Notify exchanges its string form with the options manager.
        /// </summary>
        private readonly IMouseConfigurationOptions mouseConfigurationOptions;
        /// <summary>
        /// Holds one flag per TObjectId. The parameter loop, Set_HoldShiftToSelectObjectSet, the
        /// state string and Get_HoldShiftToSelectObjectSet all read it through the dictionary
        /// indexer, so every enum value needs an entry first. SetState_Default provides those
        /// entries and sets each flag to true.
        /// </summary>
        private readonly Dictionary<TObjectId, bool> holdShiftToSelectObjectId;
        /// <summary>
        /// The constructor adds one SheetStyleInfo per TSheetStyle. After that, SetState_SheetStyle
        /// changes those objects in place, and the Get_SheetStyle_* methods read them by key.
        /// </summary>
        private readonly Dictionary<TSheetStyle, SheetStyleInfo> sheetStyles;
        /// <summary>
        /// Holds a display flag and a colour for each error level, kept as a value tuple. Because
        /// the tuple is a value type, the setters and the parameter loop read it out, change one
        /// part and write the whole pair back.
        /// </summary>
        private readonly Dictionary<TErrorLevel, (bool display, uint color)> violationsDisplay;
        /// <summary>
        /// SetState_Default fills this with GetPrimitiveDefaultPriority for every TObjectId.
        /// Set_PrimitivePriority can then add or replace single entries.
        /// </summary>
        private readonly Dictionary<TObjectId, int> primitivePriority;
        /// <summary>
        /// RegisterMessageListener sets this flag. Dispose contacts the options manager to
        /// unregister only when it is true.
        /// </summary>
        private bool messageListenerRegistered;
        /// <summary>
        /// Guards Dispose(bool) so the unregister step runs at most once.
        /// </summary>
        private bool disposed;

        private uint selectionColor;
        private uint multiSelectionColor;
        private uint resizeColor;
        private uint translateRotateColor;
        private uint visibleGridColor;
        /// <summary>
        /// When false, SmartVisibleGridColor may return a fixed colour for one particular area
        /// colour instead of visibleGridColor.
        /// </summary>
        private bool visibleGridColorSetByUser;
        private TVisibleGrid visibleGridStyle;
        private TCursorShape graphicsCursorStyle;
        private TDratatiaFootPrint dratatiaFootPrint;
        private bool snapToCenter;
        private bool useDratatiaPortWidth;
        /// <summary>
        /// SetState_Default sets autoBackupTime to 30 and autoBackupFileCount to 1. The INI export
        /// and import and SetState_FromParameters never read or write either field, so only the
        /// setters change them.
        /// </summary>
        private int autoBackupTime;
        private int autoBackupFileCount;
        private bool selectionReference;

        /// <summary>
        /// Used only to seed libraryAutoZoomPrecision in SetState_Default.
        /// </summary>
        private const int MaxLibraryAutoZoomPrecision = 100;

        private bool expandComponentDesignators;
        private bool expandNetLabelsText;
        private bool expandPortsName;
        private bool expandSheetNumber;
        private bool expandDocumentNumber;
        private TSuperscriptMode superscriptDesignator;
        private TSuperscriptMode superscriptNetLabel;
        private TSuperscriptMode superscriptPort;
        private TSuperscriptMode superscriptSheetNumber;
        private TSuperscriptMode superscriptDocumentNumber;
        private bool displayNameSpecialString;
        private bool convertSpecialStrings;
        private bool maintainOrthogonal;
        private bool displayPrinterFonts;
        private bool autoZoom;
        private int hotSpotGridDistance;
        /// <summary>
        /// Null means no choice has been made yet. Get_SnapToHotSpot fills it on first read from
        /// the viewer flag of IDXPUtilsWrapper (true unless that flag is set). Set_SnapToHotSpot,
        /// the INI import and SetState_FromParameters overwrite it with a definite value.
        /// </summary>
        private bool? snapToHotSpot;
        private bool breakWiresAtAutojunctions;
        private bool optimizePolylines;
        private bool componentsCutWires;
        private bool addTemplateToClipBoard;
        private TAutoPanStyle autoPanStyle;
        private int autoPanJumpDistance;
        private int autoPanShiftJumpDistance;
        private int pinNameHorizontalMargin;
        private int pinNameVerticalMargin;
        private int pinDesignatorHorizontalMargin;
        private int pinDesignatorVerticalMargin;
        private bool showPinDirection;
        private bool showPortDirection;
        private bool unconnectedLeft2Right;
        private bool showSheetEntryDirection;
        private bool autoSheetEntries;
        private bool defaultPrimsPermanent;
        private bool ignoreSelection;
        private bool clickClearsSelection;
        private bool doubleClickRunsInspector;
        private bool showPinDesignator;
        /// <summary>
        /// SetState_FromParameters clamps this to 0 or 1, while Set_MultiPartNamingMethod and the
        /// INI import store any int. ReportUsageStatistics checks multiPartSeparator only when this
        /// value is 1.
        /// </summary>
        private int multiPartNamingMethod;
        private string multiPartSeparator;
        private int sensitivity;
        private bool singleSlashNegation;
        private bool runInPlaceEditing;
        private string defaultPowerGndName;
        private string defaultSignalGndName;
        private string defaultEarthName;
        private bool bufferedPainting;
        private bool metafileNoErcMarkers;
        private bool metafileParameterSets;
        private bool metafileProbes;
        private bool metafileBlankets;
        /// <summary>
        /// SetState_Default builds this from every TNoERCSymbol value. The INI export and import
        /// never write or read it, so after an import it still holds the default or the last value
        /// set.
        /// </summary>
        private string metafileStrNoErcSymbolsToShow;
        private bool metafileNotes;
        private bool metafileNotesCollapsed;
        private bool metafileOpenEnds;
        private TChosenDocumentScope documentScope;
        private TLibraryScope libraryScope;
        private bool confirmSelectionMemoryClear;
        private string lastModelType;
        /// <summary>
        /// These are kept as text and written to and read from INI as strings.
        /// ReportUsageStatistics parses each one as an int and reports -999999 when parsing fails.
        /// </summary>
        private string stringIncA;
        private string stringIncB;
        private bool stringIncRemoveLeadingZero;
        private bool markManualParameters;
        private bool ctrlDbleClickGoesDown;
        private TPolylineCutterMode polylineCutterMode;
        private int cutterGridSizeMultiple;
        private int cutterFixedLength;
        private TShowCutterBoxMode showCutterBoxMode;
        private TShowCutterMarkersMode showCutterMarkersMode;
        private string activePage;
        /// <summary>
        /// SetState_FromParameters forces this to false when Get_HoldShiftToSelectObjectSet would
        /// be empty. The setter and the INI import apply no such check.
        /// </summary>
        private bool mustHoldShiftToSelect;
        private bool afPlacementDim;
        private bool afPlacementZoom;
        private bool afPlacementThicken;
        private bool afEditLocationDim;
        private bool afEditLocationZoom;
        private bool afEditLocationThicken;
        private bool afEditPropertyDim;
        private bool afEditPropertyZoom;
        private bool afEditPropertyThicken;
        private bool afEditInPlaceDim;
        private bool afEditInPlaceZoomText;
        private bool afEditInPlaceZoomConnection;
        /// <summary>
        /// Backs two pairs of accessors: Get_/Set_AF_DimLevel and Get_/Set_PhysicalViewDimLevel. A
        /// write through either pair shows up in both.
        /// </summary>
        private int afDimLevel;
        private int afThickenDelay;
        private bool convertCrossJunctions;
        private bool displayCrossOvers;
        private bool showHints;
        private string libMenuId;
        private TSheetStyle defaultSheetStyle;
        /// <summary>
        /// Junction sizes are TSize values. The INI export narrows them to byte and writes them as
        /// integers, and the import casts the integer straight back to TSize.
        /// </summary>
        private TSize wireAutoJunctionsSize;
        private uint wireAutoJunctionsColor;
        private bool wireAutoJunctionsDisplay;
        private TSize busAutoJunctionsSize;
        private uint busAutoJunctionsColor;
        private bool busAutoJunctionsDisplay;
        private TSize manualJunctionsSize;
        private uint manualJunctionsColor;
        private bool manualJunctionsDisplay;
        private bool alwaysDrag;
        private string docMenuId;
        private TUnit defaultUnit;
        private bool displayStringsAsRotated;
        private bool useIntelligentWirer;
        /// <summary>
        /// The INI export and SetState_FromParameters store this as the description text from
        /// PreferencesNames, not as the enum number, and SetLibraryAutoZoomFromString turns the
        /// text back into the enum.
        /// </summary>
        private TLibraryAutoZoom libraryAutoZoom;
        private int libraryAutoZoomPrecision;
        private RT_Workspace.TCrossRefSheetStyle crossRefSheetStyle;
        private RT_Workspace.TCrossRefLocationStyle crossRefLocationStyle;
        private bool protectGraphicallyLockedObjects;
        private bool allowDeviceSheetEditing;
        private bool watermarkDeviceSheet;
        private bool watermarkReadOnlySheet;
        private bool useHarnessColor;
        private bool resetPartsDesignatorsOnPaste;
        private string refactorNormalSymbolPath;
        private TRefactorNormalSymbolTarget refactorNormalSymbolTarget;
        private TRefactorDeviceSymbolTarget refactorDeviceSymbolTarget;
        private bool defaultPrimOverridesLibraryComment;
        private bool defaultPrimOverridesLibraryDesignator;
        private string fsmMenuId;
        private string openBusMenuId;

        /// <summary>
        /// Stored as a TSize step. ReportUsageStatistics reports it as its enum number, and the INI
        /// export narrows it to byte.
        /// </summary>
        private TSize dragStepSize;
        private bool discretePartsCompactAutoPosition;
        private uint wireDragJunctionsColor;
        private uint busDragJunctionsColor;
        private bool spatialAnalysisDuringDragging;
        private bool netColorOverride;
        private bool displayOpenEnds;
        private uint openEndsColor;
        private bool replaceEmptyValueWithName;
        private uint emptyValueTextColor;
        private bool disableFileFormatReportForward;
        private bool disableFileFormatReportBackward;
        private uint readOnlySelectionColor;
        private TSheetStyle defaultHarnessSheetStyle;
        private THarnessLengthUnit harnessLengthUnit;

        /// <summary>
        /// Splits coord into two integer keys: indentName gets coord / 100000 and indentName +
        /// "_Frac" gets the remainder. For example, 1234567 is written as 12 and 34567. C# integer
        /// division truncates toward zero, so -150000 becomes -1 and -50000, and
        /// ReadCoordValueFromWholeAndFractionalParts adds these back to -150000.
        /// </summary>
        private static void WriteWholeAndFractionalPartsForCoord(IOptionsWriter writer, string fieldId, string indentName, int coord)
        {
            int intPart = coord / 100000;
            int fracPart = coord % 100000;
            var fracIndentName = indentName + "_Frac";

            writer.WriteInteger(fieldId, indentName, intPart);
            writer.WriteInteger(fieldId, fracIndentName, fracPart);
        }

        /// <summary>
        /// Reverses WriteWholeAndFractionalPartsForCoord. The whole part comes from indentName
        /// (falling back to defaultWholePart) and the remainder from indentName + "_Frac" (falling
        /// back to 0), combined as whole * 100000 + remainder. Keys 12 and 34567 give 1234567. With
        /// both keys missing and defaultWholePart 2, the result is 200000. If only the whole key
        /// exists, the fractional part is 0.
        /// </summary>
        private static int ReadCoordValueFromWholeAndFractionalParts(IOptionsReader reader, string fieldId, string indentName, int defaultWholePart)
        {
            int intPart = defaultWholePart;
            int fracPart = 0;
            var fracIndentName = indentName + "_Frac";

            intPart = reader.ReadInteger(fieldId, indentName, intPart);
            fracPart = reader.ReadInteger(fieldId, fracIndentName, fracPart);

            // The caller's default is a whole part, not a full coordinate. This multiplication is
            // what turns it back into one.
            return intPart * 100000 + fracPart;
        }

        /// <summary>
        /// Gives the factory priority for each primitive kind, from 320 for text down to 10 for
        /// polylines. Some kinds share a value, such as bus entry and harness entry at 310, or wire
        /// and harness definition line at 260. Any kind not listed gets -1. SetState_Default copies
        /// these numbers into primitivePriority for every TObjectId.
        /// </summary>
        private static int GetPrimitiveDefaultPriority(TObjectId objectId)
        {
            switch (objectId)
            {
                case TObjectId.eText:
                    return 320;

                case TObjectId.eBusEntry:
                case TObjectId.eHarnessEntry:
                    return 310;

                case TObjectId.eErrorMarker:
                    return 300;

                case TObjectId.eTemplate:
                    return 290;

                case TObjectId.eSheetSymbol:
                    return 280;

                case TObjectId.eBus:
                case TObjectId.eSignalHarness:
                    return 270;

                case TObjectId.eWire:
                case TObjectId.eHarnessDefinitionLine:
                    return 260;

                case TObjectId.eDesignator:
                    return 250;

                case TObjectId.eParameter:
                    return 240;

                case TObjectId.eRectangle:
                    return 230;

                case TObjectId.eLine:
                    return 220;

                case TObjectId.ePowerObject:
                    return 210;

                case TObjectId.eSheetEntry:
                    return 200;

                case TObjectId.ePort:
                    return 190;

                case TObjectId.eHarnessConnector:
                    return 180;

                case TObjectId.eNoERC:
                    return 170;

                case TObjectId.ePin:
                    return 160;

                case TObjectId.eBezier:
                    return 150;

                case TObjectId.eDesignatorStack:
                case TObjectId.eHarness:
                    return 140;

                case TObjectId.eImageBitmap:
                    return 130;

                case TObjectId.eSignalHarnessEntriesLine:
                    return 120;

                case TObjectId.eLabel:
                    return 110;

               case TObjectId.eEllipticalArc:
                    return 100;

                case TObjectId.eEllipse:
                    return 90;

                case TObjectId.eBand:
                    return 82;

                case TObjectId.eArc:
                    return 80;

                case TObjectId.ePolygon:
                    return 70;

                case TObjectId.eRoundRectangle:
                    return 60;

                case TObjectId.eImageEmbConnectionLine:
                    return 50;
                
                case TObjectId.eJumper:
                    return 40;

                case TObjectId.eStackedDesignator:
                    return 30;

                case TObjectId.eImageCrop:
                    return 25;
                
                case TObjectId.eFreeVariant_ModuleInstanceDataObject:
                    return 24;

                case TObjectId.eDesignatorManager:
                    return 22;

                case TObjectId.eImage:
                    return 20;

                case TObjectId.ePolyline:
                    return 10;

                // Every TObjectId without a case, including eNotUsed, gets -1. This value is below
                // all of the listed priorities.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Walks the TLibraryAutoZoom values and compares each one's PreferencesNames description
        /// with value. string.Equals(string) is an ordinal, case-sensitive comparison. When no
        /// description matches, libraryAutoZoom keeps its previous value rather than being reset.
        /// Both SetState_FromParameters and Import_FromIniFile use this because they carry the
        /// description text.
        /// </summary>
        private void SetLibraryAutoZoomFromString(string value)
        {
            foreach (TLibraryAutoZoom val in EnumUtils.Values<TLibraryAutoZoom>())
            {
                if (PreferencesNames.LibraryAutoZoomDescription(val).Equals(value))
                {
                    libraryAutoZoom = val;
                    // Stops at the first match, so if two values shared a description, the earlier
                    // one in enum order would win.
                    break;
                }
            }
        }

        /// <summary>
        /// Builds every collection and the mouse options before SetState_Default runs, because
        /// SetState_Default writes into primitivePriority, holdShiftToSelectObjectId,
        /// violationsDisplay and sheetStyles and calls SetState_Default on
        /// mouseConfigurationOptions. The mouse options are created with the schematic mouse action
        /// kind set constant.
        /// </summary>
        public Preferences()
        {
            gridPresets = new GridPresets();
            mouseConfigurationOptions = new MouseConfigurationOptions(new TMouseActionKindSet(RT_MouseConfigurationOptions.Consts.cSCHMouseActionKindSet));
            sheetStyles = new Dictionary<TSheetStyle, SheetStyleInfo>();
            holdShiftToSelectObjectId = new Dictionary<TObjectId, bool>();
            violationsDisplay = new Dictionary<TErrorLevel, (bool, uint)>();
            primitivePriority = new Dictionary<TObjectId, int>();
            // Maps the four document kinds the inspector can ask for to fresh filter objects.
            // These objects live as long as this preferences instance.
            selectionFilters = new Dictionary<string, ISch_SelectionFilter>(StringComparer.OrdinalIgnoreCase)
            {
                { "HarnessLayoutDrawing", new SchHarnessLayoutDrawingSelectionFilter() },
                { "HarnessWiringDiagram", new SchHarnessWiringDiagramSelectionFilter() },
                { "SCH", new SchDocumentSelectionFilter() },
                { "SCHLIB", new SchLibrarySelectionFilter() },
            };

            // SetState_SheetStyle reads an existing SheetStyleInfo through the indexer before
            // assigning its properties. Without an entry for each style, the default sheet table
            // would throw KeyNotFoundException.
            foreach (TSheetStyle sheetStyle in EnumUtils.Values<TSheetStyle>())
            {
                sheetStyles.Add(sheetStyle, new SheetStyleInfo());
            }

            // SetState_Default is virtual, so an override in a derived class runs here, before
            // that derived class's own constructor body has executed.
            SetState_Default();
        }

        /// <summary>
        /// Through ContextSwitcher.MainContextSync, registers this object with the options manager
        /// for the pairs (3, 2) and (3, 1), the same pairs Dispose unregisters. Messages then reach
        /// Notify, which handles codes 1 and 2. When no IClient is registered, the lambda returns
        /// without registering anything.
        /// </summary>
        public virtual void RegisterMessageListener()
        {
            ContextSwitcher.MainContextSync(() =>
            {
                IClient? client = IoCProvider.ResolveOptional<IClient>();
                if (client == null) return;
                // The using declaration disposes the wrapper when the lambda ends. Value may be
                // null, so both registration calls go through ?. and are skipped in that case.
                using var omCom = new ComWrapperExt<IOptionsManager>(client.GetOptionsManager(), client);
                omCom.Value?.RegisterMessageListenerIntf(3, 2, this);
                omCom.Value?.RegisterMessageListenerIntf(3, 1, this);
            });
            this.messageListenerRegistered = true;
        }

        /// <summary> 
        /// Set the state of itself from a StringBuilder-type string
        /// </summary>
        public bool SetState_FromParameters(StringBuilder parametersStr)
        {
            // Each Process call may update its field through ref. The operator is |= rather than
            // ||, so every call runs even after an earlier one returned true. The method returns
            // true when any of them reported true.
            var isModifed = false;

            // Parses the text once into a collection that every Process call below looks its key
            // up in.
            var parameters = ParameterUtils.ParseParametersStateString(parametersStr.ToString());

            isModifed |= ParameterUtils.Process(parameters, "SelectionColor", ref selectionColor);
            isModifed |= ParameterUtils.Process(parameters, "MultiSelectionColor", ref multiSelectionColor);
            isModifed |= ParameterUtils.Process(parameters, "ResizeColor", ref resizeColor);
            isModifed |= ParameterUtils.Process(parameters, "TranslateRotateColor", ref translateRotateColor);
            isModifed |= ParameterUtils.Process(parameters, "VisibleGridColor", ref visibleGridColor);
            isModifed |= ParameterUtils.Process(parameters, "VisibleGridColorSetByUser", ref visibleGridColorSetByUser);
            isModifed |= ParameterUtils.Process(parameters, "DocumentScope", ref documentScope);
            isModifed |= ParameterUtils.Process(parameters, "LibraryScope", ref libraryScope);
            isModifed |= ParameterUtils.Process(parameters, "ConfirmSelectionMemoryClear", ref confirmSelectionMemoryClear);
            isModifed |= ParameterUtils.Process(parameters, "SnapToCenter", ref snapToCenter);
            isModifed |= ParameterUtils.Process(parameters, "UseDratatiaPortWidth", ref useDratatiaPortWidth);
            isModifed |= ParameterUtils.Process(parameters, "SelectionReference", ref selectionReference);
            isModifed |= ParameterUtils.Process(parameters, "ExpandComponentDesignators", ref expandComponentDesignators);
            isModifed |= ParameterUtils.Process(parameters, "ExpandNetLabelsText", ref expandNetLabelsText);
            isModifed |= ParameterUtils.Process(parameters, "ExpandPortsName", ref expandPortsName);
            isModifed |= ParameterUtils.Process(parameters, "ExpandSheetNumber", ref expandSheetNumber);
            isModifed |= ParameterUtils.Process(parameters, "ExpandDocumentNumber", ref expandDocumentNumber);
            isModifed |= ParameterUtils.Process(parameters, "DisableFileFormatReportBackward", ref disableFileFormatReportBackward);
            isModifed |= ParameterUtils.Process(parameters, "DisableFileFormatReportForward", ref disableFileFormatReportForward);

            // When the product always converts special strings, the ConvertSpecialStrings key is
            // ignored. This matches Set_ConvertSpecialStrings and the INI import, which force the
            // field on in that case.
            if (!EDP.GlobalVars.ProductFeatures.GetEDAFeatures().AlwaysConvertSpecialString())
            {
                isModifed |= ParameterUtils.Process(parameters, "ConvertSpecialStrings", ref convertSpecialStrings);
            }
            isModifed |= ParameterUtils.Process(parameters, "DisplayNameSpecialString", ref displayNameSpecialString);
            isModifed |= ParameterUtils.Process(parameters, "MaintainOrthogonal", ref maintainOrthogonal);
            isModifed |= ParameterUtils.Process(parameters, "DisplayPrinterFonts", ref displayPrinterFonts);
            isModifed |= ParameterUtils.Process(parameters, "AutoZoom", ref autoZoom);
            isModifed |= ParameterUtils.Process(parameters, "HotSpotGridDistance", ref hotSpotGridDistance);
            // A bool? field cannot be passed as ref bool. The value is therefore read through
            // Get_SnapToHotSpot, which settles the lazy default first, processed as a plain bool
            // and stored back. After this step the field is never null.
            bool snapToHotSpotUnwrapped = Get_SnapToHotSpot();
            isModifed |= ParameterUtils.Process(parameters, "SnapToHotSpot", ref snapToHotSpotUnwrapped);
            snapToHotSpot = snapToHotSpotUnwrapped;
            isModifed |= ParameterUtils.Process(parameters, "BreakWiresAtAutojunctions", ref breakWiresAtAutojunctions);
            isModifed |= ParameterUtils.Process(parameters, "OptimizePolylines", ref optimizePolylines);
            isModifed |= ParameterUtils.Process(parameters, "ComponentsCutWires", ref componentsCutWires);
            isModifed |= ParameterUtils.Process(parameters, "AddTemplateToClipBoard", ref addTemplateToClipBoard);
            isModifed |= ParameterUtils.Process(parameters, "AutoPanJumpDistance", ref autoPanJumpDistance);
            isModifed |= ParameterUtils.Process(parameters, "AutoPanShiftJumpDistance", ref autoPanShiftJumpDistance);

            // The parameter keys "PinNameMargin" and "PinNumberMargin" feed the horizontal
            // margins. This mirrors Get_PinNameMargin and Get_PinNumberMargin, which return the
            // horizontal values.
            isModifed |= ParameterUtils.Process(parameters, "PinNameMargin", ref pinNameHorizontalMargin);
            isModifed |= ParameterUtils.Process(parameters, "PinNameVerticalMargin", ref pinNameVerticalMargin);
            isModifed |= ParameterUtils.Process(parameters, "PinNumberMargin", ref pinDesignatorHorizontalMargin);
            isModifed |= ParameterUtils.Process(parameters, "PinNumberVerticalMargin", ref pinDesignatorVerticalMargin);
            isModifed |= ParameterUtils.Process(parameters, "ShowPinDirection", ref showPinDirection);
            isModifed |= ParameterUtils.Process(parameters, "ShowPortDirection", ref showPortDirection);
            isModifed |= ParameterUtils.Process(parameters, "UnconnectedLeft2Right", ref unconnectedLeft2Right);
            isModifed |= ParameterUtils.Process(parameters, "ShowSheetEntryDirection", ref showSheetEntryDirection);
            isModifed |= ParameterUtils.Process(parameters, "AutoSheetEntries", ref autoSheetEntries);
            isModifed |= ParameterUtils.Process(parameters, "DefaultPrimsPermanent", ref defaultPrimsPermanent);
            isModifed |= ParameterUtils.Process(parameters, "IgnoreSelection", ref ignoreSelection);
            isModifed |= ParameterUtils.Process(parameters, "ClickClearsSelection", ref clickClearsSelection);
            isModifed |= ParameterUtils.Process(parameters, "DoubleClickRunsInspector", ref doubleClickRunsInspector);
            isModifed |= ParameterUtils.Process(parameters, "ShowPinDesignator", ref showPinDesignator);
            isModifed |= ParameterUtils.Process(parameters, "Sensitivity", ref sensitivity);
            isModifed |= ParameterUtils.Process(parameters, "SingleSlashNegation", ref singleSlashNegation);
            isModifed |= ParameterUtils.Process(parameters, "RunInPlaceEditing", ref runInPlaceEditing);
            isModifed |= ParameterUtils.Process(parameters, "DefaultPowerGndName", ref defaultPowerGndName);
            isModifed |= ParameterUtils.Process(parameters, "DefaultSignalGndName", ref defaultSignalGndName);
            isModifed |= ParameterUtils.Process(parameters, "DefaultEarthName", ref defaultEarthName);
            isModifed |= ParameterUtils.Process(parameters, "StringIncA", ref stringIncA);
            isModifed |= ParameterUtils.Process(parameters, "StringIncB", ref stringIncB);
            isModifed |= ParameterUtils.Process(parameters, "StringIncRemoveLeadingZero", ref stringIncRemoveLeadingZero);
            isModifed |= ParameterUtils.Process(parameters, "MarkManualParameters", ref markManualParameters);
            isModifed |= ParameterUtils.Process(parameters, "CtrlDbleClickGoesDown", ref ctrlDbleClickGoesDown);
            isModifed |= ParameterUtils.Process(parameters, "CutterGridSizeMultiple", ref cutterGridSizeMultiple);
            isModifed |= ParameterUtils.Process(parameters, "CutterFixedLength", ref cutterFixedLength);
            isModifed |= ParameterUtils.Process(parameters, "MultiPartNamingMethod", ref multiPartNamingMethod);
            // Clamps to the range 0..1 whether or not the key was present. For example, 5 becomes
            // 1, -3 becomes 0, and 1 stays 1.
            multiPartNamingMethod = Math.Min(Math.Max(multiPartNamingMethod, 0), 1);
            isModifed |= ParameterUtils.Process(parameters, "MultiPartSeparator", ref multiPartSeparator);
            isModifed |= ParameterUtils.Process(parameters, "BufferedPainting", ref bufferedPainting);
            isModifed |= ParameterUtils.Process(parameters, "Metafile_NoERCMarkers", ref metafileNoErcMarkers);
            isModifed |= ParameterUtils.Process(parameters, "Metafile_ParameterSets", ref metafileParameterSets);
            isModifed |= ParameterUtils.Process(parameters, "Metafile_Probes", ref metafileProbes);
            isModifed |= ParameterUtils.Process(parameters, "Metafile_Blankets", ref metafileBlankets);
            isModifed |= ParameterUtils.Process(parameters, "Metafile_Notes", ref metafileNotes);
            isModifed |= ParameterUtils.Process(parameters, "Metafile_OpenEnds", ref metafileOpenEnds);

            // Builds one key per object kind, "HoldShiftToSelect_" followed by the kind's text
            // from cStringForObjectId. The flag is copied into a local because a dictionary
            // element cannot be passed by ref, then written back. A kind without an entry in
            // cStringForObjectId or in the dictionary would throw here.
            foreach (TObjectId objectId in EnumUtils.Values<TObjectId>())
            {
                var objectIdString = $"HoldShiftToSelect_{Rt_Schematic.Consts.cStringForObjectId[objectId]}";
                bool temp = holdShiftToSelectObjectId[objectId];
                isModifed |= ParameterUtils.Process(parameters, objectIdString, ref temp);
                holdShiftToSelectObjectId[objectId] = temp;
            }
            isModifed |= ParameterUtils.Process(parameters, "MustHoldShiftToSelect", ref mustHoldShiftToSelect);
            // The toggle starts false and is never stored. It flips the current setting only when
            // the parameter string sets ToggleMustHoldShiftToSelect to true, and it applies after
            // any explicit MustHoldShiftToSelect value. For example, explicit true plus toggle
            // gives false.
            bool toggle = false;
            isModifed |= ParameterUtils.Process(parameters, "ToggleMustHoldShiftToSelect", ref toggle);
            if (toggle) mustHoldShiftToSelect = !mustHoldShiftToSelect;
            // make sure at least one object id has shift-to-select
            mustHoldShiftToSelect = mustHoldShiftToSelect && !Get_HoldShiftToSelectObjectSet().IsEmpty();

            isModifed |= ParameterUtils.Process(parameters, "VisibleGridStyle", ref visibleGridStyle);
            isModifed |= ParameterUtils.Process(parameters, "GraphicsCursorStyle", ref graphicsCursorStyle);
            isModifed |= ParameterUtils.Process(parameters, "DratatiaFootPrint", ref dratatiaFootPrint);

            isModifed |= ParameterUtils.Process(parameters, "AutoPanStyle", ref autoPanStyle);
            isModifed |= ParameterUtils.Process(parameters, "PolylineCutterMode", ref polylineCutterMode);
            isModifed |= ParameterUtils.Process(parameters, "ShowCutterBoxMode", ref showCutterBoxMode);
            isModifed |= ParameterUtils.Process(parameters, "ShowCutterMarkersMode", ref showCutterMarkersMode);
            
            isModifed |= ParameterUtils.Process(parameters, "AF_PlacementDim", ref afPlacementDim);
            isModifed |= ParameterUtils.Process(parameters, "AF_PlacementZoom", ref afPlacementZoom);
            isModifed |= ParameterUtils.Process(parameters, "AF_PlacementThicken", ref afPlacementThicken);
            isModifed |= ParameterUtils.Process(parameters, "AF_EditLocationDim", ref afEditLocationDim);
            isModifed |= ParameterUtils.Process(parameters, "AF_EditLocationZoom", ref afEditLocationZoom);
            isModifed |= ParameterUtils.Process(parameters, "AF_EditLocationThicken", ref afEditLocationThicken);
            isModifed |= ParameterUtils.Process(parameters, "AF_EditPropertyDim", ref afEditPropertyDim);
            isModifed |= ParameterUtils.Process(parameters, "AF_EditPropertyZoom", ref afEditPropertyZoom);
            isModifed |= ParameterUtils.Process(parameters, "AF_EditPropertyThicken", ref afEditPropertyThicken);
            isModifed |= ParameterUtils.Process(parameters, "AF_EditInPlaceDim", ref afEditInPlaceDim);
            isModifed |= ParameterUtils.Process(parameters, "AF_EditInPlaceZoomText", ref afEditInPlaceZoomText);
            isModifed |= ParameterUtils.Process(parameters, "AF_EditInPlaceZoomConnection", ref afEditInPlaceZoomConnection);
            isModifed |= ParameterUtils.Process(parameters, "AF_DimLevel", ref afDimLevel);
            isModifed |= ParameterUtils.Process(parameters, "AF_ThickenDelay", ref afThickenDelay);
            
            isModifed |= ParameterUtils.Process(parameters, "ConvertCrossJunctions", ref convertCrossJunctions);
            isModifed |= ParameterUtils.Process(parameters, "DisplayCrossOvers", ref displayCrossOvers);
            isModifed |= ParameterUtils.Process(parameters, "ShowHints", ref showHints);

            isModifed |= ParameterUtils.Process(parameters, "WireAutoJunctionsSize", ref wireAutoJunctionsSize);
            isModifed |= ParameterUtils.Process(parameters, "BusAutoJunctionsSize", ref busAutoJunctionsSize);
            isModifed |= ParameterUtils.Process(parameters, "ManualJunctionsSize", ref manualJunctionsSize);

            isModifed |= ParameterUtils.Process(parameters, "WireAutoJunctionsColor", ref wireAutoJunctionsColor);
            isModifed |= ParameterUtils.Process(parameters, "BusAutoJunctionsColor", ref busAutoJunctionsColor);
            isModifed |= ParameterUtils.Process(parameters, "ManualJunctionsColor", ref manualJunctionsColor);

            isModifed |= ParameterUtils.Process(parameters, "WireAutoJunctionsDisplay", ref wireAutoJunctionsDisplay);
            isModifed |= ParameterUtils.Process(parameters, "BusAutoJunctionsDisplay", ref busAutoJunctionsDisplay);
            isModifed |= ParameterUtils.Process(parameters, "ManualJunctionsDisplay", ref manualJunctionsDisplay);

            isModifed |= ParameterUtils.Process(parameters, "AlwaysDrag", ref alwaysDrag);
            isModifed |= ParameterUtils.Process(parameters, "DragStepSize", ref dragStepSize);
            // DiscretePartsCompactAutoPosition is honoured only while the feature flag is on. The
            // same test guards the INI read and the INI write of this key.
            if (IoCProvider.Resolve<ISchematicFeatures>().EnableCompactAutopositionForDiscreteParts())
            {
                isModifed |= ParameterUtils.Process(parameters, "DiscretePartsCompactAutoPosition", ref discretePartsCompactAutoPosition);
            }
            isModifed |= ParameterUtils.Process(parameters, "WireDragJunctionsColor", ref wireDragJunctionsColor);
            isModifed |= ParameterUtils.Process(parameters, "BusDragJunctionsColor", ref busDragJunctionsColor);
            isModifed |= ParameterUtils.Process(parameters, "SpatialAnalysisDuringDragging", ref spatialAnalysisDuringDragging);

            // Only if Globalization is not enabled, otherwise grayed out in Optionform
            if (!RtUtilEx.CurrentLocaleIsFarEast())
            {
                isModifed |= ParameterUtils.Process(parameters, "DisplayStringAsRotated", ref displayStringsAsRotated);
            }

            isModifed |= ParameterUtils.Process(parameters, "UseIntelligentWirer", ref useIntelligentWirer);

            isModifed |= ParameterUtils.Process(parameters, "Unit", ref defaultUnit);

            // Uses the same Display_ and Color_ key names as the INI export and import, with each
            // level's text from cErrorLevelStrings. Both halves of the tuple are processed before
            // the pair is stored again.
            foreach (TErrorLevel level in EnumUtils.Values<TErrorLevel>())
            {
                var levelName = RT_Workspace.Consts.cErrorLevelStrings[level];

                (bool display, uint color) = violationsDisplay[level];

                isModifed |= ParameterUtils.Process(parameters, $"Display_{levelName}", ref display);
                isModifed |= ParameterUtils.Process(parameters, $"Color_{levelName}", ref color);

                violationsDisplay[level] = (display, color);
            }

            isModifed |= ParameterUtils.Process(parameters, "DefaultSheetStyle", ref defaultSheetStyle);
            // LibraryAutoZoom arrives as description text. It is applied through
            // SetLibraryAutoZoomFromString only when Process returns true, and text that matches
            // no description leaves the field unchanged.
            var libraryAutoZoomDescription = string.Empty;
            if (ParameterUtils.Process(parameters, "LibraryAutoZoom", ref libraryAutoZoomDescription))
            {
                SetLibraryAutoZoomFromString(libraryAutoZoomDescription);
            }
            isModifed |= ParameterUtils.Process(parameters, "LibraryAutoZoomPrecision", ref libraryAutoZoomPrecision);
            isModifed |= ParameterUtils.Process(parameters, "CrossRefSheetStyle", ref crossRefSheetStyle);
            isModifed |= ParameterUtils.Process(parameters, "CrossRefLocationStyle", ref crossRefLocationStyle);
            isModifed |= ParameterUtils.Process(parameters, "SuperscriptDesignator", ref superscriptDesignator);
            isModifed |= ParameterUtils.Process(parameters, "SuperscriptNetLabel", ref superscriptNetLabel);
            isModifed |= ParameterUtils.Process(parameters, "SuperscriptPort", ref superscriptPort);
            isModifed |= ParameterUtils.Process(parameters, "SuperscriptSheetNumber", ref superscriptSheetNumber);
            isModifed |= ParameterUtils.Process(parameters, "SuperscriptDocumentNumber", ref superscriptDocumentNumber);
            isModifed |= ParameterUtils.Process(parameters, "UseHarnessColor", ref useHarnessColor);
            isModifed |= ParameterUtils.Process(parameters, "DefaultPrimOverridesLibraryComment", ref defaultPrimOverridesLibraryComment);
            isModifed |= ParameterUtils.Process(parameters, "DefaultPrimOverridesLibraryDesignator", ref defaultPrimOverridesLibraryDesignator);
            isModifed |= ParameterUtils.Process(parameters, "NetColorOverride", ref netColorOverride);
            isModifed |= ParameterUtils.Process(parameters, "ResetPartsDesignatorsOnPaste", ref resetPartsDesignatorsOnPaste);
            isModifed |= ParameterUtils.Process(parameters, "DisplayOpenEnds", ref displayOpenEnds);
            isModifed |= ParameterUtils.Process(parameters, "OpenEndsColor", ref openEndsColor);
            isModifed |= ParameterUtils.Process(parameters, "ReplaceEmptyValueWithName", ref replaceEmptyValueWithName);
            isModifed |= ParameterUtils.Process(parameters, "EmptyValueWithNameColor", ref emptyValueTextColor);
            isModifed |= ParameterUtils.Process(parameters, "HarnessLengthUnit", ref harnessLengthUnit);
            isModifed |= ParameterUtils.Process(parameters, "DefaultHarnessSheetStyle", ref defaultHarnessSheetStyle);
            return isModifed;
        }

        /// <summary>
        /// Changes no state and always returns false.
        /// </summary>
        public bool Import_FromUser()
        {
            return false;
        }

        /// <summary>
        /// Sends a fixed set of values to AnalyticsUtils under two categories, "General" and
        /// "GraphicalEditing". Fields are read directly, except snap-to-hot-spot and the unit
        /// system, which go through their getters. The method only reads state. The local delegates
        /// are method groups, so each call below is a plain TrackBool or TrackValue call.
        /// </summary>
        public void ReportUsageStatistics()
        {
            // Encodes the naming setup as one number: 0 when multiPartNamingMethod is not 1, 1
            // when it is 1 and the separator is ".", and 2 when it is 1 with any other separator.
            // For example, method 1 with ":" gives 2.
            var multiPartSeparatorMode = multiPartNamingMethod == 1
                ? (multiPartSeparator.Equals(".") ? 1 : 2) : 0;
            Action<string, string, bool, bool> trackBoolean = AnalyticsUtils.TrackBool;
            trackBoolean("SCH.DXPPreferences.General", "BreakWiresAtAutojunctions", breakWiresAtAutojunctions, true);
            trackBoolean("SCH.DXPPreferences.General", "OptimizeWiresAndBuses", optimizePolylines, true);
            trackBoolean("SCH.DXPPreferences.General", "ComponentsCutWires", componentsCutWires, true);
            trackBoolean("SCH.DXPPreferences.General", "EnableInPlaceEditing", runInPlaceEditing, true);
            trackBoolean("SCH.DXPPreferences.General", "ConvertCrossJunctions", convertCrossJunctions, true);
            trackBoolean("SCH.DXPPreferences.General", "DisplayCrossOvers", displayCrossOvers, true);
            trackBoolean("SCH.DXPPreferences.General", "PinDirection", showPinDirection, true);
            trackBoolean("SCH.DXPPreferences.General", "SheetEntryDirections", showSheetEntryDirection, true);
            trackBoolean("SCH.DXPPreferences.General", "PortDirection", showPortDirection, true);
            trackBoolean("SCH.DXPPreferences.General", "PortDirectionUnconnectedLeftToRights", unconnectedLeft2Right, true);
            trackBoolean("SCH.DXPPreferences.General", "DragOrthogonal", maintainOrthogonal, true);
            trackBoolean("SCH.DXPPreferences.General", "NoERCMarkers", metafileNoErcMarkers, true);
            trackBoolean("SCH.DXPPreferences.General", "ParameterSets", metafileParameterSets, true);
            trackBoolean("SCH.DXPPreferences.General", "Notes", metafileNotes, true);
            trackBoolean("SCH.DXPPreferences.General", "AutoIncrementDuringPlacement.RemoveLeadingZeroes",
                stringIncRemoveLeadingZero, true);
            trackBoolean("SCH.DXPPreferences.General", "DiscretePartsCompactAutoPosition", discretePartsCompactAutoPosition, true);
            Action<string, string, int, bool> trackValue = AnalyticsUtils.TrackValue;
            trackValue("SCH.DXPPreferences.General", "Units", (int)Get_DefaultUnitSystem(), true);
            trackValue("SCH.DXPPreferences.General", "DragStep", (int)dragStepSize, true);
            trackValue("SCH.DXPPreferences.General", "PortCrossReference.SheetStyle", (int)crossRefSheetStyle, true);
            trackValue("SCH.DXPPreferences.General", "PortCrossReference.LocationStyle", (int)crossRefLocationStyle, true);
            trackValue("SCH.DXPPreferences.General", "PinMargin.Name", pinNameHorizontalMargin, true);
            trackValue("SCH.DXPPreferences.General", "PinMargin.Name.Vertical", pinNameVerticalMargin, true);
            trackValue("SCH.DXPPreferences.General", "PinMargin.Number", pinDesignatorHorizontalMargin, true);
            trackValue("SCH.DXPPreferences.General", "PinMargin.Number.Vertical", pinDesignatorVerticalMargin, true);
            trackValue("SCH.DXPPreferences.General", "AlphaNumericSuffix", multiPartSeparatorMode, true);
            // Increments are free text. An entry that does not parse as an int, such as "A", is
            // reported as -999999.
            trackValue("SCH.DXPPreferences.General", "AutoIncrementDuringPlacement.Primary",
                int.TryParse(stringIncA, out var primaryIncrement) ? primaryIncrement : -999999, true);
            trackValue("SCH.DXPPreferences.General", "AutoIncrementDuringPlacement.Secondary",
                int.TryParse(stringIncB, out var secondaryIncrement) ? secondaryIncrement : -999999, true);
            trackValue("SCH.DXPPreferences.General", "DefaultBlankSheetTemplateOrSize.Size", (int)defaultSheetStyle, true);
            trackValue("SCH.DXPPreferences.General", "HarnessLengthUnit", (int)harnessLengthUnit, true);
            trackValue("SCH.DXPPreferences.General", "DefaultHarnessBlankSheetTemplateOrSize.Size", (int)defaultHarnessSheetStyle, true);
            
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "ClipboardReference", selectionReference, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "AddTemplateToClipboard", addTemplateToClipBoard, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "DisplayNameOfSpecialStringThatHaveNoValueDefined", replaceEmptyValueWithName, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "CenterOfObjects", snapToCenter, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "ObjectsElectricalHotSpot", Get_SnapToHotSpot(), true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "AutoZoom", autoZoom, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "SingleNegation", singleSlashNegation, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "ConfirmSelectionMemoryClear", confirmSelectionMemoryClear, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "MarkManualParameters", markManualParameters, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "AlwaysDrag", alwaysDrag, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "ShiftClickToSelect", mustHoldShiftToSelect, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "ClickClearsSelection", clickClearsSelection, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "PlaceSheetEntriesAutomatically", autoSheetEntries, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "ProtectLockedObjects", protectGraphicallyLockedObjects, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "DisplayStringsAsRotated", displayStringsAsRotated, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "ResetPartsDesignatorsOnPaste", resetPartsDesignatorsOnPaste, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "SheetEntriesAndPortsUseHarnessColor", useHarnessColor, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "NetColorOverride", netColorOverride, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "DoubleClickRunsInteractiveProperties", doubleClickRunsInspector, true);
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "ShowPinDesignatos", showPinDesignator, true);
            // Derived rather than stored: reported true for any auto-pan style other than
            // cAutoPanStyle_None.
            trackBoolean("SCH.DXPPreferences.GraphicalEditing", "EnableAutoPan", autoPanStyle != TAutoPanStyle.cAutoPanStyle_None, true);
            trackValue("SCH.DXPPreferences.GraphicalEditing", "AutoPanStyle", (int)autoPanStyle, true);
            trackValue("SCH.DXPPreferences.GraphicalEditing", "AutoPanSpeed", sensitivity, true);
            trackValue("SCH.DXPPreferences.GraphicalEditing", "AutoPanStepSize", autoPanJumpDistance, true);
            trackValue("SCH.DXPPreferences.GraphicalEditing", "AutoPanShiftStepSize", autoPanShiftJumpDistance, true);
            trackValue("SCH.DXPPreferences.GraphicalEditing", "ColorSelections", (int)selectionColor, true);
            trackValue("SCH.DXPPreferences.GraphicalEditing", "ColorSpecialStringWithNoValue", (int)emptyValueTextColor, true);
            trackValue("SCH.DXPPreferences.GraphicalEditing", "CursorType", (int)graphicsCursorStyle, true);
        }

        #region Get methods

        /// <summary>
        /// The colour to use for selected objects.
        /// </summary>
        public uint Get_SelectionColor()
        {
            return selectionColor;
        }

        public uint Get_MultiSelectionColor()
        {
            return multiSelectionColor;
        }

        /// <summary>
        /// Draw resize & translation with this color
        /// </summary>
        public uint Get_ResizeColor()
        {
            return resizeColor;
        }

        public uint Get_TranslateRotateColor()
        {
            return translateRotateColor;
        }

        /// <summary>
        /// The color to use to draw grid.
        /// </summary>
        public uint Get_VisibleGridColor()
        {
            return visibleGridColor;
        }

        /// <summary>
        /// Indicates whether the visible grid color was explicitly set by the user
        /// </summary>
        public bool Get_VisibleGridColorSetByUser()
        {
            return visibleGridColorSetByUser;
        }

        /// <summary>
        /// visible grid style: Line or Dot
        /// </summary>
        public TVisibleGrid Get_VisibleGridStyle()
        {
            return visibleGridStyle;
        }

        /// <summary>
        /// The crosshair can be one of three different cursor shapes.
        /// </summary>
        public TCursorShape Get_GraphicsCursorStyle()
        {
            return graphicsCursorStyle;
        }

        public TDratatiaFootPrint Get_DratatiaFootPrint()
        {
            return dratatiaFootPrint;
        }

        /// <summary>
        /// if TRUE move mouse cursor to the center ( Width/Height ) of moved primitives
        /// </summary>
        public bool Get_SnapToCenter()
        {
            return snapToCenter;
        }

        /// <summary>
        /// In DRATATIA input file, if TRUE use footprint to determine port width, otherwise compute width based on extent using font width for each character, 
        /// and the ballancing for the text location.
        /// </summary>
        public bool Get_UseDratatiaPortWidth()
        {
            return useDratatiaPortWidth;
        }

        /// <summary>
        /// Rendering period of UNDO/RedO check-point in sec.
        /// </summary>
        public int Get_AutoBackupTime()
        {
            return autoBackupTime;
        }

        /// <summary>
        /// Number of preserved auto-backup generations.
        /// </summary>
        public int Get_AutoBackupFileCount()
        {
            return autoBackupFileCount;
        }

        /// <summary>
        /// If TRUE, move object relative to clipboard reference point during pasting
        /// </summary>
        public bool Get_SelectionReference()
        {
            return selectionReference;
        }

        /// <summary>
        /// Neither value is stored here. Each call resolves ISchematicFeatures and asks it again.
        /// </summary>
        public int Get_UndoRedoStackSize()
        {
            return IoCProvider.Resolve<ISchematicFeatures>().UndoStackSize();
        }

        public bool Get_GroupUndo()
        {
            return IoCProvider.Resolve<ISchematicFeatures>().GroupUndo();
        }

        /// <summary>
        /// Expand device designator instead of using superscript
        /// </summary>
        public bool Get_ExpandComponentDesignators()
        {
            return expandComponentDesignators;
        }

        /// <summary>
        /// Whether superscript or '=' and '&amp;' is used to describe the expand section of a net label.
        /// True: use superscript
        /// False: use '=' and '&amp;'
        /// </summary>
        public bool Get_ExpandNetLabelsText()
        {
            return expandNetLabelsText;
        }

        /// <summary>
        /// Expand sheet entry name instead of using superscript
        /// </summary>
        public bool Get_ExpandPortsName()
        {
            return expandPortsName;
        }

        /// <summary>
        /// Expand sheet number string instead of using superscript
        /// </summary>
        public bool Get_ExpandSheetNumber()
        {
            return expandSheetNumber;
        }

        /// <summary>
        /// Expand document number string instead of using superscript
        /// </summary>
        public bool Get_ExpandDocumentNumber()
        {
            return expandDocumentNumber;
        }

        public TSuperscriptMode Get_SuperscriptDesignator()
        {
            return superscriptDesignator;
        }

        public TSuperscriptMode Get_SuperscriptNetLabel()
        {
            return superscriptNetLabel;
        }

        public TSuperscriptMode Get_SuperscriptPort()
        {
            return superscriptPort;
        }

        public TSuperscriptMode Get_SuperscriptSheetNumber()
        {
            return superscriptSheetNumber;
        }

        public TSuperscriptMode Get_SuperscriptDocumentNumber()
        {
            return superscriptDocumentNumber;
        }
        
        /// <summary>
        /// Returns the same field as Get_AF_DimLevel.
        /// </summary>
        public int Get_PhysicalViewDimLevel()
        {
            return afDimLevel;
        }

        /// <summary>
        /// Draws evaluated string instead of '=PART' for SpecialString parameter (ex: PART&lt;=)
        /// </summary>
        public bool Get_DisplayNameSpecialString()
        {
            return displayNameSpecialString;
        }

        /// <summary>
        /// Controls whether or not Special Strings are converted in Schematic documents. 
        /// </summary>
        public bool Get_ConvertSpecialStrings()
        {
            return convertSpecialStrings;
        }

        /// <summary>
        /// Keep wires and bus orthogonal if it is possible when primitive moved
        /// </summary>
        public bool Get_MaintainOrthogonal()
        {
            return maintainOrthogonal;
        }

        /// <summary>
        /// Insert any TrueType font, non replaceable with screen font, into printer device context.
        /// </summary>
        public bool Get_DisplayPrinterFonts()
        {
            return displayPrinterFonts;
        }

        /// <summary>
        /// Enabling each schematic sheet to remember its own Top-Left/Bottom-Right visible coordinates.
        /// </summary>
        public bool Get_AutoZoom()
        {
            return autoZoom;
        }

        /// <summary>
        /// grid width to find electrical connection in micro-mil that is applied to center of primitive boundary thus the hot spot area is double of this value for each primitive.
        /// </summary>
        public int Get_HotSpotGridDistance()
        {
            return hotSpotGridDistance;
        }

        /// <summary>
        /// Cursor will move to the hot spot (the electrical connection) rather than the exact of where it is pointing
        /// </summary>
        public bool Get_SnapToHotSpot()
        {
            // The lazy default is computed once. The first read stores it, so later reads and the
            // INI export return the stored value even if the viewer flag changes.
            if (!snapToHotSpot.HasValue) snapToHotSpot = !IoCProvider.Resolve<IDXPUtilsWrapper>().IsMelnotroViewer;
            return snapToHotSpot.Value;
        }

        public bool Get_BreakWiresAtAutojunctions()
        {
            return breakWiresAtAutojunctions;
        }

        public bool Get_OptimizePolylines()
        {
            return optimizePolylines;
        }

        public bool Get_ComponentsCutWires()
        {
            return componentsCutWires;
        }

        public bool Get_AddTemplateToClipBoard()
        {
            return addTemplateToClipBoard;
        }

        /// <summary>
        /// Enables move an object beyond the visible window by 'pagination'
        /// </summary>
        public TAutoPanStyle Get_AutoPanStyle()
        {
            return autoPanStyle;
        }

        /// <summary>
        /// Desired distance auto-positioning may jump during dragging or cursor re-position by grid (in micro-mil)
        /// </summary>
        public int Get_AutoPanJumpDistance()
        {
            return autoPanJumpDistance;
        }

        /// <summary>
        /// if non-zero, let cursor scroll auto-positioning by shift key (in micro-mil).
        /// </summary>
        public int Get_AutoPanShiftJumpDistance()
        {
            return autoPanShiftJumpDistance;
        }

        /// <summary>
        /// Set the distance of pin name from schematic sheet symbol edge, 1mil = 0.000254m = 0.254mm
        /// </summary>
        public int Get_PinNameMargin()
        {
            // Alias kept for the interface. It returns the horizontal margin, the same value as
            // Get_PinNameHorizontalMargin.
            return Get_PinNameHorizontalMargin();
        }

        /// <summary>
        /// Get internal state for PinNameHorizontalMargin in Internal Coord.
        /// </summary>
        public int Get_PinNameHorizontalMargin()
        {
            return pinNameHorizontalMargin;
        }

        /// <summary>
        /// Get internal state for PinNameVerticalMargin in Internal Coord.
        /// </summary>
        public int Get_PinNameVerticalMargin()
        {
            return pinNameVerticalMargin;
        }

        /// <summary>
        /// Set the distance of pin name from schematic sheet symbol edge, 1mil = 0.000254m = 0.254mm
        /// </summary>
        public int Get_PinNumberMargin()
        {
            // Alias for Get_PinDesignatorHorizontalMargin.
            return Get_PinDesignatorHorizontalMargin();
        }

        /// <summary>
        /// Get internal state for PinDesignatorHorizontalMargin in Internal Coord.
        /// </summary>
        public int Get_PinDesignatorHorizontalMargin()
        {
            return pinDesignatorHorizontalMargin;
        }

        /// <summary>
        /// Get internal state for PinDesignatorVerticalMargin in Internal Coord.
        /// </summary>
        public int Get_PinDesignatorVerticalMargin()
        {
            return pinDesignatorVerticalMargin;
        }

        public bool Get_ShowPinDirection()
        {
            return showPinDirection;
        }

        /// <summary>
        /// Shows the direction of each port in the document.
        /// </summary>
        public bool Get_ShowPortDirection()
        {
            return showPortDirection;
        }

        /// <summary>
        /// Draw 'Unconnected End' symbol from Left mouse position to the right.
        /// </summary>
        public bool Get_UnconnectedLeft2Right()
        {
            return unconnectedLeft2Right;
        }

        /// <summary>
        /// No field backs this value; it is fixed at true.
        /// </summary>
        public bool Get_RenderTextUsingGDIP()
        {
            return true;
        }

        public bool Get_ShowSheetEntryDirection()
        {
            return showSheetEntryDirection;
        }

        public bool Get_AutoSheetEntries()
        {
            return autoSheetEntries;
        }

        public bool Get_DefaultPrimsPermanent()
        {
            return defaultPrimsPermanent;
        }

        /// <summary>
        /// Ignore primitive selection flag when performing spatial query. 
        /// </summary>
        public bool Get_IgnoreSelection()
        {
            return ignoreSelection;
        }

        /// <summary>
        /// Perform deselect when one clicks on work space. If set to false, Unselect performed by TraqyDeselect only.
        /// </summary>
        public bool Get_ClickClearsSelection()
        {
            return clickClearsSelection;
        }

        /// <summary>
        /// If true we immediately display a interactive property dialog for a user selected object.
        /// </summary>
        public bool Get_DoubleClickRunsInspector()
        {
            return doubleClickRunsInspector;
        }

        /// <summary>
        /// Show/hide pin designator drawing default or stacked pins.
        /// </summary>
        public bool Get_ShowPinDesignator()
        {
            return showPinDesignator;
        }

        public int Get_MultiPartNamingMethod()
        {
            return multiPartNamingMethod;
        }

        public string Get_MultiPartSeparator()
        {
            return multiPartSeparator;
        }

        public string Get_FSMMenuID()
        {
            return fsmMenuId;
        }

        public int Get_Sensitivity()
        {
            return sensitivity;
        }

        public bool Get_SingleSlashNegation()
        {
            return singleSlashNegation;
        }

        public bool Get_RunInPlaceEditing()
        {
            return runInPlaceEditing;
        }

        public string Get_DefaultPowerGndName()
        {
            return defaultPowerGndName;
        }

        public string Get_DefaultSignalGndName()
        {
            return defaultSignalGndName;
        }

        public string Get_DefaultEarthName()
        {
            return defaultEarthName;
        }

        /// <summary>
        /// The template file name is not kept in this class. It is read from the workspace
        /// preferences for the "SCH" kind on every call. The result is null when no IWorkspace is
        /// registered or the wrapper's Value is null.
        /// </summary>
        public string? Get_DefaultTemplateFileName()
        {
            var client = IoCProvider.ResolveOptional<IWorkspace>();
            using var schPrefCom = new ComWrapperExt<IWorkspacePreferences>(client?.DM_Preferences(), client);
            return schPrefCom.Value?.GetDefaultTemplateFile("SCH");

        }

        /// <summary>
        /// Attempt to draw into off-screen bitmap if TRUE.
        /// </summary>
        public bool Get_BufferedPainting()
        {
            return bufferedPainting;
        }

        /// <summary>
        /// Do not forward-annotate N.C markers.
        /// </summary>
        public bool Get_Metafile_NoERCMarkers()
        {
            return metafileNoErcMarkers;
        }

        /// <summary>
        /// Forward-annotate parameter set
        /// </summary>
        public bool Get_Metafile_ParameterSets()
        {
            return metafileParameterSets;
        }

        /// <summary>
        /// Forward-annotate probe test point
        /// </summary>
        public bool Get_Metafile_Probes()
        {
            return metafileProbes;
        }

        /// <summary>
        /// Forward annotate blanket area
        /// </summary>
        public bool Get_Metafile_Blankets()
        {
            return metafileBlankets;
        }

        /// <summary>
        /// String containing all the NoERCSymbols to be shown in the metafile.
        /// </summary>
        public string Get_Metafile_StrNoERCSymbolsToShow()
        {
            return metafileStrNoErcSymbolsToShow;
        }

        /// <summary>
        /// Forward-annotate notes
        /// </summary>
        public bool Get_Metafile_Notes()
        {
            return metafileNotes;
        }

        /// <summary>
        /// Deals with expanding and collapsing note text based on if the notes are forward annotated or not
        /// </summary>
        public bool Get_Metafile_NotesCollapsed()
        {
            return metafileNotesCollapsed;
        }

        /// <summary>
        /// Forward annotate open ends
        /// </summary>
        public bool Get_Metafile_OpenEnds()
        {
            return metafileOpenEnds;
        }

        public TChosenDocumentScope Get_DocumentScope()
        {
            return documentScope;
        }

        public TLibraryScope Get_LibraryScope()
        {
            return libraryScope;
        }

        public bool Get_ConfirmSelectionMemoryClear()
        {
            return confirmSelectionMemoryClear;
        }

        public string Get_LastModelType()
        {
            return lastModelType;
        }

        public string Get_StringIncA() => stringIncA;

        public string Get_StringIncB() => stringIncB;

        public bool Get_StringIncRemoveLeadingZero() => stringIncRemoveLeadingZero;

        public bool Get_MarkManualParameters() => markManualParameters;

        /// <summary>
        /// If True then Ctrl+DoubleLeftClick decreases Sheet number.
        /// </summary>
        public bool Get_CtrlDbleClickGoesDown() => ctrlDbleClickGoesDown;

        /// <summary>
        /// Uses the dictionary indexer, so an id with no entry throws KeyNotFoundException.
        /// SetState_Default adds every TObjectId, so this only fails for a value outside the enum.
        /// </summary>
        public int Get_PrimitivePriority(TObjectId objectId) => primitivePriority[objectId];

        /// <summary>
        /// Sizes and margin are returned in the scaled form stored by SetState_SheetStyle, where an
        /// input of 1100 is kept as 110000000. Zone counts are returned unscaled.
        /// </summary>
        public int Get_SheetStyle_XSize(TSheetStyle sheetStyle) => sheetStyles[sheetStyle].XSize;

        public int Get_SheetStyle_YSize(TSheetStyle sheetStyle) => sheetStyles[sheetStyle].YSize;

        public int Get_SheetStyle_XZones(TSheetStyle sheetStyle) => sheetStyles[sheetStyle].XZones;

        public int Get_SheetStyle_YZones(TSheetStyle sheetStyle) => sheetStyles[sheetStyle].YZones;

        public int Get_SheetStyle_MarginWidth(TSheetStyle sheetStyle) => sheetStyles[sheetStyle].MarginWidth;

        public TPolylineCutterMode Get_PolylineCutterMode() => polylineCutterMode;
        
        public int Get_CutterGridSizeMultiple() => cutterGridSizeMultiple;
        
        public int Get_CutterFixedLength() => cutterFixedLength;
        
        public TShowCutterBoxMode Get_ShowCutterBoxMode() => showCutterBoxMode;
        
        public TShowCutterMarkersMode Get_ShowCutterMarkersMode() => showCutterMarkersMode;

        public string Get_ActivePage() => activePage;
        
        /// <summary>
        /// Starts from an empty TObjectSet. It skips the non-selectable kinds and five more ids
        /// even when their flag is true, and sets every other kind whose flag is true.
        /// SetState_FromParameters relies on this result being empty to force mustHoldShiftToSelect
        /// off.
        /// </summary>
        public TObjectSet Get_HoldShiftToSelectObjectSet()
        {
            TObjectSet objectSet = default;
            var compatiblePrimitives = Rt_Schematic.Consts.cNonSelectableObjects.Concat(new TObjectId[] {
                TObjectId.eImageBitmap, TObjectId.eHarnessConnectorType, TObjectId.eHarnessConnector,
                TObjectId.eNotUsed, TObjectId.eNetPrimitivesWrapper
            }).ToArray();
            foreach (var objId in EnumUtils.Values<TObjectId>())
            {
                if (!compatiblePrimitives.Contains(objId)&& holdShiftToSelectObjectId[objId])
                {
                    objectSet.Set(objId);
                }
            }
            return objectSet;
        }

        public bool Get_MustHoldShiftToSelect()
        {
            return mustHoldShiftToSelect;
        }

        public bool Get_AF_PlacementDim()
        {
            return afPlacementDim;
        }

        public bool Get_AF_PlacementZoom()
        {
            return afPlacementZoom;
        }

        public bool Get_AF_PlacementThicken()
        {
            return afPlacementThicken;
        }

        public bool Get_AF_EditLocationDim()
        {
            return afEditLocationDim;
        }

        public bool Get_AF_EditLocationZoom()
        {
            return afEditLocationZoom;
        }

        public bool Get_AF_EditLocationThicken()
        {
            return afEditLocationThicken;
        }

        public bool Get_AF_EditPropertyDim()
        {
            return afEditPropertyDim;
        }

        public bool Get_AF_EditPropertyZoom()
        {
            return afEditPropertyZoom;
        }

        public bool Get_AF_EditPropertyThicken()
        {
            return afEditPropertyThicken;
        }

        public bool Get_AF_EditInPlaceDim()
        {
            return afEditInPlaceDim;
        }

        public bool Get_AF_EditInPlaceZoomText()
        {
            return afEditInPlaceZoomText;
        }

        public bool Get_AF_EditInPlaceZoomConnection()
        {
            return afEditInPlaceZoomConnection;
        }

        public int Get_AF_DimLevel()
        {
            return afDimLevel;
        }

        public int Get_AF_ThickenDelay()
        {
            return afThickenDelay;
        }

        public bool Get_ConvertCrossJunctions()
        {
            return convertCrossJunctions;
        }

        public bool Get_DisplayCrossOvers()
        {
            return displayCrossOvers;
        }

        public bool Get_ShowHints()
        {
            return showHints;
        }

        public string Get_LibMenuID()
        {
            return libMenuId;
        }
        
        /// <summary>
        /// Returns the constant directly; no setter or INI key changes it.
        /// </summary>
        public string Get_HarnessWiringMenuID()
        {
            return DefaultHarnessWiringMenu;
        }

        public string Get_HarnessLayoutMenuID()
        {
            return DefaultHarnessLayoutMenu;
        }
        

        public TSheetStyle Get_DefaultSheetStyle()
        {
            return defaultSheetStyle;
        }

        /// <summary>
        /// Returns false for a level with no entry, instead of throwing.
        /// </summary>
        public bool Get_ViolationDisplayByLevel(TErrorLevel level)
        {
            return violationsDisplay.TryGetValue(level, out var values) && values.display;
        }

        /// <summary>
        /// Returns colour 0 for a level with no entry, instead of throwing.
        /// </summary>
        public uint Get_ViolationColorByLevel(TErrorLevel level)
        {
            if (!violationsDisplay.TryGetValue(level, out var values))
            {
                return 0;
            }

            return values.color;
        }

        public TSize Get_WireAutoJunctionsSize()
        {
            return wireAutoJunctionsSize;
        }

        public uint Get_WireAutoJunctionsColor()
        {
            return wireAutoJunctionsColor;
        }

        public bool Get_WireAutoJunctionsDisplay()
        {
            return wireAutoJunctionsDisplay;
        }

        public TSize Get_BusAutoJunctionsSize()
        {
            return busAutoJunctionsSize;
        }

        public uint Get_BusAutoJunctionsColor()
        {
            return busAutoJunctionsColor;
        }

        public bool Get_BusAutoJunctionsDisplay()
        {
            return busAutoJunctionsDisplay;
        }

        public TSize Get_ManualJunctionsSize()
        {
            return manualJunctionsSize;
        }

        public uint Get_ManualJunctionsColor()
        {
            return manualJunctionsColor;
        }

        public bool Get_ManualJunctionsDisplay()
        {
            return manualJunctionsDisplay;
        }

        public bool Get_AlwaysDrag()
        {
            return alwaysDrag;
        }

        public string Get_DocMenuID()
        {
            return docMenuId;
        }

        public TUnit Get_DefaultUnit()
        {
            return defaultUnit;
        }

        /// <summary>
        /// Far-east locales always read true, whatever is stored. The method is virtual, so a
        /// derived class can replace this rule.
        /// </summary>
        public virtual bool Get_DisplayStringsAsRotated()
        {
            return displayStringsAsRotated || RtUtilEx.CurrentLocaleIsFarEast();
        }

        public bool Get_UseIntelligentWirer()
        {
            return useIntelligentWirer;
        }

        /// <summary>
        /// Reports imperial when defaultUnit appears in the imperial unit list, and metric for
        /// every other unit. SetState_Default uses this to choose the pin margin table.
        /// </summary>
        public TUnitSystem Get_DefaultUnitSystem()
        {
            return RtSchematicExt.UnitSystems[TUnitSystem.eImperial].Contains(defaultUnit) ? TUnitSystem.eImperial : TUnitSystem.eMetric;
        }

        public TLibraryAutoZoom Get_LibraryAutoZoom()
        {
            return libraryAutoZoom;
        }

        public int Get_LibraryAutoZoomPrecision()
        {
            return libraryAutoZoomPrecision;
        }

        public IMouseConfigurationOptions Get_MouseConfigurationOptions()
        {
            return mouseConfigurationOptions;
        }

        public void Set_OpenBusMenuID(string value)
        {
            openBusMenuId = value;
        }

        public TCrossRefSheetStyle Get_CrossRefSheetStyle()
        {
             return crossRefSheetStyle;
        }

        public TCrossRefLocationStyle Get_CrossRefLocationStyle()
        {
            return crossRefLocationStyle;
        }
         
        public bool Get_ProtectGraphicallyLockedObjects()
        {
            return protectGraphicallyLockedObjects;
        }

        public bool Get_AllowDeviceSheetEditing()
        {
            return allowDeviceSheetEditing;
        }

        public bool Get_WatermarkDeviceSheet()
        {
            return watermarkDeviceSheet;
        }

        public bool Get_WatermarkReadOnlySheet()
        {
            return watermarkReadOnlySheet;
        }

        public bool Get_UseHarnessColor()
        {
            return useHarnessColor;
        }

        public bool Get_ResetPartsDesignatorsOnPaste()
        {
            return resetPartsDesignatorsOnPaste;
        }

        public string Get_RefactorNormalSymbolPath()
        {
            return refactorNormalSymbolPath;
        }
        public TRefactorNormalSymbolTarget Get_RefactorNormalSymbolTarget()
        {
            return refactorNormalSymbolTarget;
        }
        public TRefactorDeviceSymbolTarget Get_RefactorDeviceSymbolTarget()
        {
            return refactorDeviceSymbolTarget;
        }
        public bool Get_DefaultPrimOverridesLibraryComment()
        {
            return defaultPrimOverridesLibraryComment;
        }

        public bool Get_DefaultPrimOverridesLibraryDesignator()
        {
            return defaultPrimOverridesLibraryDesignator;
        }

        #endregion Get methods

        #region Set methods

        /// <summary>
        /// Like most setters below, this stores the value as given without range or enum checks.
        /// </summary>
        public void Set_SelectionColor(uint value)
        {
            selectionColor = value;
        }

        public void Set_MultiSelectionColor(uint value)
        {
            multiSelectionColor = value;
        }

        public void Set_ResizeColor(uint value)
        {
            resizeColor = value;
        }

        public void Set_TranslateRotateColor(uint value)
        {
            translateRotateColor = value;
        }

        public void Set_VisibleGridColor(uint value)
        {
            visibleGridColor = value;
        }

        public void Set_VisibleGridColorSetByUser(bool value)
        {
            visibleGridColorSetByUser = value;
        }

        public void Set_VisibleGridStyle(TVisibleGrid value)
        {
            visibleGridStyle = value;
        }

        public void Set_GraphicsCursorStyle(TCursorShape value)
        {
            graphicsCursorStyle = value;
        }

        public void Set_DratatiaFootPrint(TDratatiaFootPrint value)
        {
            dratatiaFootPrint = value;
        }

        public void Set_SnapToCenter(bool value)
        {
            snapToCenter = value;
        }

        public void Set_UseDratatiaPortWidth(bool value)
        {
            useDratatiaPortWidth = value;
        }

        public void Set_AutoBackupTime(int value)
        {
            autoBackupTime = value;
        }

        public void Set_AutoBackupFileCount(int value)
        {
            autoBackupFileCount = value;
        }

        public void Set_SelectionReference(bool value)
        {
            selectionReference = value;
        }

        public void Set_UndoRedoStackSize(int value)
        {
        }

        public void Set_GroupUndo(bool value)
        {
        }

        public void Set_DynamicCompiler(bool value)
        {
        }

        public void Set_ExpandComponentDesignators(bool value)
        {
            expandComponentDesignators = value;
        }

        public void Set_ExpandNetLabelsText(bool value)
        {
            expandNetLabelsText = value;
        }

        public void Set_ExpandPortsName(bool value)
        {
            expandPortsName = value;
        }

        public void Set_ExpandSheetNumber(bool value)
        {
            expandSheetNumber = value;
        }

        public void Set_ExpandDocumentNumber(bool value)
        {
            expandDocumentNumber = value;
        }

        public void Set_SuperscriptDesignator(TSuperscriptMode value)
        {
            superscriptDesignator = value;
        }

        public void Set_SuperscriptNetLabel(TSuperscriptMode value)
        {
            superscriptNetLabel = value;
        }

        public void Set_SuperscriptPort(TSuperscriptMode value)
        {
            superscriptPort = value;
        }

        public void Set_SuperscriptSheetNumber(TSuperscriptMode value)
        {
            superscriptSheetNumber = value;
        }

        public void Set_SuperscriptDocumentNumber(TSuperscriptMode value)
        {
            superscriptDocumentNumber = value;
        }

        public void Set_PhysicalViewDimLevel(int value)
        {
            afDimLevel = value;
        }

        /// <summary>
        /// Forced to true when the product always converts special strings, so passing false has no
        /// effect in that case.
        /// </summary>
        public void Set_ConvertSpecialStrings(bool value)
        {
            convertSpecialStrings = value || EDP.GlobalVars.ProductFeatures.GetEDAFeatures().AlwaysConvertSpecialString();
        }

        public void Set_DisplayNameSpecialString(bool value)
        {
            displayNameSpecialString = value;
        }

        public void Set_MaintainOrthogonal(bool value)
        {
            maintainOrthogonal = value;
        }

        public void Set_DisplayPrinterFonts(bool value)
        {
            displayPrinterFonts = value;
        }

        public void Set_AutoZoom(bool value)
        {
            autoZoom = value;
        }

        public void Set_HotSpotGridDistance(int value)
        {
            hotSpotGridDistance = value;
        }

        /// <summary>
        /// Once set, the field is non-null, so the lazy viewer-based default in Get_SnapToHotSpot
        /// no longer applies.
        /// </summary>
        public void Set_SnapToHotSpot(bool value)
        {
            snapToHotSpot = value;
        }

        public void Set_BreakWiresAtAutojunctions(bool value)
        {
            breakWiresAtAutojunctions = value;
        }

        public void Set_OptimizePolylines(bool value)
        {
            optimizePolylines = value;
        }

        public void Set_ComponentsCutWires(bool value)
        {
            componentsCutWires = value;
        }

        public void Set_AddTemplateToClipBoard(bool value)
        {
            addTemplateToClipBoard = value;
        }

        public void Set_AutoPanStyle(TAutoPanStyle value)
        {
            autoPanStyle = value;
        }

        public void Set_AutoPanJumpDistance(int value)
        {
            autoPanJumpDistance = value;
        }

        public void Set_AutoPanShiftJumpDistance(int value)
        {
            autoPanShiftJumpDistance = value;
        }

        /// <summary>
        /// Set the distance of pin name from schematic sheet symbol edge, 1mil = 0.000254m = 0.254mm
        /// </summary>
        public void Set_PinNameMargin(int value)
        {
            // Alias for Set_PinNameHorizontalMargin; the vertical margin is left as it is.
            Set_PinNameHorizontalMargin(value);
        }

        public void Set_PinNameHorizontalMargin(int value)
        {
            pinNameHorizontalMargin = value;
        }

        public void Set_PinNameVerticalMargin(int value)
        {
            pinNameVerticalMargin = value;
        }

        /// <summary>
        /// Set the distance of pin name from schematic sheet symbol edge, 1mil = 0.000254m = 0.254mm
        /// </summary>
        public void Set_PinNumberMargin(int value)
        {
            // Alias for Set_PinDesignatorHorizontalMargin.
            Set_PinDesignatorHorizontalMargin(value);
        }

        public void Set_PinDesignatorHorizontalMargin(int value)
        {
            pinDesignatorHorizontalMargin = value;
        }

        public void Set_PinDesignatorVerticalMargin(int value)
        {
            pinDesignatorVerticalMargin = value;
        }

        public void Set_ShowPinDirection(bool value)
        {
            showPinDirection = value;
        }

        public void Set_ShowPortDirection(bool value)
        {
            showPortDirection = value;
        }

        public void Set_UnconnectedLeft2Right(bool value)
        {
            unconnectedLeft2Right = value;
        }

        public void Set_RenderTextUsingGDIP(bool value)
        {
        }

        public void Set_ShowSheetEntryDirection(bool value)
        {
            showSheetEntryDirection = value;
        }

        public void Set_AutoSheetEntries(bool value)
        {
            autoSheetEntries = value;
        }

        public void Set_DefaultPrimsPermanent(bool value)
        {
            defaultPrimsPermanent = value;
        }

        public void Set_IgnoreSelection(bool value)
        {
            ignoreSelection = value;
        }

        public void Set_ClickClearsSelection(bool value)
        {
            clickClearsSelection = value;
        }

        public void Set_DoubleClickRunsInspector(bool value)
        {
            doubleClickRunsInspector = value;
        }

        public void Set_ShowPinDesignator(bool value)
        {
            showPinDesignator = value;
        }

        /// <summary>
        /// Stores any int. Only SetState_FromParameters clamps this value to 0..1.
        /// </summary>
        public void Set_MultiPartNamingMethod(int value)
        {
            multiPartNamingMethod = value;
        }

        public void Set_MultiPartSeparator(string value)
        {
            multiPartSeparator = value;
        }

        public void Set_FSMMenuID(string value)
        {
            fsmMenuId = value;
        }

        public void Set_Sensitivity(int value)
        {
            sensitivity = value;
        }

        public void Set_SingleSlashNegation(bool value)
        {
            singleSlashNegation = value;
        }

        public void Set_RunInPlaceEditing(bool value)
        {
            runInPlaceEditing = value;
        }

        public void Set_DefaultPowerGndName(string value)
        {
            defaultPowerGndName = value;
        }

        public void Set_DefaultSignalGndName(string value)
        {
            defaultSignalGndName = value;
        }

        public void Set_DefaultEarthName(string value)
        {
            defaultEarthName = value;
        }

        /// <summary>
        /// Writes straight to the workspace preferences for the "SCH" kind; nothing is kept in this
        /// object. When there is no workspace or no preferences value, the ?. call skips the write.
        /// </summary>
        public void Set_DefaultTemplateFileName(string value)
        {
            var client = IoCProvider.ResolveOptional<IWorkspace>();
            using var schPrefCom = new ComWrapperExt<IWorkspacePreferences>(client?.DM_Preferences(), client);
            schPrefCom.Value?.SetDefaultTemplateFile("SCH", value);

        }

        public void Set_BufferedPainting(bool value)
        {
            bufferedPainting = value;
        }

        public void Set_Metafile_NoERCMarkers(bool value)
        {
            metafileNoErcMarkers = value;
        }

        public void Set_Metafile_ParameterSets(bool value)
        {
            metafileParameterSets = value;
        }

        public void Set_Metafile_Probes(bool value)
        {
            metafileProbes = value;
        }

        public void Set_Metafile_Blankets(bool value)
        {
            metafileBlankets = value;
        }

        /// <summary>
        /// String containing all the NoERCSymbols to be shown in the metafile.
        /// </summary>
        public void Set_Metafile_StrNoERCSymbolsToShow(string value)
        {
            metafileStrNoErcSymbolsToShow = value;
        }

        public void Set_Metafile_Notes(bool value)
        {
            metafileNotes = value;
        }

        public void Set_Metafile_NotesCollapsed(bool value)
        {
            metafileNotesCollapsed = value;
        }

        public void Set_Metafile_OpenEnds(bool value)
        {
            metafileOpenEnds = value;
        }

        public void Set_DocumentScope(TChosenDocumentScope value)
        {
            documentScope = value;
        }

        public void Set_LibraryScope(TLibraryScope value)
        {
            libraryScope = value;
        }

        public void Set_ConfirmSelectionMemoryClear(bool value)
        {
            confirmSelectionMemoryClear = value;
        }

        public void Set_LastModelType(string value)
        {
            lastModelType = value;
        }

        public void Set_StringIncA(string value)
        {
            stringIncA = value;
        }

        public void Set_StringIncB(string value)
        {
            stringIncB = value;
        }

        public void Set_StringIncRemoveLeadingZero(bool value)
        {
            stringIncRemoveLeadingZero = value;
        }

        /// <summary>
        /// Query this variable once, then use it for the duration of schematic process.
        /// </summary>
        public string Get_OpenBusMenuID()
        {
            return openBusMenuId;
        }

        public void Set_MarkManualParameters(bool value) => markManualParameters = value;

        /// <summary>
        /// If True then Ctrl+DoubleLeftClick decreases Sheet number.
        /// </summary>
        public void Set_CtrlDbleClickGoesDown(bool value) => ctrlDbleClickGoesDown = value;

        /// <summary>
        /// The indexer setter adds the id if it is missing and replaces the value otherwise.
        /// </summary>
        public void Set_PrimitivePriority(TObjectId objectId, int value) => primitivePriority[objectId] = value;

        public void Set_PolylineCutterMode(TPolylineCutterMode value) => polylineCutterMode = value;
        
        public void Set_CutterGridSizeMultiple(int value) => cutterGridSizeMultiple = value;

        public void Set_CutterFixedLength(int value) => cutterFixedLength = value;

        public void Set_ShowCutterBoxMode(TShowCutterBoxMode value) => showCutterBoxMode = value;

        public void Set_ShowCutterMarkersMode(TShowCutterMarkersMode value) => showCutterMarkersMode = value;

        public void Set_ActivePage(string value) => activePage = value;

        /// <summary>
        /// The set is only read. Every TObjectId is overwritten, so any id not in value becomes
        /// false. mustHoldShiftToSelect is not re-checked against the new set.
        /// </summary>
        public void Set_HoldShiftToSelectObjectSet(ref TObjectSet value)
        {
            foreach (var objId in EnumUtils.Values<TObjectId>())
            {
                holdShiftToSelectObjectId[objId] = value.ContainsValue(objId);
            }
        }

        public void Set_MustHoldShiftToSelect(bool value) => mustHoldShiftToSelect = value;

        public void Set_AF_PlacementDim(bool value) => afPlacementDim = value;

        public void Set_AF_PlacementZoom(bool value) => afPlacementZoom = value;

        public void Set_AF_PlacementThicken(bool value) => afPlacementThicken = value;

        public void Set_AF_EditLocationDim(bool value) => afEditLocationDim = value;

        public void Set_AF_EditLocationZoom(bool value) => afEditLocationZoom = value;

        public void Set_AF_EditLocationThicken(bool value) => afEditLocationThicken = value;

        public void Set_AF_EditPropertyDim(bool value) => afEditPropertyDim = value;

        public void Set_AF_EditPropertyZoom(bool value) => afEditPropertyZoom = value;

        public void Set_AF_EditPropertyThicken(bool value) => afEditPropertyThicken = value;

        public void Set_AF_EditInPlaceDim(bool value) => afEditInPlaceDim = value;

        public void Set_AF_EditInPlaceZoomText(bool value) => afEditInPlaceZoomText = value;

        public void Set_AF_EditInPlaceZoomConnection(bool value) => afEditInPlaceZoomConnection = value;

        public void Set_AF_DimLevel(int value) => afDimLevel = value;

        public void Set_AF_ThickenDelay(int value) => afThickenDelay = value;

        public void Set_ConvertCrossJunctions(bool value) => convertCrossJunctions = value;

        public void Set_DisplayCrossOvers(bool value) => displayCrossOvers = value;

        public void Set_ShowHints(bool value) => showHints = value;

        public void Set_LibMenuID(string value) => libMenuId = value;

        public void Set_DefaultSheetStyle(TSheetStyle value) => defaultSheetStyle = value;
        
        /// <summary>
        /// Keeps the stored colour and replaces only the display flag. The indexer read throws for
        /// a level with no entry, and SetState_Default adds every level.
        /// </summary>
        public void Set_ViolationDisplayByLevel(TErrorLevel level, bool value)
        {
            (var _, uint color) = violationsDisplay[level];

            violationsDisplay[level] = (value, color);
        }

        /// <summary>
        /// Keeps the stored display flag and replaces only the colour. It carries the same
        /// missing-level rule as Set_ViolationDisplayByLevel.
        /// </summary>
        public void Set_ViolationColorByLevel(TErrorLevel level, uint value)
        {
            (bool display, var _) = violationsDisplay[level];

            violationsDisplay[level] = (display, value);
        }

        public void Set_WireAutoJunctionsSize(TSize value)
        {
            wireAutoJunctionsSize = value;
        }

        public void Set_WireAutoJunctionsColor(uint value)
        {
            wireAutoJunctionsColor = value;
        }

        public void Set_WireAutoJunctionsDisplay(bool value)
        {
            wireAutoJunctionsDisplay = value;
        }

        public void Set_BusAutoJunctionsSize(TSize value)
        {
            busAutoJunctionsSize = value;
        }

        public void Set_BusAutoJunctionsColor(uint value)
        {
            busAutoJunctionsColor = value;
        }

        public void Set_BusAutoJunctionsDisplay(bool value)
        {
            busAutoJunctionsDisplay = value;
        }

        public void Set_ManualJunctionsSize(TSize value)
        {
            manualJunctionsSize = value;
        }

        public void Set_ManualJunctionsColor(uint value)
        {
            manualJunctionsColor = value;
        }

        public void Set_ManualJunctionsDisplay(bool value)
        {
            manualJunctionsDisplay = value;
        }

        public void Set_AlwaysDrag(bool value)
        {
            alwaysDrag = value;
        }

        public void Set_DocMenuID(string value)
        {
            docMenuId = value;
        }

        public void Set_DefaultUnit(TUnit value)
        {
            defaultUnit = value;
        }

        /// <summary>
        /// ORs the value with the far-east test, so false cannot be stored under such a locale.
        /// Derived classes can store the raw value through SetDisplayStringsAsRotated.
        /// </summary>
        public virtual void Set_DisplayStringsAsRotated(bool value)
        {
            displayStringsAsRotated = value || RtUtilEx.CurrentLocaleIsFarEast(); ;
        }

        public void Set_UseIntelligentWirer(bool value)
        {
            useIntelligentWirer = value;
        }

        public void Set_LibraryAutoZoom(TLibraryAutoZoom value)
        {
            libraryAutoZoom = value;
        }

        public void Set_LibraryAutoZoomPrecision(int value)
        {
            libraryAutoZoomPrecision = value;
        }

        public void Set_CrossRefSheetStyle(TCrossRefSheetStyle value)
        {
            crossRefSheetStyle = value;
        }

        public void Set_CrossRefLocationStyle(TCrossRefLocationStyle value)
        {
            crossRefLocationStyle = value;
        }

        #endregion Set methods

        #region Grid setting wrapper
        /// <summary>
        /// Each method in this region forwards unchanged to gridPresets. The presets for each
        /// TUnitSystem are separate, so a change under metric does not affect imperial.
        /// </summary>
        public IGridSetting GetCurrentGridPreset(TUnitSystem unit)
        {
            return gridPresets.GetCurrentGridPreset(unit);
        }

        public int GetCurrentGridPresetIndex(TUnitSystem unit)
        {
            return gridPresets.GetCurrentGridPresetIndex(unit);
        }

        public int GridPresetsCount(TUnitSystem unit)
        {
            return gridPresets.GridPresetsCount(unit);
        }

        public IGridSetting GridPresetAt(TUnitSystem unit, int index)
        {
            return gridPresets.GridPresetAt(unit, index);
        }

        public IGridSetting CreateGridPreset(TUnitSystem unit)
        {
            return gridPresets.CreateGridPreset(unit);
        }

        public void AddGridPreset(TUnitSystem unit, IGridSetting gridPreset)
        {
            gridPresets.AddGridPreset(unit, gridPreset);
        }

        public void SetCurrentGridPresetIndex(TUnitSystem unit, int index)
        {
            gridPresets.SetCurrentGridPresetIndex(unit, index);
        }

        public void ToggleCurrentGridPreset(TUnitSystem unit, bool reverse)
        {
            gridPresets.ToggleCurrentGridPreset(unit, reverse);
        }

        public void FreeAllGridPresets(TUnitSystem unit)
        {
            gridPresets.FreeAllGridPresets(unit); // make sure We start clean
        }

        public void ClearAllGridPresets(TUnitSystem unit)
        {
            gridPresets.ClearAllGridPresets(unit);
        }

        /// <summary>
        /// The wrapper takes the preset before the unit, while the forwarded call is
        /// SetState_Defaults on gridPresets.
        /// </summary>
        public void SetGridPresetsToDefault(TGridPreset gridPreset, TUnitSystem unit)
        {
            gridPresets.SetState_Defaults(gridPreset, unit);
        }

        #endregion Grid setting wrapper

        #region Protection preferences
        public void Set_ProtectGraphicallyLockedObjects(bool value)
        {
            protectGraphicallyLockedObjects = value;
        }

        public void Set_AllowDeviceSheetEditing(bool value)
        {
            allowDeviceSheetEditing = value;
        }

        public void Set_WatermarkDeviceSheet(bool value)
        {
            watermarkDeviceSheet = value;
        }

        public void Set_WatermarkReadOnlySheet(bool value)
        {
            watermarkReadOnlySheet = value;
        }
        #endregion Protection preferences

        #region Harness preferences
        public void Set_UseHarnessColor(bool value)
        {
            useHarnessColor = value;
        }

        public void Set_ResetPartsDesignatorsOnPaste(bool value)
        {
            resetPartsDesignatorsOnPaste = value;
        }

        public void Set_RefactorNormalSymbolPath(string value)
        {
            refactorNormalSymbolPath = value;
        }
        public void Set_RefactorNormalSymbolTarget(TRefactorNormalSymbolTarget value)
        {
            refactorNormalSymbolTarget = value;
        }
        public void Set_RefactorDeviceSymbolTarget(TRefactorDeviceSymbolTarget value)
        {
            refactorDeviceSymbolTarget = value;
        }
        public void Set_DefaultPrimOverridesLibraryComment(bool value)
        {
            defaultPrimOverridesLibraryComment = value;
        }

        public void Set_DefaultPrimOverridesLibraryDesignator(bool value)
        {
            defaultPrimOverridesLibraryDesignator = value;
        }
        #endregion
        /// <summary>
        /// Writes one character per TObjectId in EnumUtils.Values order: '1' for true and '0' for
        /// false. Three ids flagged true, false, true give "101". Export_ToIniFile stores this
        /// under HoldShiftToSelectObjectId.
        /// </summary>
        public string GetStateString_HoldShiftToSelectObjectId()
        {
            var stringBuilder = new StringBuilder();
            foreach (TObjectId objectId in EnumUtils.Values<TObjectId>())
            {
                stringBuilder.Append(holdShiftToSelectObjectId[objectId] ? '1' : '0');
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Null or empty text changes nothing. Otherwise the characters are applied to successive
        /// ids, starting at eNotUsed and incrementing the enum by one each time. '1' sets true and
        /// any other character sets false. Ids past the end of the string keep their current flags.
        /// </summary>
        public void SetStateFromString_HoldShiftToSelectObjectId(string stringParams)
        {
            if (string.IsNullOrEmpty(stringParams))
            {
                return;
            }
            TObjectId objectId = TObjectId.eNotUsed;
            foreach (char val in stringParams)
            {
                holdShiftToSelectObjectId[objectId] = val == '1';
                objectId += 1;
            }
        }

        /// <summary>
        /// Drag Step Size in Internal Coord
        /// </summary>
        public TSize Get_DragStepSize()
        {
            return dragStepSize;
        }

        /// <summary>
        /// Sets Drag Step Size in Internal Coord
        /// </summary>
        public void Set_DragStepSize(TSize value)
        {
            dragStepSize = value;
        }
        
        /// <summary>
        /// Get auto positioning setting for discrete parts
        /// </summary>
        public bool Get_DiscretePartsCompactAutoPosition()
        {
            return discretePartsCompactAutoPosition;
        }
        /// <summary>
        /// Set auto positioning setting for discrete parts
        /// </summary>
        public void Set_DiscretePartsCompactAutoPosition(bool value)
        {
            discretePartsCompactAutoPosition = value;
        }

        public uint Get_WireDragJunctionsColor()
        {
            return wireDragJunctionsColor;
        }

        public void Set_WireDragJunctionsColor(uint value)
        {
            wireDragJunctionsColor = value;
        }

        public uint Get_BusDragJunctionsColor()
        {
            return busDragJunctionsColor;
        }

        public void Set_BusDragJunctionsColor(uint value)
        {
            busDragJunctionsColor = value;
        }

        public bool Get_SpatialAnalysisDuringDragging()
        {
            return spatialAnalysisDuringDragging;
        }

        public void Set_SpatialAnalysisDuringDragging(bool value)
        {
            spatialAnalysisDuringDragging = value;
        }

        public bool Get_NetColorOverride()
        {
            return netColorOverride;
        }

        public void Set_NetColorOverride(bool value)
        {
            netColorOverride = value;
        }

        public bool Get_DisplayOpenEnds()
        {
            return displayOpenEnds;
        }

        public void Set_DisplayOpenEnds(bool value)
        {
            displayOpenEnds = value;
        }

        public uint Get_OpenEndsColor()
        {
            return openEndsColor;
        }

        public void Set_OpenEndsColor(uint value)
        {
            openEndsColor = value;
        }

        /// <summary>
        /// Returns a fixed grid colour, the same value SetState_Default gives visibleGridColor,
        /// when the user has not picked a grid colour and areaColor equals one specific value. In
        /// every other case it returns the stored grid colour.
        /// </summary>
        public uint SmartVisibleGridColor(uint areaColor)
        {
            if (!visibleGridColorSetByUser && areaColor == 16317695U)
            {
                return 15462640U;
            }

            return Get_VisibleGridColor();
        }
  
        /// <summary>
        /// A case-insensitive lookup over the four document kinds added in the constructor. Any
        /// other kind, for example a PCB document kind, gives null.
        /// </summary>
        public ISch_SelectionFilter? GetInspectorSelectionFilter(string documentKind)
        {
            if (selectionFilters.TryGetValue(documentKind, out var filter))
            {
                return filter;
            }

            return null;
        }

        public bool Get_ReplaceEmptyValueWithName()
        {
            return replaceEmptyValueWithName;
        }

        public void Set_ReplaceEmptyValueWithName(bool value)
        {
            replaceEmptyValueWithName = value;
        }

        public uint Get_EmptyValueTextColor()
        {
            return emptyValueTextColor;
        }

        public void Set_EmptyValueTextColor(uint value)
        {
            emptyValueTextColor = value;
        }

        public uint Get_ReadOnlySelectionColor()
        {
            return readOnlySelectionColor;
        }

        public void Set_ReadOnlySelectionColor(uint value)
        {
            readOnlySelectionColor = value;
        }

        public bool Get_DisableFileFormatReportForward()
        {
            return disableFileFormatReportForward;
        }

        public bool Get_DisableFileFormatReportBackward()
        {
            return disableFileFormatReportBackward;
        }

        public void Set_DisableFileFormatReportForward(bool value)
        {
            disableFileFormatReportForward = value;
        }

        public void Set_DisableFileFormatReportBackward(bool value)
        {
            disableFileFormatReportBackward = value;
        }

        public TSheetStyle Get_DefaultHarnessSheetStyle()
        {
            return defaultHarnessSheetStyle;
        }

        public void Set_DefaultHarnessSheetStyle(TSheetStyle value)
        {
            defaultHarnessSheetStyle = value;
        }

        public THarnessLengthUnit Get_HarnessLengthUnit()
        {
            return harnessLengthUnit;
        }

        public void Set_HarnessLengthUnit(THarnessLengthUnit value)
        {
            harnessLengthUnit = value;
        }

        #region Set State

        /// <summary>
        /// Restores factory values for the listed fields, the sheet style table, the per-object
        /// priority and shift flags, the per-level violation settings and the mouse options. Grid
        /// presets are not reset here. The method is virtual, and the constructor calls it.
        /// </summary>
        public virtual void SetState_Default()
        {
            selectionColor = 65280U;
            multiSelectionColor = 16776960U;
            resizeColor = 65280U;
            translateRotateColor = 65535U;
            visibleGridColor = 15462640U;
            visibleGridColorSetByUser = false;
            visibleGridStyle = TVisibleGrid.eDottedGrid;
            graphicsCursorStyle = TCursorShape.eSmallCross_CursorShape;
            dratatiaFootPrint = TDratatiaFootPrint.cDratatiaFootPrint_Optimum;
            snapToCenter = false;
            useDratatiaPortWidth = false;
            autoBackupTime = 30;
            autoBackupFileCount = 1;
            selectionReference = false;
            convertSpecialStrings = true;
            displayNameSpecialString = false;
            maintainOrthogonal = true;
            displayPrinterFonts = false;
            autoZoom = true;
            breakWiresAtAutojunctions = true;
            optimizePolylines = true;
            componentsCutWires = true;
            addTemplateToClipBoard = false;
            expandComponentDesignators = true;
            expandNetLabelsText = false;
            expandPortsName = false;
            expandSheetNumber = false;
            expandDocumentNumber = false;
            superscriptDesignator = TSuperscriptMode.eSuperscript_forAno;
            superscriptNetLabel = TSuperscriptMode.eSuperscript_Off;
            superscriptPort = TSuperscriptMode.eSuperscript_Off;
            superscriptSheetNumber = TSuperscriptMode.eSuperscript_Off;
            superscriptDocumentNumber = TSuperscriptMode.eSuperscript_Off;
            crossRefSheetStyle = TCrossRefSheetStyle.cCrossRefSheetStyle_Left;
            crossRefLocationStyle = TCrossRefLocationStyle.cCrossRefLocationStyle_SingleLetter;
            autoPanStyle = TAutoPanStyle.cAutoPanStyle_FixedJump;
            autoPanJumpDistance = 30;
            autoPanShiftJumpDistance = 100;
            // The margins come from tables keyed by the unit system that Get_DefaultUnitSystem
            // derives from defaultUnit at this point in the method.
            pinNameHorizontalMargin = Rt_Schematic.Consts.cDefaultPinNameHorizontalMargin[Get_DefaultUnitSystem()];
            pinNameVerticalMargin = Rt_Schematic.Consts.cDefaultPinNameVerticalMargin[Get_DefaultUnitSystem()];
            pinDesignatorHorizontalMargin = Rt_Schematic.Consts.cDefaultPinDesignatorHorizontalMargin[Get_DefaultUnitSystem()];
            pinDesignatorVerticalMargin = Rt_Schematic.Consts.cDefaultPinDesignatorVerticalMargin[Get_DefaultUnitSystem()];
            showPinDirection = true;
            showPortDirection = true;
            unconnectedLeft2Right = true;
            showSheetEntryDirection = true;
            autoSheetEntries = true;
            defaultPrimsPermanent = false;
            ignoreSelection = false;
            clickClearsSelection = true;
            doubleClickRunsInspector = true;
            showPinDesignator = true;
            defaultPowerGndName = "GND";
            defaultSignalGndName = "SGND";
            defaultEarthName = "EARTH";
            sensitivity = 30;
            multiPartNamingMethod = 0;
            multiPartSeparator = ":";
            singleSlashNegation = false;
            runInPlaceEditing = true;
            bufferedPainting = true;
            metafileNoErcMarkers = true;
            // The default string lists every TNoERCSymbol value, in the format produced by
            // StringFromNoErcSymbolSet.
            metafileStrNoErcSymbolsToShow = Melnotro.Sch.DataModel.Utils.RtSchematicExt.StringFromNoErcSymbolSet(EnumUtils.Values<TNoERCSymbol>().ToArray());
            metafileParameterSets = true;
            metafileProbes = true;
            metafileBlankets = true;
            metafileNotes = true;
            metafileNotesCollapsed = true;
            metafileOpenEnds = true;
            documentScope = TChosenDocumentScope.cChosenDocumentScope_ProjectAndUnassociatedOpen;
            libraryScope = TLibraryScope.cLibraryScope_ProjectAndAllInstalled;
            confirmSelectionMemoryClear = false;
            lastModelType = "PCBLib";
            stringIncA = "1";
            stringIncB = "1";
            stringIncRemoveLeadingZero = false;
            markManualParameters = false;
            ctrlDbleClickGoesDown = true;
            // Must run after the constructor has added a SheetStyleInfo for every style, because
            // SetState_SheetStyle indexes existing entries.
            SetState_Default_SheetStyle();

            // Adds or resets an entry for every TObjectId, so later indexer reads in the getters
            // and the parameter loop find one. Every kind starts flagged for shift-to-select.
            foreach (TObjectId objectId in EnumUtils.Values<TObjectId>())
            {
                primitivePriority[objectId] = GetPrimitiveDefaultPriority(objectId);
                holdShiftToSelectObjectId[objectId] = true;
            }
            polylineCutterMode = TPolylineCutterMode.eCutterFixedLength;
            cutterGridSizeMultiple = 3;
            cutterFixedLength = 10;
            showCutterBoxMode = TShowCutterBoxMode.eShowCutterBoxMode_ShowWhenCutting;
            showCutterMarkersMode = TShowCutterMarkersMode.eShowCutterMarkersMode_ShowOnPickedPolylineWhenCutting;
            activePage = string.Empty;
            // default for bool is false, so must-hold-shift and all twelve AF flags start off.
            mustHoldShiftToSelect = default;
            afPlacementDim = default;
            afPlacementZoom = default;
            afPlacementThicken = default;
            afEditLocationDim = default;
            afEditLocationZoom = default;
            afEditLocationThicken = default;
            afEditPropertyDim = default;
            afEditPropertyZoom = default;
            afEditPropertyThicken = default;
            afEditInPlaceDim = default;
            afEditInPlaceZoomText = default;
            afEditInPlaceZoomConnection = default;
            afDimLevel = 80;
            afThickenDelay = 60;
            convertCrossJunctions = false;
            displayCrossOvers = false;
            showHints = true;

            // The junction sizes are read as the host's size steps (the 33 and 50 mil sizes of
            // another version are small and medium): the junction size tables hold those.
            wireAutoJunctionsSize = TSize.eSmall;
            wireAutoJunctionsColor = 0x800000;
            wireAutoJunctionsDisplay = true;
            busAutoJunctionsSize = TSize.eMedium;
            busAutoJunctionsColor = 0x800000;
            busAutoJunctionsDisplay = true;
            manualJunctionsSize = TSize.eSmall;
            manualJunctionsColor = 0x800000;
            manualJunctionsDisplay = true;
            dragStepSize = TSize.cSIZE_100_MIL;
            // The factory value follows the feature flag: on when compact auto-positioning is
            // enabled, off otherwise.
            discretePartsCompactAutoPosition = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<ISchematicFeatures>().EnableCompactAutopositionForDiscreteParts();
            wireDragJunctionsColor = 255;
            busDragJunctionsColor = 255;
            alwaysDrag = true;
            spatialAnalysisDuringDragging = true;
            docMenuId = DefaultSchDocMenu;
            libMenuId = DefaultSchLibMenu;
            openBusMenuId = DefaultOpenBusMenu;
            fsmMenuId = DefaultFSMMenu;
            // The default unit is always the metric table entry, regardless of locale.
            defaultUnit = Rt_Schematic.Consts.cDefaultUnit[TUnitSystem.eMetric];
            displayStringsAsRotated = true;
            useIntelligentWirer = false;
            protectGraphicallyLockedObjects = false;
            allowDeviceSheetEditing = false;
            watermarkDeviceSheet = true;
            watermarkReadOnlySheet = true;
            useHarnessColor = true;
            resetPartsDesignatorsOnPaste = true;
            refactorNormalSymbolPath = string.Empty;
            refactorNormalSymbolTarget = TRefactorNormalSymbolTarget.eRefactorNormalSymbol_Project;
            refactorDeviceSymbolTarget = TRefactorDeviceSymbolTarget.eRefactorDeviceSymbol_Project;
            defaultPrimOverridesLibraryComment = false;
            defaultPrimOverridesLibraryDesignator = false;
            netColorOverride = true;
            displayOpenEnds = true;
            openEndsColor = 33023U;
            replaceEmptyValueWithName = true;
            emptyValueTextColor = 8421504U;
            readOnlySelectionColor = 15441517U;
            
            // Only Error and Fatal levels are shown by default. The colour for every level comes
            // from GetErrorLevelColor.
            foreach (TErrorLevel level in EnumUtils.Values<TErrorLevel>())
            {
                violationsDisplay[level] = (level == TErrorLevel.eErrorLevelError || level == TErrorLevel.eErrorLevelFatal, Melnotro.Sch.DataModel.Utils.RtWorkspaceExt.GetErrorLevelColor(level));
            }

            defaultSheetStyle = RtSchematicExt.GetDefaultSchSheetStyle();
            libraryAutoZoom = TLibraryAutoZoom.eLibraryAutoZoom_Disabled;
            libraryAutoZoomPrecision = MaxLibraryAutoZoomPrecision;
            disableFileFormatReportBackward = false;
            disableFileFormatReportForward = false;
            // Resets the mouse options after the fields above, using the helper's own defaults.
            mouseConfigurationOptions.SetState_Default();
        }

        /// <summary>
        /// Sizes and margin are passed in whole units and multiplied by 100000 in
        /// SetState_SheetStyle. Zone counts are passed unscaled.
        /// </summary>
        private void SetState_Default_SheetStyle()
        {
            //                                           XSIZE  YSIZE MARGIN  XZONES YZONES
            SetState_SheetStyle(TSheetStyle.eSheet_A4, 1150, 760, 20, 4, 4);
            SetState_SheetStyle(TSheetStyle.eSheet_A3, 1550, 1110, 20, 8, 4);
            SetState_SheetStyle(TSheetStyle.eSheet_A2, 2230, 1570, 30, 8, 4);
            SetState_SheetStyle(TSheetStyle.eSheet_A1, 3150, 2230, 30, 12, 4);
            SetState_SheetStyle(TSheetStyle.eSheet_A0, 4460, 3150, 40, 16, 4);
            SetState_SheetStyle(TSheetStyle.eSheet_A4, 950, 750, 20, 4, 4);
            SetState_SheetStyle(TSheetStyle.eSheet_A3, 1500, 950, 20, 6, 4);
            SetState_SheetStyle(TSheetStyle.eSheet_A2, 2000, 1500, 30, 6, 4);
            SetState_SheetStyle(TSheetStyle.eSheet_A1, 3200, 2000, 30, 8, 4);
            SetState_SheetStyle(TSheetStyle.eSheet_A0, 4200, 3200, 40, 16, 4);
            SetState_SheetStyle(TSheetStyle.eSheetLetter, 1100, 850, 20, 4, 4);
            SetState_SheetStyle(TSheetStyle.eSheetLegal, 1400, 850, 20, 4, 4);
            SetState_SheetStyle(TSheetStyle.eSheetTabloid, 1700, 1100, 20, 6, 4);
            SetState_SheetStyle(TSheetStyle.eSheetLetter, 990, 790, 20, 4, 4);
            SetState_SheetStyle(TSheetStyle.eSheetLegal, 1540, 990, 20, 6, 4);
            SetState_SheetStyle(TSheetStyle.eSheetTabloid, 2060, 1560, 30, 6, 4);
            SetState_SheetStyle(TSheetStyle.eSheetB, 3260, 2060, 30, 8, 4);
            SetState_SheetStyle(TSheetStyle.eSheetD, 4280, 3280, 40, 16, 4);
        }

        #endregion Set State

        #region Export/Import ini variables

        /// <summary>
        /// Erases the whole "Schematic Preferences" section before writing, so any key not written
        /// in this pass disappears from the store. Examples are DiscretePartsCompactAutoPosition
        /// when the feature is off and DisplayStringAsRotated under a far-east locale.
        /// Import_FromIniFile then falls back for those keys.
        /// </summary>
        public void Export_ToIniFile(IOptionsWriter optionsWriter)
        {
            optionsWriter.EraseSection("Schematic Preferences");
            // Colours are uint but the writer takes int. Casting through uint to int keeps the bit
            // pattern, and the import casts it back with (uint).
            optionsWriter.WriteInteger("Schematic Preferences", "Selection Color", (int)(uint)selectionColor);
            optionsWriter.WriteInteger("Schematic Preferences", "Multi Selection Color", (int)(uint)multiSelectionColor);
            optionsWriter.WriteInteger("Schematic Preferences", "Resize Color", (int)(uint)resizeColor);
            optionsWriter.WriteInteger("Schematic Preferences", "TranslateRotate Color", (int)(uint)translateRotateColor);
            optionsWriter.WriteInteger("Schematic Preferences", "Grid Color", (int)(uint)visibleGridColor);
            optionsWriter.WriteBoolean("Schematic Preferences", "Grid Color Set By User", visibleGridColorSetByUser);
            // Enum values are narrowed to byte before being written as integers. The import casts
            // the integer back to the enum.
            optionsWriter.WriteInteger("Schematic Preferences", "Cursor Style", (int)(byte)graphicsCursorStyle);
            optionsWriter.WriteInteger("Schematic Preferences", "Document Scope", (int)documentScope);
            optionsWriter.WriteInteger("Schematic Preferences", "Library Scope", (int)(byte)libraryScope);
            // Stored as the integer 1 or 0 rather than a boolean. On import, only the value 1
            // reads as true.
            optionsWriter.WriteInteger("Schematic Preferences", "ConfirmSelectionMemoryClear", confirmSelectionMemoryClear ? 1 : 0);
            optionsWriter.WriteInteger("Schematic Preferences", "Grid Style", (int)(byte)visibleGridStyle);
            optionsWriter.WriteBoolean("Schematic Preferences", "ExpandComponentDesignators", expandComponentDesignators);
            optionsWriter.WriteBoolean("Schematic Preferences", "ExpandNetLabelsText", expandNetLabelsText);
            optionsWriter.WriteBoolean("Schematic Preferences", "ExpandPortsName", expandPortsName);
            optionsWriter.WriteBoolean("Schematic Preferences", "ExpandSheetNumber", expandSheetNumber);
            optionsWriter.WriteBoolean("Schematic Preferences", "ExpandDocumentNumber", expandDocumentNumber);
            optionsWriter.WriteInteger("Schematic Preferences", "SuperscriptDesignator", (int)(byte)superscriptDesignator);
            optionsWriter.WriteInteger("Schematic Preferences", "SuperscriptNetLabel", (int)(byte)superscriptNetLabel);
            optionsWriter.WriteInteger("Schematic Preferences", "SuperscriptPort", (int)(byte)superscriptPort);
            optionsWriter.WriteInteger("Schematic Preferences", "SuperscriptSheetNumber", (int)(byte)superscriptSheetNumber);
            optionsWriter.WriteInteger("Schematic Preferences", "SuperscriptDocumentNumber", (int)(byte)superscriptDocumentNumber);
            optionsWriter.WriteBoolean("Schematic Preferences", "Snap To Center", snapToCenter);
            optionsWriter.WriteBoolean("Schematic Preferences", "Dratatia Port Width", useDratatiaPortWidth);
            optionsWriter.WriteBoolean("Schematic Preferences", "Selection Reference", selectionReference);
            optionsWriter.WriteBoolean("Schematic Preferences", "Convert Special Strings", convertSpecialStrings);
            optionsWriter.WriteBoolean("Schematic Preferences", "Display Name Special String", displayNameSpecialString);
            optionsWriter.WriteBoolean("Schematic Preferences", "Maintain Orthoganal", maintainOrthogonal);
            optionsWriter.WriteBoolean("Schematic Preferences", "Display Printer Fonts", displayPrinterFonts);
            optionsWriter.WriteBoolean("Schematic Preferences", "Auto-Zoom", autoZoom);
            // Goes through Get_SnapToHotSpot, so a lazy default not yet settled is computed and
            // stored before it is written.
            optionsWriter.WriteBoolean("Schematic Preferences", "Snap To Hot Spot", Get_SnapToHotSpot());
            optionsWriter.WriteBoolean("Schematic Preferences", "BreakWiresAtAutojunctions", breakWiresAtAutojunctions);
            optionsWriter.WriteBoolean("Schematic Preferences", "OptimizePolylines", optimizePolylines);
            optionsWriter.WriteBoolean("Schematic Preferences", "ComponentsCutWires", componentsCutWires);
            optionsWriter.WriteBoolean("Schematic Preferences", "AddTemplateToClipboard", addTemplateToClipBoard);
            optionsWriter.WriteInteger("Schematic Preferences", "Copy DrataTia Footprint From/To", (int)(byte)dratatiaFootPrint);
            optionsWriter.WriteInteger("Schematic Preferences", "AutoPanStyle", (int)(byte)autoPanStyle);
            optionsWriter.WriteBoolean("Schematic Preferences", "DisableFileFormatReportBackward", disableFileFormatReportBackward);
            optionsWriter.WriteBoolean("Schematic Preferences", "DisableFileFormatReportForward", disableFileFormatReportForward);
            
            // Coordinate-style values are split into a whole key and a "_Frac" key, so the INI
            // holds only integers. For example, 250000 becomes 2 and 50000.
            WriteWholeAndFractionalPartsForCoord(optionsWriter, "Schematic Preferences", "AutoPanJumpDistanceExt", autoPanJumpDistance);
            WriteWholeAndFractionalPartsForCoord(optionsWriter, "Schematic Preferences", "AutoPanShiftJumpDistanceExt", autoPanShiftJumpDistance);

            WriteWholeAndFractionalPartsForCoord(optionsWriter, "Schematic Preferences", "Pin Names Margin", pinNameHorizontalMargin);
            WriteWholeAndFractionalPartsForCoord(optionsWriter, "Schematic Preferences", "Pin Names Vertical Margin", pinNameVerticalMargin);
            WriteWholeAndFractionalPartsForCoord(optionsWriter, "Schematic Preferences", "Pin Numbers Margin", pinDesignatorHorizontalMargin);
            WriteWholeAndFractionalPartsForCoord(optionsWriter, "Schematic Preferences", "Pin Numbers Vertical Margin", pinDesignatorVerticalMargin);
            optionsWriter.WriteBoolean("Schematic Preferences", "ShowPinDirection", showPinDirection);
            optionsWriter.WriteBoolean("Schematic Preferences", "ShowPortDirection", showPortDirection);
            optionsWriter.WriteBoolean("Schematic Preferences", "UnconnectedLeft2Right", unconnectedLeft2Right);
            optionsWriter.WriteBoolean("Schematic Preferences", "SheetEntryDirection", showSheetEntryDirection);
            optionsWriter.WriteBoolean("Schematic Preferences", "AutoSheetEntries", autoSheetEntries);
            optionsWriter.WriteBoolean("Schematic Preferences", "Default Primitives Permanent", defaultPrimsPermanent);
            optionsWriter.WriteBoolean("Schematic Preferences", "IgnoreSelection", ignoreSelection);
            optionsWriter.WriteBoolean("Schematic Preferences", "ClickClearsSelection", clickClearsSelection);
            optionsWriter.WriteBoolean("Schematic Preferences", "DoubleClickRunsInspector", doubleClickRunsInspector);
            optionsWriter.WriteBoolean("Schematic Preferences", "ShowPinDesignator", showPinDesignator);
            optionsWriter.WriteString("Schematic Preferences", "DefaultPowerGndName", defaultPowerGndName);
            optionsWriter.WriteString("Schematic Preferences", "DefaultSignalGndName", defaultSignalGndName);
            optionsWriter.WriteString("Schematic Preferences", "DefaultEarthName", defaultEarthName);
            optionsWriter.WriteString("Schematic Preferences", "StringIncA", stringIncA);
            optionsWriter.WriteString("Schematic Preferences", "StringIncB", stringIncB);
            optionsWriter.WriteBoolean("Schematic Preferences", "StringIncRemoveLeadingZero", stringIncRemoveLeadingZero);
            optionsWriter.WriteBoolean("Schematic Preferences", "MarkManualParameters", markManualParameters);
            optionsWriter.WriteBoolean("Schematic Preferences", "CtrlDbleClickGoesDown", ctrlDbleClickGoesDown);
            optionsWriter.WriteInteger("Schematic Preferences", "Sensitivity", sensitivity);
            optionsWriter.WriteInteger("Schematic Preferences", "MultiPartNamingMethod", multiPartNamingMethod);
            optionsWriter.WriteString("Schematic Preferences", "MultiPartSeparator", multiPartSeparator);
            optionsWriter.WriteBoolean("Schematic Preferences", "SingleSlashNegation", singleSlashNegation);
            optionsWriter.WriteBoolean("Schematic Preferences", "RunInPlaceEditing", runInPlaceEditing);
            optionsWriter.WriteBoolean("Schematic Preferences", "BufferedPainting", bufferedPainting);
            optionsWriter.WriteBoolean("Schematic Preferences", "Metafile_NoERCMarkers", Get_Metafile_NoERCMarkers());
            optionsWriter.WriteBoolean("Schematic Preferences", "Metafile_ParameterSets", Get_Metafile_ParameterSets());
            optionsWriter.WriteBoolean("Schematic Preferences", "Metafile_Probes", metafileProbes);
            optionsWriter.WriteBoolean("Schematic Preferences", "Metafile_Blankets", metafileBlankets);
            optionsWriter.WriteBoolean("Schematic Preferences", "Metafile_Notes", metafileNotes);
            optionsWriter.WriteBoolean("Schematic Preferences", "Metafile_OpenEnds", metafileOpenEnds);
            optionsWriter.WriteString("Schematic Preferences", "LastModelType", lastModelType);
            optionsWriter.WriteBoolean("Schematic Preferences", "ProtectGraphicallyLockedObjects", protectGraphicallyLockedObjects);
            optionsWriter.WriteBoolean("Schematic Preferences", "AllowDeviceSheetEditing", allowDeviceSheetEditing);
            optionsWriter.WriteBoolean("Schematic Preferences", "WatermarkDeviceSheet", watermarkDeviceSheet);
            optionsWriter.WriteBoolean("Schematic Preferences", "WatermarkReadOnlySheet", watermarkReadOnlySheet);
            optionsWriter.WriteBoolean("Schematic Preferences", "UseHarnessColor", useHarnessColor);
            optionsWriter.WriteBoolean("Schematic Preferences", "ResetPartsDesignatorsOnPaste", resetPartsDesignatorsOnPaste);
            optionsWriter.WriteString("Schematic Preferences", "RefactorNormalSymbolPath", refactorNormalSymbolPath);
            optionsWriter.WriteInteger("Schematic Preferences", "RefactorNormalSymbolTarget", (int)(byte)refactorNormalSymbolTarget);
            optionsWriter.WriteInteger("Schematic Preferences", "RefactorDeviceSymbolTarget", (int)(byte)refactorDeviceSymbolTarget);
            optionsWriter.WriteInteger("Schematic Preferences", "PolylineCutterMode", (int)(byte)polylineCutterMode);
            optionsWriter.WriteInteger("Schematic Preferences", "CutterGridSizeMultiple", cutterGridSizeMultiple);
            optionsWriter.WriteInteger("Schematic Preferences", "ShowCutterBoxMode", (int)(byte)showCutterBoxMode);
            optionsWriter.WriteInteger("Schematic Preferences", "ShowCutterMarkersMode", (int)(byte)showCutterMarkersMode);
            WriteWholeAndFractionalPartsForCoord(optionsWriter, "Schematic Preferences", "CutterFixedLength", cutterFixedLength);
            // All shift-to-select flags are packed into one string of '1' and '0' characters by
            // GetStateString_HoldShiftToSelectObjectId.
            optionsWriter.WriteString("Schematic Preferences", "HoldShiftToSelectObjectId", GetStateString_HoldShiftToSelectObjectId());
            optionsWriter.WriteBoolean("Schematic Preferences", "MustHoldShiftToSelect", mustHoldShiftToSelect);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_PlacementDim", afPlacementDim);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_PlacementZoom", afPlacementZoom);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_PlacementThicken", afPlacementThicken);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_EditLocationDim", afEditLocationDim);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_EditLocationZoom", afEditLocationZoom);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_EditLocationThicken", afEditLocationThicken);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_EditPropertyDim", afEditPropertyDim);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_EditPropertyZoom", afEditPropertyZoom);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_EditPropertyThicken", afEditPropertyThicken);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_EditInPlaceDim", afEditInPlaceDim);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_EditInPlaceZoomText", afEditInPlaceZoomText);
            optionsWriter.WriteBoolean("Schematic Preferences", "AF_EditInPlaceZoomConnection", afEditInPlaceZoomConnection);
            optionsWriter.WriteInteger("Schematic Preferences", "AF_DimLevel", afDimLevel);
            optionsWriter.WriteInteger("Schematic Preferences", "AF_ThickenDelay", afThickenDelay);
            optionsWriter.WriteBoolean("Schematic Preferences", "ConvertCrossJunctions", convertCrossJunctions);
            optionsWriter.WriteBoolean("Schematic Preferences", "DisplayCrossOvers", displayCrossOvers);
            optionsWriter.WriteBoolean("Schematic Preferences", "ShowHints", showHints);

            optionsWriter.WriteInteger("Schematic Preferences", "WireAutoJunctionsSize", (int)(byte)wireAutoJunctionsSize);
            optionsWriter.WriteInteger("Schematic Preferences", "WireAutoJunctionsColor", (int)(uint)wireAutoJunctionsColor);
            optionsWriter.WriteBoolean("Schematic Preferences", "WireAutoJunctionsDisplay", wireAutoJunctionsDisplay);
            optionsWriter.WriteInteger("Schematic Preferences", "BusAutoJunctionsSize", (int)(byte)busAutoJunctionsSize);
            optionsWriter.WriteInteger("Schematic Preferences", "BusAutoJunctionsColor", (int)(uint)busAutoJunctionsColor);
            optionsWriter.WriteBoolean("Schematic Preferences", "BusAutoJunctionsDisplay", busAutoJunctionsDisplay);
            optionsWriter.WriteInteger("Schematic Preferences", "ManualJunctionsSize", (int)(byte)manualJunctionsSize);
            optionsWriter.WriteInteger("Schematic Preferences", "ManualJunctionsColor", (int)(uint)manualJunctionsColor);
            optionsWriter.WriteInteger("Schematic Preferences", "DragStepSize", (int)(byte)dragStepSize);
            if (IoCProvider.Resolve<ISchematicFeatures>().EnableCompactAutopositionForDiscreteParts())
            {
                optionsWriter.WriteBoolean("Schematic Preferences", "DiscretePartsCompactAutoPosition", discretePartsCompactAutoPosition);
            }
            optionsWriter.WriteInteger("Schematic Preferences", "WireDragJunctionsColor", (int)(uint)wireDragJunctionsColor);
            optionsWriter.WriteInteger("Schematic Preferences", "BusDragJunctionsColor", (int)(uint)busDragJunctionsColor);
            optionsWriter.WriteBoolean("Schematic Preferences", "SpatialAnalysisDuringDragging", spatialAnalysisDuringDragging);
            optionsWriter.WriteBoolean("Schematic Preferences", "ManualJunctionsDisplay", manualJunctionsDisplay);
            optionsWriter.WriteBoolean("Schematic Preferences", "AlwaysDrag", alwaysDrag);
            optionsWriter.WriteString("Schematic Preferences", "DocMenuID", docMenuId);
            optionsWriter.WriteString("Schematic Preferences", "LibMenuID", libMenuId);
            optionsWriter.WriteString("Schematic Preferences", "OpenBusMenuID", openBusMenuId);
            optionsWriter.WriteString("Schematic Preferences", "FSMMenuID", fsmMenuId);
            optionsWriter.WriteInteger("Schematic Preferences", "DefaultUnit", (int)(byte)defaultUnit);
            if (!Melnotro.Sch.DataModel.Utils.RtUtilEx.CurrentLocaleIsFarEast())  // Not Allow to Write "true" into INI
            {
                optionsWriter.WriteBoolean("Schematic Preferences", "DisplayStringAsRotated", displayStringsAsRotated);
            }
            optionsWriter.WriteBoolean("Schematic Preferences", "UseIntelligentWirer", useIntelligentWirer);
            foreach (TErrorLevel level in EnumUtils.Values<TErrorLevel>())
            {
                var name = RT_Workspace.Consts.cErrorLevelStrings[level];
                var key = $"Display_{name}";
                optionsWriter.WriteBoolean("Schematic Preferences", key, violationsDisplay[level].display);
                key = $"Color_{name}";
                optionsWriter.WriteInteger("Schematic Preferences", key, (int)violationsDisplay[level].color);
            }
            optionsWriter.WriteInteger("Schematic Preferences", "DefaultSheetStyle", (int)(byte)defaultSheetStyle);
            // For each unit system, writes a count key and then six keys per preset, each suffixed
            // with its index, such as the unit name + "PresetSnapSize0". The import reads the same
            // names.
            foreach (TUnitSystem unit in EnumUtils.Values<TUnitSystem>())
            {
                int presetCount = GridPresetsCount(unit);
                var name = PreferencesNames.GetUnitName(unit);
                optionsWriter.WriteInteger("Schematic Preferences", name + "GridPresets", presetCount);
                for (int presetIndex = 0; presetIndex < presetCount; presetIndex++)
                {
                    var preset = GridPresetAt(unit, presetIndex);
                    optionsWriter.WriteBoolean("Schematic Preferences", name + "PresetSnapOn" + presetIndex, preset.GetState_SnapGridOn());
                    optionsWriter.WriteBoolean("Schematic Preferences", name + "PresetHotspotOn" + presetIndex, preset.GetState_HotspotGridOn());
                    optionsWriter.WriteBoolean("Schematic Preferences", name + "PresetVisibleOn" + presetIndex, preset.GetState_VisibleGridOn());
                    optionsWriter.WriteInteger("Schematic Preferences", name + "PresetSnapSize" + presetIndex, preset.GetState_SnapGridSize());
                    optionsWriter.WriteInteger("Schematic Preferences", name + "PresetHotSpotSize" + presetIndex, preset.GetState_HotspotGridSize());
                    optionsWriter.WriteInteger("Schematic Preferences", name + "PresetVisibleSize" + presetIndex, preset.GetState_VisibleGridSize());
                }
            }
            // The mouse options write their own keys through the same writer, after the section
            // erase above.
            mouseConfigurationOptions.ExportToOptionsWriter(optionsWriter);
            // Stored as description text; import matches it back through
            // SetLibraryAutoZoomFromString.
            optionsWriter.WriteString("Schematic Preferences", "LibraryAutoZoom", PreferencesNames.LibraryAutoZoomDescription(libraryAutoZoom));
            optionsWriter.WriteInteger("Schematic Preferences", "LibraryAutoZoomPrecision", libraryAutoZoomPrecision);
            optionsWriter.WriteInteger("Schematic Preferences", "CrossRefSheetStyle", (int)(byte)crossRefSheetStyle);
            optionsWriter.WriteInteger("Schematic Preferences", "CrossRefLocationStyle", (int)(byte)crossRefLocationStyle);
            optionsWriter.WriteBoolean("Schematic Preferences", "DefaultPrimOverridesLibraryComment", defaultPrimOverridesLibraryComment);
            optionsWriter.WriteBoolean("Schematic Preferences", "DefaultPrimOverridesLibraryDesignator", defaultPrimOverridesLibraryDesignator);
            optionsWriter.WriteBoolean("Schematic Preferences", "NetColorOverride", netColorOverride);
            optionsWriter.WriteBoolean("Schematic Preferences", "DisplayOpenEnds", displayOpenEnds);
            optionsWriter.WriteInteger("Schematic Preferences", "OpenEndsColor", (int)openEndsColor);
            optionsWriter.WriteBoolean("Schematic Preferences", "ReplaceEmptyValueWithName", replaceEmptyValueWithName);
            optionsWriter.WriteInteger("Schematic Preferences", "EmptyValueWithNameColor", (int)emptyValueTextColor);

            optionsWriter.WriteInteger("Schematic Preferences", "HarnessLengthUnit", (int)(byte)harnessLengthUnit);
            optionsWriter.WriteInteger("Schematic Preferences", "DefaultHarnessSheetStyle", (int)(byte)defaultHarnessSheetStyle);
       }

        /// <summary>
        /// Most reads use the field's current value as the fallback, so a missing key leaves that
        /// value unchanged. Call SetState_Default first to make missing keys mean factory values.
        /// Exceptions include the pin margins, which fall back to their whole part only, and the
        /// lines commented below.
        /// </summary>
        public void Import_FromIniFile(IOptionsReader optionsReader)
        {
            selectionColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "Selection Color", (int)selectionColor);
            multiSelectionColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "Multi Selection Color", (int)multiSelectionColor);
            resizeColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "Resize Color", (int)resizeColor);
            translateRotateColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "TranslateRotate Color", (int)translateRotateColor);
            visibleGridColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "Grid Color", (int)visibleGridColor);
            visibleGridColorSetByUser = optionsReader.ReadBoolean("Schematic Preferences", "Grid Color Set By User", visibleGridColorSetByUser);
            documentScope = (TChosenDocumentScope)(byte)optionsReader.ReadInteger("Schematic Preferences", "Document Scope", (int)documentScope);
            libraryScope = (TLibraryScope)optionsReader.ReadInteger("Schematic Preferences", "Library Scope", (int)(byte)libraryScope);
            confirmSelectionMemoryClear = optionsReader.ReadInteger("Schematic Preferences", "ConfirmSelectionMemoryClear", confirmSelectionMemoryClear ? 1 : 0) == 1;
            expandComponentDesignators = optionsReader.ReadBoolean("Schematic Preferences", "ExpandComponentDesignators", expandComponentDesignators);
            expandNetLabelsText = optionsReader.ReadBoolean("Schematic Preferences", "ExpandNetLabelsText", expandNetLabelsText);
            expandPortsName = optionsReader.ReadBoolean("Schematic Preferences", "ExpandPortsName", expandPortsName);
            expandSheetNumber = optionsReader.ReadBoolean("Schematic Preferences", "ExpandSheetNumber", expandSheetNumber);
            expandDocumentNumber = optionsReader.ReadBoolean("Schematic Preferences", "ExpandDocumentNumber", expandDocumentNumber);
            superscriptDesignator = (TSuperscriptMode)optionsReader.ReadInteger("Schematic Preferences", "SuperscriptDesignator", (int)(byte)superscriptDesignator);
            superscriptNetLabel = (TSuperscriptMode)optionsReader.ReadInteger("Schematic Preferences", "SuperscriptNetLabel", (int)(byte)superscriptNetLabel);
            superscriptPort = (TSuperscriptMode)optionsReader.ReadInteger("Schematic Preferences", "SuperscriptPort", (int)(byte)superscriptPort);
            superscriptSheetNumber = (TSuperscriptMode)optionsReader.ReadInteger("Schematic Preferences", "SuperscriptSheetNumber", (int)(byte)superscriptSheetNumber);
            superscriptDocumentNumber = (TSuperscriptMode)optionsReader.ReadInteger("Schematic Preferences", "SuperscriptDocumentNumber", (int)(byte)superscriptDocumentNumber);
            snapToCenter = optionsReader.ReadBoolean("Schematic Preferences", "Snap To Center", snapToCenter);
            useDratatiaPortWidth = optionsReader.ReadBoolean("Schematic Preferences", "Dratatia Port Width", useDratatiaPortWidth);
            selectionReference = optionsReader.ReadBoolean("Schematic Preferences", "Selection Reference", selectionReference);
            // OR'ed with the product feature, so the stored value is true whenever the product
            // always converts special strings.
            convertSpecialStrings = optionsReader.ReadBoolean("Schematic Preferences", "Convert Special Strings", convertSpecialStrings) || EDP.GlobalVars.ProductFeatures.GetEDAFeatures().AlwaysConvertSpecialString();
            displayNameSpecialString = optionsReader.ReadBoolean("Schematic Preferences", "Display Name Special String", displayNameSpecialString);
            maintainOrthogonal = optionsReader.ReadBoolean("Schematic Preferences", "Maintain Orthoganal", maintainOrthogonal);
            displayPrinterFonts = optionsReader.ReadBoolean("Schematic Preferences", "Display Printer Fonts", displayPrinterFonts);
            autoZoom = optionsReader.ReadBoolean("Schematic Preferences", "Auto-Zoom", autoZoom);
            // Initialize GetState().SnapToHotSpot with default value if the key does not exist in ini file.
            snapToHotSpot = optionsReader.ReadBoolean("Schematic Preferences", "Snap To Hot Spot", Get_SnapToHotSpot());
            breakWiresAtAutojunctions = optionsReader.ReadBoolean("Schematic Preferences", "BreakWiresAtAutojunctions", breakWiresAtAutojunctions);
            optimizePolylines = optionsReader.ReadBoolean("Schematic Preferences", "OptimizePolylines", optimizePolylines);
            componentsCutWires = optionsReader.ReadBoolean("Schematic Preferences", "ComponentsCutWires", componentsCutWires);
            addTemplateToClipBoard = optionsReader.ReadBoolean("Schematic Preferences", "AddTemplateToClipboard", addTemplateToClipBoard);
            disableFileFormatReportBackward = optionsReader.ReadBoolean("Schematic Preferences", "DisableFileFormatReportBackward", disableFileFormatReportBackward);
            disableFileFormatReportForward = optionsReader.ReadBoolean("Schematic Preferences", "DisableFileFormatReportForward", disableFileFormatReportForward);
            autoPanJumpDistance = ReadCoordValueFromWholeAndFractionalParts(optionsReader, "Schematic Preferences", "AutoPanJumpDistanceExt", autoPanJumpDistance);
            autoPanShiftJumpDistance = ReadCoordValueFromWholeAndFractionalParts(optionsReader, "Schematic Preferences", "AutoPanShiftJumpDistanceExt", autoPanShiftJumpDistance);

            // The fallback is the current margin's whole part. If neither key exists, 250000 comes
            // back as 200000, because the missing "_Frac" key reads as 0.
            pinNameHorizontalMargin = ReadCoordValueFromWholeAndFractionalParts(optionsReader, "Schematic Preferences", "Pin Names Margin", pinNameHorizontalMargin / 100000);
            pinNameVerticalMargin = ReadCoordValueFromWholeAndFractionalParts(optionsReader, "Schematic Preferences", "Pin Names Vertical Margin", pinNameVerticalMargin / 100000);
            pinDesignatorHorizontalMargin = ReadCoordValueFromWholeAndFractionalParts(optionsReader, "Schematic Preferences", "Pin Numbers Margin", pinDesignatorHorizontalMargin / 100000);
            pinDesignatorVerticalMargin = ReadCoordValueFromWholeAndFractionalParts(optionsReader, "Schematic Preferences", "Pin Numbers Vertical Margin", pinDesignatorVerticalMargin / 100000);
            showPinDirection = optionsReader.ReadBoolean("Schematic Preferences", "ShowPinDirection", showPinDirection);
            showPortDirection = optionsReader.ReadBoolean("Schematic Preferences", "ShowPortDirection", showPortDirection);
            unconnectedLeft2Right = optionsReader.ReadBoolean("Schematic Preferences", "UnconnectedLeft2Right", unconnectedLeft2Right);
            showSheetEntryDirection = optionsReader.ReadBoolean("Schematic Preferences", "SheetEntryDirection", showSheetEntryDirection);
            autoSheetEntries = optionsReader.ReadBoolean("Schematic Preferences", "AutoSheetEntries", autoSheetEntries);
            defaultPrimsPermanent = optionsReader.ReadBoolean("Schematic Preferences", "Default Primitives Permanent", defaultPrimsPermanent);
            ignoreSelection = optionsReader.ReadBoolean("Schematic Preferences", "IgnoreSelection", ignoreSelection);
            clickClearsSelection = optionsReader.ReadBoolean("Schematic Preferences", "ClickClearsSelection", clickClearsSelection);
            doubleClickRunsInspector = optionsReader.ReadBoolean("Schematic Preferences", "DoubleClickRunsInspector", doubleClickRunsInspector);
            showPinDesignator = optionsReader.ReadBoolean("Schematic Preferences", "ShowPinDesignator", showPinDesignator);
            defaultPowerGndName = optionsReader.ReadString("Schematic Preferences", "DefaultPowerGndName", defaultPowerGndName);
            defaultSignalGndName = optionsReader.ReadString("Schematic Preferences", "DefaultSignalGndName", defaultSignalGndName);
            defaultEarthName = optionsReader.ReadString("Schematic Preferences", "DefaultEarthName", defaultEarthName);
            stringIncA = optionsReader.ReadString("Schematic Preferences", "StringIncA", stringIncA);
            stringIncB = optionsReader.ReadString("Schematic Preferences", "StringIncB", stringIncB);
            stringIncRemoveLeadingZero = optionsReader.ReadBoolean("Schematic Preferences", "StringIncRemoveLeadingZero", stringIncRemoveLeadingZero);
            markManualParameters = optionsReader.ReadBoolean("Schematic Preferences", "MarkManualParameters", markManualParameters);
            ctrlDbleClickGoesDown = optionsReader.ReadBoolean("Schematic Preferences", "CtrlDbleClickGoesDown", ctrlDbleClickGoesDown);
            sensitivity = optionsReader.ReadInteger("Schematic Preferences", "Sensitivity", sensitivity);
            multiPartNamingMethod = optionsReader.ReadInteger("Schematic Preferences", "MultiPartNamingMethod", multiPartNamingMethod);
            multiPartSeparator = optionsReader.ReadString("Schematic Preferences", "MultiPartSeparator", multiPartSeparator);
            singleSlashNegation = optionsReader.ReadBoolean("Schematic Preferences", "SingleSlashNegation", singleSlashNegation);
            runInPlaceEditing = optionsReader.ReadBoolean("Schematic Preferences", "RunInPlaceEditing", runInPlaceEditing);
            bufferedPainting = optionsReader.ReadBoolean("Schematic Preferences", "BufferedPainting", bufferedPainting);
            metafileNoErcMarkers = optionsReader.ReadBoolean("Schematic Preferences", "Metafile_NoERCMarkers", metafileNoErcMarkers);
            metafileParameterSets = optionsReader.ReadBoolean("Schematic Preferences", "Metafile_ParameterSets", metafileParameterSets);
            metafileProbes = optionsReader.ReadBoolean("Schematic Preferences", "Metafile_Probes", metafileProbes);
            metafileBlankets = optionsReader.ReadBoolean("Schematic Preferences", "Metafile_Blankets", metafileBlankets);
            metafileNotes = optionsReader.ReadBoolean("Schematic Preferences", "Metafile_Notes", metafileNotes);
            metafileOpenEnds = optionsReader.ReadBoolean("Schematic Preferences", "Metafile_OpenEnds", metafileOpenEnds);
            lastModelType = optionsReader.ReadString("Schematic Preferences", "LastModelType", lastModelType);
            cutterGridSizeMultiple = optionsReader.ReadInteger("Schematic Preferences", "CutterGridSizeMultiple", cutterGridSizeMultiple);
            cutterFixedLength = ReadCoordValueFromWholeAndFractionalParts(optionsReader, "Schematic Preferences", "CutterFixedLength", cutterFixedLength);
            // Falls back to an empty string, which SetStateFromString_HoldShiftToSelectObjectId
            // ignores. A missing key therefore keeps the current flags.
            SetStateFromString_HoldShiftToSelectObjectId(optionsReader.ReadString("Schematic Preferences", "HoldShiftToSelectObjectId", string.Empty));
            mustHoldShiftToSelect = optionsReader.ReadBoolean("Schematic Preferences", "MustHoldShiftToSelect", mustHoldShiftToSelect);
            protectGraphicallyLockedObjects = optionsReader.ReadBoolean("Schematic Preferences", "ProtectGraphicallyLockedObjects", protectGraphicallyLockedObjects);
            allowDeviceSheetEditing = optionsReader.ReadBoolean("Schematic Preferences", "AllowDeviceSheetEditing", allowDeviceSheetEditing);
            watermarkDeviceSheet = optionsReader.ReadBoolean("Schematic Preferences", "WatermarkDeviceSheet", watermarkDeviceSheet);
            watermarkReadOnlySheet = optionsReader.ReadBoolean("Schematic Preferences", "WatermarkReadOnlySheet", watermarkReadOnlySheet);
            useHarnessColor = optionsReader.ReadBoolean("Schematic Preferences", "UseHarnessColor", useHarnessColor);
            resetPartsDesignatorsOnPaste = optionsReader.ReadBoolean("Schematic Preferences", "ResetPartsDesignatorsOnPaste", resetPartsDesignatorsOnPaste);
            refactorNormalSymbolPath = optionsReader.ReadString("Schematic Preferences", "RefactorNormalSymbolPath", refactorNormalSymbolPath);
            refactorNormalSymbolTarget = (TRefactorNormalSymbolTarget)optionsReader.ReadInteger("Schematic Preferences", "RefactorNormalSymbolTarget", (int)(byte)refactorNormalSymbolTarget);
            refactorDeviceSymbolTarget = (TRefactorDeviceSymbolTarget)optionsReader.ReadInteger("Schematic Preferences", "RefactorDeviceSymbolTarget", (int)(byte)refactorDeviceSymbolTarget);
            graphicsCursorStyle = (TCursorShape)optionsReader.ReadInteger("Schematic Preferences", "Cursor Style", (int)(byte)graphicsCursorStyle);
            visibleGridStyle = (TVisibleGrid)optionsReader.ReadInteger("Schematic Preferences", "Grid Style", (int)(byte)visibleGridStyle);
            dratatiaFootPrint = (TDratatiaFootPrint)optionsReader.ReadInteger("Schematic Preferences", "Copy DrataTia Footprint From/To", (int)(byte)dratatiaFootPrint);
            autoPanStyle = (TAutoPanStyle)optionsReader.ReadInteger("Schematic Preferences", "AutoPanStyle", (int)(byte)autoPanStyle);
            polylineCutterMode = (TPolylineCutterMode)optionsReader.ReadInteger("Schematic Preferences", "PolylineCutterMode", (int)(byte)polylineCutterMode);
            showCutterBoxMode = (TShowCutterBoxMode)optionsReader.ReadInteger("Schematic Preferences", "ShowCutterBoxMode", (int)(byte)showCutterBoxMode);
            showCutterMarkersMode = (TShowCutterMarkersMode)optionsReader.ReadInteger("Schematic Preferences", "ShowCutterMarkersMode", (int)(byte)showCutterMarkersMode);

            afPlacementDim = optionsReader.ReadBoolean("Schematic Preferences", "AF_PlacementDim", afPlacementDim);
            afPlacementZoom = optionsReader.ReadBoolean("Schematic Preferences", "AF_PlacementZoom", afPlacementZoom);
            afPlacementThicken = optionsReader.ReadBoolean("Schematic Preferences", "AF_PlacementThicken", afPlacementThicken);
            afEditLocationDim = optionsReader.ReadBoolean("Schematic Preferences", "AF_EditLocationDim", afEditLocationDim);
            afEditLocationZoom = optionsReader.ReadBoolean("Schematic Preferences", "AF_EditLocationZoom", afEditLocationZoom);
            afEditLocationThicken = optionsReader.ReadBoolean("Schematic Preferences", "AF_EditLocationThicken", afEditLocationThicken);
            afEditPropertyDim = optionsReader.ReadBoolean("Schematic Preferences", "AF_EditPropertyDim", afEditPropertyDim);
            afEditPropertyZoom = optionsReader.ReadBoolean("Schematic Preferences", "AF_EditPropertyZoom", afEditPropertyZoom);
            afEditPropertyThicken = optionsReader.ReadBoolean("Schematic Preferences", "AF_EditPropertyThicken", afEditPropertyThicken);
            afEditInPlaceDim = optionsReader.ReadBoolean("Schematic Preferences", "AF_EditInPlaceDim", afEditInPlaceDim);
            afEditInPlaceZoomText = optionsReader.ReadBoolean("Schematic Preferences", "AF_EditInPlaceZoomText", afEditInPlaceZoomText);
            afEditInPlaceZoomConnection = optionsReader.ReadBoolean("Schematic Preferences", "AF_EditInPlaceZoomConnection", afEditInPlaceZoomConnection);
            afDimLevel = optionsReader.ReadInteger("Schematic Preferences", "AF_DimLevel", afDimLevel);
            afThickenDelay = optionsReader.ReadInteger("Schematic Preferences", "AF_ThickenDelay", afThickenDelay);
            convertCrossJunctions = optionsReader.ReadBoolean("Schematic Preferences", "ConvertCrossJunctions", convertCrossJunctions);
            displayCrossOvers = optionsReader.ReadBoolean("Schematic Preferences", "DisplayCrossOvers", displayCrossOvers);
            showHints = optionsReader.ReadBoolean("Schematic Preferences", "ShowHints", showHints);

            wireAutoJunctionsSize = (TSize)optionsReader.ReadInteger("Schematic Preferences", "WireAutoJunctionsSize", (int)(byte)wireAutoJunctionsSize);
            wireAutoJunctionsColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "WireAutoJunctionsColor", (int)wireAutoJunctionsColor);
            wireAutoJunctionsDisplay = optionsReader.ReadBoolean("Schematic Preferences", "WireAutoJunctionsDisplay", wireAutoJunctionsDisplay);
            busAutoJunctionsSize = (TSize)optionsReader.ReadInteger("Schematic Preferences", "BusAutoJunctionsSize", (int)(byte)busAutoJunctionsSize);
            busAutoJunctionsColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "BusAutoJunctionsColor", (int)busAutoJunctionsColor);
            busAutoJunctionsDisplay = optionsReader.ReadBoolean("Schematic Preferences", "BusAutoJunctionsDisplay", busAutoJunctionsDisplay);
            manualJunctionsSize = (TSize)optionsReader.ReadInteger("Schematic Preferences", "ManualJunctionsSize", (int)(byte)manualJunctionsSize);
            manualJunctionsColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "ManualJunctionsColor", (int)manualJunctionsColor);
            manualJunctionsDisplay = optionsReader.ReadBoolean("Schematic Preferences", "ManualJunctionsDisplay", manualJunctionsDisplay);
            dragStepSize = (TSize)optionsReader.ReadInteger("Schematic Preferences", "DragStepSize", (int)(byte)dragStepSize);
            if (IoCProvider.Resolve<ISchematicFeatures>().EnableCompactAutopositionForDiscreteParts())
            {
                discretePartsCompactAutoPosition = optionsReader.ReadBoolean("Schematic Preferences", "DiscretePartsCompactAutoPosition", discretePartsCompactAutoPosition);
            }
            wireDragJunctionsColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "WireDragJunctionsColor", (int)wireDragJunctionsColor);
            busDragJunctionsColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "BusDragJunctionsColor", (int)busDragJunctionsColor);
            alwaysDrag = optionsReader.ReadBoolean("Schematic Preferences", "AlwaysDrag", alwaysDrag);
            spatialAnalysisDuringDragging = optionsReader.ReadBoolean("Schematic Preferences", "SpatialAnalysisDuringDragging", spatialAnalysisDuringDragging);
            docMenuId = optionsReader.ReadString("Schematic Preferences", "DocMenuID", docMenuId);
            libMenuId = optionsReader.ReadString("Schematic Preferences", "LibMenuID", libMenuId);
            openBusMenuId = optionsReader.ReadString("Schematic Preferences", "OpenBusMenuID", openBusMenuId);
            fsmMenuId = optionsReader.ReadString("Schematic Preferences", "FSMMenuID", fsmMenuId);
            defaultUnit = (TUnit)optionsReader.ReadInteger("Schematic Preferences", "DefaultUnit", (int)(byte)defaultUnit);
            // Falls back to true rather than the current value when the key is missing, as it is
            // after an export under a far-east locale.
            displayStringsAsRotated = optionsReader.ReadBoolean("Schematic Preferences", "DisplayStringAsRotated", true);
            useIntelligentWirer = false;
            // Uses the same Display_ and Color_ keys as the export. Each half falls back to the
            // level's current value, and the colour integer is cast back to uint.
            foreach (TErrorLevel level in EnumUtils.Values<TErrorLevel>())
            {
                var name = RT_Workspace.Consts.cErrorLevelStrings[level];
                var key = $"Display_{name}";
                var currentDisplay = violationsDisplay[level].display;
                var newDisplay = optionsReader.ReadBoolean("Schematic Preferences", key, currentDisplay);
                key = $"Color_{name}";
                var currentColor = violationsDisplay[level].color;
                var newColor = optionsReader.ReadInteger("Schematic Preferences", key, (int)currentColor);
                violationsDisplay[level] = (newDisplay, (uint)newColor);
            }
            defaultSheetStyle = (TSheetStyle)optionsReader.ReadInteger("Schematic Preferences", "DefaultSheetStyle", (int)(byte)defaultSheetStyle);
            // Presets for a unit system are rebuilt only when its count key exists. Otherwise that
            // unit's current presets stay as they are.
            foreach (TUnitSystem unit in EnumUtils.Values<TUnitSystem>())
            {
                var name = PreferencesNames.GetUnitName(unit);

                if (optionsReader.ValueExists("Schematic Preferences", name + "GridPresets"))
                {
                    // Frees the existing presets first, so the stored ones replace them instead of
                    // being appended after them.
                    FreeAllGridPresets(unit);
                    int presetCount = optionsReader.ReadInteger("Schematic Preferences", name + "GridPresets", 0);
                    for (int presetIndex = 0; presetIndex < presetCount; presetIndex++)
                    {
                        // Each new preset is added before its values are read. A missing key falls
                        // back to the preset's own initial state from CreateGridPreset.
                        var preset = CreateGridPreset(unit);
                        AddGridPreset(unit, preset);
                        preset.SetState_SnapGridOn(optionsReader.ReadBoolean("Schematic Preferences", name + "PresetSnapOn" + presetIndex, preset.GetState_SnapGridOn()));
                        preset.SetState_HotspotGridOn(optionsReader.ReadBoolean("Schematic Preferences", name + "PresetHotspotOn" + presetIndex, preset.GetState_HotspotGridOn()));
                        preset.SetState_VisibleGridOn(optionsReader.ReadBoolean("Schematic Preferences", name + "PresetVisibleOn" + presetIndex, preset.GetState_VisibleGridOn()));
                        preset.SetState_SnapGridSize(optionsReader.ReadInteger("Schematic Preferences", name + "PresetSnapSize" + presetIndex, preset.GetState_SnapGridSize()));
                        preset.SetState_HotspotGridSize(optionsReader.ReadInteger("Schematic Preferences", name + "PresetHotSpotSize" + presetIndex, preset.GetState_HotspotGridSize()));
                        preset.SetState_VisibleGridSize(optionsReader.ReadInteger("Schematic Preferences", name + "PresetVisibleSize" + presetIndex, preset.GetState_VisibleGridSize()));
                    }
                }
            }
            mouseConfigurationOptions.ImportFromOptionsReader(optionsReader);
            // The fallback is the current description, so a missing key or unmatched text leaves
            // libraryAutoZoom unchanged.
            SetLibraryAutoZoomFromString(optionsReader.ReadString("Schematic Preferences", "LibraryAutoZoom", PreferencesNames.LibraryAutoZoomDescription(libraryAutoZoom)));
            libraryAutoZoomPrecision = optionsReader.ReadInteger("Schematic Preferences", "LibraryAutoZoomPrecision", libraryAutoZoomPrecision);
            crossRefSheetStyle = (RT_Workspace.TCrossRefSheetStyle)optionsReader.ReadInteger("Schematic Preferences", "CrossRefSheetStyle",
                (int)(byte)crossRefSheetStyle);
             crossRefLocationStyle = (RT_Workspace.TCrossRefLocationStyle)optionsReader.ReadInteger("Schematic Preferences", "CrossRefLocationStyle",
                     (int)(byte)crossRefLocationStyle);
            // Both override flags fall back to false, not to their current values, when the keys
            // are missing.
            defaultPrimOverridesLibraryComment = optionsReader.ReadBoolean("Schematic Preferences", "DefaultPrimOverridesLibraryComment", false);
            defaultPrimOverridesLibraryDesignator = optionsReader.ReadBoolean("Schematic Preferences", "DefaultPrimOverridesLibraryDesignator", false);
            netColorOverride = optionsReader.ReadBoolean("Schematic Preferences", "NetColorOverride", netColorOverride);
            displayOpenEnds = optionsReader.ReadBoolean("Schematic Preferences", "DisplayOpenEnds", displayOpenEnds);
            openEndsColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "OpenEndsColor", (int)openEndsColor);
            replaceEmptyValueWithName = optionsReader.ReadBoolean("Schematic Preferences", "ReplaceEmptyValueWithName", replaceEmptyValueWithName);
            emptyValueTextColor = (uint)optionsReader.ReadInteger("Schematic Preferences", "EmptyValueWithNameColor", (int)emptyValueTextColor);

            harnessLengthUnit = (THarnessLengthUnit)optionsReader.ReadInteger("Schematic Preferences", "HarnessLengthUnit", (int)(byte)harnessLengthUnit);
            defaultHarnessSheetStyle = (TSheetStyle)optionsReader.ReadInteger("Schematic Preferences", "DefaultHarnessSheetStyle", (int)(byte)defaultHarnessSheetStyle);
        }

#endregion Export/Import ini variables

        /// <summary>
        /// Updates the existing entry for sheetStyle in place. Sizes and margin are multiplied by
        /// 100000, so xSize 1100 is stored as 110000000, and zone counts are stored as given. A
        /// later call for the same style replaces what an earlier call stored.
        /// </summary>
        private void SetState_SheetStyle
        (
            TSheetStyle sheetStyle,
            int xSize,
            int ySize,
            int marginWidth,
            int xZones,
            int yZones
        )
        {
            sheetStyles[sheetStyle].SheetStyle = sheetStyle;
            sheetStyles[sheetStyle].XSize = xSize * 100000;
            sheetStyles[sheetStyle].YSize = ySize * 100000;
            sheetStyles[sheetStyle].XZones = xZones;
            sheetStyles[sheetStyle].YZones = yZones;
            sheetStyles[sheetStyle].MarginWidth = marginWidth * 100000;
        }

        /// <summary>
        /// Handles messages sent to the listener registered by RegisterMessageListener, and returns
        /// early when no IClient is registered. Code 1 loads the mouse options from parameters.
        /// Code 2 exports them and sends the text back to senderId with code 1, so the sender
        /// receives it the same way this object receives code 1. Other codes are ignored.
        /// </summary>
        public void Notify(int senderId, int messageCode, string? parameters)
        {
            var client = IoCProvider.ResolveOptional<IClient>();
            if (client == null) return;

            switch (messageCode)
            {
                case 1:
                    mouseConfigurationOptions.ImportFromString(parameters);
                    break;
                case 2:
                    client.GetOptionsManager().SendMessageToListener(3, senderId, 1, mouseConfigurationOptions.ExportToString()); 
                    break;
            }
        }

        #region IDisposable Support

        /// <summary>
        /// Runs the disposing path, then suppresses finalization. The class declares no finalizer,
        /// but a derived one might.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs at most once, guarded by disposed. When the listener was registered and a client
        /// exists, both listener pairs are removed through the options manager wrapper, which the
        /// using declaration disposes at the end of that block.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (this.messageListenerRegistered)
                {
                    var client = IoCProvider.ResolveOptional<IClient>();
                    if (client != null)
                    {
                        using var omCom = new ComWrapperExt<IOptionsManager>(client.GetOptionsManager(), client);
                        omCom.Value?.UnregisterMessageListener(3, 2);
                        omCom.Value?.UnregisterMessageListener(3, 1);
                    }
                }
                disposed = true;
            }
        }

        #endregion IDisposable Support
        /// <summary>
        /// Unlike Set_DisplayStringsAsRotated, this stores the value as given, without ORing in the
        /// far-east locale test. It gives derived classes a way to write the raw field.
        /// </summary>
        protected void SetDisplayStringsAsRotated(bool value)
        {
          displayStringsAsRotated = value;
        }
    }
}
