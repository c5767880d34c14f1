/*
 * Connects the schematic print-settings object and its schematic output generator to the shared
 * print-preview dialog. The constructor stores both objects and records the target printer in a
 * map from printer models to native printer info objects. GetInstalledPrinters adds every other
 * printer to that map, and the printer-selection, default-printer and printer-settings calls act
 * only on printers found in it. GetAvailableSections builds the General and Drawings sections,
 * loads their blocks from the settings and generator, and keeps them in fields that the save
 * methods later write back from. Preview pages are the metafiles the settings generate, and Print
 * runs generation and printing between BeginPrinting and EndPrinting.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using Melnotro.Common.Dialogs.Common.Enums;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.SCH.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Helpers;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Repositories;
using Melnotro.SCH.Dialogs.PrintPreviewDialog.Models;
using Basic;
using Rt_Schematic;
using MessageBox = Melnotro.Controls.Wpf.Dialogs.MessageBox;
using Resource = Melnotro.SCH.Dialogs.Properties.Resource;
using Resources = Melnotro.Common.Dialogs.Properties.Resources;
using RT_Outputs;
using TeldeZa;

#endregion

namespace Melnotro.SCH.Dialogs.PrintPreviewDialog.Repositories;

public sealed class PrintPreviewSCHDialogRepository : BasePrintPreviewDialogRepository, ISHCPrintPreviewRepository
{
    /// <summary>
    /// Marker names used as entries in the generator's No-ERC marker list string;
    /// GetMarkersWithSymbol matches them case-insensitively.
    /// </summary>
    private const string ThinCrossKey = "Thin Cross";
    private const string ThickCrossKey = "Thick Cross";
    private const string SmallCrossKey = "Small Cross";
    private const string CheckboxKey = "Checkbox";
    private const string TriangleKey = "Triangle";
    /// <summary>
    /// Stored orientation codes: GetOrientation reads only 2 as landscape and any other stored
    /// value as portrait, and SetOrientation writes 2 or 1.
    /// </summary>
    private const int LandscapeOrientationInternalKey = 2;
    private const int PortraitOrientationInternalKey = 1;
    /// <summary>
    /// Source value for project-wide printing; GetDrawingSection adds the expansion block only when
    /// the source equals this key, ignoring case.
    /// </summary>
    private const string ProjectPhysicalDocumentKey = "[Project Physical Documents]";
    private const string AllSchDocumentsKey = "All SCH Documents";

    /// <summary>
    /// Static, so all instances share it, and each constructor overwrites it through Initialize;
    /// used to find the current schematic document and documents by path.
    /// </summary>
    private static ISch_ServerInterface schIntf;

    /// <summary>
    /// Null when the settings' output generator is not an SCH generator; the generator-backed
    /// getters then return false or default coordinates and the setters do nothing.
    /// </summary>
    private readonly ISCHPrint_OutputGenerator generator;
    /// <summary>
    /// Links each Printer model to its native info object. Initialize adds the target printer, and
    /// GetInstalledPrinters adds the others, so SetPrinter, SetPrinterAsDefault,
    /// ShowPrinterSettings and ApplyPrinterSettings can reach non-default printers only after that
    /// call.
    /// </summary>
    private readonly Dictionary<Printer, IEnhancedPrinterInfo> printerToPrinterInfoMap = new();
    private readonly IPrintSettings settings;

    private Printer defaultPrinter;
    private Units units;
    /// <summary>
    /// Built by the first GetInstalledPrinters call and returned unchanged by every later call, so
    /// printers installed afterwards do not appear.
    /// </summary>
    private Printer[] installedPrinters;
    private bool isOutputJob;
    /// <summary>
    /// Set by the first RegeneratePages or Print in output-job mode, which ends the first-run state
    /// that IsOutJobFirstRun reports.
    /// </summary>
    private bool isOutputJobPreviewGenerated;
    /// <summary>
    /// Assigned by GetAvailableSections; SaveDrawingSettings and SaveGeneralSettings return early
    /// while these are null.
    /// </summary>
    private IConfigurableSection drawingSection;
    private IConfigurableSection generalSection;

    public PrintPreviewSCHDialogRepository(IPrintSettings settings, bool isOutputJob)
    {
        this.settings = settings;
        // The 'as' cast leaves the generator null instead of throwing when the output generator
        // has another type.
        generator = settings.GetState_OutputGenerator() as ISCHPrint_OutputGenerator;
        this.isOutputJob = isOutputJob;
        // Export to parameters is offered only when the dialog serves an output job.
        IsExportToParametersAvailable = isOutputJob;
        // Initialize reads the settings field, so it must run after the assignments above.
        Initialize();
    }

    // Save all settings to printer settings storage   
    public override void SaveAllSettings()
    {
        SaveGeneralSettings();
        settings.SaveGeneratorSettings();
    }

    public override string GetPrintSettingsTitle()
    {
        return Resource.PrintPreviewDialog_ShortTitle ?? "";
    }

    /// <summary>
    /// Each call builds new section objects, loads them and replaces the stored fields, so later
    /// saves read only the newest sections. With null settings it returns an empty array.
    /// </summary>
    public override IConfigurableSection[] GetAvailableSections()
    {
        var availableSections = new List<IConfigurableSection>();

        if (settings != null)
        {
            generalSection = GetGeneralSection();
            LoadGeneralSettings(generalSection);
            availableSections.Add(generalSection);

            drawingSection = GetDrawingSection();
            LoadDrawingSettings(drawingSection);
            availableSections.Add(drawingSection);
        }

        return availableSections.ToArray();
    }

    /// <summary>
    /// Makes the settings' target printer the default and first map entry, then looks up the SCH
    /// server module for the shared static field.
    /// </summary>
    private void Initialize()
    {
        var currentPrinterInfo = settings?.GetState_TargetPrinter();
        if (currentPrinterInfo != null)
        {
            defaultPrinter = CreatePrinterModel(currentPrinterInfo);
            // The ContainsKey check keeps Add from throwing if an equal model is already mapped.
            if (!printerToPrinterInfoMap.ContainsKey(defaultPrinter)) printerToPrinterInfoMap.Add(defaultPrinter, currentPrinterInfo);
        }
        schIntf = DXP.GlobalVars.Client.GetServerModuleByName("SCH") as ISch_ServerInterface;
    }

    /// <summary>
    /// Builds a Printer from the names of every non-null paper kind with a non-empty name. Its
    /// default paper is the current paper kind's name, or the first listed name when there is no
    /// current kind or its name is null; for kinds "A4", "" and "Letter" with no current kind, it
    /// gets ["A4", "Letter"] and default "A4".
    /// </summary>
    private Printer CreatePrinterModel(IEnhancedPrinterInfo printerInfo)
    {
        var name = printerInfo.GetState_Name();
        var paperKindsCount = printerInfo.GetState_PaperKindCount();
        var paperKinds = new List<string>();

        for (var paperKindIndex = 0; paperKindIndex < paperKindsCount; paperKindIndex++)
        {
            var printerPaperKindInfo = printerInfo.GetState_PaperKind(paperKindIndex);
            if (printerPaperKindInfo != null && !string.IsNullOrEmpty(printerPaperKindInfo.GetState_Name()))
                paperKinds.Add(printerPaperKindInfo.GetState_Name());
        }

        var currentPaperKind = printerInfo.GetState_CurrentPaperKind();
        return new Printer(name, paperKinds.ToArray(), currentPaperKind?.GetState_Name() ?? paperKinds.FirstOrDefault());
    }

    public override Printer GetDefaultPrinter()
    {
        return defaultPrinter;
    }

    /// <summary>
    /// The default printer comes first, followed by each non-null printer whose name differs from
    /// it ignoring case; for default "Office" and settings printers "office" and "Lab", the result
    /// is [Office, Lab].
    /// </summary>
    public override Printer[] GetInstalledPrinters()
    {
        if (installedPrinters != null) return installedPrinters;

        var printers = new List<Printer>();
        if (defaultPrinter != null) printers.Add(defaultPrinter);
        var printersCount = settings.GetState_PrintersCount();

        for (var printerIndex = 0; printerIndex < printersCount; printerIndex++)
        {
            var printerInfo = settings.GetState_Printer(printerIndex);

            if (printerInfo == null) continue;
            // Skips the settings' own entry for the default printer so it is not listed twice; the
            // match is by name only.
            if (defaultPrinter != null && string.Equals(defaultPrinter.Name, printerInfo.GetState_Name(), StringComparison.OrdinalIgnoreCase)) continue;

            var printerModel = CreatePrinterModel(printerInfo);
            printers.Add(printerModel);

            if (!printerToPrinterInfoMap.ContainsKey(printerModel)) printerToPrinterInfoMap.Add(printerModel, printerInfo);
        }

        installedPrinters = printers.ToArray();
        return installedPrinters;
    }

    public override bool HasPreview => true;

    public override int GetPagesCount()
    {
        return settings?.GetState_MetafilesCount() ?? 0;
    }

    /// <summary>
    /// Wraps the native metafile handle for the page, or returns null when no metafile exists.
    /// Passing false for deleteEmf means disposing the Metafile does not delete the handle, which
    /// stays with the settings.
    /// </summary>
    public override Task<object> GetPreviewPage(int pageIndex)
    {
        var metafileStorage = settings.GetState_Metafile(pageIndex);
        return Task.FromResult<object>(metafileStorage == IntPtr.Zero ? null : new System.Drawing.Imaging.Metafile(metafileStorage, deleteEmf: default));
    }

    public override double ZoomStepSize => 0.2;

    /// <summary>
    /// Changed only by ToggleUnits.
    /// </summary>
    public override Units Units => units;
    public override int MinPreviewSize => 100;

    public override int MaxPreviewSize => 6000;

    public override bool IsExportToParametersAvailable { get; }

    public override bool IsSaveAsDefaultAvailable => true;

    /// <summary>
    /// Counts as generating the output-job preview, so IsOutJobFirstRun turns false after this.
    /// </summary>
    public override void RegeneratePages()
    {
        if (isOutputJob) isOutputJobPreviewGenerated = true;
        settings?.GenerateMetapages();
    }

    public override void ToggleUnits()
    {
        // Any value other than SI becomes SI, and SI becomes Imperial.
        units = units == Units.SI ? Units.Imperial : Units.SI;
    }

    /// <summary>
    /// EndPrinting is in the finally block, so it runs even when generation or printing throws;
    /// SaveAllSettings runs only when both succeed.
    /// </summary>
    public override void Print()
    {
        settings?.BeginPrinting();
        try
        {
            if (isOutputJob) isOutputJobPreviewGenerated = true;
            // Pages are regenerated right before printing so the output reflects the current
            // settings rather than an older preview.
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
    /// Requires the generator's document file to exist on disk, and a null path counts as missing.
    /// It then prints to file and opens the "Out" folder beside the document; a document in folder
    /// D opens D\Out\.
    /// </summary>
    public override void PrintToFile()
    {
        var path = (generator as IOutputGenerator)?.GetDocumentPath();
        if (File.Exists(path))
        {
            var outDir = Path.GetDirectoryName(path) + "\\Out\\";
            settings?.PrintToFile();
            ProcessHelper.SafeStartProcess(outDir);
        }
        else
        {
            MessageBox.Show(Resources.PrintPreviewDialog_Error, Resources.PrintPreviewDialog_SaveFileRequired, MessageBoxImage.Hand, DialogButtons.Ok);
        }
    }

    /// <summary>
    /// True in output-job mode until RegeneratePages or Print has run once.
    /// </summary>
    public override bool IsOutJobFirstRun()
    {
        return isOutputJob && !isOutputJobPreviewGenerated;
    }

    public override void CopyCurrentPage(int pageIndex)
    {
        // Returns early for pages that have no metafile.
        if (settings.GetState_Metafile(pageIndex) == IntPtr.Zero) return;
        settings?.SendMetaPageToClipboard(pageIndex);
    }

    /// <summary>
    /// The four unit conversions delegate to EDP.Utils.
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

    /// <summary>
    /// Current-page printing is offered only outside output jobs.
    /// </summary>
    public override bool CurrentPageSupported()
    {
        return !isOutputJob;
    }

    /// <summary>
    /// Returns the 1-based first and last pages whose metafile key equals the current schematic
    /// document's name, or null when there are no pages, no current document or no match. With page
    /// keys [A, B, B, C] and current document B, it returns (2, 3).
    /// </summary>
    public override Tuple<int, int> GetCurrentSheetRange()
    {
        if (GetPagesCount() == 0)
        {
            return null;
        }

        var doc = schIntf?.GetCurrentSchDocument();

        if (doc == null)
        {
            return null;
        }

        var pageInds = new List<int>();
        for (var i = 0; i < GetPagesCount(); i++)
        {
            var key = settings.GetState_MetafileUniqueKey(i);

            // Ordinal comparison, so names that differ only in case do not match.
            if (string.Equals(doc.GetState_DocumentName(), key))
            {
                pageInds.Add(i + 1);
            }
        }

        if (pageInds.Count == 0)
        {
            return null;
        }

        // If matching pages are not adjacent, the range still runs from the first match to the
        // last, including the pages between them.
        return new Tuple<int, int>(pageInds.First(), pageInds.Last());
    }

    /// <summary>
    /// The Drawings section always holds the drawings block. It adds the expansion block only when
    /// the source is the project physical documents key, while empty sources, existing file paths
    /// and other values keep just the drawings block.
    /// </summary>
    private IConfigurableSection GetDrawingSection()
    {
        var section = new DrawingsSettings(Resource.PrintPreviewDialog_Drawings_TabHeader, true);
        var drawingsBlock = new DrawingsBlockSettings(Resource.PrintPreviewDialog_Drawings_BlockHeader, true);

        section.RegisterSettingsBlock(drawingsBlock);

        var source = settings.GetState_Source();

        if (string.IsNullOrEmpty(source))
        {
            return section;
        }

        if (File.Exists(source))
        {
            return section;
        }

        if (string.Equals(source, ProjectPhysicalDocumentKey, StringComparison.InvariantCultureIgnoreCase))
        {
            var expansionBlock = new ExpansionBlockSettings(Resource.PrintPreviewDialog_Expansion_BlockHeader, true);

            section.RegisterSettingsBlock(expansionBlock);
            return section;
        }

        return section;
    }

    /// <summary>
    /// Sends each block to its save method by type and ignores other block types; it needs both the
    /// stored section and the generator.
    /// </summary>
    private void SaveDrawingSettings()
    {
        if (drawingSection == null || generator == null) return;

        foreach (var settingsBlock in drawingSection.SettingsBlocks)
        {
            if (settingsBlock is DrawingsBlockSettings drawingSettings)
                SaveDrawingsBlockSettings(drawingSettings);
            else if (settingsBlock is ExpansionBlockSettings expansionSettings)
                SaveExpansionSettings(expansionSettings);
        }
    }

    /// <summary>
    /// Loads each block by type, in the same way SaveDrawingSettings saves them.
    /// </summary>
    private void LoadDrawingSettings(IConfigurableSection section)
    {
        if (section == null || generator == null) return;

        foreach (var settingsBlock in section.SettingsBlocks)
        {
            if (settingsBlock is DrawingsBlockSettings drawingSettings)
                LoadDrawingsBlockSettings(drawingSettings);
            else if (settingsBlock is ExpansionBlockSettings expansionSettings)
                LoadExpansionSettings(expansionSettings);
        }
    }

    /// <summary>
    /// Copies the generator's show flags into the block, then parses the marker list string into
    /// the five marker flags.
    /// </summary>
    private void LoadDrawingsBlockSettings(DrawingsBlockSettings parameters)
    {
        parameters.Blankets = GetShowBlankets();
        parameters.Notes = GetShowNotes();
        parameters.ParameterSets = GetShowParameterSets();
        parameters.IncludeCollapsedNotes = GetIncludeCollapsedNotes();
        parameters.NoERCMarkers = GetShowNoERCMarkers();
        parameters.Probes = GetShowProbes();
        var markersStr = generator.Get_StrNoERCSymbolsToShow();
        GetMarkersWithSymbol(parameters, markersStr);

    }

    /// <summary>
    /// Parses a comma-separated marker list; an empty or null string leaves the block unchanged.
    /// For "\"thin cross\",Checkbox", ThinCross and Checkbox become true.
    /// </summary>
    private void GetMarkersWithSymbol(DrawingsBlockSettings parameters, string markersStr)
    {
        if (string.IsNullOrEmpty(markersStr)) return;

        // Trim('"') strips the surrounding quotes, so quoted and unquoted entries match the same
        // keys.
        var symbles = markersStr.Split(',')?.Select(x => x.Trim('"'));
        var markersToShow = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        foreach (var symble in symbles)
        {
            markersToShow.Add(symble);
        }
        // These lines only set flags to true, so a marker missing from the string leaves its flag
        // as it was.
        if (markersToShow.Contains(ThinCrossKey)) parameters.ThinCross = true;
        if (markersToShow.Contains(ThickCrossKey)) parameters.ThickCross = true;
        if (markersToShow.Contains(SmallCrossKey)) parameters.SmallCross = true;
        if (markersToShow.Contains(CheckboxKey)) parameters.Checkbox = true;
        if (markersToShow.Contains(TriangleKey)) parameters.Triangle = true;
    }

    private bool GetIncludeCollapsedNotes()
    {
        return generator?.Get_ShowNoteCollapsed() ?? false;
    }

    private bool GetShowNoERCMarkers()
    {
        return generator?.Get_ShowNoERC() ?? false;
    }

    private bool GetShowProbes()
    {
        return generator?.Get_ShowProbe() ?? false;
    }

    private bool GetShowParameterSets()
    {
        return generator?.Get_ShowParamSet() ?? false;
    }

    private bool GetShowNotes()
    {
        return generator?.Get_ShowNote() ?? false;
    }

    private bool GetShowBlankets()
    {
        return generator?.Get_ShowBlanket() ?? false;
    }

    /// <summary>
    /// Writes the six show flags to the generator, then rebuilds the marker list string from the
    /// block's marker flags.
    /// </summary>
    private void SaveDrawingsBlockSettings(DrawingsBlockSettings parameters)
    {
        SetShowProbes(parameters.Probes);
        SetShowNotes(parameters.Notes);
        SetShowParameterSets(parameters.ParameterSets);
        SetIncludeCollapsedNotes(parameters.IncludeCollapsedNotes);
        SetShowBlankets(parameters.Blankets);
        SetShowNoERCMarkers(parameters.NoERCMarkers);
        SetMarkersWithSymbol(parameters);
    }
    /// <summary>
    /// Writes the set markers in the fixed order ThinCross, ThickCross, SmallCross, Checkbox,
    /// Triangle, each with a leading comma that is trimmed at the end. ThinCross with Triangle
    /// gives "\"Thin Cross\",Triangle", and no markers give an empty string.
    /// </summary>
    private void SetMarkersWithSymbol(DrawingsBlockSettings parameters)
    {
        var sb = new StringBuilder();
        if (parameters.ThinCross)
        {
            sb.Append($",\"{ThinCrossKey}\"");
        }
        if (parameters.ThickCross)
        {
            sb.Append($",\"{ThickCrossKey}\"");
        }
        if (parameters.SmallCross)
        {
            sb.Append($",\"{SmallCrossKey}\"");
        }
        if (parameters.Checkbox)
        {
            sb.Append($",{CheckboxKey}");
        }
        if (parameters.Triangle)
        {
            sb.Append($",{TriangleKey}");
        }
        generator?.Set_StrNoERCSymbolsToShow(sb.ToString().Trim(','));
    }

    public void SetShowProbes(bool value)
    {
        generator?.Set_ShowProbe(value);
    }

    public void SetShowNotes(bool value)
    {
        generator?.Set_ShowNote(value);
    }

    public void SetIncludeCollapsedNotes(bool value)
    {
        generator?.Set_ShowNoteCollapsed(value);
    }

    public void SetShowParameterSets(bool value)
    {
        generator?.Set_ShowParamSet(value);
    }

    public void SetShowBlankets(bool value)
    {
        generator?.Set_ShowBlanket(value);
    }

    public void SetShowNoERCMarkers(bool value)
    {
        generator?.Set_ShowNoERC(value);
    }

    /// <summary>
    /// Reads the stored marker list into a scratch block, changes one flag and writes the whole
    /// list back, so the other markers are kept. With "\"Thin Cross\",Triangle",
    /// SetSmallCross(true) stores "\"Thin Cross\",\"Small Cross\",Triangle".
    /// </summary>
    public void SetThinCross(bool value)
    {
        var ncSettingsBlock = new DrawingsBlockSettings(string.Empty, false);
        var nercStr = generator.Get_StrNoERCSymbolsToShow();
        GetMarkersWithSymbol(ncSettingsBlock, nercStr);
        ncSettingsBlock.ThinCross = value;
        SetMarkersWithSymbol(ncSettingsBlock);
    }

    /// <summary>
    /// Same read-change-write cycle as SetThinCross, changing only ThickCross.
    /// </summary>
    public void SetThickCross(bool value)
    {
        var ncSettingsBlock = new DrawingsBlockSettings(string.Empty, false);
        var nercStr = generator.Get_StrNoERCSymbolsToShow();
        GetMarkersWithSymbol(ncSettingsBlock, nercStr);
        ncSettingsBlock.ThickCross = value;
        SetMarkersWithSymbol(ncSettingsBlock);
    }

    /// <summary>
    /// Same cycle, changing only SmallCross.
    /// </summary>
    public void SetSmallCross(bool value)
    {
        var ncSettingsBlock = new DrawingsBlockSettings(string.Empty, false);
        var nercStr = generator.Get_StrNoERCSymbolsToShow();
        GetMarkersWithSymbol(ncSettingsBlock, nercStr);
        ncSettingsBlock.SmallCross = value;
        SetMarkersWithSymbol(ncSettingsBlock);
    }

    /// <summary>
    /// Same cycle, changing only Checkbox.
    /// </summary>
    public void SetCheckbox(bool value)
    {
        var ncSettingsBlock = new DrawingsBlockSettings(string.Empty, false);
        var nercStr = generator.Get_StrNoERCSymbolsToShow();
        GetMarkersWithSymbol(ncSettingsBlock, nercStr);
        ncSettingsBlock.Checkbox = value;
        SetMarkersWithSymbol(ncSettingsBlock);
    }

    /// <summary>
    /// Same cycle, changing only Triangle.
    /// </summary>
    public void SetTriangle(bool value)
    {
        var ncSettingsBlock = new DrawingsBlockSettings(string.Empty, false);
        var nercStr = generator.Get_StrNoERCSymbolsToShow();
        GetMarkersWithSymbol(ncSettingsBlock, nercStr);
        ncSettingsBlock.Triangle = value;
        SetMarkersWithSymbol(ncSettingsBlock);
    }

    /// <summary>
    /// Each expansion flag maps one-to-one to a generator getter, which returns false when there is
    /// no generator.
    /// </summary>
    private void LoadExpansionSettings(ExpansionBlockSettings parameters)
    {
        parameters.ExpandDesignators = GetExpandDesignator();
        parameters.ExpandDocumentNumberParams = GetExpandDocNum();
        parameters.ExpandNetLabels = GetExpandNetLabel();
        parameters.ExpandPortsAndSheetEntries = GetExpandPort();
        parameters.ExpandSheetNumberParams = GetExpandSheetNum();
    }

    /// <summary>
    /// Writes the same five expansion flags back through the public setters.
    /// </summary>
    private void SaveExpansionSettings(ExpansionBlockSettings parameters)
    {
        SetExpandDesignator(parameters.ExpandDesignators);
        SetExpandNetLabel(parameters.ExpandNetLabels);
        SetExpandPort(parameters.ExpandPortsAndSheetEntries);
        SetExpandSheetNum(parameters.ExpandSheetNumberParams);
        SetExpandDocNum(parameters.ExpandDocumentNumberParams);
    }

    private bool GetExpandDesignator()
    {
        return generator?.Get_ExpandDesignator() ?? false;
    }

    public void SetExpandDesignator(bool value)
    {
        generator?.Set_ExpandDesignator(value);
    }

    private bool GetExpandNetLabel()
    {
        return generator?.Get_ExpandNetLabel() ?? false;
    }

    public void SetExpandNetLabel(bool value)
    {
        generator?.Set_ExpandNetLabel(value);
    }

    private bool GetExpandPort()
    {
        return generator?.Get_ExpandPort() ?? false;
    }

    public void SetExpandPort(bool value)
    {
        generator?.Set_ExpandPort(value);
    }

    private bool GetExpandSheetNum()
    {
        return generator?.Get_ExpandSheetNum() ?? false;
    }

    public void SetExpandSheetNum(bool value)
    {
        generator?.Set_ExpandSheetNum(value);
    }

    private bool GetExpandDocNum()
    {
        return generator?.Get_ExpandDocNum() ?? false;
    }

    public void SetExpandDocNum(bool value)
    {
        generator?.Set_ExpandDocNum(value);
    }

    /// <summary>
    /// The General section gets the printer, page and scale-and-position blocks whatever the source
    /// is; none of the source checks below change what is returned.
    /// </summary>
    private IConfigurableSection GetGeneralSection()
    {
        var generalSection = new GeneralSettings(Resources.PrintPreviewDialog_GeneralSection_Title, true);
        generalSection.RegisterSettingsBlock(new PrintersSettings(Resources.PrintPreviewDialog_PrinterAndPresetsSettings_Title, true));
        generalSection.RegisterSettingsBlock(new PageSettings(Resources.PrintPreviewDialog_PageSettings_Title, true, hasPrintingOrientation: true));
        generalSection.RegisterSettingsBlock(new ScaleAndPositionSettings(Resources.PrintPreviewDialog_ScaleAndPositionSettings_Title, true));

        var source = settings.GetState_Source();
        if (string.IsNullOrEmpty(source))
        {
            return generalSection;
        }

        if (string.Equals(source, ProjectPhysicalDocumentKey, StringComparison.InvariantCultureIgnoreCase))
        {
            return generalSection;
        }

        if (string.Equals(source, AllSchDocumentsKey, StringComparison.InvariantCultureIgnoreCase))
        {
            return generalSection;
        }

        return generalSection;
    }

    /// <summary>
    /// Sends each General block to its save method by type; it returns early until
    /// GetAvailableSections has stored the section.
    /// </summary>
    private void SaveGeneralSettings()
    {
        if (generalSection == null || settings == null) return;

        foreach (var settingsBlock in generalSection.SettingsBlocks)
        {
            if (settingsBlock is PrintersSettings printerSettings)
                SavePrinterSettings(printerSettings);
            else if (settingsBlock is PageSettings pageSettings)
                SavePageSettings(pageSettings);
            else if (settingsBlock is ScaleAndPositionSettings scaleAndPositionSettings)
                SaveScaleAndPositionSettings(scaleAndPositionSettings);
            else if (settingsBlock is AreaToPrintSettings areaToPrint)
                SaveAreaToPrintSettings(areaToPrint);
        }
    }

    /// <summary>
    /// Loads the General blocks by type, in the same way SaveGeneralSettings saves them.
    /// </summary>
    private void LoadGeneralSettings(IConfigurableSection section)
    {
        if (section == null || settings == null) return;

        foreach (var settingsBlock in section.SettingsBlocks)
        {
            if (settingsBlock is PrintersSettings printerSettings)
                LoadPrinterSettings(printerSettings);
            else if (settingsBlock is PageSettings pageSettings)
                LoadPageSettings(pageSettings);
            else if (settingsBlock is ScaleAndPositionSettings scaleAndPositionSettings)
                LoadScaleAndPositionSettings(scaleAndPositionSettings);
            else if (settingsBlock is AreaToPrintSettings areaToPrint)
                LoadAreaToPrintSettings(areaToPrint);
        }
    }

    private void LoadPageSettings(PageSettings pageSettings)
    {
        pageSettings.Orientation = GetOrientation();
        pageSettings.ColorSet = GetColorSet();
        pageSettings.PageSize = GetPageSize();
    }

    /// <summary>
    /// Null settings give a null code, which is not 2, so the result is Portrait.
    /// </summary>
    public override PageOrientation GetOrientation()
    {
        return settings?.GetState_Orientation() == LandscapeOrientationInternalKey
            ? PageOrientation.Landscape
            : PageOrientation.Portrait;
    }

    public override PageColorSet GetColorSet()
    {
        return GetColorSet(settings?.GetState_PrintKind());
    }

    /// <summary>
    /// Uses the settings' current paper when there is one. Otherwise it uses the default printer's
    /// current paper kind, or the printer's default paper size when that kind is missing or the
    /// printer is not mapped.
    /// </summary>
    public override string GetPageSize()
    {
        var paperKind = settings?.GetState_CurrentPaper();
        if (paperKind == null)
        {
            var printer = GetDefaultPrinter();
            if (printerToPrinterInfoMap.ContainsKey(printer))
            {
                var printerPaperKind = printerToPrinterInfoMap[printer].GetState_CurrentPaperKind();
                // In output-job mode the fallback is also shown to the user and written back
                // through SetPageSize, so the settings get a paper that later reads find.
                if (isOutputJob)
                {
                    MessageBox.Show(Resource.PrintPreviewDialog_MessageBox_InformationTitle,
                        Resource.PrintPreviewDialog_MessageBox_PaperKindChanged,
                        MessageBoxImage.Information, DialogButtons.Ok);
                    if (printerPaperKind != null)
                    {
                        var paperKindName = printerPaperKind.GetState_Name();
                        // An empty name is returned without being written to the settings.
                        if (!string.IsNullOrEmpty(paperKindName)) SetPageSize(paperKindName);
                        return paperKindName;
                    }

                    SetPageSize(printer.DefaultPaperSize);
                    return printer.DefaultPaperSize;
                }

                return printerPaperKind?.GetState_Name() ?? printer.DefaultPaperSize;
            }

            return printer.DefaultPaperSize;
        }

        return paperKind.GetState_Name();
    }

    private void SavePageSettings(PageSettings parameters)
    {
        SetOrientation(parameters.Orientation);
        SetColorSet(parameters.ColorSet);
        SetPageSize(parameters.PageSize);
    }

    public override void SetOrientation(PageOrientation orientation)
    {
        settings?.SetState_Orientation(orientation == PageOrientation.Landscape ? LandscapeOrientationInternalKey : PortraitOrientationInternalKey);
    }

    public override void SetColorSet(PageColorSet pageColorSet)
    {
        settings?.SetState_PrintKind(GetPrintKind(pageColorSet));
    }

    /// <summary>
    /// Matches the name against the target printer's paper kinds, ignoring case, and sets every
    /// match as current paper; if several match, the last one wins. An unknown name or a missing
    /// target printer leaves the paper unchanged.
    /// </summary>
    public override void SetPageSize(string pageSize)
    {
        var printerInfo = settings?.GetState_TargetPrinter();
        if (printerInfo == null) return;

        var paperKindsCount = printerInfo.GetState_PaperKindCount();

        for (var pagerKinderInd = 0; pagerKinderInd < paperKindsCount; pagerKinderInd++)
        {
            var paperKind = printerInfo.GetState_PaperKind(pagerKinderInd);
            if (!string.Equals(pageSize, paperKind?.GetState_Name(), StringComparison.OrdinalIgnoreCase)) continue;
            settings?.SetState_CurrentPaper(paperKind);
        }
    }

    /// <summary>
    /// Monochrome and Grayscale have their own print kinds, and Color or any other value maps to
    /// colored printing.
    /// </summary>
    private TPrintKind GetPrintKind(PageColorSet colorSet)
    {
        switch (colorSet)
        {
            case PageColorSet.Monochrome:
                return TPrintKind.eBlackAndWhite;
            case PageColorSet.Grayscale:
                return TPrintKind.eGrayScale;
            default:
                return TPrintKind.eColored;
        }
    }

    /// <summary>
    /// Null or unknown print kinds read as Color.
    /// </summary>
    private PageColorSet GetColorSet(TPrintKind? printKind)
    {
        if (printKind == null) return PageColorSet.Color;

        switch (printKind.Value)
        {
            case TPrintKind.eColored:
                return PageColorSet.Color;
            case TPrintKind.eBlackAndWhite:
                return PageColorSet.Monochrome;
            case TPrintKind.eGrayScale:
                return PageColorSet.Grayscale;
            default:
                return PageColorSet.Color;
        }
    }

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
    /// Converts the stored scale factor to a percentage, rounding to the nearest whole percent, so
    /// 0.755 gives 76. Null settings give 100.
    /// </summary>
    public override int GetScale()
    {
        return (int)Math.Round((settings?.GetState_Scale() ?? 1) * 100);
    }

    public override ScaleMode GetScaleMode()
    {
        return GetScaleMode(settings?.GetState_ScaleMode());
    }

    /// <summary>
    /// Stored offsets are multiplied by 10000 for the dialog; SetHorizontalOffset divides by the
    /// same factor.
    /// </summary>
    public override int GetHorizontalOffset()
    {
        if (settings == null) return 0;
        return settings.GetState_HorizontalOffset() * 10000;
    }

    public override int GetVerticalOffset()
    {
        if (settings == null) return 0;
        return settings.GetState_VerticalOffset() * 10000;
    }

    public override bool GetCenterByHorizontal()
    {
        return settings?.GetState_CenterHorizontal() ?? false;
    }

    public override bool GetCenterByVertical()
    {
        return settings?.GetState_CenterVertical() ?? false;
    }

    /// <summary>
    /// SetScale switches the mode to custom scale, so SetScaleMode must run after it; the other way
    /// round, a fit-to-sheet choice would be overwritten.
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
    /// Stores the percentage as a factor, so 150 becomes 1.5, and switches to custom-scale mode
    /// because a set scale is meaningless in fit modes.
    /// </summary>
    public override void SetScale(int scale)
    {
        var scaleValue = scale / 100.0;
        settings?.SetState_Scale(scaleValue);
        var printScaleMode = settings?.GetState_ScaleMode();
        if (printScaleMode != TPrintScaleMode.ePrintScaleModeCustomScale) settings?.SetState_ScaleMode(TPrintScaleMode.ePrintScaleModeCustomScale);
    }

    public override void SetCenterByHorizontal(bool value)
    {
        settings?.SetState_CenterHorizontal(value);
    }

    public override void SetCenterByVertical(bool value)
    {
        settings?.SetState_CenterVertical(value);
    }

    public override void SetScaleMode(ScaleMode scaleMode)
    {
        settings?.SetState_ScaleMode(GetPrintScaleMode(scaleMode));
    }

    public override void SetHorizontalOffset(int horizontalOffset)
    {
        // Integer division drops any remainder, so 25000 stores 2 and GetHorizontalOffset then
        // reports 20000.
        var offsetValue = horizontalOffset / 10000;
        settings?.SetState_HorizontalOffset(offsetValue);
    }

    public override void SetVerticalOffset(int verticalOffset)
    {
        // Same truncating division as SetHorizontalOffset.
        var offsetValue = verticalOffset / 10000;
        settings?.SetState_VerticalOffset(offsetValue);
    }

    /// <summary>
    /// Only FitTheBorderToSheet becomes scale-to-fit, and every other mode becomes custom scale.
    /// </summary>
    private TPrintScaleMode GetPrintScaleMode(ScaleMode scaleMode)
    {
        return scaleMode == ScaleMode.FitTheBorderToSheet
            ? TPrintScaleMode.ePrintScaleModeScaleToFit
            : TPrintScaleMode.ePrintScaleModeCustomScale;
    }

    /// <summary>
    /// Scale-to-fit-document reads as UseCurrentScale, so a save writes it back as custom scale;
    /// null or unknown modes also read as UseCurrentScale.
    /// </summary>
    private ScaleMode GetScaleMode(TPrintScaleMode? printScaleMode)
    {
        if (printScaleMode == null) return ScaleMode.UseCurrentScale;

        switch (printScaleMode.Value)
        {
            case TPrintScaleMode.ePrintScaleModeCustomScale:
            case TPrintScaleMode.ePrintScaleModeScaleToFitDocument:
                return ScaleMode.UseCurrentScale;
            case TPrintScaleMode.ePrintScaleModeScaleToFit:
                return ScaleMode.FitTheBorderToSheet;
            default:
                return ScaleMode.UseCurrentScale;
        }
    }

    /// <summary>
    /// The stop page is set after the print range because it depends on it: whole-document printing
    /// uses the page count, and other ranges use the stored end page.
    /// </summary>
    private void LoadPrinterSettings(PrintersSettings parameters)
    {
        parameters.Printer = GetPrinter();
        parameters.Copies = GetCopies();
        parameters.StartPage = GetStartPage();
        parameters.PrintRange = GetPrintRange();
        parameters.StopPage = parameters.PrintRange == PrintRange.CurrentDocument ? GetPagesCount() : GetStopPage();
    }

    public override Printer GetPrinter()
    {
        return defaultPrinter;
    }

    public override int GetCopies()
    {
        return settings?.GetState_CopiesCount() ?? 1;
    }

    /// <summary>
    /// A stored start of 0 counts as unset and is shown as page 1.
    /// </summary>
    public override int GetStartPage()
    {
        var startLabelValue = settings?.GetState_StartRange() ?? 0;
        if (startLabelValue != 0)
        {
            return startLabelValue;
        }

        return 1;
    }

    /// <summary>
    /// A stored end of 0 counts as unset and falls back to the metafile count, or to 1 when there
    /// are no settings.
    /// </summary>
    public override int GetStopPage()
    {
        var endRangeValue = settings?.GetState_EndRange() ?? 0;
        if (endRangeValue != 0)
        {
            return endRangeValue;
        }

        return settings?.GetState_MetafilesCount() ?? 1;
    }

    public override PrintRange GetPrintRange()
    {
        if (settings != null)
        {
            var range = settings.GetState_PrintRange();
            return GetPrintRange(range);
        }

        return PrintRange.CurrentDocument;
    }

    /// <summary>
    /// Current-page and page-range both read as Pages, and "all" or unknown values read as
    /// CurrentDocument.
    /// </summary>
    private PrintRange GetPrintRange(TPrintRange value)
    {
        switch (value)
        {
            case TPrintRange.ePrintRangeAll:
                return PrintRange.CurrentDocument;
            case TPrintRange.ePrintRangeCurrentPage:
            case TPrintRange.ePrintRangeRange:
                return PrintRange.Pages;
            default:
                return PrintRange.CurrentDocument;
        }
    }

    public override void SetPrintRange(PrintRange value)
    {
        settings?.SetState_PrintRange(GetPrintRange(value));
    }

    /// <summary>
    /// CurrentPage and Pages both store a page range, so a saved CurrentPage reads back as Pages.
    /// </summary>
    private TPrintRange GetPrintRange(PrintRange value)
    {
        switch (value)
        {
            case PrintRange.CurrentDocument:
                return TPrintRange.ePrintRangeAll;
            case PrintRange.CurrentPage:
            case PrintRange.Pages:
                return TPrintRange.ePrintRangeRange;
            default:
                return TPrintRange.ePrintRangeAll;
        }
    }

    /// <summary>
    /// Writes the printer, page bounds, copies and range to the settings; SetPrinter ignores
    /// printers that are not in the map.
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
    /// A null or unmapped printer leaves both the target printer and the default unchanged.
    /// </summary>
    public override void SetPrinter(Printer printer)
    {
        if (printer != null && printerToPrinterInfoMap.ContainsKey(printer))
        {
            settings?.SetState_TargetPrinter(printerToPrinterInfoMap[printer]);
            defaultPrinter = printer;
        }
    }

    public override void SetCopies(int value)
    {
        settings?.SetState_CopiesCount(value);
    }

    public override void SetStartPage(int value)
    {
        settings?.SetState_StartRange(value);
    }

    public override void SetStopPage(int value)
    {
        settings?.SetState_EndRange(value);
    }

    private void LoadAreaToPrintSettings(AreaToPrintSettings parameters)
    {
        parameters.EntireSheet = GetEntireSheet();
        parameters.TopRightPointX = GetTopRightPointX();
        parameters.TopRightPointY = GetTopRightPointY();
        parameters.BottomLeftPointX = GetBottomLeftPointX();
        parameters.BottomLeftPointY = GetBottomLeftPointY();
    }

    /// <summary>
    /// Reports the entire sheet, so a loaded area block starts in whole-sheet mode whatever the
    /// generator's area mode is.
    /// </summary>
    public override bool GetEntireSheet()
    {
        return true;
    }

    /// <summary>
    /// The generator's print-area rectangle keeps bottom-left in x1 and y1 and top-right in x2 and
    /// y2; without a generator these getters return the default rectangle's fields.
    /// </summary>
    public override int GetBottomLeftPointX()
    {
        return generator?.Get_PrintAreaRect().x1 ?? default(TCoordRect).x1;
    }

    public override int GetBottomLeftPointY()
    {
        return generator?.Get_PrintAreaRect().y1 ?? default(TCoordRect).y1;
    }

    public override int GetTopRightPointX()
    {
        return generator?.Get_PrintAreaRect().x2 ?? default(TCoordRect).x2;
    }

    public override int GetTopRightPointY()
    {
        return generator?.Get_PrintAreaRect().y2 ?? default(TCoordRect).y2;
    }

    /// <summary>
    /// Storing the rectangle also sets the area mode from the block's EntireSheet flag.
    /// </summary>
    private void SaveAreaToPrintSettings(AreaToPrintSettings parameters)
    {
        var coordRectOut = new TCoordRect
        {
            x1 = parameters.BottomLeftPointX,
            y1 = parameters.BottomLeftPointY,
            x2 = parameters.TopRightPointX,
            y2 = parameters.TopRightPointY
        };
        generator?.Set_PrintAreaRect(coordRectOut);
        SetEntireSheet(parameters.EntireSheet);
    }

    /// <summary>
    /// True selects the whole current sheet, and false selects the custom rectangle.
    /// </summary>
    public override void SetEntireSheet(bool value)
    {
        generator?.Set_PrintArea(value ? TSCHPrintArea.ePrintArea_AllCurrentSheet : TSCHPrintArea.ePrintArea_Custom);
    }

    /// <summary>
    /// The generator takes only a whole rectangle, so each corner setter reads the other three
    /// values and writes all four back.
    /// </summary>
    public override void SetBottomLeftPointX(int value)
    {
        var coordRectOut = new TCoordRect
        {
            x1 = value,
            y1 = GetBottomLeftPointY(),
            x2 = GetTopRightPointX(),
            y2 = GetTopRightPointY()
        };
        generator?.Set_PrintAreaRect(coordRectOut);
    }

    public override void SetBottomLeftPointY(int value)
    {
        var coordRectOut = new TCoordRect
        {
            x1 = GetBottomLeftPointX(),
            y1 = value,
            x2 = GetTopRightPointX(),
            y2 = GetTopRightPointY()
        };
        generator?.Set_PrintAreaRect(coordRectOut);
    }

    public override void SetTopRightPointX(int value)
    {
        var coordRectOut = new TCoordRect
        {
            x1 = GetBottomLeftPointX(),
            y1 = GetBottomLeftPointY(),
            x2 = value,
            y2 = GetTopRightPointY()
        };
        generator?.Set_PrintAreaRect(coordRectOut);
    }

    public override void SetTopRightPointY(int value)
    {
        var coordRectOut = new TCoordRect
        {
            x1 = GetBottomLeftPointX(),
            y1 = GetBottomLeftPointY(),
            x2 = GetTopRightPointX(),
            y2 = value
        };
        generator?.Set_PrintAreaRect(coordRectOut);
    }

    /// <summary>
    /// Hides the dialog and lets the user drag a rectangle on the generator's schematic document.
    /// It returns false when the generator has no document path interface, when either document
    /// lookup fails, or when the pick is not completed.
    /// </summary>
    public override bool SelectSpecificArea(Window window, AreaToPrintSettings areaToPrint)
    {
        if (generator is not IOutputGenerator outputGenerator) return false;

        var serverDoc = DXP.GlobalVars.Client.GetDocumentByPath(outputGenerator.GetDocumentPath());
        var doc = schIntf.GetSchDocumentByPath(outputGenerator.GetDocumentPath());
        if (serverDoc == null || doc == null) return false;

        var documentView = DXP.GlobalVars.Client.GetCurrentView();
        RT_ClientServerInterface.IServerDocument currentDoc = null;
        // Remembers the document shown before the pick so the finally block can bring it back.
        if (documentView != null) currentDoc = documentView.GetOwnerDocument();

        var result = false;
        var windowPtr = new WindowInteropHelper(window).Handle;

        try
        {
            // Show command 0 hides the dialog, and the main window is enabled so the user can work
            // in it during the pick.
            NativeMethods.ShowWindow(windowPtr, 0);
            NativeMethods.EnableWindow(DXP.GlobalVars.Client.GetRealMainWindowHandle(), true);

            DXP.GlobalVars.Client.ShowDocument(serverDoc);

            var area = new TCoordRect
            {
                x1 = areaToPrint.BottomLeftPointX,
                y1 = areaToPrint.BottomLeftPointY,
                x2 = areaToPrint.TopRightPointX,
                y2 = areaToPrint.TopRightPointY
            };

            // The rectangle is passed by ref, starting from the block's current corners, and holds
            // the chosen corners when the call returns true.
            if (doc.ChooseRectangleInteractively(ref area, Resource.PrintPreviewDialog_Common_SelectAreaCommandDescription,
                    Resource.PrintPreviewDialog_Common_SelectAreaCommandDescription))
            {
                areaToPrint.TopRightPointX = area.x2;
                areaToPrint.TopRightPointY = area.y2;
                areaToPrint.BottomLeftPointX = area.x1;
                areaToPrint.BottomLeftPointY = area.y1;
                // Writes the chosen rectangle to the generator and sets the area mode from the
                // block's EntireSheet flag.
                SaveAreaToPrintSettings(areaToPrint);
                result = true;
            }
        }
        finally
        {
            // Disables the main window again and shows the dialog with command 5, running even if
            // the pick throws.
            NativeMethods.EnableWindow(DXP.GlobalVars.Client.GetRealMainWindowHandle(), false);
            NativeMethods.ShowWindow(windowPtr, 5);
            if (currentDoc != null) DXP.GlobalVars.Client.ShowDocument(currentDoc);
        }

        return result;
    }

    public override void SetPrinterAsDefault(Printer printer)
    {
        // Unmapped printers are ignored.
        if (printerToPrinterInfoMap.ContainsKey(printer)) printerToPrinterInfoMap[printer].SetAsDefault();
    }

    public override bool ShowPrinterSettings(Printer printer)
    {
        // Returns false for unmapped printers; otherwise it returns the result of the printer's
        // settings dialog.
        return printerToPrinterInfoMap.ContainsKey(printer) && printerToPrinterInfoMap[printer].ShowSettings();
    }

    /// <summary>
    /// Makes the printer the default, pushes the dialog's General values into the settings, lets
    /// the settings apply the printer, then reloads the General blocks. Saving first keeps the
    /// user's edits from being lost, and reloading shows what applying the printer changed.
    /// </summary>
    public override void ApplyPrinterSettings(Printer printer)
    {
        if (!printerToPrinterInfoMap.ContainsKey(printer)) return;

        var printerInfo = printerToPrinterInfoMap[printer];
        defaultPrinter = printer;

        SaveGeneralSettings();
        settings.ApplyPrinterSettings(printerInfo);
        LoadGeneralSettings(generalSection);
    }

    public override void AddPrinter()
    {
        // Arguments for rundll32 that open the Windows printer-installation wizard through
        // printui.dll.
        var arguments = "printui.dll PrintUIEntry /il";

        var startInfo = new System.Diagnostics.ProcessStartInfo();
        startInfo.FileName = "rundll32.exe";
        startInfo.Arguments = arguments;
        startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

        try
        {
            // The process is started without waiting, so the installed-printer cache is not
            // updated by this call.
            System.Diagnostics.Process.Start(startInfo);
        }
        catch (Exception)
        {
            // Any failure to start the process is reported to the user instead of being thrown.
            MessageBox.Show(Resource.PrintPreviewDialog_MessageBox_ErrorTitle,
                Resource.PrintPreviewDialog_MessageBox_CanNotRunPrinterInstalation, MessageBoxImage.Error);
        }
    }
}
