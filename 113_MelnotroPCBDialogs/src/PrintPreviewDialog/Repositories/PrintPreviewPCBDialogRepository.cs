/*
 * Connects the PCB print preview dialog to three underlying objects: the print settings object,
 * the PCB printout generator taken from it, and the generator's advanced print preferences. It
 * translates between them and the dialog's setting blocks and page and layer models. The
 * constructor fetches the generator, board and preferences, then caches the board layers with
 * their colours, the selected printer and the system layer drawing order. GetAvailableSections
 * builds the general, pages and advanced sections and loads them, snapshotting advanced values and
 * colours. SaveAllSettings writes the blocks back and RestoreSettings replays the snapshots. Page
 * and layer edits address generator printouts by index, and a map links each Printer model to the
 * printer info it was built from.
 */
using Melnotro.Common.Dialogs.Common.Enums;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Repositories;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.PCB.Dialogs.Common.Enums;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Helpers;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;
using Melnotro.PCB.Dialogs.Properties;
using Melnotro.PCB.Dialogs.Common.Helpers;
using Melnotro.Pcb.Common.Helpers;
using Basic;
using PCB;
using PCBInterfaces;
using Pcbtypes;
using RT_ClientServerInterface;
using RT_Outputs;
using RT_PCB;
using RT_PcbPrint;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using MessageBox = Melnotro.Controls.Wpf.Dialogs.MessageBox;
using TDrawMode = Pcbtypes.TDrawMode;
using TCoordPoint = Pcbtypes.TCoordPoint;
using NativeMethods = Melnotro.Common.Dialogs.PrintPreviewDialog.Helpers.NativeMethods;


namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Repositories
{
    public sealed partial class PrintPreviewPCBDialogRepository : BasePrintPreviewDialogRepository, IPCBPrintPreviewRepository
    {
        #region Constant ------------------------------------------------------
        /// <summary>
        /// Fallback font names, used when there are no advanced preferences or a font setter
        /// receives a null or empty name; the sans-serif getter and setter reuse DefaultFontName
        /// instead of a constant of their own.
        /// </summary>
        private const string DefaultFontName = "Arial";
        private const string DefaultSerifFontName = "Times New Roman";
        /// <summary>
        /// Orientation codes exchanged with the settings object; GetOrientation treats every code
        /// other than the landscape key as portrait, so an unexpected value such as 0 reads back as
        /// Portrait.
        /// </summary>
        private const int LandscapeOrientationInternalKey = 2;
        private const int PortraitOrientationInternalKey = 1;
        /// <summary>
        /// Pad number font size given to new pages by GetDefaultPage and required by
        /// IsDefaultPageSettings for a page to count as unchanged from the default.
        /// </summary>
        private const int DefaultPadFontSize = 14;
        #endregion Constant ---------------------------------------------------

        #region Fields --------------------------------------------------------
        /// <summary>
        /// Taken from the generator in the constructor and null when the settings carry no PCB
        /// generator; the advanced getters then return their fallback constants and the setters do
        /// nothing, because every access goes through a null check or a null-conditional call.
        /// </summary>
        private readonly IPcbPrintAdvancedPreferences advancedPreferences = null;
        /// <summary>
        /// Advanced section most recently returned by GetAvailableSections; SaveAdvancedSettings
        /// reads its blocks, so nothing advanced is saved until the sections have been requested at
        /// least once.
        /// </summary>
        private IConfigurableSection advancedSection;
        /// <summary>
        /// The InitialState fields below hold the values the advanced blocks showed when they were
        /// last loaded; RestoreAdvancedSettings writes them back when the dialog's changes are
        /// discarded.
        /// </summary>
        private bool printPhysicalDesignatorsInitialState;
        private bool netColorOverrideInitialState;
        private bool printKeepOutsInitialState;
        /// <summary>
        /// Kept only in this object, not in the preferences: LoadPageSettings sets it from the
        /// pages, GetEnableFontReplacement reports it, and GetDefaultPage copies it into new pages.
        /// </summary>
        private bool enableFontReplacement;
        private bool enableFontReplacementInitialState;
        private bool replaceFontDefaultInitialState;
        private bool replaceFontSerifInitialState;
        private bool replaceFontSansSerifInitialState;
        private string defaultFontInitialState;
        private string serifFontInitialState;
        private string sansSerifFontInitialState;
        /// <summary>
        /// Static, so all instances share one PCB server interface; each Initialize call reassigns
        /// it, and RetrieveLayerColorsFromPcb reads system options through it.
        /// </summary>
        private static IPCB_ServerInterface pcbIntf;
        private readonly IPrintSettings settings;
        private readonly IPcbPrint_OutputGenerator generator;
        private readonly IPCB_Board board;
        /// <summary>
        /// In output-job mode the first call to RegeneratePages or Print sets
        /// isOutputJobPreviewGenerated, which is what ends IsOutJobFirstRun; outside output jobs
        /// the second flag has no effect on it.
        /// </summary>
        private bool isOutputJob;
        private bool isOutputJobPreviewGenerated;
        /// <summary>
        /// Currently selected printer model rather than the system default: SetPrinter and
        /// ApplyPrinterSettings replace it, and both GetPrinter and GetDefaultPrinter return it.
        /// </summary>
        private Printer defaultPrinter;
        private Units units;
        /// <summary>
        /// Filled on the first GetInstalledPrinters call and returned as is afterwards, so printers
        /// that appear later are not listed by this instance.
        /// </summary>
        private Printer[] installedPrinters;
        private IConfigurableSection generalSection;
        /// <summary>
        /// Copy of the system layer drawing order made in Initialize; GetLayerPriority uses an
        /// entry's index in this list as the priority of matching layers.
        /// </summary>
        private List<V7_Layer> layerDrawingOrder;
        /// <summary>
        /// Board layers keyed by layer id, filled once by FillAvailableLayersIfRequired; most
        /// lookups by numeric id search the keys with FirstOrDefault or First comparing ID, then
        /// index the dictionary with the found key.
        /// </summary>
        private Dictionary<TV7_Layer, Layer> availableLayers;
        private HashSet<string> layerClasses;
        private IConfigurableSection pageSection;
        /// <summary>
        /// Links every Printer model created here to its printer info; only printers in this map
        /// can be targeted, made default, configured or applied.
        /// </summary>
        private readonly Dictionary<Printer, IEnhancedPrinterInfo> printerToPrinterInfoMap = new Dictionary<Printer, IEnhancedPrinterInfo>();
        /// <summary>
        /// Layer id of eNoLayer, compared by ID with drill layers read from printouts to recognise
        /// a drill layer that was never set.
        /// </summary>
        private readonly V7_Layer emptyLayer = new V7_Layer(TV6_Layer.eNoLayer);
        /// <summary>
        /// Raw preference colours per layer as first read in FillAvailableLayersIfRequired; the
        /// three maps are filled for the same keys at the same time and RestoreColorStates writes
        /// them back.
        /// </summary>
        private Dictionary<TV7_Layer, uint> colorLayerInitialState = new Dictionary<TV7_Layer, uint>();
        private Dictionary<TV7_Layer, uint> monoLayerInitialState = new Dictionary<TV7_Layer, uint>();
        private Dictionary<TV7_Layer, uint> grayLayerInitialState = new Dictionary<TV7_Layer, uint>();
        #endregion Fields -----------------------------------------------------

        #region Properties ----------------------------------------------------
        public override bool HasPreview => true;
        /// <summary>
        /// Fixed zoom step and preview size limits reported to the dialog; they do not depend on
        /// the board or the printer.
        /// </summary>
        public override double ZoomStepSize => 0.2;
        public override Units Units => units;
        public override int MinPreviewSize => 100;
        public override int MaxPreviewSize => 6000;
        /// <summary>
        /// Export to parameters is offered only in output-job mode; the value is set once in the
        /// constructor.
        /// </summary>
        public override bool IsExportToParametersAvailable { get; }
        public override bool IsSaveAsDefaultAvailable => true;
        #endregion Properties -------------------------------------------------

        #region Constructor ---------------------------------------------------
        /// <summary>
        /// The order matters: generator, board and advanced preferences must be in place before
        /// Initialize, since layer collection reads the board and the colour preferences.
        /// </summary>
        public PrintPreviewPCBDialogRepository(
            IPrintSettings settings,
            bool isOutputJob)
        {
            this.settings = settings;
            // The as-cast yields null for a generator that is not a PCB print generator, and the
            // null-conditional calls then leave board and advancedPreferences null instead of
            // throwing.
            generator = settings.GetState_OutputGenerator() as IPcbPrint_OutputGenerator;
            board = generator?.GetState_Board();
            advancedPreferences = generator?.GetAdvancedPrintPreferences();

            this.isOutputJob = isOutputJob;
            IsExportToParametersAvailable = isOutputJob;
            Initialize();
        }
        #endregion Constructor ------------------------------------------------

        #region Overrides Public methods --------------------------------------
        /// <summary>
        /// General blocks are written into the settings before the generator settings are saved, so
        /// the saved generator state includes them; advanced blocks are written and applied last.
        /// </summary>
        public override void SaveAllSettings()
        {
            SaveGeneralSettings();
            settings.SaveGeneratorSettings();

            SaveAdvancedSettings();
        }

        /// <summary>
        /// Builds new sections on every call and replaces the stored section fields, so later saves
        /// read the sections returned last. The general section is left out when there are no print
        /// settings, giving two sections instead of three.
        /// </summary>
        public override IConfigurableSection[] GetAvailableSections()
        {
            List<IConfigurableSection> result = new List<IConfigurableSection>();

            if (settings != null)
            {
                generalSection = GetGeneralSection();
                LoadGeneralSettings(generalSection);
                result.Add(generalSection);
            }

            // The pages section must load before the advanced one: loading pages recomputes
            // enableFontReplacement, which the advanced font block then shows and snapshots as its
            // initial state.
            pageSection = GetPageSection();
            LoadPageSettings(pageSection);
            result.Add(pageSection);

            advancedSection = GetAdvancedSection();
            LoadAdvancedSettings(advancedSection);
            result.Add(advancedSection);

            return result.ToArray();
        }
        #endregion Overrides Public methods -----------------------------------

        #region Private methods -----------------------------------------------
        /// <summary>
        /// Fills the board layer map first, then wraps the settings' target printer in a Printer
        /// model and registers it in the printer map so it can be selected and configured later.
        /// </summary>
        private void Initialize()
        {
            FillAvailableLayersIfRequired();
            FillAvailableLayersClassesIfRequired();

            IEnhancedPrinterInfo defaultPrinter = settings?.GetState_TargetPrinter();
            if (defaultPrinter != null)
            {
                this.defaultPrinter = CreatePrinterModel(defaultPrinter);
                if (!printerToPrinterInfoMap.ContainsKey(this.defaultPrinter))
                {
                    printerToPrinterInfoMap.Add(this.defaultPrinter, defaultPrinter);
                }
            }

            // Display units follow the board: imperial only when the board reports imperial,
            // metric otherwise, including when there is no board.
            pcbIntf = DXP.GlobalVars.Client.GetServerModuleByName("PCB") as IPCB_ServerInterface;
            this.units = board?.GetState_DisplayUnit() == TUnit.eImperial ? Units.Imperial : Units.Metric;

            // Without system options the drawing order list stays unset and Initialize returns
            // here.
            IPCB_SystemOptions sysOptions = pcbIntf?.GetState_SystemOptions();
            if (sysOptions == null)
            {
                return;
            }

            // Copies the drawing order entry by entry, keeping its order, because GetLayerPriority
            // relies on each entry's index.
            int layerCount = sysOptions.GetState_LayerDrawingOrderCount();
            layerDrawingOrder = new List<V7_Layer>(layerCount);

            for (int i = 0; i < layerCount; i++)
            {
                V7_Layer layer = new V7_Layer(sysOptions.GetState_LayerDrawingOrder(i));
                layerDrawingOrder.Add(layer);
            }
        }

        /// <summary>
        /// Keeps only paper kinds that exist and have a non-empty name. The current paper kind's
        /// name becomes the model's default paper size, falling back to the first kept name, or
        /// null when none is kept. Example: kinds [A4, null, empty, Letter] with no current kind
        /// give sizes [A4, Letter] and default A4.
        /// </summary>
        private Printer CreatePrinterModel(IEnhancedPrinterInfo printerInfo)
        {
            string name = printerInfo.GetState_Name();
            int paperKindCount = printerInfo.GetState_PaperKindCount();
            List<string> paperSizes = new List<string>();

            for (int i = 0; i < paperKindCount; i++)
            {
                IPrinterPaperKindInfo paperKind = printerInfo.GetState_PaperKind(i);
                if (paperKind != null && !string.IsNullOrEmpty(paperKind.GetState_Name()))
                {
                    paperSizes.Add(paperKind.GetState_Name());
                }
            }

            IPrinterPaperKindInfo pagerSizePrinterInfo = printerInfo.GetState_CurrentPaperKind();

            return new Printer(name, paperSizes.ToArray(), pagerSizePrinterInfo?.GetState_Name() ?? paperSizes.FirstOrDefault());
        }
        #endregion Private methods --------------------------------------------

        /// <summary>
        /// Without a board file name the bare short title is returned; otherwise the file part of
        /// the path is appended in square brackets, e.g. a path ending in \Jobs\Main.ext gives the
        /// title followed by " [Main.ext]".
        /// </summary>
        public override string GetPrintSettingsTitle()
        {
            if (string.IsNullOrEmpty(board?.GetState_FileName()))
            {
                return Resource.PrintPreviewDialog_ShortTitle;
            }

            return Resource.PrintPreviewDialog_ShortTitle + " [" + Path.GetFileName(board.GetState_FileName()) + "]";
        }

        public override Printer GetDefaultPrinter()
        {
            return defaultPrinter;
        }

        /// <summary>
        /// Lists the selected printer first, then every printer from the settings whose name
        /// differs from it ignoring case, registering each new model in the printer map. Example:
        /// selected "Office" and settings printers "office" and "Plotter" give [Office, Plotter].
        /// </summary>
        public override Printer[] GetInstalledPrinters()
        {
            if (installedPrinters != null)
            {
                return installedPrinters;
            }

            var printers = new List<Printer>();

            if (defaultPrinter != null)
            {
                printers.Add(defaultPrinter);
            }

            int printersCount = settings.GetState_PrintersCount();
            for (int i = 0; i < printersCount; i++)
            {
                IEnhancedPrinterInfo printer = settings.GetState_Printer(i);
                if (printer != null)
                {
                    // The case-insensitive name comparison keeps the selected printer from being
                    // listed twice, since its model already heads the list.
                    if (defaultPrinter == null || !string.Equals(defaultPrinter.Name, printer.GetState_Name(), StringComparison.OrdinalIgnoreCase))
                    {
                        Printer newPrinter = CreatePrinterModel(printer);
                        printers.Add(newPrinter);
                        if (!printerToPrinterInfoMap.ContainsKey(newPrinter))
                        {
                            printerToPrinterInfoMap.Add(newPrinter, printer);
                        }
                    }
                }
            }

            installedPrinters = printers.ToArray();
            return installedPrinters;
        }

        /// <summary>
        /// Counts generated metafiles, so it is 0 before pages are generated and when there are no
        /// settings.
        /// </summary>
        public override int GetPagesCount()
        {
            return settings?.GetState_MetafilesCount() ?? 0;
        }

        /// <summary>
        /// The false argument tells Metafile not to delete the handle when it is disposed, so the
        /// handle stays owned by the settings; a zero handle gives null. The task is already
        /// completed when returned.
        /// </summary>
        public override Task<object> GetPreviewPage(int pageIndex)
        {
            IntPtr metaFileHandle = settings.GetState_Metafile(pageIndex);
            return Task.FromResult<object>(metaFileHandle == IntPtr.Zero ? null : new Metafile(metaFileHandle, false));
        }

        /// <summary>
        /// A page with no metafile is not copied; the clipboard copy is done by the settings object
        /// from the page index.
        /// </summary>
        public override void CopyCurrentPage(int pageIndex)
        {
            IntPtr metaFileHandle = settings.GetState_Metafile(pageIndex);
            if (metaFileHandle == IntPtr.Zero)
            {
                return;
            }

            settings?.SendMetaPageToClipboard(pageIndex);
        }

        /// <summary>
        /// Pending advanced preference changes are applied before metapages are generated so the
        /// new pages reflect them; in output-job mode this also ends the first-run state.
        /// </summary>
        public override void RegeneratePages()
        {
            if (isOutputJob && !isOutputJobPreviewGenerated)
            {
                isOutputJobPreviewGenerated = true;
            }

            advancedPreferences?.ApplyChanges();

            settings?.GenerateMetapages();
        }

        /// <summary>
        /// Switches only the units reported by this object; the board's own display unit is not
        /// changed.
        /// </summary>
        public override void ToggleUnits()
        {
            units = Units == Units.Imperial ? Units.Metric : Units.Imperial;
        }

        /// <summary>
        /// BeginPrinting and EndPrinting bracket the whole sequence, EndPrinting in finally so it
        /// runs even if generation, printing or saving throws. Pages are regenerated right before
        /// printing, and settings are saved only after Print returns without an exception.
        /// </summary>
        public override void Print()
        {
            settings?.BeginPrinting();
            try
            {
                if (isOutputJob)
                {
                    isOutputJobPreviewGenerated = true;
                }

                settings?.GenerateMetapages();
                settings?.Print();

                SaveAllSettings();
            }
            finally
            {
                settings?.EndPrinting();
            }
        }

        /// <summary>
        /// Needs the generator's document to exist on disk. A generator that is not an
        /// IOutputGenerator gives a null path, for which File.Exists returns false, so the error
        /// box appears. Example: document D:\Jobs\Job.ext makes the method open D:\Jobs\Out\ after
        /// printing to file.
        /// </summary>
        public override void PrintToFile()
        {
            string generatorOutputPath = (generator as IOutputGenerator)?.GetDocumentPath();
            if (File.Exists(generatorOutputPath))
            {
                string outputFilesDirectory = Path.GetDirectoryName(generatorOutputPath) + @"\Out\";

                settings?.PrintToFile();
                ProcessHelper.SafeStartProcess(outputFilesDirectory);
            }
            else
            {
                MessageBox.Show(
                    Melnotro.Common.Dialogs.Properties.Resources.PrintPreviewDialog_Error,
                    Melnotro.Common.Dialogs.Properties.Resources.PrintPreviewDialog_SaveFileRequired,
                    MessageBoxImage.Error,
                    DialogButtons.Ok);
            }
        }

        /// <summary>
        /// True only for an output job whose preview has not yet been regenerated or printed.
        /// </summary>
        public override bool IsOutJobFirstRun()
        {
            return isOutputJob && !isOutputJobPreviewGenerated;
        }

        /// <summary>
        /// The four conversions delegate to the shared EDP.Utils routines between internal
        /// coordinates and millimetres or mils.
        /// </summary>
        public override double CoordToMMs(int value)
        {
            return EDP.Utils.CoordToMMs(value);
        }

        public override double CoordToMils(int value)
        {
            return EDP.Utils.CoordToMils(value);
        }

        public override int MMsToCoord(double value)
        {
            return EDP.Utils.MMsToCoord(value);
        }

        public override int MilsToCoord(double value)
        {
            return EDP.Utils.MilsToCoord(value);
        }

        #region Advanced Settings
        /// <summary>
        /// Show Document Preferences dialog to allow the user to configure how to draw Drill symbols.
        /// </summary>
        public void ShowDrillSymbolsDialog()
        {
            // Prefers the PCB editor view of this board's document, falling back to the current
            // view when there is no board or that view cannot be found, so the preferences open
            // against this board.
            IServerDocumentView serverView = DXP.GlobalVars.Client.GetCurrentView();
            if (this.board != null)
            {
                IServerDocument doc = DXP.GlobalVars.Client.GetDocumentByPath(this.board.GetState_FileName());
                IServerDocumentView pcbView = doc?.GetViewByName("PCBEditor");
                if (pcbView != null)
                {
                    serverView = pcbView;
                }
            }

            // The parameter string selects the drill symbols tab of the document preferences; it
            // is passed by ref as the routing call requires.
            string tab = "Tab = DrillSymbols";
            DXP.Utils.MessageRouterSendCommandToModule("PCB:DocumentPreferences", ref tab, serverView);
        }

        /// <summary>
        /// Blocks are matched by type in Load and SaveAdvancedSettings, so their registration order
        /// only affects the order in which they are visited.
        /// </summary>
        private IConfigurableSection GetAdvancedSection()
        {
            AdvancedSettings section = new AdvancedSettings(Resource.PrintPreviewDialog_Advanced_TabHeader, true);

            section.RegisterSettingsBlock(new DesignatorPrintSettings(Resource.PrintPreviewDialog_Advanced_DesignatorPrintSettings, true));
            section.RegisterSettingsBlock(new AdvancedPageOptionsSettings(Resource.PrintPreviewDialog_Advanced_Options, true));
            section.RegisterSettingsBlock(new ReplaceFontsSettings(Resource.PrintPreviewDialog_Advanced_ReplaceStrokeFonts, true));
            section.RegisterSettingsBlock(new ColorSettings(Resource.PrintPreviewDialog_Advanced_ColorsSettings, true));

            return section;
        }

        /// <summary>
        /// Replays the snapshot taken at the last load through the public setters. Of these, only
        /// SetUseNetOverrideColor calls ApplyChanges itself; the designator setter writes to the
        /// generator, and the font flags are local or staged in the preferences.
        /// </summary>
        private void RestoreAdvancedSettings()
        {
            SetPrintPhysicalDesignators(printPhysicalDesignatorsInitialState);
            SetUseNetOverrideColor(netColorOverrideInitialState);
            SetPrintKeepoutObjects(printKeepOutsInitialState);

            SetEnableFontReplacement(enableFontReplacementInitialState);
            SetReplaceDefaultFont(replaceFontDefaultInitialState);
            SetDefaultFont(defaultFontInitialState);
            SetReplaceSerifFont(replaceFontSerifInitialState);
            SetSerifFont(serifFontInitialState);
            SetReplaceSansSerifFont(replaceFontSansSerifInitialState);
            SetSansSerifFont(sansSerifFontInitialState);
        }

        /// <summary>
        /// Skips when the advanced section was never requested or there are no preferences. Each
        /// block is written through its own setters, and a single ApplyChanges at the end commits
        /// all staged preference values together.
        /// </summary>
        private void SaveAdvancedSettings()
        {
            if (advancedSection == null || advancedPreferences == null)
            {
                return;
            }

            foreach (IConfigurableSectionBlock block in advancedSection.SettingsBlocks)
            {
                if (block is DesignatorPrintSettings designatorPrintSettings)
                {
                    SaveDesignatorPrintSettings(designatorPrintSettings);
                }
                else if (block is AdvancedPageOptionsSettings advancedPageOptionsSettings)
                {
                    SaveAdvancedPageOptionsSettings(advancedPageOptionsSettings);
                }
                else if (block is ReplaceFontsSettings replaceFontsSettings)
                {
                    SaveReplaceFontsSettings(replaceFontsSettings);
                }
                else if (block is ColorSettings colorSettings)
                {
                    SaveColorSettings(colorSettings);
                }
            }

            advancedPreferences.ApplyChanges();
        }

        /// <summary>
        /// Loading also takes the initial-state snapshots, so calling it again moves the restore
        /// point to the values current at that moment.
        /// </summary>
        private void LoadAdvancedSettings(IConfigurableSection section)
        {
            if (section == null || advancedPreferences == null)
            {
                return;
            }

            foreach (IConfigurableSectionBlock block in section.SettingsBlocks)
            {
                if (block is DesignatorPrintSettings designatorPrintSettings)
                {
                    LoadDesignatorPrintSettings(designatorPrintSettings);
                }
                else if (block is AdvancedPageOptionsSettings advancedPageOptionsSettings)
                {
                    LoadAdvancedPageOptionsSettings(advancedPageOptionsSettings);
                }
                else if (block is ReplaceFontsSettings replaceFontsSettings)
                {
                    LoadReplaceFontsSettings(replaceFontsSettings);
                }
                else if (block is ColorSettings colorSettings)
                {
                    LoadColorSettings(colorSettings);
                }
            }
        }

        #region Colors Settings
        /// <summary>
        /// The loaded value is also recorded as the restore point for the net colour override.
        /// </summary>
        private void LoadColorSettings(ColorSettings parameters)
        {
            parameters.UseNetOverrideColor = GetUseNetOverrideColor();
            netColorOverrideInitialState = parameters.UseNetOverrideColor;
        }

        /// <summary>
        /// Gets whether the net color override is used.
        /// </summary>
        public bool GetUseNetOverrideColor()
        {
            // Falls back to true when there are no advanced preferences.
            return advancedPreferences?.GetState_NetColorOverride() ?? true;
        }

        private void SaveColorSettings(ColorSettings parameters)
        {
            SetUseNetOverrideColor(parameters.UseNetOverrideColor);
        }

        /// <summary>
        /// Sets whether the net color override is used.
        /// </summary>
        public void SetUseNetOverrideColor(bool value)
        {
            // Unlike the font and keep-out setters, this one calls ApplyChanges right away rather
            // than waiting for a save.
            advancedPreferences?.SetState_NetColorOverride(value);
            advancedPreferences?.ApplyChanges();
        }
        #endregion Colors Settings

        #region Replace Fonts
        /// <summary>
        /// Each value is read, pushed into the block and copied into its initial-state field in
        /// pairs, so the snapshot equals exactly what the block first showed.
        /// </summary>
        private void LoadReplaceFontsSettings(ReplaceFontsSettings parameters)
        {
            parameters.EnableFontReplacement = GetEnableFontReplacement();
            enableFontReplacementInitialState = parameters.EnableFontReplacement;
            parameters.ReplaceDefaultFont = GetReplaceDefaultFont();
            replaceFontDefaultInitialState = parameters.ReplaceDefaultFont;
            parameters.ReplaceSerifFont = GetReplaceSerifFont();
            replaceFontSerifInitialState = parameters.ReplaceSerifFont;
            parameters.ReplaceSansSerifFont = GetReplaceSansSerifFont();
            replaceFontSansSerifInitialState = parameters.ReplaceSansSerifFont;
            parameters.DefaultFont = GetDefaultFont();
            defaultFontInitialState = parameters.DefaultFont;
            parameters.SerifFont = GetSerifFont();
            serifFontInitialState = parameters.SerifFont;
            parameters.SansSerifFont = GetSansSerifFont();
            sansSerifFontInitialState = parameters.SansSerifFont;
        }

        /// <summary>
        /// Returns <c>true</c> if Fonts need to be replaced; otherwise returns <c>false</c>.
        /// </summary>
        public bool GetEnableFontReplacement()
        {
            // Comes from the pages rather than the preferences; LoadPageSettings sets it, or
            // SetEnableFontReplacement.
            return enableFontReplacement;
        }

        /// <summary>
        /// Returns <c>true</c> if the default stroke font needs to be replaced.
        /// </summary>
        public bool GetReplaceDefaultFont()
        {
            // The replace flags fall back to true without preferences.
            return advancedPreferences?.GetState_SubstituteDefaultFont() ?? true;
        }

        /// <summary>
        /// Returns the name of the default font to be used when TrueType text is converted
        /// to Stroke font text and is being drawn with the default font.
        /// </summary>
        public string GetDefaultFont()
        {
            // Fallback names: default and sans-serif fonts use DefaultFontName, the serif font
            // uses DefaultSerifFontName.
            return advancedPreferences?.GetState_DefaultFontName() ?? DefaultFontName;
        }

        /// <summary>
        /// Returns <c>true</c> if the serif stroke font needs to be replaced.
        /// </summary>
        public bool GetReplaceSerifFont()
        {
            return advancedPreferences?.GetState_SubstituteSerifFont() ?? true;
        }

        /// <summary>
        /// Returns the name of the serif font to be used when TrueType text is converted
        /// to Stroke font text and is being drawn with the serif font.
        /// </summary>
        public string GetSerifFont()
        {
            return advancedPreferences?.GetState_SerifFontName() ?? DefaultSerifFontName;
        }

        /// <summary>
        /// Returns <c>true</c> if the san-serif stroke font needs to be replaced.
        /// </summary>
        public bool GetReplaceSansSerifFont()
        {
            return advancedPreferences?.GetState_SubstituteSansSerifFont() ?? true;
        }

        /// <summary>
        /// Returns the name of the sans-serif font to be used when TrueType text is converted
        /// to Stroke font text and is being drawn with the sans-serif font.
        /// </summary>
        public string GetSansSerifFont()
        {
            return advancedPreferences?.GetState_SansSerifFontName() ?? DefaultFontName;
        }

        /// <summary>
        /// Writes the three replace flags and font names; the enable flag is not written here and
        /// keeps the value SetEnableFontReplacement or the page load last gave it.
        /// </summary>
        private void SaveReplaceFontsSettings(ReplaceFontsSettings parameters)
        {
            SetReplaceDefaultFont(parameters.ReplaceDefaultFont);
            SetDefaultFont(parameters.DefaultFont);
            SetReplaceSerifFont(parameters.ReplaceSerifFont);
            SetSerifFont(parameters.SerifFont);
            SetReplaceSansSerifFont(parameters.ReplaceSansSerifFont);
            SetSansSerifFont(parameters.SansSerifFont);
        }

        /// <summary>
        /// Sets to <c>true</c> if Fonts need to be replaced; otherwise sets to <c>false</c>.
        /// </summary>
        public void SetEnableFontReplacement(bool value)
        {
            // Only changes the local flag; no printout and no preference is updated by this call.
            enableFontReplacement = value;
        }

        /// <summary>
        /// Sets to <c>true</c> if the default stroke font needs to be replaced.
        /// </summary>
        public void SetReplaceDefaultFont(bool value)
        {
            // Staged in the preferences; it takes effect through a later ApplyChanges, as in
            // SaveAdvancedSettings.
            advancedPreferences?.SetState_SubstituteDefaultFont(value);
        }

        /// <summary>
        /// Sets the name of the default font to be used when TrueType text is converted
        /// to Stroke font text and is being drawn with the default font.
        /// </summary>
        public void SetDefaultFont(string value)
        {
            // A null or empty name is replaced with DefaultFontName before it reaches the
            // preferences, e.g. an empty string stores the default font constant; the serif and
            // sans-serif setters below do the same with their own fallbacks.
            advancedPreferences?.SetState_DefaultFontName(string.IsNullOrEmpty(value) ? DefaultFontName : value);
        }

        /// <summary>
        /// Sets to <c>true</c> if the serif stroke font needs to be replaced.
        /// </summary>
        public void SetReplaceSerifFont(bool value)
        {
            advancedPreferences?.SetState_SubstituteSerifFont(value);
        }

        /// <summary>
        /// Sets the name of the serif font to be used when TrueType text is converted
        /// to Stroke font text and is being drawn with the serif font.
        /// </summary>
        public void SetSerifFont(string value)
        {
            advancedPreferences?.SetState_SerifFontName(string.IsNullOrEmpty(value) ? DefaultSerifFontName : value);
        }

        /// <summary>
        /// Sets to <c>true</c> if the sans-serif stroke font needs to be replaced.
        /// </summary>
        public void SetReplaceSansSerifFont(bool value)
        {
            advancedPreferences?.SetState_SubstituteSansSerifFont(value);
        }

        /// <summary>
        /// Sets the name of the sans-serif font to be used when TrueType text is converted
        /// to Stroke font text and is being drawn with the sans-serif font.
        /// </summary>
        public void SetSansSerifFont(string value)
        {
            advancedPreferences?.SetState_SansSerifFontName(string.IsNullOrEmpty(value) ? DefaultFontName : value);
        }
        #endregion Replace Fonts

        #region Advanced Page Options
        /// <summary>
        /// The loaded keep-out flag is also recorded as its restore point.
        /// </summary>
        private void LoadAdvancedPageOptionsSettings(AdvancedPageOptionsSettings parameters)
        {
            parameters.PrintKeepoutObjects = GetPrintKeepoutObjects();
            printKeepOutsInitialState = parameters.PrintKeepoutObjects;
        }

        /// <summary>
        /// Returns <c>true</c> if keep out objects need to be printed; otherwise returns <c>false</c>.
        /// </summary>
        public bool GetPrintKeepoutObjects()
        {
            // Falls back to true without preferences.
            return advancedPreferences?.GetState_PrintKeepOuts() ?? true;
        }

        private void SaveAdvancedPageOptionsSettings(AdvancedPageOptionsSettings parameters)
        {
            SetPrintKeepoutObjects(parameters.PrintKeepoutObjects);
        }

        /// <summary>
        /// Sets to <c>true</c> if keep out objects need to be printed; otherwise sets to <c>false</c>.
        /// </summary>
        public void SetPrintKeepoutObjects(bool value)
        {
            advancedPreferences?.SetState_PrintKeepOuts(value);
        }
        #endregion Advanced Page Options

        #region Designator Print Settings
        private void LoadDesignatorPrintSettings(DesignatorPrintSettings parameters)
        {
            parameters.PrintPhysicalDesignators = GetPrintPhysicalDesignators();
            printPhysicalDesignatorsInitialState = parameters.PrintPhysicalDesignators;
        }

        /// <summary>
        /// Gets whether the physical designator is printed.
        /// </summary>
        public bool GetPrintPhysicalDesignators()
        {
            // Only the physical display mode reads as true; any other mode, or a missing
            // generator, reads as false.
            var generator = this.generator;
            if (generator == null)
            {
                return false;
            }

            return generator.GetState_DesignatorDisplayMode() == TDesignatorDisplayMode.eDesignatorDisplayMode_Physical;
        }

        private void SaveDesignatorPrintSettings(DesignatorPrintSettings parameters)
        {
            SetPrintPhysicalDesignators(parameters.PrintPhysicalDesignators);
        }

        /// <summary>
        /// Sets whether the physical designator is printed.
        /// </summary>
        public void SetPrintPhysicalDesignators(bool value)
        {
            // false selects logical mode, so a load and save round trip turns any mode other than
            // physical into logical.
            generator?.SetState_DesignatorDisplayMode(value ? TDesignatorDisplayMode.eDesignatorDisplayMode_Physical : TDesignatorDisplayMode.eDesignatorDisplayMode_Logical);
        }
        #endregion Designator Print Settings

        /// <summary>
        /// Reloads the preference defaults, then copies the grayscale, monochrome and full colour
        /// of every cached layer back from the preferences so the layer models match them.
        /// ApplyChanges is not called here; RegeneratePages and SaveAdvancedSettings do that.
        /// </summary>
        public void ResetAdvancedSettingsToDefault()
        {
            if (advancedPreferences == null)
            {
                return;
            }

            advancedPreferences.LoadFromDefault();

            foreach (var layer in availableLayers)
            {
                if (layer.Value != null)
                {
                    // Preference colours are unsigned values cast to int for
                    // ColorUtils.PcbColorToColor.
                    layer.Value.GrayColor = ColorUtils.PcbColorToColor((int)advancedPreferences.GetState_GrayScaleColor(layer.Key));
                    layer.Value.MonochromeColor = ColorUtils.PcbColorToColor((int)advancedPreferences.GetState_MonochromeColor(layer.Key));
                    layer.Value.FullColor = ColorUtils.PcbColorToColor((int)advancedPreferences.GetState_ColorScaleColor(layer.Key));
                }
            }
        }

        public void SaveAdvancedSettingsAsDefault()
        {
            advancedPreferences?.SaveAsDefault();
        }

        /// <summary>
        /// Copies every system layer colour into the full-colour preference, including layers
        /// missing from the cache, and refreshes the full colour of cached layers. Grayscale and
        /// monochrome colours are left untouched, and nothing changes when system options or their
        /// iterator are unavailable.
        /// </summary>
        public void RetrieveLayerColorsFromPcb()
        {
            var option = pcbIntf?.GetState_SystemOptions();
            var iterator = option?.LayerColorIterator();
            if (iterator == null)
            {
                return;
            }

            // Puts the iterator before the first entry so the first Next call lands on the first
            // layer.
            iterator.SetBeforeFirst();
            while (iterator.Next())
            {
                var layer = iterator.Layer();
                var color = pcbIntf.GetState_SystemOptions().GetState_LayerColors_V7(layer);
                advancedPreferences.SetState_ColorScaleColor(iterator.Layer(), color);

                if (availableLayers.ContainsKey(layer))
                {
                    availableLayers[layer].FullColor = ColorUtils.PcbColorToColor((int)(color));
                }
            }

            advancedPreferences?.ApplyChanges();
        }
        #endregion Advanced Settings

        #region General Settings
        /// <summary>
        /// Blocks are matched by type when loading and saving, and are registered in the order the
        /// save writes them.
        /// </summary>
        private IConfigurableSection GetGeneralSection()
        {
            GeneralSettings section = new GeneralSettings(Melnotro.Common.Dialogs.Properties.Resources.PrintPreviewDialog_GeneralSection_Title, true);

            section.RegisterSettingsBlock(new PrintersSettings(Melnotro.Common.Dialogs.Properties.Resources.PrintPreviewDialog_PrinterAndPresetsSettings_Title, true));
            section.RegisterSettingsBlock(new PageSettings(Melnotro.Common.Dialogs.Properties.Resources.PrintPreviewDialog_PageSettings_Title, true, true));
            section.RegisterSettingsBlock(new ScaleAndPositionSettings(Melnotro.Common.Dialogs.Properties.Resources.PrintPreviewDialog_ScaleAndPositionSettings_Title, true));
            section.RegisterSettingsBlock(new AreaToPrintSettings(Melnotro.Common.Dialogs.Properties.Resources.PrintPreviewDialog_AreaToPoint_Title, true));

            return section;
        }

        /// <summary>
        /// Skips until the general section exists. The printer block comes first in the section, so
        /// SetPrinter retargets the settings before SetPageSize matches paper names against that
        /// target printer's paper kinds.
        /// </summary>
        private void SaveGeneralSettings()
        {
            if (generalSection == null || settings == null)
            {
                return;
            }

            foreach (IConfigurableSectionBlock block in generalSection.SettingsBlocks)
            {
                if (block is PrintersSettings printersSettings)
                {
                    SavePrinterSettings(printersSettings);
                }
                else if (block is PageSettings pageSettings)
                {
                    SavePageSettings(pageSettings);
                }
                else if (block is ScaleAndPositionSettings scaleAndPositionSettings)
                {
                    SaveScaleAndPositionSettings(scaleAndPositionSettings);
                }
                else if (block is AreaToPrintSettings areaToPrintSettings)
                {
                    SaveAreaToPrintSettings(areaToPrintSettings);
                }
            }
        }

        /// <summary>
        /// Reads every general block back from the settings; ApplyPrinterSettings calls this after
        /// a printer change to refresh the blocks.
        /// </summary>
        private void LoadGeneralSettings(IConfigurableSection section)
        {
            if (section == null || settings == null)
            {
                return;
            }

            foreach (IConfigurableSectionBlock block in section.SettingsBlocks)
            {
                if (block is PrintersSettings printersSettings)
                {
                    LoadPrinterSettings(printersSettings);
                }
                else if (block is PageSettings pageSettings)
                {
                    LoadPageSettings(pageSettings);
                }
                else if (block is ScaleAndPositionSettings scaleAndPositionSettings)
                {
                    LoadScaleAndPositionSettings(scaleAndPositionSettings);
                }
                else if (block is AreaToPrintSettings areaToPrintSettings)
                {
                    LoadAreaToPrintSettings(areaToPrintSettings);
                }
            }
        }

        #region Page Settings
        /// <summary>
        /// Fills orientation, colour set and page size from the current print settings.
        /// </summary>
        private void LoadPageSettings(PageSettings pageSettings)
        {
            pageSettings.Orientation = GetOrientation();
            pageSettings.ColorSet = GetColorSet();
            pageSettings.PageSize = GetPageSize();
        }

        /// <summary>
        /// Returns current page orientation.
        /// </summary>
        public override PageOrientation GetOrientation()
        {
            // Without settings the nullable orientation is null, which is not the landscape key,
            // so it reads as Portrait.
            int? orientation = settings?.GetState_Orientation();
            return orientation == LandscapeOrientationInternalKey ? PageOrientation.Landscape : PageOrientation.Portrait;
        }

        /// <summary>
        /// Returns current color set of the page.
        /// </summary>
        public override PageColorSet GetColorSet()
        {
            return GetColorSet(settings?.GetState_PrintKind());
        }

        /// <summary>
        /// Returns the current page size.
        /// </summary>
        public override string GetPageSize()
        {
            // Returns the settings' current paper name when there is one. Otherwise it uses the
            // selected printer's current paper kind; in output-job mode it also tells the user the
            // paper kind changed and writes that kind, or the model's default paper size, into the
            // settings. Outside output jobs nothing is written. A printer not in the map yields
            // its model's default size.
            IPrinterPaperKindInfo paperSize = settings?.GetState_CurrentPaper();
            if (paperSize == null)
            {
                Printer defaultPrinter = GetDefaultPrinter();
                if (printerToPrinterInfoMap.ContainsKey(defaultPrinter))
                {
                    IPrinterPaperKindInfo systemDefaultSize = printerToPrinterInfoMap[defaultPrinter].GetState_CurrentPaperKind();

                    if (isOutputJob)
                    {
                        MessageBox.Show(
                            Resource.PrintPreviewDialog_MessageBox_InformationTitle,
                            Resource.PrintPreviewDialog_MessageBox_PaperKindChanged,
                            MessageBoxImage.Information,
                            DialogButtons.Ok);
                        if (systemDefaultSize != null)
                        {
                            string pageSize = systemDefaultSize.GetState_Name();
                            if (!string.IsNullOrEmpty(pageSize))
                            {
                                SetPageSize(pageSize);
                            }
                            // The name is returned even when it is null or empty, in which case no
                            // paper is set.
                            return pageSize;
                        }

                        SetPageSize(defaultPrinter.DefaultPaperSize);
                        return defaultPrinter.DefaultPaperSize;
                    }

                    // Outside output jobs the printer's current kind name is only reported,
                    // falling back to the model's default size.
                    return (systemDefaultSize == null) ? defaultPrinter.DefaultPaperSize : systemDefaultSize.GetState_Name();
                }
                return defaultPrinter.DefaultPaperSize;
            }
            return paperSize.GetState_Name();
        }

        private void SavePageSettings(PageSettings parameters)
        {
            SetOrientation(parameters.Orientation);
            SetColorSet(parameters.ColorSet);
            SetPageSize(parameters.PageSize);
        }

        /// <summary>
        /// Sets the page orientation.
        /// </summary>
        public override void SetOrientation(PageOrientation orientation)
        {
            // Anything other than Landscape is stored as the portrait key.
            settings?.SetState_Orientation(orientation == PageOrientation.Landscape ? LandscapeOrientationInternalKey : PortraitOrientationInternalKey);
        }

        /// <summary>
        /// Sets the color set of the page.
        /// </summary>
        public override void SetColorSet(PageColorSet pageColorSet)
        {
            settings?.SetState_PrintKind(GetPrintKind(pageColorSet));
        }

        /// <summary>
        /// Sets the page size.
        /// </summary>
        public override void SetPageSize(string pageSize)
        {
            // Makes every target-printer paper kind whose name matches, ignoring case, the current
            // paper, e.g. "a4" selects a kind named "A4"; an unknown name leaves the current paper
            // as it was, and when several kinds match, the last one set stays current.
            IEnhancedPrinterInfo currentPrinter = settings?.GetState_TargetPrinter();
            if (currentPrinter == null)
            {
                return;
            }

            for (int i = 0; i < currentPrinter.GetState_PaperKindCount(); i++)
            {
                IPrinterPaperKindInfo paperSize = currentPrinter.GetState_PaperKind(i);
                if (string.Equals(pageSize, paperSize?.GetState_Name(), StringComparison.OrdinalIgnoreCase))
                {
                    settings?.SetState_CurrentPaper(paperSize);
                }
            }
        }

        /// <summary>
        /// Any colour set other than black-and-white or grayscale, FullColor included, maps to
        /// colour printing.
        /// </summary>
        private TPrintKind GetPrintKind(PageColorSet colorSet)
        {
            switch (colorSet)
            {
                case PageColorSet.BlackAndWhite:
                    return TPrintKind.eMonochrome;
                case PageColorSet.GrayScale:
                    return TPrintKind.eGrayScale;
                default:
                    return TPrintKind.eColor;
            }
        }

        /// <summary>
        /// A missing settings object or an unknown print kind reads as FullColor.
        /// </summary>
        private PageColorSet GetColorSet(TPrintKind? printKind)
        {
            if (printKind == null)
            {
                return PageColorSet.FullColor;
            }

            switch (printKind.Value)
            {
                case TPrintKind.eColor:
                    return PageColorSet.FullColor;
                case TPrintKind.eGrayScale:
                    return PageColorSet.GrayScale;
                case TPrintKind.eMonochrome:
                    return PageColorSet.BlackAndWhite;
                default:
                    return PageColorSet.FullColor;
            }
        }
        #endregion Page Settings

        #region Scale And Position Settings
        /// <summary>
        /// Fills scale, centring, scale mode and offsets from the settings.
        /// </summary>
        private void LoadScaleAndPositionSettings(ScaleAndPositionSettings parameters)
        {
            parameters.Scale = GetScale();
            parameters.CenterByHorizontal = GetCenterByHorizontal();
            parameters.CenterByVertical = GetCenterByVertical();
            parameters.ScaleMode = GetScaleMode();
            parameters.HorizontalOffset = GetHorizontalOffset();
            parameters.VerticalOffset = GetVerticalOffset();
        }

        /// <summary>
        /// Returns the scale factor. The value is between 0 and 100. 100 represents 100 percents, 50 represents 50 percents.
        /// </summary>
        public override int GetScale()
        {
            // The settings hold scale as a fraction; it is multiplied by 100 and rounded, e.g.
            // 1.254 becomes 125 and 0.5 becomes 50, and without settings the fallback 1 reads as
            // 100.
            return (int)Math.Round((settings?.GetState_Scale() ?? 1) * 100);
        }

        /// <summary>
        /// Returns the current scale mode.
        /// </summary>
        public override ScaleMode GetScaleMode()
        {
            return GetScaleMode(settings?.GetState_ScaleMode());
        }

        /// <summary>
        /// Gets the horizontal mils offset value from printer driver.
        /// </summary>
        public override int GetHorizontalOffset()
        {
            if (settings == null)
            {
                return 0;
            }

            // The settings value is multiplied by 10000; SetHorizontalOffset divides by 10000 with
            // integer division, so a remainder is dropped, e.g. 25000 is stored as 2 and reads
            // back as 20000. The vertical offset works the same way.
            return settings.GetState_HorizontalOffset() * 10000;
        }

        /// <summary>
        /// Gets the vertical mils offset value from printer driver.
        /// </summary>
        public override int GetVerticalOffset()
        {
            if (settings == null)
            {
                return 0;
            }

            return settings.GetState_VerticalOffset() * 10000;
        }

        /// <summary>
        /// Returns whether the page is centered by the horizontal or not.
        /// </summary>
        public override bool GetCenterByHorizontal()
        {
            return settings?.GetState_CenterHorizontal() ?? false;
        }

        /// <summary>
        /// Returns whether the page is centered by the vertical or not.
        /// </summary>
        public override bool GetCenterByVertical()
        {
            return settings?.GetState_CenterVertical() ?? false;
        }

        /// <summary>
        /// Order matters: SetScale switches the mode to standard, and SetScaleMode runs after it so
        /// the mode chosen in the block is the one kept, e.g. FitToPage survives a save.
        /// </summary>
        private void SaveScaleAndPositionSettings(ScaleAndPositionSettings parameters)
        {
            SetScale(parameters.Scale);
            SetScaleMode(parameters.ScaleMode);
            SetHorizontalOffset(parameters.HorizontalOffset);
            SetVerticalOffset(parameters.VerticalOffset);
            SetCenterByHorizontal(parameters.CenterByHorizontal);
            SetCenterByVertical(parameters.CenterByVertical);
        }

        /// <summary>
        /// Sets the scale factor, need to set ScaleMode to "use scale factor" in case if it is Fit to page to let scaling work.
        /// </summary>
        public override void SetScale(int scale)
        {
            // The percentage becomes a fraction, e.g. 150 becomes 1.5. Any mode other than
            // standard, shrink-to-fit included, is switched to standard here.
            double doubleScale = (double)scale / 100;
            settings?.SetState_Scale(doubleScale);

            var scaleMode = settings?.GetState_ScaleMode();
            if (scaleMode != TPrintScaleMode.ePrintStandard)
            {
                settings?.SetState_ScaleMode(TPrintScaleMode.ePrintStandard);
            }
        }

        /// <summary>
        /// Sets whether the page is centered by the horizontal or not.
        /// </summary>
        public override void SetCenterByHorizontal(bool value)
        {
            settings?.SetState_CenterHorizontal(value);
        }

        /// <summary>
        /// Sets whether the page is centered by the vertical or not.
        /// </summary>
        public override void SetCenterByVertical(bool value)
        {
            settings?.SetState_CenterVertical(value);
        }

        /// <summary>
        /// Sets the current scale mode.
        /// </summary>
        public override void SetScaleMode(ScaleMode scaleMode)
        {
            settings?.SetState_ScaleMode(GetPrintScaleMode(scaleMode));
        }

        /// <summary>
        /// Sets the horizontal mils offset value into printer driver.
        /// </summary>
        public override void SetHorizontalOffset(int horizontalOffset)
        {
            int result = horizontalOffset / 10000;
            settings?.SetState_HorizontalOffset(result);
        }

        /// <summary>
        /// Sets the vertical mils offset value into printer driver.
        /// </summary>
        public override void SetVerticalOffset(int verticalOffset)
        {
            int result = verticalOffset / 10000;
            settings?.SetState_VerticalOffset(result);
        }

        private TPrintScaleMode GetPrintScaleMode(ScaleMode scaleMode)
        {
            // Only UseScaleFactor maps to standard printing; every other mode becomes
            // fit-document-on-page.
            return scaleMode == ScaleMode.UseScaleFactor ? TPrintScaleMode.ePrintStandard : TPrintScaleMode.ePrintScaleFitDocumentOnPage;
        }

        /// <summary>
        /// Shrink-to-fit reads as UseScaleFactor, so after a load and save it is written back as
        /// standard.
        /// </summary>
        private ScaleMode GetScaleMode(TPrintScaleMode? printScaleMode)
        {
            if (printScaleMode == null)
            {
                return ScaleMode.UseScaleFactor;
            }

            switch (printScaleMode)
            {
                case TPrintScaleMode.ePrintStandard:
                case TPrintScaleMode.ePrintScaleShrinkToFit:
                    return ScaleMode.UseScaleFactor;
                case TPrintScaleMode.ePrintScaleFitDocumentOnPage:
                    return ScaleMode.FitToPage;
                default:
                    return ScaleMode.UseScaleFactor;
            }
        }
        #endregion Scale And Position Settings

        #region Printers Settings
        /// <summary>
        /// With all pages selected the stop page shown is the generated page count, which is 0
        /// before generation, instead of the stored end.
        /// </summary>
        private void LoadPrinterSettings(PrintersSettings parameters)
        {
            parameters.Printer = GetPrinter();
            parameters.Copies = GetCopies();
            parameters.StartPage = GetStartPage();
            parameters.PrintRange = GetPrintRange();
            parameters.StopPage = (parameters.PrintRange == PrintRange.All) ? GetPagesCount() : GetStopPage();
        }

        /// <summary>
        /// Gets the selected printer.
        /// </summary>
        public override Printer GetPrinter()
        {
            // Same model as GetDefaultPrinter: the printer currently selected in this repository.
            return defaultPrinter;
        }

        /// <summary>
        /// Returns the number of copies of the page that should be printed.
        /// </summary>
        public override int GetCopies()
        {
            // One copy when there are no settings.
            return settings?.GetState_CopiesCount() ?? 1;
        }

        /// <summary>
        /// Returns the number of the page, with which printing should be started. 
        /// </summary>
        public override int GetStartPage()
        {
            // A stored start of 0 is treated as unset and reads as page 1.
            int startPage = settings?.GetState_StartRange() ?? 0;
            return startPage == 0 ? 1 : startPage;
        }

        /// <summary>
        /// Returns the number of the page, with which printing should be stopped.
        /// </summary>
        public override int GetStopPage()
        {
            int stopPage = settings?.GetState_EndRange() ?? 0;
            // A stored end of 0 reads as the metafile count, or 1 without settings, e.g. end 0
            // with 4 generated pages gives 4.
            return stopPage == 0 ? settings?.GetState_MetafilesCount() ?? 1 : stopPage;
        }

        /// <summary>
        /// Printer first, then start and stop pages and copies, and the print range last.
        /// </summary>
        private void SavePrinterSettings(PrintersSettings parameters)
        {
            SetPrinter(parameters.Printer);
            SetStartPage(parameters.StartPage);
            SetStopPage(parameters.StopPage);
            SetCopies(parameters.Copies);
            SetPrintRange(parameters.PrintRange);
        }

        /// <summary>
        /// Sets the selected printer.
        /// </summary>
        public override void SetPrinter(Printer printer)
        {
            // Null or unknown models are ignored, as they have no printer info to target; on
            // success the model also becomes the selected printer.
            if (printer != null && printerToPrinterInfoMap.ContainsKey(printer))
            {
                settings?.SetState_TargetPrinter(printerToPrinterInfoMap[printer]);
                defaultPrinter = printer;
            }
        }

        /// <summary>
        /// Sets the number of copies of the page that should be printed. 
        /// </summary>
        public override void SetCopies(int value)
        {
            settings?.SetState_CopiesCount(value);
        }

        /// <summary>
        /// Sets the number of the page, with which printing should be started.
        /// </summary>
        public override void SetStartPage(int value)
        {
            settings?.SetState_StartRange(value);
        }

        /// <summary>
        /// Sets the number of the page, with which printing should be stopped.
        /// </summary>
        public override void SetStopPage(int value)
        {
            settings?.SetState_EndRange(value);
        }

        /// <summary>
        /// Returns the printing range when printing.
        /// </summary>
        public override PrintRange GetPrintRange()
        {
            // Without settings the PrintRange enum's default value is returned.
            return settings != null ? GetPrintRange(settings.GetState_PrintRange()) : default;
        }

        /// <summary>
        /// Printing the current page and printing a range both read as SpecificRange, so this
        /// mapping does not produce CurrentPage.
        /// </summary>
        private PrintRange GetPrintRange(TPrintRange value)
        {
            switch (value)
            {
                case TPrintRange.ePrintAllPages:
                    return PrintRange.All;
                case TPrintRange.ePrintRange:
                case TPrintRange.ePrintCurrent:
                    return PrintRange.SpecificRange;
                default:
                    return PrintRange.All;
            }
        }

        /// <summary>
        /// Sets the printing range when printing.
        /// </summary>
        public override void SetPrintRange(PrintRange value)
        {
            settings?.SetState_PrintRange(GetPrintRange(value));
        }

        /// <summary>
        /// CurrentPage is stored as a range, so after reloading it appears as SpecificRange.
        /// </summary>
        private TPrintRange GetPrintRange(PrintRange value)
        {
            switch (value)
            {
                case PrintRange.All:
                    return TPrintRange.ePrintAllPages;
                case PrintRange.CurrentPage:
                case PrintRange.SpecificRange:
                    return TPrintRange.ePrintRange;
                default:
                    return TPrintRange.ePrintAllPages;
            }
        }
        #endregion Printers Settings

        #region Area To Print Settings
        /// <summary>
        /// Reads the area kind and both corners straight from the generator.
        /// </summary>
        private void LoadAreaToPrintSettings(AreaToPrintSettings parameters)
        {
            parameters.EntireSheet = GetEntireSheet();
            parameters.TopRightPointX = GetTopRightPointX();
            parameters.TopRightPointY = GetTopRightPointY();
            parameters.BottomLeftPointX = GetBottomLeftPointX();
            parameters.BottomLeftPointY = GetBottomLeftPointY();
        }

        /// <summary>
        /// Returns whether the entire sheet will be printed
        /// </summary>
        public override bool GetEntireSheet()
        {
            var generator = this.generator;
            if (generator == null)
            {
                return false;
            }

            // Only the design-extent area counts as the entire sheet; a specific area, or no
            // generator, reads as false.
            return generator.GetState_PrintArea() == TPCBPrintArea.ePCBPrintArea_DesignExtent;
        }

        /// <summary>
        /// Returns the X coordinate of the Area to print bottom left corner in the PCB from system.
        /// </summary>
        public override int GetBottomLeftPointX()
        {
            // Without a generator the corner getters fall back to a zeroed point, so they report
            // 0.
            TCoordPoint lowerLeft = generator?.GetState_PrintAreaLowerLeftCorner() ?? default;
            return lowerLeft.x;
        }

        /// <summary>
        /// Returns the Y coordinate of the Area to print bottom left corner in the PCB from system.
        /// </summary>
        public override int GetBottomLeftPointY()
        {
            TCoordPoint lowerLeft = generator?.GetState_PrintAreaLowerLeftCorner() ?? default;
            return lowerLeft.y;
        }

        /// <summary>
        /// Returns the X coordinate of the area to print top right corner in the PCB from system. 
        /// </summary>
        public override int GetTopRightPointX()
        {
            TCoordPoint upperRight = generator?.GetState_PrintAreaUpperRightCorner() ?? default;
            return upperRight.x;
        }

        /// <summary>
        /// Returns the Y coordinate of the area to print top right corner in the PCB from system.
        /// </summary>
        public override int GetTopRightPointY()
        {
            TCoordPoint upperRight = generator?.GetState_PrintAreaUpperRightCorner() ?? default;
            return upperRight.y;
        }

        /// <summary>
        /// Both corners are written before the area kind, so they are already in place when the
        /// kind switches to a specific area.
        /// </summary>
        private void SaveAreaToPrintSettings(AreaToPrintSettings parameters)
        {
            TCoordPoint coordinate1 = new TCoordPoint() { x = parameters.TopRightPointX, y = parameters.TopRightPointY };
            TCoordPoint coordinate2 = new TCoordPoint() { x = parameters.BottomLeftPointX, y = parameters.BottomLeftPointY };

            generator?.SetState_PrintAreaLowerLeftCorner(coordinate2);
            generator?.SetState_PrintAreaUpperRightCorner(coordinate1);

            SetEntireSheet(parameters.EntireSheet);
        }

        /// <summary>
        /// Sets whether the entire sheet will be printed.
        /// </summary>
        public override void SetEntireSheet(bool value)
        {
            // false selects the specific area bounded by the stored corners.
            generator?.SetState_PrintArea(value ? TPCBPrintArea.ePCBPrintArea_DesignExtent : TPCBPrintArea.ePCBPrintArea_SpecificArea);
        }

        /// <summary>
        /// Sets the X coordinate of the Area to print bottom left corner in the PCB into system.
        /// </summary>
        public override void SetBottomLeftPointX(int value)
        {
            // Each single-coordinate setter reads the other coordinate of the same corner back
            // from the generator and writes the whole corner, so x and y can be edited one at a
            // time.
            TCoordPoint bottomLeftPoint = new TCoordPoint() { x = value, y = GetBottomLeftPointY() };

            generator?.SetState_PrintAreaLowerLeftCorner(bottomLeftPoint);
        }

        /// <summary>
        /// Sets the Y coordinate of the Area to print bottom left corner in the PCB into system.
        /// </summary>
        public override void SetBottomLeftPointY(int value)
        {
            TCoordPoint bottomLeftPoint = new TCoordPoint() { x = GetBottomLeftPointX(), y = value };

            generator?.SetState_PrintAreaLowerLeftCorner(bottomLeftPoint);
        }

        /// <summary>
        /// Sets the X coordinate of the area to print top right corner in the PCB into system.
        /// </summary>
        public override void SetTopRightPointX(int value)
        {
            TCoordPoint topRightPoint = new TCoordPoint() { x = value, y = GetTopRightPointY() };

            generator?.SetState_PrintAreaUpperRightCorner(topRightPoint);
        }

        /// <summary>
        /// Sets the Y coordinate of the area to print top right corner in the PCB into system.
        /// </summary>
        public override void SetTopRightPointY(int value)
        {
            TCoordPoint topRightPoint = new TCoordPoint() { x = GetTopRightPointX(), y = value };

            generator?.SetState_PrintAreaUpperRightCorner(topRightPoint);
        }

        /// <summary>
        /// Shows window selection to allow the user to choose specific area in Pcb.
        /// </summary>
        /// <param name="window">Pare the window into Pcb editor.</param>
        /// <param name="areaToPrint">Passes area to print setting that will be modified after selecting.</param>
        public override bool SelectSpecificArea(Window window, AreaToPrintSettings areaToPrint)
        {
            // Lets the user pick a rectangle on the board's document and returns whether one was
            // chosen. Without a board or its open document it returns false and changes nothing;
            // on cancel the block stays unchanged.
            if (board == null)
            {
                return false;
            }

            IServerDocument pcbDLLDoc = DXP.GlobalVars.Client.GetDocumentByPath(board.GetState_FileName());
            if (pcbDLLDoc == null)
            {
                return false;
            }

            // The active document is remembered so it can be shown again once the selection ends.
            IServerDocumentView serverView = DXP.GlobalVars.Client.GetCurrentView();
            IServerDocument previousDocument = null;

            if (serverView != null)
            {
                previousDocument = serverView.GetOwnerDocument();
            }

            bool result = false;
            IntPtr windowHandle = new WindowInteropHelper(window).Handle;

            try
            {
                // The dialog is hidden and the main window enabled so the board can take input;
                // finally disables the main window, shows the dialog and reactivates the previous
                // document, even if the selection throws.
                NativeMethods.ShowWindow(windowHandle, NativeMethods.SW_HIDE);
                NativeMethods.EnableWindow(DXP.GlobalVars.Client.GetRealMainWindowHandle(), true);
                DXP.GlobalVars.Client.ShowDocument(pcbDLLDoc);

                // The block's corners go in by ref as the starting rectangle and come back holding
                // the chosen corners.
                int x2 = areaToPrint.TopRightPointX;
                int y2 = areaToPrint.TopRightPointY;
                int x1 = areaToPrint.BottomLeftPointX;
                int y1 = areaToPrint.BottomLeftPointY;

                if (board.ChooseRectangleByCorners(Resource.PrintPreviewDialog_Common_SelectAreaCommandDescription, Resource.PrintPreviewDialog_Common_SelectAreaCommandDescription, ref x1, ref y1, ref x2, ref y2))
                {
                    areaToPrint.TopRightPointX = x2;
                    areaToPrint.TopRightPointY = y2;
                    areaToPrint.BottomLeftPointX = x1;
                    areaToPrint.BottomLeftPointY = y1;
                    // A confirmed selection is written into the block and straight to the
                    // generator, without waiting for SaveAllSettings.
                    SaveAreaToPrintSettings(areaToPrint);

                    result = true;
                }
            }
            finally
            {
                NativeMethods.EnableWindow(DXP.GlobalVars.Client.GetRealMainWindowHandle(), false);
                NativeMethods.ShowWindow(windowHandle, NativeMethods.SW_SHOW);

                if (previousDocument != null)
                {
                    DXP.GlobalVars.Client.ShowDocument(previousDocument);
                }
            }

            return result;
        }
        #endregion Area To Print Settings

        #region Printers Management
        /// <summary>
        /// Printers not in the map are ignored.
        /// </summary>
        public override void SetPrinterAsDefault(Printer printer)
        {
            if (printerToPrinterInfoMap.ContainsKey(printer))
            {
                printerToPrinterInfoMap[printer].SetAsDefault();
            }
        }

        /// <summary>
        /// Shows the printer Properties dialog for the selected printer.
        /// </summary>
        public override bool ShowPrinterSettings(Printer printer)
        {
            // false for printers not in the map; otherwise the result of the printer's own
            // settings dialog.
            return printerToPrinterInfoMap.ContainsKey(printer) && printerToPrinterInfoMap[printer].ShowSettings();
        }

        /// <summary>
        /// Saves the general blocks first so pending edits reach the settings, applies the printer
        /// info, then reloads the blocks so they show the values after the change. Printers not in
        /// the map are ignored.
        /// </summary>
        public override void ApplyPrinterSettings(Printer printer)
        {
            if (printerToPrinterInfoMap.ContainsKey(printer))
            {
                IEnhancedPrinterInfo info = printerToPrinterInfoMap[printer];
                defaultPrinter = printer;

                SaveGeneralSettings();
                settings.ApplyPrinterSettings(info);
                LoadGeneralSettings(generalSection);
            }
        }
        #endregion Printers Management

        /// <summary>
        /// Starts the Windows add-printer wizard through rundll32 and printui.dll; if the process
        /// cannot start, an error box is shown and the exception goes no further.
        /// </summary>
        public override void AddPrinter()
        {
            string application = "printui.dll PrintUIEntry /il";
            ProcessStartInfo processInfo = new ProcessStartInfo();
            processInfo.FileName = "rundll32.exe";
            processInfo.Arguments = application;
            processInfo.WindowStyle = ProcessWindowStyle.Normal;
            try
            {
                Process.Start(processInfo);
            }
            catch (Exception)
            {
                MessageBox.Show(
                    Resource.PrintPreviewDialog_MessageBox_ErrorTitle,
                    Resource.PrintPreviewDialog_MessageBox_CanNotRunPrinterInstalation,
                    MessageBoxImage.Error
                    );
            }
        }

        #endregion General Settings

        #region Pages

        /// <summary>
        /// Fills the page list from the generator and sets enableFontReplacement to true only when
        /// every page substitutes fonts; All is true for an empty list, so a board with no pages
        /// enables replacement.
        /// </summary>
        private void LoadPageSettings(IConfigurableSection section)
        {
            if (section == null)
            {
                return;
            }

            foreach (var block in section.SettingsBlocks)
            {
                if (block is PagesTabContent pagesTabContent)
                {
                    pagesTabContent.Pages = GetPages();
                    enableFontReplacement = pagesTabContent.Pages.All(x => x.SubstituteFonts);
                }
            }
        }

        /// <summary>
        /// A single block lists the pages; LoadPageSettings finds it by type.
        /// </summary>
        private IConfigurableSection GetPageSection()
        {
            PagesSettings pagesSettings = new PagesSettings(Resource.PrintPreviewDialog_Pages_TabHeader, true);
            pagesSettings.RegisterSettingsBlock(new PagesTabContent(Resource.PrintPreviewDialog_Pages_PagesListHeader, true));
            return pagesSettings;
        }

        /// <summary>
        /// Builds one Page per non-null printout in generator order. A new usedLayers set per page
        /// lets layer entries that share a name be matched to distinct board layers within that
        /// page.
        /// </summary>
        public Page[] GetPages()
        {
            List<Page> result = new List<Page>();

            int printOutCount = generator?.GetState_TypedPrintOutCount() ?? 0;
            for (int i = 0; i < printOutCount; i++)
            {
                IPCBPrint_PrintOut printOut = generator?.GetState_TypedPrintOut(i);
                if (printOut != null)
                {
                    int printOutLayerCount = printOut.GetState_PrintOutLayerCount();
                    List<PageLayer> pageLayers = new List<PageLayer>();

                    HashSet<TV7_Layer> usedLayers = new HashSet<TV7_Layer>();
                    for (int j = 0; j < printOutLayerCount; j++)
                    {
                        IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(j);
                        pageLayers.Add(CreatePageLayerByPrintOutLayer(printOutLayer, usedLayers));
                    }

                    // ShowSurfaceMount is true when either top or bottom component inclusion is
                    // on; SetShowSurfaceMount writes both flags together.
                    Page page = new Page
                    {
                        Name = printOut.GetState_PrintOutName(),
                        PageType = GetPageType(printOut.GetState_PrintOutType()),
                        ShowSurfaceMount = printOut.GetState_IncludeTopLayerComponents() || printOut.GetState_IncludeBottomLayerComponents(),
                        ShowThroughHole = printOut.GetState_IncludeMultiLayerComponents(),
                        ShowHoles = printOut.GetState_ShowHoles(),
                        ShowDesignViews = printOut.GetState_IncludeViewports(),
                        MirrorLayers = printOut.GetState_Mirror(),
                        ShowPadNets = printOut.GetState_ShowPadNets(),
                        ShowPadNumbers = printOut.GetState_ShowPadNumbers(),
                        PadFontSize = printOut.GetState_PadNumberFontSize(),
                        SubstituteFonts = printOut.GetState_SubstituteFonts(),
                        Layers = pageLayers
                    };

                    result.Add(page);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Resolves both ids against the cached layers and returns false if either is missing. It
        /// then finds the printout layer named like the old layer, removes it, adds the new layer,
        /// moves it into the old slot and copies the old page layer's draw modes and drill range
        /// onto it. No matching name returns false.
        /// </summary>
        public bool ReplacePrintoutLayer(int pageIdx, PageLayer oldPageLayer, uint newLayerid)
        {
            TV7_Layer oldLayer = availableLayers.Keys.FirstOrDefault(x => x.ID == oldPageLayer.LayerId.ID);
            TV7_Layer newLayer = availableLayers.Keys.FirstOrDefault(x => x.ID == newLayerid);

            if (!availableLayers.ContainsKey(oldLayer) || !availableLayers.ContainsKey(newLayer))
            {
                return false;
            }

            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            for (int i = 0; i < printOut.GetState_PrintOutLayerCount(); i++)
            {
                IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(i);
                TV7_Layer sourceLayer = printOutLayer.GetState_SourceLayer();
                string layerName = board?.LayerName(sourceLayer) ?? printOutLayer.GetState_DisplayName();

                if (string.Equals(layerName, availableLayers[oldLayer].Name))
                {
                    printOut.RemoveLayer(printOutLayer);
                    IPCBPrint_PrintOutLayer newLayerPrintOut = printOut.AddLayer(newLayer);
                    // ChangeLayerPosition takes a relative offset. After removal and append the
                    // new layer is last, at count minus 1, so i - count + 1 moves it back to i.
                    // Example: 5 layers, match at 1; after remove and add the count is 5 again,
                    // the offset is -3 and the layer moves from 4 to 1.
                    printOut.ChangeLayerPosition(newLayerPrintOut, i - printOut.GetState_PrintOutLayerCount() + 1);
                    SavePrintOutLayerSettings(oldPageLayer, newLayerPrintOut);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only when the flags match what GetDefaultPage sets: surface mount, through hole and
        /// design views on; holes, mirroring, pad numbers and pad nets off; pad font size 14. Name,
        /// type, layers and font substitution are not compared.
        /// </summary>
        public bool IsDefaultPageSettings(Page model)
        {
            if (!model.ShowSurfaceMount)
            {
                return false;
            }

            if (!model.ShowThroughHole)
            {
                return false;
            }

            if (!model.ShowDesignViews)
            {
                return false;
            }

            if (model.ShowHoles)
            {
                return false;
            }

            if (model.MirrorLayers)
            {
                return false;
            }

            if (model.ShowPadNumbers)
            {
                return false;
            }

            if (model.ShowPadNets)
            {
                return false;
            }

            if (model.PadFontSize != DefaultPadFontSize)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lazily yields the layer objects of the board's layer stack in iterator order;
        /// GetSignalAndPlaneLayers uses the index in this sequence as stack position.
        /// </summary>
        private IEnumerable<IPCB_LayerObject> GetStackLayers()
        {
            IPCB_LayerObjectIterator iterator = board.GetState_LayerStack().Iterator();
            iterator.SetBeforeFirst();
            while (iterator.Next())
            {
                IPCB_LayerObject layerObj = iterator.LayerObject();
                yield return layerObj;
            }
        }

        /// <summary>
        /// For each cached signal or internal plane layer it reuses the page layer matched by id,
        /// or else by case-insensitive name, or makes a default named layer. Results are sorted by
        /// position in the layer stack. A layer missing from the stack gets the stack length as
        /// position and sorts after the others; OrderBy is stable, so ties keep dictionary order.
        /// </summary>
        public IEnumerable<PageLayer> GetSignalAndPlaneLayers(Page model)
        {
            IList<IPCB_LayerObject> stackLayers = GetStackLayers().ToList();
            IList<PageLayer> pageLayers = model.Layers;
            Dictionary<PageLayer, int> layerToStackPosition = new Dictionary<PageLayer, int>();

            foreach (KeyValuePair<TV7_Layer, Layer> pair in availableLayers)
            {
                V7_Layer v7layer = new V7_Layer(pair.Key);

                if (v7layer.IsSignalLayer() || v7layer.IsInternalPlaneLayer())
                {
                    PageLayer pageLayer = pageLayers.FirstOrDefault(x => x.LayerId.ID == v7layer.ID) ?? pageLayers.FirstOrDefault(x => string.Equals(x.Name, pair.Value.Name, StringComparison.InvariantCultureIgnoreCase));
                    if (pageLayer == null)
                    {
                        pageLayer = GetDefaultPageLayer(pair.Value.Name, PageLayerType.Named);
                        pageLayer.LayerId = v7layer.Data;
                    }

                    // TakeWhile counts the stack entries before the first one with this id, e.g. 2
                    // for the third stack layer.
                    layerToStackPosition.Add(pageLayer, stackLayers.TakeWhile(layerObj => layerObj.V7_LayerID().ID != v7layer.ID).Count());
                }
            }

            return layerToStackPosition
                .OrderBy(x => x.Value)
                .Select(x => x.Key)
                .ToList();
        }

        /// <summary>
        /// Yields coverlay outline, paste mask and solder mask layers; the iterator is used as
        /// passed and not reset, so the caller supplies a fresh one.
        /// </summary>
        private IEnumerable<IPCB_LayerObject> GetMaskLayers(IPCB_LayerObjectIterator iterator)
        {
            while (iterator.Next())
            {
                IPCB_LayerObject layerObj = iterator.LayerObject();
                V7_Layer v7layer = new V7_Layer(iterator.Layer());

                if (v7layer.IsCoverlayOutlineLayer() || v7layer.IsPasteMaskLayer() || v7layer.IsSolderMaskLayer())
                {
                    yield return layerObj;
                }
            }
        }

        /// <summary>
        /// Only for boards whose master stack has more than one substack. Each coverlay outline
        /// layer is matched to the substack whose outline id equals it, giving a top and bottom
        /// pair when the substack has both dielectrics, otherwise the one layer beside an empty
        /// slot. Each group takes the layer's stack id and name, or the board stack's.
        /// </summary>
        private List<PageLayerGroup> GetComponentCoverlayOutlineLayers(Page model)
        {
            List<PageLayerGroup> result = new List<PageLayerGroup>();
            if (board.GetState_MasterStack().SubstackCount() <= 1)
            {
                return result;
            }

            IList<PageLayer> pageLayers = model.Layers;
            foreach (IPCB_LayerObject pcbLayer in GetMaskLayers(board.LayerIterator()))
            {
                V7_Layer v7layer = new V7_Layer(pcbLayer.V7_LayerID());
                if (v7layer.IsCoverlayOutlineTopLayer() || v7layer.IsCoverlayOutlineBottomLayer())
                {
                    // continue moves on to the next substack when this one does not own the layer;
                    // break ends the scan once a group is added or the partner layer object is
                    // missing. With both dielectrics present only the top outline layer starts a
                    // group, so its bottom partner adds no second group.
                    for (int i = 0; i < board.GetState_MasterStack().SubstackCount(); i++)
                    {
                        IPCB_LayerStack stackLayer = board.GetState_MasterStack().GetState_Substacks(i);
                        IPCB_SolderMaskLayer topLayer = stackLayer.DielectricTop();
                        IPCB_SolderMaskLayer bottomLayer = stackLayer.DielectricBottom();
                        if (topLayer != null && bottomLayer != null)
                        {
                            // CoverlayOutlineLayer(i, true) and (i, false) give the top and bottom
                            // outline layer ids of substack i.
                            V7_Layer topOverlayID = V7_Layer.CoverlayOutlineLayer(i, true);
                            V7_Layer bottOverlayID = V7_Layer.CoverlayOutlineLayer(i, false);
                            if (topOverlayID.Data.ID != pcbLayer.V7_LayerID().ID)
                            {
                                continue;
                            }

                            IPCB_LayerObject layerObj2 = board.GetState_LayerStack().LayerObject(bottOverlayID.Data);
                            if (layerObj2 == null)
                            {
                                break;
                            }

                            string sharedName = GetLayerPairName(pcbLayer, layerObj2);
                            PageLayer pcbLayerObj1 = pageLayers.FirstOrDefault(x => x.LayerId.ID == pcbLayer.V7_LayerID().ID) ?? pageLayers.FirstOrDefault(x => string.Equals(x.Name, pcbLayer.GetState_LayerName(), StringComparison.InvariantCultureIgnoreCase));
                            if (pcbLayerObj1 == null)
                            {
                                pcbLayerObj1 = GetDefaultPageLayer(pcbLayer.GetState_LayerName(), PageLayerType.Named);
                                pcbLayerObj1.LayerId = pcbLayer.V7_LayerID();
                            }

                            PageLayer pcbLayerObj2 = pageLayers.FirstOrDefault(x => x.LayerId.ID == layerObj2.V7_LayerID().ID) ?? pageLayers.FirstOrDefault(x => string.Equals(x.Name, layerObj2.GetState_LayerName(), StringComparison.InvariantCultureIgnoreCase));
                            if (pcbLayerObj2 == null)
                            {
                                pcbLayerObj2 = GetDefaultPageLayer(layerObj2.GetState_LayerName(), PageLayerType.Named);
                                pcbLayerObj2.LayerId = layerObj2.V7_LayerID();
                            }

                            result.Add(new PageLayerGroup(pcbLayerObj1, pcbLayerObj2, sharedName)
                            {
                                StackId = (pcbLayer.LayerStack() ?? board.GetState_LayerStack())?.Id(),
                                StackName = (pcbLayer.LayerStack() ?? board.GetState_LayerStack())?.GetState_Name()
                            });

                            break;
                        }

                        // Substacks with only a top dielectric pair the top outline layer with an
                        // empty slot on the bottom side.
                        if (topLayer != null)
                        {
                            V7_Layer topOverlayID = V7_Layer.CoverlayOutlineLayer(i, true);
                            if (topOverlayID.Data.ID != pcbLayer.V7_LayerID().ID)
                            {
                                continue;
                            }

                            IPCB_LayerObject layerObj1 = board.GetState_LayerStack().LayerObject(topOverlayID.Data);
                            if (layerObj1 == null)
                            {
                                break;
                            }

                            string name = layerObj1.GetState_LayerName();
                            PageLayer pcbLayerObj2 = pageLayers.FirstOrDefault(x => x.LayerId.ID == layerObj1.V7_LayerID().ID) ?? pageLayers.FirstOrDefault(x => string.Equals(x.Name, layerObj1.GetState_LayerName(), StringComparison.InvariantCultureIgnoreCase));
                            if (pcbLayerObj2 == null)
                            {
                                pcbLayerObj2 = GetDefaultPageLayer(layerObj1.GetState_LayerName(), PageLayerType.Named);
                                pcbLayerObj2.LayerId = layerObj1.V7_LayerID();
                            }

                            result.Add(new PageLayerGroup(pcbLayerObj2, GetEmptyLayer(), name)
                            {
                                StackId = (layerObj1.LayerStack() ?? board.GetState_LayerStack())?.Id(),
                                StackName = (layerObj1.LayerStack() ?? board.GetState_LayerStack())?.GetState_Name()
                            });

                            break;
                        }

                        // Substacks with only a bottom dielectric pair an empty slot with the
                        // bottom outline layer.
                        if (bottomLayer != null)
                        {
                            V7_Layer bottOverlayID = V7_Layer.CoverlayOutlineLayer(i, false);
                            if (bottOverlayID.Data.ID != pcbLayer.V7_LayerID().ID)
                            {
                                continue;
                            }

                            IPCB_LayerObject layerObj2 = board.GetState_LayerStack().LayerObject(bottOverlayID.Data);
                            if (layerObj2 == null)
                            {
                                break;
                            }

                            string name = layerObj2.GetState_LayerName();
                            PageLayer pcbLayerObj2 = pageLayers.FirstOrDefault(x => x.LayerId.ID == layerObj2.V7_LayerID().ID) ?? pageLayers.FirstOrDefault(x => string.Equals(x.Name, layerObj2.GetState_LayerName(), StringComparison.InvariantCultureIgnoreCase));
                            if (pcbLayerObj2 == null)
                            {
                                pcbLayerObj2 = GetDefaultPageLayer(layerObj2.GetState_LayerName(), PageLayerType.Named);
                                pcbLayerObj2.LayerId = layerObj2.V7_LayerID();
                            }

                            result.Add(new PageLayerGroup(GetEmptyLayer(), pcbLayerObj2, name)
                            {
                                StackId = (layerObj2.LayerStack() ?? board.GetState_LayerStack())?.Id(),
                                StackName = (layerObj2.LayerStack() ?? board.GetState_LayerStack())?.GetState_Name()
                            });

                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Final order: predefined overlay, solder mask and paste pairs, then coverlay pairs, then
        /// mechanical pairs. The predefined groups are added last but inserted at the front.
        /// </summary>
        public IList<PageLayerGroup> GetLayerPairs(Page model)
        {
            List<PageLayerGroup> result = new List<PageLayerGroup>();

            IList<PageLayer> pageLayers = model.Layers;

            List<PageLayerGroup> coverlayPairs = GetComponentCoverlayOutlineLayers(model);
            result.AddRange(coverlayPairs);

            // Don't show source-component pairs if "Seperate Component Layer Pairs" is enabled. Each component has its own layer stack
            if (board is IPCB_Board4 board4 && !board4.GetState_IsLibrary() && board4.GetState_SeparateComponentLayers())
            {
                result.Clear();
            }

            // Each mechanical pair whose layers are both mechanical layer objects in the stack
            // becomes one group; other pairs are skipped.
            IPCB_MechanicalLayerPairs pairs = board.GetState_MechanicalPairs();
            for (int i = 0; i < pairs.Count(); ++i)
            {
                TMechanicalLayerPair pair = pairs.GetState_LayerPair(i);

                if (!(board.GetState_LayerStack_V7().GetState_LayerObject_V7(pair.Layer1) is IPCB_MechanicalLayer layerObj1) ||
                    !(board.GetState_LayerStack_V7().GetState_LayerObject_V7(pair.Layer2) is IPCB_MechanicalLayer layerObj2))
                {
                    continue;
                }

                TMechanicalLayerPairKind kind = pairs.GetState_LayerPairKind(i);

                // A layer not yet on the page is created and marked IsCustomLayerPair; new and
                // existing page layers both get a short name from the mechanical layer number.
                PageLayer pcbLayerObj1 = pageLayers.FirstOrDefault(x => x.LayerId.ID == layerObj1.V7_LayerID().ID) ?? pageLayers.FirstOrDefault(x => string.Equals(x.Name, layerObj1.GetState_LayerName(), StringComparison.InvariantCultureIgnoreCase));
                if (pcbLayerObj1 == null)
                {
                    pcbLayerObj1 = GetDefaultPageLayer(layerObj1.GetState_LayerName(), PageLayerType.Named);
                    pcbLayerObj1.LayerId = layerObj1.V7_LayerID();
                    pcbLayerObj1.IsCustomLayerPair = true;
                    pcbLayerObj1.ShortName = GetShortLayerName(new V7_Layer(layerObj1.V7_LayerID()).Number(), layerObj1.GetState_Kind());
                }
                else
                {
                    pcbLayerObj1.ShortName = GetShortLayerName(new V7_Layer(layerObj1.V7_LayerID()).Number(), layerObj1.GetState_Kind());
                }

                PageLayer pcbLayerObj2 = pageLayers.FirstOrDefault(x => x.LayerId.ID == layerObj2.V7_LayerID().ID) ?? pageLayers.FirstOrDefault(x => string.Equals(x.Name, layerObj2.GetState_LayerName(), StringComparison.InvariantCultureIgnoreCase));
                if (pcbLayerObj2 == null)
                {
                    pcbLayerObj2 = GetDefaultPageLayer(layerObj2.GetState_LayerName(), PageLayerType.Named);
                    pcbLayerObj2.LayerId = layerObj2.V7_LayerID();
                    pcbLayerObj2.IsCustomLayerPair = true;
                    pcbLayerObj2.ShortName = GetShortLayerName(new V7_Layer(layerObj2.V7_LayerID()).Number(), layerObj2.GetState_Kind());
                }
                else
                {
                    pcbLayerObj2.ShortName = GetShortLayerName(new V7_Layer(layerObj2.V7_LayerID()).Number(), layerObj2.GetState_Kind());
                }

                string sharedName = GetLayerPairName(layerObj1, layerObj2);
                // The pair kind's description is appended in parentheses unless the kind is
                // undefined or the shared name already equals that description, e.g. shared name N
                // with description D becomes "N (D)".
                if (kind != TMechanicalLayerPairKind.mlpUndefined && sharedName != LayerKindHelper.GetLayerPairKindDescription(kind, false))
                {
                    sharedName = sharedName + " (" + LayerKindHelper.GetLayerPairKindDescription(kind, false) + ")";
                }

                result.Add(new PageLayerGroup(pcbLayerObj1, pcbLayerObj2, sharedName)
                {
                    StackId = (layerObj1.LayerStack() ?? board.GetState_LayerStack())?.Id(),
                    StackName = (layerObj1.LayerStack() ?? board.GetState_LayerStack())?.GetState_Name()
                });
            }

            GetPredefinedPageLayerGroups(model, result);

            return result;
        }

        /// <summary>
        /// Keeps page.Layers and the generator printout in step. A class is appended as a layer
        /// set. A layer with a positive id is appended, then moved up while the layer above has a
        /// larger priority value. Anything else is added to the printout by name only and not to
        /// page.Layers.
        /// </summary>
        public void AddPageLayer(Page page, int pageIndex, PageLayer layer, bool isClass)
        {
            if (isClass)
            {
                AddLayerClass(pageIndex, layer.Name);
                page.Layers.Add(layer);
            }
            else if (layer.LayerId.ID > 0)
            {
                int inserIdx = AddPageLayer(pageIndex, layer.LayerId.ID);
                page.Layers.Add(layer);
                // Relies on page.Layers holding the printout's layers in the same order, since the
                // printout index is used on the list. Example: priorities above are [2, 5, 9] and
                // the new one is 4: it passes 9 and 5 and stops under 2, at index 1. Equal
                // priority stops the move.
                while (inserIdx > 0)
                {
                    int upIdx = inserIdx - 1;
                    PageLayer layerToCompare = page.Layers[upIdx];

                    int layerPriorirty = GetLayerPriority(layerToCompare.LayerId);
                    int insertLayerPriority = GetLayerPriority(layer.LayerId);

                    if (layerPriorirty <= insertLayerPriority)
                    {
                        break;
                    }

                    ChangePageLayerPosition(pageIndex, inserIdx, upIdx);
                    CollectionSwapHelper.Swap(page.Layers, inserIdx, upIdx);

                    inserIdx = upIdx;
                }
            }
            else 
            {
                AddPageLayer(pageIndex, layer.Name);
            }
        }

        /// <summary>
        /// Returns the index of the first drawing-order entry that has the same id or belongs to
        /// the same family (multi, overlays, connect, pastes, solders, drill guide, keep-out, drill
        /// drawing, signal, plane, mechanical). Entries are checked in order, so an earlier family
        /// entry wins over a later exact match. No match gives the list count, sorting after all
        /// others.
        /// </summary>
        private int GetLayerPriority(TV7_Layer layer)
        {
            V7_Layer v7layer = new V7_Layer(layer);
            foreach (var drawingOrder in layerDrawingOrder)
            {
                if (drawingOrder.ID == layer.ID)
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsMultiLayer() && v7layer.IsMultiLayer())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsTopOverlay() && v7layer.IsTopOverlay())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsBottomOverlay() && v7layer.IsBottomOverlay())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsConnectLayer() && v7layer.IsConnectLayer())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsTopPaste() && v7layer.IsTopPaste())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsBottomPaste() && v7layer.IsBottomPaste())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsTopSolder() && v7layer.IsTopSolder())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsBottomSolder() && v7layer.IsBottomSolder())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsDrillGuide() && v7layer.IsDrillGuide())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsKeepOutLayer() && v7layer.IsKeepOutLayer())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsDrillDrawing() && v7layer.IsDrillDrawing())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsSignalLayerFamily() && v7layer.IsSignalLayer())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsInternalPlaneLayerFamily() && v7layer.IsInternalPlaneLayer())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }

                if (drawingOrder.IsMechanicalLayerFamily() && v7layer.IsMechanicalLayer())
                {
                    return layerDrawingOrder.IndexOf(drawingOrder);
                }
            }

            return layerDrawingOrder.Count;
        }

        /// <summary>
        /// Copy of the board class names, in the set's enumeration order.
        /// </summary>
        public string[] GetBoardClasses()
        {
            return layerClasses.ToArray();
        }

        /// <summary>
        /// Layer numbers up to 32 give "M" plus the number; higher numbers only for the signal
        /// mechanical kind, otherwise an empty string. Example: 12 gives "M12", 40 of another kind
        /// gives "".
        /// </summary>
        private string GetShortLayerName(int layerId, TMechanicalLayerKind kind)
        {
            if (layerId <= 32)
            {
                return $"M{layerId}";
            }

            if (kind == TMechanicalLayerKind.eMechanicalLayer_Signal)
            {
                return $"M{layerId}";
            }

            return string.Empty;
        }

        /// <summary>
        /// If removing the localized top qualifier from the first name and the bottom qualifier
        /// from the second leaves the same text, that text names the pair; otherwise the names are
        /// joined with a slash. With qualifiers Top and Bottom, "Top Assembly" and "Bottom
        /// Assembly" give "Assembly", "Mech 1" and "Mech 2" give "Mech 1/Mech 2". A null side
        /// yields the other name.
        /// </summary>
        private string GetLayerPairName(IPCB_LayerObject layerObj1, IPCB_LayerObject layerObj2)
        {
            if (layerObj1 == null)
            {
                return layerObj2.GetState_LayerName();
            }

            if (layerObj2 == null)
            {
                return layerObj1.GetState_LayerName();
            }

            if (NameWithoutQualifier(layerObj1.GetState_LayerName(), Resource.PrintPreviewDialog_Layers_Category_Top) ==
                NameWithoutQualifier(layerObj2.GetState_LayerName(), Resource.PrintPreviewDialog_Layers_Category_Bottom))
            {
                return NameWithoutQualifier(layerObj1.GetState_LayerName(), Resource.PrintPreviewDialog_Layers_Category_Top);
            }

            return layerObj1.GetState_LayerName() + "/" + layerObj2.GetState_LayerName();
        }

        /// <summary>
        /// Removes the qualifier from the start, or else from the end, using the culture-sensitive
        /// StartsWith and EndsWith string overloads, and trims the exposed whitespace, e.g.
        /// "Assembly Top" with "Top" gives "Assembly"; other names come back unchanged.
        /// </summary>
        private string NameWithoutQualifier(string name, string qualifier)
        {
            if (name.StartsWith(qualifier))
            {
                return name.Substring(qualifier.Length).TrimStart();
            }

            if (name.EndsWith(qualifier))
            {
                return name.Substring(0, name.Length - qualifier.Length).TrimEnd();
            }

            return name;
        }

        /// <summary>
        /// Each group is inserted at index 0, so the list ends up as overlay, solder mask, paste,
        /// then whatever it held before. All three take the board stack's id and name.
        /// </summary>
        private void GetPredefinedPageLayerGroups(Page model, List<PageLayerGroup> result)
        {
            IPCB_LayerStack layerStack = board.GetState_LayerStack();
            string stackId = layerStack.Id();
            string stackName = layerStack.GetState_Name();

            PageLayer pasteTopLayer = GetPageLayerByLayerConstant(model, layerStack, TLayerConstant.cTopPaste);
            PageLayer pasteBottomLayer = GetPageLayerByLayerConstant(model, layerStack, TLayerConstant.cBottomPaste);
            PageLayerGroup pastePair = new PageLayerGroup(pasteTopLayer, pasteBottomLayer, Resource.PrintPreviewDialog_Layers_PasteLayer) { StackId = stackId, StackName = stackName };
            result.Insert(0, pastePair);

            PageLayer soderMaskTopLayer = GetPageLayerByLayerConstant(model, layerStack, TLayerConstant.cTopSolder);
            PageLayer soderMaskBottomLayer = GetPageLayerByLayerConstant(model, layerStack, TLayerConstant.cBottomSolder);
            PageLayerGroup soderMask = new PageLayerGroup(soderMaskTopLayer, soderMaskBottomLayer, Resource.PrintPreviewDialog_Layers_SolderLayer) { StackId = stackId, StackName = stackName };
            result.Insert(0, soderMask);

            PageLayer overlayTopLayer = GetPageLayerByLayerConstant(model, layerStack, TLayerConstant.cTopOverlay);
            PageLayer overlayBottomLayer = GetPageLayerByLayerConstant(model, layerStack, TLayerConstant.cBottomOverlay);

            PageLayerGroup overlay = new PageLayerGroup(overlayTopLayer, overlayBottomLayer, Resource.PrintPreviewDialog_Layers_OverlayLayer) { StackId = stackId, StackName = stackName };
            result.Insert(0, overlay);
        }

        /// <summary>
        /// Matches a page layer by id, then by name, or creates one; the page layer's id is then
        /// set to the stack object's id even when an existing page layer was found by name.
        /// </summary>
        private PageLayer GetPageLayerByLayerConstant(Page model, IPCB_LayerStack layerStack, TLayerConstant constant)
        {
            IList<PageLayer> pageLayers = model.Layers;
            V7_Layer v7layer = new V7_Layer(constant);
            IPCB_LayerObject layer = layerStack.LayerObject(v7layer.Data);
            PageLayer pageLayer = pageLayers.FirstOrDefault(x => x.LayerId.ID == v7layer.ID) ?? pageLayers.FirstOrDefault(x => string.Equals(x.Name, layer.GetState_LayerName(), StringComparison.InvariantCultureIgnoreCase));
            if (pageLayer == null)
            {
                pageLayer = GetDefaultPageLayer(layer.GetState_LayerName(), PageLayerType.Named);
            }

            pageLayer.LayerId = layer.V7_LayerID();

            return pageLayer;
        }

        /// <summary>
        /// Every cached mechanical layer is listed, reusing the page's layer by id or name; the
        /// short name is "M" plus the layer number for all of them, without the limit
        /// GetShortLayerName applies.
        /// </summary>
        public IEnumerable<PageLayer> GetMechanicalLayers(Page model)
        {
            List<PageLayer> result = new List<PageLayer>();
            IList<PageLayer> pageLayers = model.Layers;

            foreach (KeyValuePair<TV7_Layer, Layer> pair in availableLayers)
            {
                V7_Layer v7layer = new V7_Layer(pair.Key);
                if (v7layer.IsMechanicalLayer())
                {
                    PageLayer pageLayer = pageLayers.FirstOrDefault(x => x.LayerId.ID == v7layer.ID) ?? pageLayers.FirstOrDefault(x => string.Equals(x.Name, pair.Value.Name, StringComparison.InvariantCultureIgnoreCase));
                    if (pageLayer == null)
                    {
                        pageLayer = GetDefaultPageLayer(pair.Value.Name, PageLayerType.Named);
                        pageLayer.LayerId = v7layer.Data;
                    }

                    pageLayer.ShortName = $"M{v7layer.Number()}";

                    result.Add(pageLayer);
                }
            }

            return result;
        }

        /// <summary>
        /// Walks the classes in reverse enumeration order, matching page layers by exact,
        /// case-sensitive name and creating a default named layer for classes not on the page.
        /// </summary>
        public IEnumerable<PageLayer> GetLayerClasses(Page model)
        {
            List<PageLayer> result = new List<PageLayer>();
            IList<PageLayer> pageLayers = model.Layers;

            foreach (string layerClass in layerClasses.Reverse())
            {
                PageLayer pageLayer = pageLayers.FirstOrDefault(x => x.Name == layerClass);

                result.Add(pageLayer ?? GetDefaultPageLayer(layerClass, PageLayerType.Named));
            }

            return result;
        }

        /// <summary>
        /// Collects keep-out, multi-layer, drill guide and drill drawing layers, non-editable ones
        /// included, then appends page layers with no positive id that are not board classes, such
        /// as layers added by name only.
        /// </summary>
        public IEnumerable<PageLayer> GetOtherLayers(Page model)
        {
            List<PageLayer> result = new List<PageLayer>();
            IList<PageLayer> pageLayers = model.Layers;

            IPCB_LayerObjectIterator iterator = board.LayerIterator_IncludeNonEditable();
            while (iterator.Next())
            {
                IPCB_LayerObject ipcbLayer = iterator.LayerObject();
                V7_Layer v7layer = new V7_Layer(ipcbLayer.V7_LayerID());

                if (v7layer.IsKeepOutLayer() || v7layer.IsMultiLayer() || v7layer.IsDrillGuide() || v7layer.IsDrillDrawing())
                {
                    PageLayer pageLayer = pageLayers.FirstOrDefault(x => x.LayerId.ID == v7layer.ID) ?? pageLayers.FirstOrDefault(x => string.Equals(x.Name, ipcbLayer.GetState_LayerName(), StringComparison.InvariantCultureIgnoreCase));
                    if (pageLayer == null)
                    {
                        pageLayer = GetDefaultPageLayer(ipcbLayer.GetState_LayerName(), PageLayerType.Named);
                        pageLayer.LayerId = v7layer.Data;
                    }

                    result.Add(pageLayer);
                }
            }

            foreach (PageLayer pageLayer in pageLayers)
            {
                if (pageLayer.LayerId.ID <= 0 && !layerClasses.Contains(pageLayer.Name))
                {
                    result.Add(pageLayer);
                }
            }

            return result;
        }

        /// <summary>
        /// True only when PCB features are available, the board uses advanced rigid-flex, the
        /// features allow additional rigid-flex layers, the master stack has more than one substack
        /// and component layers are kept separate.
        /// </summary>
        public bool ShowSeparateLayerGroups()
        {
            if (EDP.GlobalVars.ProductFeatures != null && EDP.GlobalVars.ProductFeatures.GetPCBFeatures() != null)
            {
                var board = this.board as IPCB_BoardEx2;
                if ((board?.GetState_RigidFlexAdvanced()) == true && EDP.GlobalVars.ProductFeatures.GetPCBFeatures().RigidFlexAdditionalLayers())
                {
                    if (this.board?.GetState_MasterStack().SubstackCount() > 1)
                    {
                        return (this.board as IPCB_Board4)?.GetState_SeparateComponentLayers() == true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a printout of the page's type; single, explicit and any other type use the
        /// untyped AddPrintOut. Page flags are copied, each page layer is added by its id with its
        /// draw modes and drill range, and the printouts are rebuilt at the end.
        /// </summary>
        public void AddPage(Page page)
        {
            IPCBPrint_PrintOut printOut;
            if (page.PageType == PageType.Class)
            {
                printOut = generator.AddTypedPrintOut(TPCBPrintOutType.ePCBPrintOutType_Class, page.Name);
            }
            else if (page.PageType == PageType.Drill)
            {
                printOut = generator.AddTypedPrintOut(TPCBPrintOutType.ePCBPrintOutType_Drill, page.Name);
            }
            else if (page.PageType == PageType.Set)
            {
                printOut = generator.AddTypedPrintOut(TPCBPrintOutType.ePCBPrintOutType_Set, page.Name);
            }
            else
            {
                printOut = generator.AddPrintOut(page.Name);
            }

            SavePrintOutSettings(page, printOut);

            foreach (PageLayer printOutLayer in page.Layers)
            {
                TV7_Layer layer = availableLayers.Keys.FirstOrDefault(x => x.ID == printOutLayer.LayerId.ID);
                IPCBPrint_PrintOutLayer printOutLayerObj = printOut.AddLayer(layer);
                SavePrintOutLayerSettings(printOutLayer, printOutLayerObj);
            }

            generator.RebuildPrintOuts();
        }

        /// <summary>
        /// The page is moved within the generator and the printouts rebuilt so the new order takes
        /// effect.
        /// </summary>
        public void MovePage(int pageIdx, int newPosition)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            generator.ChangePrintOutPosition(printOut, newPosition);
            generator.RebuildPrintOuts();
        }

        /// <summary>
        /// The surface-mount flags are only switched on here: a page with ShowSurfaceMount false
        /// leaves the printout's top and bottom component flags as they were.
        /// </summary>
        private void SavePrintOutSettings(Page printOutPage, IPCBPrint_PrintOut printOut)
        {
            if (printOutPage.ShowSurfaceMount)
            {
                printOut.SetState_IncludeTopLayerComponents(true);
                printOut.SetState_IncludeBottomLayerComponents(true);
            }
            printOut.SetState_IncludeMultiLayerComponents(printOutPage.ShowThroughHole);
            printOut.SetState_ShowHoles(printOutPage.ShowHoles);
            printOut.SetState_IncludeViewports(printOutPage.ShowDesignViews);
            printOut.SetState_Mirror(printOutPage.MirrorLayers);
            printOut.SetState_ShowPadNets(printOutPage.ShowPadNets);
            printOut.SetState_ShowPadNumbers(printOutPage.ShowPadNumbers);
            printOut.SetState_PadNumberFontSize(printOutPage.PadFontSize);
            printOut.SetState_SubstituteFonts(printOutPage.SubstituteFonts);
        }

        /// <summary>
        /// The printout is passed by ref to the generator's removal call, then the printouts are
        /// rebuilt.
        /// </summary>
        public void RemovePage(int pageIdx)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            generator.RemovePrintout(ref printOut);
            generator.RebuildPrintOuts();
        }

        /// <summary>
        /// Only the name changes; no rebuild follows, unlike adding, moving or removing a page.
        /// </summary>
        public void RenamePage(int pageIdx, string name)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            printOut.SetState_PrintOutName(name);
        }

        /// <summary>
        /// The flags match IsDefaultPageSettings, and font substitution follows the current
        /// enableFontReplacement. Class pages start with one iterated all-layers entry and drill
        /// pages with one iterated drill-guide entry without a drill range; other types start with
        /// no layers.
        /// </summary>
        public Page GetDefaultPage(PageType pageType)
        {
            Page result = new Page
            {
                Name = Resource.PrintPreviewDialog_Pages_DefaultPageName,
                PageType = pageType,
                PadFontSize = DefaultPadFontSize,
                ShowSurfaceMount = true,
                ShowThroughHole = true,
                ShowDesignViews = true,
                SubstituteFonts = enableFontReplacement,
                Layers = new List<PageLayer>()
            };

            switch (pageType)
            {
                case PageType.Class:
                    result.Name = Resource.PrintPreviewDialog_Pages_PageAllLayers_DefaultName;
                    result.Layers.Add(GetDefaultPageLayer(Resource.PrintPreviewDialog_Pages_PageAllLayers_DefaultLayerName, PageLayerType.IteratedLayer));
                    break;
                case PageType.Drill:
                    result.Name = Resource.PrintPreviewDialog_Pages_AddPageDrillGuideSet;
                    result.Layers.Add(GetDefaultPageLayer(Resource.PrintPreviewDialog_Pages_DrillGuideSet_DefaultLayerName, PageLayerType.IteratedLayer, false));
                    break;
            }

            return result;
        }

        /// <summary>
        /// Placeholder for the missing side of a pair group, flagged IsEmpty and without drill
        /// layers.
        /// </summary>
        private PageLayer GetEmptyLayer()
        {
            return new PageLayer
            {
                Name = string.Empty,
                LayerType = PageLayerType.Named,
                IsDrillLayersAvailable = false,
                IsEmpty = true
            };
        }

        /// <summary>
        /// When drill layers are allowed the range defaults to the board's top and bottom layers,
        /// each left null if that layer is not cached.
        /// </summary>
        private PageLayer GetDefaultPageLayer(string name, PageLayerType type, bool isDrillLayerAvailable = true)
        {
            PageLayer result = new PageLayer
            {
                Name = name,
                LayerType = type,
                IsDrillLayersAvailable = isDrillLayerAvailable
            };

            if (isDrillLayerAvailable)
            {
                V7_Layer layerFirst = new V7_Layer(TV6_Layer.eTopLayer);
                if (availableLayers.ContainsKey(layerFirst.Data))
                {
                    result.DrillLayerFirst = availableLayers[layerFirst.Data];
                }

                V7_Layer layerLast = new V7_Layer(TV6_Layer.eBottomLayer);
                if (availableLayers.ContainsKey(layerLast.Data))
                {
                    result.DrillLayerLast = availableLayers[layerLast.Data];
                }
            }

            return result;
        }

        /// <summary>
        /// Unknown printout types read as Explicit.
        /// </summary>
        private PageType GetPageType(TPCBPrintOutType printOutType)
        {
            switch (printOutType)
            {
                case TPCBPrintOutType.ePCBPrintOutType_Single:
                    return PageType.Single;
                case TPCBPrintOutType.ePCBPrintOutType_Set:
                    return PageType.Set;
                case TPCBPrintOutType.ePCBPrintOutType_Class:
                    return PageType.Class;
                case TPCBPrintOutType.ePCBPrintOutType_Drill:
                    return PageType.Drill;
                case TPCBPrintOutType.ePCBPrintOutType_Explicit:
                    return PageType.Explicit;
                default:
                    return PageType.Explicit;
            }
        }

        /// <summary>
        /// Writes the top and bottom component flags together, matching how GetPages reads them as
        /// one value; like the other per-page setters below it does not rebuild the printouts.
        /// </summary>
        public void SetShowSurfaceMount(int pageIdx, bool value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            printOut.SetState_IncludeTopLayerComponents(value);
            printOut.SetState_IncludeBottomLayerComponents(value);
        }

        public void SetShowThroughHole(int pageIdx, bool value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            printOut.SetState_IncludeMultiLayerComponents(value);
        }

        public void SetShowHoles(int pageIdx, bool value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            printOut.SetState_ShowHoles(value);
        }

        public void SetShowDesignViews(int pageIdx, bool value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            printOut.SetState_IncludeViewports(value);
        }

        public void SetMirrorLayers(int pageIdx, bool value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            printOut.SetState_Mirror(value);
        }

        public void SetShowPadNumbers(int pageIdx, bool value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            printOut.SetState_ShowPadNumbers(value);
        }

        public void SetShowPadNets(int pageIdx, bool value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            printOut.SetState_ShowPadNets(value);
        }

        public void SetSubstituteFonts(int pageIdx, bool value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            printOut.SetState_SubstituteFonts(value);
        }

        public void SetPadNumberFontSize(int pageIdx, int value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            printOut.SetState_PadNumberFontSize(value);
        }

        /// <summary>
        /// Multilayer printout layers are shown as Named; an unknown type throws
        /// ArgumentOutOfRangeException, which propagates out of GetPages.
        /// </summary>
        private PageLayerType GetPageLayerType(TPCBPrintOutLayerType pcbLayerType)
        {
            switch (pcbLayerType)
            {
                case TPCBPrintOutLayerType.ePCBPrintOutLayerType_Named:
                    return PageLayerType.Named;
                case TPCBPrintOutLayerType.ePCBPrintOutLayerType_Iterated:
                    return PageLayerType.IteratedLayer;
                case TPCBPrintOutLayerType.ePCBPrintOutLayerType_LayerSet:
                    return PageLayerType.LayerSet;
                case TPCBPrintOutLayerType.ePCBPrintOutLayerType_Multilayer:
                    return PageLayerType.Named;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pcbLayerType), pcbLayerType, null);
            }
        }

        /// <summary>
        /// Names the layer from the board, or from the printout's display name when the board gives
        /// null, then resolves a board layer id by that name. No matching cached layer gives the
        /// component-partition id. Every resolved id is added to usedLayers for the rest of the
        /// page.
        /// </summary>
        private PageLayer CreatePageLayerByPrintOutLayer(IPCBPrint_PrintOutLayer printOutLayer, HashSet<TV7_Layer> usedLayers)
        {
            TV7_Layer sourceLayer = printOutLayer.GetState_SourceLayer();
            PageLayerType sourceLayerType = GetPageLayerType(printOutLayer.GetState_PrintOutLayerType());
            string layerName = board?.LayerName(sourceLayer) ?? printOutLayer.GetState_DisplayName();

            TV7_Layer layerId;
            // The count compares names ignoring case, while the lookups below compare them
            // exactly.
            if (availableLayers.Values.Count(l => string.Equals(l.Name, layerName, StringComparison.OrdinalIgnoreCase)) > 1)
            {
                // Example: two cached layers named "Top" and two page entries named "Top": the
                // first entry takes the first layer, the second the other. Once all are used, the
                // first exact-name layer is reused.
                Layer layer = availableLayers.Values.FirstOrDefault(l => l.Name == layerName && !usedLayers.Contains(l.LayerId));
                if (layer == null)
                {
                    Layer defaultLayer = availableLayers.Values.FirstOrDefault(l => l.Name == layerName);
                    layerId = defaultLayer == null ? new V7_Layer(TLayerPartition.ePartitionComponent).Data : defaultLayer.LayerId;
                }
                else
                {
                    layerId = layer.LayerId;
                }
            }
            else
            {
                layerId = availableLayers.Values.FirstOrDefault(l => l.Name == layerName)?.LayerId ?? new V7_Layer(TLayerPartition.ePartitionComponent).Data;
            }

            usedLayers.Add(layerId);

            PageLayer result = new PageLayer
            {
                Name = layerName,
                LayerId = layerId,
                LayerType = sourceLayerType,
                ComponentPrimitivesArcs = GetPageLayerPrimitiveState(printOutLayer.GetState_ComponentArcMode()),
                ComponentPrimitivesFills = GetPageLayerPrimitiveState(printOutLayer.GetState_ComponentFillMode()),
                ComponentPrimitivesPads = GetPageLayerPrimitiveState(printOutLayer.GetState_ComponentPadMode()),
                ComponentPrimitivesRegions = GetPageLayerPrimitiveState(printOutLayer.GetState_ComponentRegionMode()),
                ComponentPrimitivesStrings = GetPageLayerPrimitiveState(printOutLayer.GetState_ComponentTextMode()),
                ComponentPrimitivesTracks = GetPageLayerPrimitiveState(printOutLayer.GetState_ComponentTrackMode()),
                ComponentPrimitivesVias = GetPageLayerPrimitiveState(printOutLayer.GetState_ComponentViaMode()),
                Coordinates = GetPageLayerPrimitiveState(printOutLayer.GetState_CoordinateMode()),
                Designator = GetPageLayerPrimitiveState(printOutLayer.GetState_DesignatorMode()),
                Dimensions = GetPageLayerPrimitiveState(printOutLayer.GetState_DimensionMode()),
                FreePrimitivesArcs = GetPageLayerPrimitiveState(printOutLayer.GetState_FreeArcMode()),
                FreePrimitivesFills = GetPageLayerPrimitiveState(printOutLayer.GetState_FreeFillMode()),
                FreePrimitivesPads = GetPageLayerPrimitiveState(printOutLayer.GetState_FreePadMode()),
                FreePrimitivesRegions = GetPageLayerPrimitiveState(printOutLayer.GetState_FreeRegionMode()),
                FreePrimitivesStrings = GetPageLayerPrimitiveState(printOutLayer.GetState_FreeTextMode()),
                FreePrimitivesTracks = GetPageLayerPrimitiveState(printOutLayer.GetState_FreeTrackMode()),
                FreePrimitivesVias = GetPageLayerPrimitiveState(printOutLayer.GetState_FreeViaMode()),
                Polygons = GetPageLayerPrimitiveState(printOutLayer.GetState_PolygonMode()),
                Comments = GetPageLayerPrimitiveState(printOutLayer.GetState_CommentMode()),
            };

            // Iterated layers get no drill range; others read theirs, falling back to the board's
            // top and bottom layers.
            if (sourceLayerType != PageLayerType.IteratedLayer)
            {
                TV7_Layer drillFirstLayer = printOutLayer.GetState_DrillLayerFirst();
                result.DrillLayerFirst = GetDrillLayer(drillFirstLayer, new V7_Layer(TV6_Layer.eTopLayer).Data);

                TV7_Layer drillLastLayer = printOutLayer.GetState_DrillLayerLast();
                result.DrillLayerLast = GetDrillLayer(drillLastLayer, new V7_Layer(TV6_Layer.eBottomLayer).Data);
            }

            return result;
        }

        /// <summary>
        /// An unset (eNoLayer) or uncached saved layer falls back to the default layer, and to null
        /// when the default is not cached either.
        /// </summary>
        private Layer GetDrillLayer(TV7_Layer savedLayer, TV7_Layer defaultLayer)
        {
            if (savedLayer.ID == emptyLayer.ID)
            {
                if (!availableLayers.ContainsKey(defaultLayer))
                {
                    return null;
                }

                return availableLayers[defaultLayer];
            }

            if (availableLayers.ContainsKey(savedLayer))
            {
                return availableLayers[savedLayer];
            }

            if (!availableLayers.ContainsKey(defaultLayer))
            {
                return null;
            }

            return availableLayers[defaultLayer];
        }

        /// <summary>
        /// Copies all nineteen draw modes, then for non-iterated layers the drill range, turning
        /// each drill layer back into a cached key by id; a null drill layer leaves the printout's
        /// value unchanged.
        /// </summary>
        private void SavePrintOutLayerSettings(PageLayer layer, IPCBPrint_PrintOutLayer printOutLayer)
        {
            printOutLayer.SetState_ComponentArcMode(GetPrintOutLayerDrawMode(layer.ComponentPrimitivesArcs));
            printOutLayer.SetState_ComponentFillMode(GetPrintOutLayerDrawMode(layer.ComponentPrimitivesFills));
            printOutLayer.SetState_ComponentPadMode(GetPrintOutLayerDrawMode(layer.ComponentPrimitivesPads));
            printOutLayer.SetState_ComponentRegionMode(GetPrintOutLayerDrawMode(layer.ComponentPrimitivesRegions));
            printOutLayer.SetState_ComponentTextMode(GetPrintOutLayerDrawMode(layer.ComponentPrimitivesStrings));
            printOutLayer.SetState_ComponentTrackMode(GetPrintOutLayerDrawMode(layer.ComponentPrimitivesTracks));
            printOutLayer.SetState_ComponentViaMode(GetPrintOutLayerDrawMode(layer.ComponentPrimitivesVias));
            printOutLayer.SetState_CoordinateMode(GetPrintOutLayerDrawMode(layer.Coordinates));
            printOutLayer.SetState_DesignatorMode(GetPrintOutLayerDrawMode(layer.Designator));
            printOutLayer.SetState_DimensionMode(GetPrintOutLayerDrawMode(layer.Dimensions));
            printOutLayer.SetState_FreeArcMode(GetPrintOutLayerDrawMode(layer.FreePrimitivesArcs));
            printOutLayer.SetState_FreeFillMode(GetPrintOutLayerDrawMode(layer.FreePrimitivesFills));
            printOutLayer.SetState_FreePadMode(GetPrintOutLayerDrawMode(layer.FreePrimitivesPads));
            printOutLayer.SetState_FreeRegionMode(GetPrintOutLayerDrawMode(layer.FreePrimitivesRegions));
            printOutLayer.SetState_FreeTextMode(GetPrintOutLayerDrawMode(layer.FreePrimitivesStrings));
            printOutLayer.SetState_FreeTrackMode(GetPrintOutLayerDrawMode(layer.FreePrimitivesTracks));
            printOutLayer.SetState_FreeViaMode(GetPrintOutLayerDrawMode(layer.FreePrimitivesVias));
            printOutLayer.SetState_PolygonMode(GetPrintOutLayerDrawMode(layer.Polygons));
            printOutLayer.SetState_CommentMode(GetPrintOutLayerDrawMode(layer.Comments));

            if (layer.LayerType != PageLayerType.IteratedLayer)
            {
                if (layer.DrillLayerFirst != null)
                {
                    printOutLayer.SetState_DrillLayerFirst(availableLayers.Keys.First(l => l.ID == layer.DrillLayerFirst.LayerId.ID));
                }

                if (layer.DrillLayerLast != null)
                {
                    printOutLayer.SetState_DrillLayerLast(availableLayers.Keys.First(l => l.ID == layer.DrillLayerLast.LayerId.ID));
                }
            }
        }

        /// <summary>
        /// The drill layer id has to be in the cache, because First throws when no key has that id;
        /// SetLayerDrillLast has the same requirement.
        /// </summary>
        public void SetLayerDrillFirst(int pageIdx, int layerIdx, uint drillLayerId)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer mainLayer = printOut.GetState_PrintOutLayer(layerIdx);
            mainLayer.SetState_DrillLayerFirst(availableLayers.Keys.First(l => l.ID == drillLayerId));
        }

        public void SetLayerDrillLast(int pageIdx, int layerIdx, uint drillLayerId)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer mainLayer = printOut.GetState_PrintOutLayer(layerIdx);
            mainLayer.SetState_DrillLayerLast(availableLayers.Keys.First(l => l.ID == drillLayerId));
        }

        public Layer GetLayerDrillFirst(int pageIdx, int layerIdx)
        {
            // This reads through GetState_TypedPrintOut, as the setters do, so the same pageIdx
            // selects the same printout in both.
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            // A missing printout layer gives the board's top layer, or null when it is not cached;
            // an unset drill layer also gives the top layer.
            V7_Layer firstV7Layer = new V7_Layer(TV6_Layer.eTopLayer);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);

            if (printOutLayer == null)
            {
                if (!availableLayers.ContainsKey(firstV7Layer.Data))
                {
                    return null;
                }

                return availableLayers[firstV7Layer.Data];
            }

            TV7_Layer firstTv7Layer = printOutLayer.GetState_DrillLayerFirst();
            if (firstTv7Layer.ID != emptyLayer.ID)
            {
                return availableLayers[firstTv7Layer];
            }

            return availableLayers[firstV7Layer.Data];
        }

        /// <summary>
        /// Same lookup as GetLayerDrillFirst, with the board's bottom layer as the fallback.
        /// </summary>
        public Layer GetLayerDrillLast(int pageIdx, int layerIdx)
        {
            IPCBPrint_PrintOutLayer printOutLayer = generator.GetState_TypedPrintOut(pageIdx).GetState_PrintOutLayer(layerIdx);
            V7_Layer secodnLayer = new V7_Layer(TV6_Layer.eBottomLayer);

            if (printOutLayer == null)
            {
                if (!availableLayers.ContainsKey(secodnLayer.Data))
                {
                    return null;
                }

                return availableLayers[secodnLayer.Data];
            }

            TV7_Layer secondTv7Layer = printOutLayer.GetState_DrillLayerLast();
            if (secondTv7Layer.ID != emptyLayer.ID)
            {
                return availableLayers[secondTv7Layer];
            }

            return availableLayers[secodnLayer.Data];
        }

        /// <summary>
        /// Returns the layer's colour for the current print kind; an unknown id, an unknown print
        /// kind or missing settings give default(Color), which is transparent black.
        /// </summary>
        public Color GetPageLayerColor(uint layerId)
        {
            var key = availableLayers.Keys.FirstOrDefault(x => x.ID == layerId);
            if (availableLayers.ContainsKey(key))
            {
                switch (settings?.GetState_PrintKind())
                {
                    case TPrintKind.eColor:
                        return availableLayers[key].FullColor;
                    case TPrintKind.eGrayScale:
                        return availableLayers[key].GrayColor;
                    case TPrintKind.eMonochrome:
                        return availableLayers[key].MonochromeColor;
                }
            }

            return default;
        }

        /// <summary>
        /// Without preferences nothing changes, not even the layer model. Otherwise only the colour
        /// variant for the current print kind is updated in the model and the preferences, and the
        /// change is applied at once.
        /// </summary>
        public void SetPageLayerColor(uint layerId, Color color)
        {
            if (advancedPreferences == null)
            {
                return;
            }

            var key = availableLayers.Keys.FirstOrDefault(x => x.ID == layerId);
            if (availableLayers.ContainsKey(key))
            {
                Layer layer = availableLayers[key];
                switch (settings?.GetState_PrintKind())
                {
                    case TPrintKind.eColor:
                        layer.FullColor = color;
                        advancedPreferences.SetState_ColorScaleColor(key, (uint)ColorUtils.ColorToPcbColor(color));
                        break;
                    case TPrintKind.eGrayScale:
                        layer.GrayColor = color;
                        advancedPreferences.SetState_GrayScaleColor(key, (uint)ColorUtils.ColorToPcbColor(color));
                        break;
                    case TPrintKind.eMonochrome:
                        layer.MonochromeColor = color;
                        advancedPreferences.SetState_MonochromeColor(key, (uint)ColorUtils.ColorToPcbColor(color));
                        break;
                }
            }

            advancedPreferences?.ApplyChanges();
        }

        /// <summary>
        /// Appends a named printout layer for the cached board layer with the default top-to-bottom
        /// drill range and returns its index, which is the last one. The id must be cached, since
        /// First throws otherwise.
        /// </summary>
        public int AddPageLayer(int pageIdx, uint layerId)
        {
            TV7_Layer layer = availableLayers.Keys.First(l => l.ID == layerId);
            string name = availableLayers[layer].Name;
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.AddTypedLayer(TPCBPrintOutLayerType.ePCBPrintOutLayerType_Named, name, layer);
            SetDefaultDrillLayers(printOutLayer);
            return printOut.GetState_PrintOutLayerCount() - 1;
        }

        /// <summary>
        /// A layer added by name only, with the component-partition id as its source layer.
        /// </summary>
        public int AddPageLayer(int pageIdx, string name)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.AddTypedLayer(TPCBPrintOutLayerType.ePCBPrintOutLayerType_Named, name, new V7_Layer(TLayerPartition.ePartitionComponent).Data);
            SetDefaultDrillLayers(printOutLayer);
            return printOut.GetState_PrintOutLayerCount() - 1;
        }

        /// <summary>
        /// A board class entry, added as a layer set with eNoLayer as its source.
        /// </summary>
        public int AddLayerClass(int pageIdx, string name)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.AddTypedLayer(TPCBPrintOutLayerType.ePCBPrintOutLayerType_LayerSet, name, new V7_Layer(TV6_Layer.eNoLayer).Data);
            SetDefaultDrillLayers(printOutLayer);
            return printOut.GetState_PrintOutLayerCount() - 1;
        }

        /// <summary>
        /// Every newly added printout layer spans the board's top to bottom layer until changed.
        /// </summary>
        private void SetDefaultDrillLayers(IPCBPrint_PrintOutLayer layer)
        {
            layer.SetState_DrillLayerFirst(new V7_Layer(TV6_Layer.eTopLayer).Data);
            layer.SetState_DrillLayerLast(new V7_Layer(TV6_Layer.eBottomLayer).Data);
        }

        /// <summary>
        /// The layer is removed without rebuilding the printouts, unlike ChangePageLayerPosition.
        /// </summary>
        public void DeletePageLayer(int pageIdx, int layerIdx)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOut.RemoveLayer(printOutLayer);
        }

        /// <summary>
        /// Turns the target index into the relative offset ChangeLayerPosition expects, e.g. moving
        /// from 3 to 1 passes -2, then rebuilds the printouts.
        /// </summary>
        public void ChangePageLayerPosition(int pageIdx, int layerIdx, int newLayerIdx)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOut.ChangeLayerPosition(printOutLayer, newLayerIdx - layerIdx);
            generator.RebuildPrintOuts();
        }

        /// <summary>
        /// Unknown draw modes read as Undefined; GetPrintOutLayerDrawMode maps Undefined back to
        /// full drawing, so saving such a layer writes eDrawFull.
        /// </summary>
        private PageLayerPrimitiveState GetPageLayerPrimitiveState(TDrawMode drawMode)
        {
            switch (drawMode)
            {
                case TDrawMode.eDrawFull:
                    return PageLayerPrimitiveState.Full;
                case TDrawMode.eDrawDraft:
                    return PageLayerPrimitiveState.Draft;
                case TDrawMode.eDrawHidden:
                    return PageLayerPrimitiveState.Hide;
                case TDrawMode.eDrawThin:
                    return PageLayerPrimitiveState.Thin;
                default:
                    return PageLayerPrimitiveState.Undefined;
            }
        }

        private TDrawMode GetPrintOutLayerDrawMode(PageLayerPrimitiveState state)
        {
            switch (state)
            {
                case PageLayerPrimitiveState.Full:
                    return TDrawMode.eDrawFull;
                case PageLayerPrimitiveState.Draft:
                    return TDrawMode.eDrawDraft;
                case PageLayerPrimitiveState.Hide:
                    return TDrawMode.eDrawHidden;
                case PageLayerPrimitiveState.Thin:
                    return TDrawMode.eDrawThin;
                default:
                    return TDrawMode.eDrawFull;
            }
        }

        /// <summary>
        /// Each per-primitive setter from here on finds a printout layer by page and layer index
        /// and converts the state with GetPrintOutLayerDrawMode; none of them rebuilds the
        /// printouts.
        /// </summary>
        public void SetPageLayerComponentPrimitivesArcs(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_ComponentArcMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerComponentPrimitivesFills(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_ComponentFillMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerComponentPrimitivesPads(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_ComponentPadMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerComponentPrimitivesRegions(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_ComponentRegionMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerComponentPrimitivesStrings(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_ComponentTextMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerComponentPrimitivesTracks(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_ComponentTrackMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerComponentPrimitivesVias(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_ComponentViaMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerFreeArcMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_FreeArcMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerFreeFillMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_FreeFillMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerFreePadMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_FreePadMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerFreeRegionMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_FreeRegionMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerFreeTextMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_FreeTextMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerFreeTrackMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_FreeTrackMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerFreeViaMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_FreeViaMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerCoordinateMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_CoordinateMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerDesignatorMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_DesignatorMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerDimensionMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_DimensionMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerPolygonMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_PolygonMode(GetPrintOutLayerDrawMode(value));
        }

        public void SetPageLayerCommentMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value)
        {
            IPCBPrint_PrintOut printOut = generator.GetState_TypedPrintOut(pageIdx);
            IPCBPrint_PrintOutLayer printOutLayer = printOut.GetState_PrintOutLayer(layerIdx);
            printOutLayer.SetState_CommentMode(GetPrintOutLayerDrawMode(value));
        }

        /// <summary>
        /// Every cached board layer, in dictionary order.
        /// </summary>
        public Layer[] GetBoardLayers()
        {
            return availableLayers.Values.ToArray();
        }

        /// <summary>
        /// Sorts electrical layers by a leading decimal number in the name, then by the text after
        /// it; names with no leading number sort after all numbered ones. Example: "2 Mid", "10
        /// Bottom", "1 Top" and "Ground" come out as 1 Top, 2 Mid, 10 Bottom, Ground.
        /// </summary>
        public Layer[] GetElectricalLayers()
        {
            return availableLayers.Values.Where(l => l.IsElectricalLayer).ToList()
                .Select(l => new { Layer = l, Name = Regex.Match(l.Name, @"^\d+").Value })
                .Select(x => new { x.Layer, NumericPrefix = string.IsNullOrEmpty(x.Name) ? int.MaxValue : int.Parse(x.Name), LayerNameEnd = string.IsNullOrEmpty(x.Name) ? x.Layer.Name : x.Layer.Name.Substring(x.Name.Length) })
                .OrderBy(x => x.NumericPrefix)
                .ThenBy(x => x.LayerNameEnd)
                .Select(x => x.Layer)
                .ToArray();
        }

        /// <summary>
        /// Fills the map at most once: later calls return because it exists, even when it stayed
        /// empty for lack of a board. Each layer id from the board iterator is added once, with its
        /// colours read from the preferences.
        /// </summary>
        private void FillAvailableLayersIfRequired()
        {
            if (availableLayers != null)
            {
                return;
            }

            availableLayers = new Dictionary<TV7_Layer, Layer>();

            if (board == null)
            {
                return;
            }

            IPCB_LayerObjectIterator iterator = board.LayerIterator();

            while (iterator.Next())
            {
                IPCB_LayerObject layerObj = iterator.LayerObject();

                TV7_Layer v7Layer = iterator.Layer();
                if (!availableLayers.ContainsKey(v7Layer))
                {
                    // With separate component layers, mask and overlay layers are left out and the
                    // remaining names get their category prefix.
                    bool separateComponentLayers = (board as IPCB_BoardEx2).GetState_SeparateComponentLayers();

                    V7_Layer v7layer = new V7_Layer(v7Layer);
                    string layerName = layerObj.GetState_LayerName();

                    if (separateComponentLayers)
                    {
                        if (v7layer.IsSolderMaskLayer() || v7layer.IsPasteMaskLayer() || v7layer.IsOverlayLayer())
                        {
                            continue;
                        }

                        layerName = layerObj.GetState_LayerDisplayName(TLayerNameDisplayMode.ePLNDM_CategoryPrefixName);
                    }

                    Layer layer = new Layer
                    {
                        LayerId = v7Layer,
                        Name = layerName,
                        IsElectricalLayer = v7layer.IsElectricalLayer(),
                        IsDielectricLayer = v7layer.IsDielectricLayer(),
                        IsSolderMaskLayer = v7layer.IsSolderMaskLayer(),
                        IsPasteMaskLayer = v7layer.IsPasteMaskLayer()
                    };

                    // Colours are read once here and also recorded as the initial state that
                    // RestoreColorStates writes back.
                    if (advancedPreferences != null)
                    {
                        var grayColor = advancedPreferences.GetState_GrayScaleColor(v7Layer);
                        layer.GrayColor = ColorUtils.PcbColorToColor((int)grayColor);
                        SaveInitialColorState(grayLayerInitialState, v7Layer, grayColor);

                        var monochromeColor = advancedPreferences.GetState_MonochromeColor(v7Layer);
                        layer.MonochromeColor = ColorUtils.PcbColorToColor((int)monochromeColor);
                        SaveInitialColorState(monoLayerInitialState, v7Layer, monochromeColor);

                        var fullColor = advancedPreferences.GetState_ColorScaleColor(v7Layer);
                        layer.FullColor = ColorUtils.PcbColorToColor((int)fullColor);
                        SaveInitialColorState(colorLayerInitialState, v7Layer, fullColor);
                    }

                    availableLayers.Add(v7Layer, layer);
                }
            }
        }
        
        /// <summary>
        /// Inserts the value or replaces the one already held for that key, so the latest read is
        /// kept.
        /// </summary>
        private void SaveInitialColorState(Dictionary<TV7_Layer, uint> storage, TV7_Layer key, uint state)
        {
            if (!storage.ContainsKey(key))
            {
                storage.Add(key, state);
            }
            else
            {
                storage[key] = state;
            }
        }

        /// <summary>
        /// Writes the recorded full, monochrome and grayscale values back for every layer in the
        /// colour map and applies them; the three maps are filled together in
        /// FillAvailableLayersIfRequired, so each key is in all three.
        /// </summary>
        private void RestoreColorStates()
        {
            if (advancedPreferences == null)
            {
                return;
            }

            foreach (var key in colorLayerInitialState.Keys)
            {
                advancedPreferences.SetState_ColorScaleColor(key, colorLayerInitialState[key]);
                advancedPreferences.SetState_MonochromeColor(key, monoLayerInitialState[key]);
                advancedPreferences.SetState_GrayScaleColor(key, grayLayerInitialState[key]);
            }

            advancedPreferences?.ApplyChanges();
        }

        #endregion Pages

        #region Overrides Public methods --------------------------------------
        /// <summary>
        /// Colours and the advanced values are restored before the base class restores its own
        /// settings.
        /// </summary>
        public override void RestoreSettings()
        {
            RestoreColorStates();
            RestoreAdvancedSettings();
            base.RestoreSettings();
        }
        #endregion Overrides Public methods -----------------------------------

        /// <summary>
        /// Asks the generator for the preset printouts of the chosen type, then rebuilds; an
        /// unlisted type only triggers the rebuild.
        /// </summary>
        public void CreatePrintPreset(PageSetType printSetType)
        {
            switch (printSetType)
            {
                case PageSetType.Final:
                    generator.MakeFinalPrintOuts();
                    break;
                case PageSetType.AssemblyDrawing:
                    generator.MakeAssemblyDrawingPrintOuts();
                    break;
                case PageSetType.Composite:
                    generator.MakeCompositePrintOuts();
                    break;
                case PageSetType.CompositeDrillGuide:
                    generator.MakeCombinationDrillGuidePrintOuts();
                    break;
                case PageSetType.DrillDrawing:
                    generator.MakeDrillDrawingPrintOuts();
                    break;
                case PageSetType.Mask:
                    generator.MakeMaskPrintOuts();
                    break;
                case PageSetType.PowerPlane:
                    generator.MakePowerPlanePrintOuts();
                    break;
            }

            generator.RebuildPrintOuts();
        }
    }
}
