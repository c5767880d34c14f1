/*
 * Exposes the Gerber output settings of one OutputConfiguration through two interfaces by
 * forwarding each call to the settings object of that configuration's current output generator.
 * The constructor looks up that settings object once and stores it. After that, every getter and
 * setter reads or writes through the stored reference and adds no logic, caching or validation of
 * its own. Most methods map one-to-one onto a wrapped Get or Set member with the same name minus
 * the GetState_/SetState_ prefix, and a few map to differently named members. Results, side
 * effects and handling of indexes or layers all come from the wrapped object.
 */
using Melnotro.WorkspaceManager.DataModel.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Implements both the Gerber-output and the PCB settings interfaces with one backing object,
    /// so a caller holding either interface reads and writes the same state.
    /// </summary>
    internal class GerberSettingsInfo : RT_GerberOutputs.IGerberSettingsInfo, RT_PCB.IGerberSettingsInfoBase
    {
        /// <summary>
        /// Read only by the constructor's lookup; no other member touches it after construction.
        /// </summary>
        private OutputConfiguration fOutputConfiguration;

        /// <summary>
        /// Stays null when the configuration has no current generator, or when that generator's
        /// settings interface is not an IGerberSettings. No method checks for null, so any call on
        /// such an instance throws NullReferenceException.
        /// </summary>
        private RT_GerberOutputs.IGerberSettings fGerberSettings;

        /// <summary>
        /// Captures the settings object at construction time. If the configuration later changes
        /// its current generator, this instance keeps using the object captured here.
        /// </summary>
        public GerberSettingsInfo(OutputConfiguration aConfiguration)
        {
            fOutputConfiguration = aConfiguration;

            // The ?. yields null when GetCurrentOutputGenerator returns null, and the as cast
            // yields null rather than throwing on a type mismatch. A null aConfiguration throws
            // NullReferenceException here.
            fGerberSettings = fOutputConfiguration.GetCurrentOutputGenerator()?.GetOutputSettingsInterface() as RT_GerberOutputs.IGerberSettings;
        }

        /// <summary>
        /// Count for the two per-index layer-name getters below. Neither getter bounds-checks
        /// argIndex, so any range rule comes from the wrapped settings.
        /// </summary>
        public int GetLayerNamesCount()
        {
            return fGerberSettings.GetLayerNamesCount();
        }

        /// <summary>
        /// Returns the strings collection for entry argIndex; GetLayerNamesLayerForItem with the
        /// same index gives that entry's layer.
        /// </summary>
        public RT_CommonInterfaces.IStrings GetLayerNamesForItem(int argIndex)
        {
            return fGerberSettings.GetLayerNamesForItem(argIndex);
        }

        public Basic.TV7_Layer GetLayerNamesLayerForItem(int argIndex)
        {
            return fGerberSettings.GetLayerNamesLayerForItem(argIndex);
        }

        /// <summary>
        /// Forwards to GetAddMechanicalLayerToAll, whose name differs from this method's, so a
        /// search for either name alone misses the other.
        /// </summary>
        public bool GetState_AddMechanicalLayerToAllPlots(Basic.TV7_Layer argLayerID)
        {
            return fGerberSettings.GetAddMechanicalLayerToAll(argLayerID);
        }

        /// <summary>
        /// Entries are addressed by index, with the count from GetState_ApertureInfoCount.
        /// SetState_ApertureInfo and SetState_DeleteApertureInfo take the same kind of index.
        /// </summary>
        public RT_GerberOutputs.IApertureInfo GetState_ApertureInfo(int argIndex)
        {
            return fGerberSettings.GetApertureInfo(argIndex);
        }

        public int GetState_ApertureInfoCount()
        {
            return fGerberSettings.GetApertureInfoCount();
        }

        /// <summary>
        /// The minus and plus tolerances are separate integers with their own getters and setters;
        /// this class enforces no relation between them.
        /// </summary>
        public int GetState_ApertureToleranceMinus()
        {
            return fGerberSettings.GetApertureToleranceMinus();
        }

        public int GetState_ApertureTolerancePlus()
        {
            return fGerberSettings.GetApertureTolerancePlus();
        }

        /// <summary>
        /// The board can only be read here; this class has no matching setter.
        /// </summary>
        public RT_PCB.IPCB_Board GetState_Board()
        {
            return fGerberSettings.GetBoard();
        }

        /// <summary>
        /// The class name string is forwarded as given, with no trimming or case change;
        /// SetState_ClassMirror and SetState_ClassPlot take it the same way.
        /// </summary>
        public bool GetState_ClassMirror(string argClassName)
        {
            return fGerberSettings.GetClassMirror(argClassName);
        }

        public bool GetState_ClassPlot(string argClassName)
        {
            return fGerberSettings.GetClassPlot(argClassName);
        }

        public bool GetState_EmbeddedApertures()
        {
            return fGerberSettings.GetEmbeddedApertures();
        }

        public string GetState_FileComment()
        {
            return fGerberSettings.GetFileComment();
        }

        public RT_GerberOutputs.TFileSubject GetState_FileSubject()
        {
            return fGerberSettings.GetFileSubject();
        }

        /// <summary>
        /// Film sizes are plain integers passed through without unit conversion; GetState_Units
        /// reports the unit setting separately.
        /// </summary>
        public int GetState_FilmBorderSize()
        {
            return fGerberSettings.GetFilmBorderSize();
        }

        public int GetState_FilmXSize()
        {
            return fGerberSettings.GetFilmXSize();
        }

        public int GetState_FilmYSize()
        {
            return fGerberSettings.GetFilmYSize();
        }

        public bool GetState_FlashAndFills()
        {
            return fGerberSettings.GetFlashAndFills();
        }

        public bool GetState_FlashPadShapes()
        {
            return fGerberSettings.GetFlashPadShapes();
        }

        public bool GetState_G54OnApertureChange()
        {
            return fGerberSettings.GetG54OnApertureChange();
        }

        public bool GetState_GenerateGRCRules()
        {
            return fGerberSettings.GetGenerateGRCRules();
        }

        public bool GetState_GenerateReliefShapes()
        {
            return fGerberSettings.GetGenerateReliefShapes();
        }

        public bool GetState_GenerateReports()
        {
            return fGerberSettings.GetGenerateReports();
        }

        /// <summary>
        /// Returns the wrapped TGerberVersion value unchanged. This class has no setter for the
        /// version.
        /// </summary>
        public RT_GerberOutputs.TGerberVersion GetState_GerberVersion()
        {
            return fGerberSettings.GetGerberVersion();
        }

        public bool GetState_IncludeUnconnectedMidLayerPads()
        {
            return fGerberSettings.GetIncludeUnconnectedMidLayerPads();
        }

        public bool GetState_LayerMirror(Basic.TV7_Layer argLayerID)
        {
            return fGerberSettings.GetLayerMirror(argLayerID);
        }

        /// <summary>
        /// Reads the layer's name through GetLayerDisplayName; SetState_LayerName writes the same
        /// value through SetLayerDisplayName.
        /// </summary>
        public string GetState_LayerName(Basic.TV7_Layer argLayerID)
        {
            return fGerberSettings.GetLayerDisplayName(argLayerID);
        }

        public bool GetState_LayerPlot(Basic.TV7_Layer argLayerID)
        {
            return fGerberSettings.GetLayerPlot(argLayerID);
        }

        public RT_GerberOutputs.TZeroesMode GetState_LeadingAndTrailingZeroesMode()
        {
            return fGerberSettings.GetLeadingAndTrailingZeroesMode();
        }

        public int GetState_MaximumApertureSize()
        {
            return fGerberSettings.GetMaximumApertureSize();
        }

        /// <summary>
        /// Returns the mechanical layer set stored for the given group type;
        /// SetState_MechanicalLayersToGroup replaces it for that same group type.
        /// </summary>
        public RT_PCB.IPCB_LayerSet GetState_MechanicalLayersToGroup(RT_GerberOutputs.TLayerGroupType argGroupType)
        {
            return fGerberSettings.GetMechanicalLayersToGroup(argGroupType);
        }

        public bool GetState_MergeRegionAndPadsInFootprint()
        {
            return fGerberSettings.GetMergeRegionAndPadsInFootprint();
        }

        public int GetState_NumberOfDecimals()
        {
            return fGerberSettings.GetNumberOfDecimals();
        }

        public bool GetState_OptimizeChangelocationCommands()
        {
            return fGerberSettings.GetOptimizeChangelocationCommands();
        }

        public RT_GerberOutputs.TOriginPosition GetState_OriginPosition()
        {
            return fGerberSettings.GetOriginPosition();
        }

        public RT_GerberOutputs.TOutputFormat GetState_OutputFormat()
        {
            return fGerberSettings.GetOutputFormat();
        }

        public bool GetState_Panelize()
        {
            return fGerberSettings.GetPanelize();
        }

        public bool GetState_PlotBoardProfile()
        {
            return fGerberSettings.GetPlotBoardProfile();
        }
        
        /// <summary>
        /// Paired with GetState_PlotBoardProfile: one holds whether the profile is plotted, the
        /// other the file name used for it.
        /// </summary>
        public string GetState_PlotBoardProfileFileName()
        {
            return fGerberSettings.GetPlotBoardProfileFileName();
        }

        /// <summary>
        /// Drill state is looked up by file kind, two layer IDs and pair type, forwarded unchanged
        /// and in the same order as SetState_PlotDrill sends them.
        /// </summary>
        public bool GetState_PlotDrill(RT_GerberOutputs.TGerberFileKind argDrillKind, Basic.TV7_Layer argLayerID1, Basic.TV7_Layer argLayerID2, RT_PCB.TDrillLayerPairType argPairType)
        {
            return fGerberSettings.GetPlotDrill(argDrillKind, argLayerID1, argLayerID2, argPairType);
        }

        /// <summary>
        /// Takes the same four arguments as GetState_PlotDrill plus counter-hole parameters, all
        /// forwarded unchanged.
        /// </summary>
        public string GetState_PlotDrillFileName(RT_GerberOutputs.TGerberFileKind argDrillKind, Basic.TV7_Layer argLayerID1, Basic.TV7_Layer argLayerID2, RT_PCB.TDrillLayerPairType argPairType, RT_PCB.IPCB_CounterHoleParams argCounterHoleParams)
        {
            return fGerberSettings.GetPlotDrillFileName(argDrillKind, argLayerID1, argLayerID2, argPairType, argCounterHoleParams);
        }

        public bool GetState_PlotDrillMirror(RT_GerberOutputs.TGerberFileKind argDrillKind)
        {
            return fGerberSettings.GetPlotDrillMirror(argDrillKind);
        }

        /// <summary>
        /// Same question as GetState_PlotDrill, but the layers are given as one drill layer pair
        /// object instead of two layer IDs and a pair type.
        /// </summary>
        public bool GetState_PlotDrillPair(RT_GerberOutputs.TGerberFileKind argDrillKind, RT_PCB.IPCB_DrillLayerPair argLayerPair)
        {
            return fGerberSettings.GetPlotDrillPair(argDrillKind, argLayerPair);
        }

        public bool GetState_PlotPositivePlaneLayers()
        {
            return fGerberSettings.GetPlotPositivePlaneLayers();
        }

        public bool GetState_SoftwareArcs()
        {
            return fGerberSettings.GetSoftwareArcs();
        }

        public bool GetState_Sorted()
        {
            return fGerberSettings.GetSorted();
        }

        public RT_PCB.TUnit GetState_Units()
        {
            return fGerberSettings.GetUnits();
        }

        public bool GetState_UsePolygonFormOctagonalParts()
        {
            return fGerberSettings.GetUsePolygonFormOctagonalParts();
        }

        /// <summary>
        /// Returns nothing and takes no arguments; it only triggers the wrapped object's
        /// PrepareLayerNames.
        /// </summary>
        public void PrepareLayerNames()
        {
            fGerberSettings.PrepareLayerNames();
        }

        /// <summary>
        /// Forwards to SetAddMechanicalLayerToAll, the counterpart of the getter with the shortened
        /// wrapped name.
        /// </summary>
        public void SetState_AddMechanicalLayerToAllPlots(Basic.TV7_Layer argLayerID, bool argValue)
        {
            fGerberSettings.SetAddMechanicalLayerToAll(argLayerID, argValue);
        }
        
        public void SetState_ApertureInfo(int argIndex, RT_GerberOutputs.IApertureInfo argValue)
        {
            fGerberSettings.SetApertureInfo(argIndex, argValue);
        }

        public void SetState_ApertureToleranceMinus(int argValue)
        {
            fGerberSettings.SetApertureToleranceMinus(argValue);
        }

        public void SetState_ApertureTolerancePlus(int argValue)
        {
            fGerberSettings.SetApertureTolerancePlus(argValue);
        }

        public void SetState_ClassMirror(string argClassName, bool argValue)
        {
            fGerberSettings.SetClassMirror(argClassName, argValue);
        }

        public void SetState_ClassPlot(string argClassName, bool argValue)
        {
            fGerberSettings.SetClassPlot(argClassName, argValue);
        }

        /// <summary>
        /// Despite the SetState_ prefix, this takes only an index and forwards to
        /// SetDeleteApertureInfo; what happens to later indexes is up to the wrapped object.
        /// </summary>
        public void SetState_DeleteApertureInfo(int argIndex)
        {
            fGerberSettings.SetDeleteApertureInfo(argIndex);
        }

        /// <summary>
        /// Write-only in this class: no GetState_ method reads the drill drawing symbol size.
        /// </summary>
        public void SetState_DrillDrawingSymbolSize(int argValue)
        {
            fGerberSettings.SetDrillDrawingSymbolSize(argValue);
        }

        public void SetState_EmbeddedApertures(bool argValue)
        {
            fGerberSettings.SetEmbeddedApertures(argValue);
        }

        public void SetState_FileComment(string argValue)
        {
            fGerberSettings.SetFileComment(argValue);
        }

        public void SetState_FileSubject(RT_GerberOutputs.TFileSubject argValue)
        {
            fGerberSettings.SetFileSubject(argValue);
        }

        public void SetState_FilmBorderSize(int argValue)
        {
            fGerberSettings.SetFilmBorderSize(argValue);
        }

        public void SetState_FilmXSize(int argValue)
        {
            fGerberSettings.SetFilmXSize(argValue);
        }

        public void SetState_FilmYSize(int argValue)
        {
            fGerberSettings.SetFilmYSize(argValue);
        }

        public void SetState_FlashAndFills(bool argValue)
        {
            fGerberSettings.SetFlashAndFills(argValue);
        }

        public void SetState_FlashPadShapes(bool argValue)
        {
            fGerberSettings.SetFlashPadShapes(argValue);
        }

        public void SetState_G54OnApertureChange(bool argValue)
        {
            fGerberSettings.SetG54OnApertureChange(argValue);
        }

        public void SetState_GenerateGRCRules(bool argValue)
        {
            fGerberSettings.SetGenerateGRCRules(argValue);
        }

        public void SetState_GenerateReliefShapes(bool argValue)
        {
            fGerberSettings.SetGenerateReliefShapes(argValue);
        }

        public void SetState_GenerateReports(bool argValue)
        {
            fGerberSettings.SetGenerateReports(argValue);
        }

        public void SetState_IncludeUnconnectedMidLayerPads(bool argValue)
        {
            fGerberSettings.SetIncludeUnconnectedMidLayerPads(argValue);
        }

        public void SetState_LayerMirror(Basic.TV7_Layer argLayerID, bool argValue)
        {
            fGerberSettings.SetLayerMirror(argLayerID, argValue);
        }

        /// <summary>
        /// Writes through SetLayerDisplayName, the value GetState_LayerName reads back.
        /// </summary>
        public void SetState_LayerName(Basic.TV7_Layer argLayerID, string argValue)
        {
            fGerberSettings.SetLayerDisplayName(argLayerID, argValue);
        }

        public void SetState_LayerPlot(Basic.TV7_Layer argLayerID, bool argValue)
        {
            fGerberSettings.SetLayerPlot(argLayerID, argValue);
        }

        public void SetState_LeadingAndTrailingZeroesMode(RT_GerberOutputs.TZeroesMode argValue)
        {
            fGerberSettings.SetLeadingAndTrailingZeroesMode(argValue);
        }

        /// <summary>
        /// Takes no value. Like SetState_SaveApertureInfo and SetState_PopulateApertureInfoFromPCB,
        /// it is an action under setter naming, with its effect decided by the wrapped settings.
        /// </summary>
        public void SetState_LoadApertureInfo()
        {
            fGerberSettings.SetLoadApertureInfo();
        }

        public void SetState_MaximumApertureSize(int argValue)
        {
            fGerberSettings.SetMaximumApertureSize(argValue);
        }

        /// <summary>
        /// The layer set reference is handed over as given; whether the wrapped object copies it or
        /// keeps it is not decided here.
        /// </summary>
        public void SetState_MechanicalLayersToGroup(RT_GerberOutputs.TLayerGroupType argGroupType, RT_PCB.IPCB_LayerSet argLayerSet)
        {
            fGerberSettings.SetMechanicalLayersToGroup(argGroupType, argLayerSet);
        }

        public void SetState_MergeRegionAndPadsInFootprint(bool argValue)
        {
            fGerberSettings.SetMergeRegionAndPadsInFootprint(argValue);
        }

        public void SetState_NumberOfDecimals(int argValue)
        {
            fGerberSettings.SetNumberOfDecimals(argValue);
        }

        public void SetState_OptimizeChangelocationCommands(bool argValue)
        {
            fGerberSettings.SetOptimizeChangelocationCommands(argValue);
        }

        public void SetState_OriginPosition(RT_GerberOutputs.TOriginPosition argValue)
        {
            fGerberSettings.SetOriginPosition(argValue);
        }

        public void SetState_OutputFormat(RT_GerberOutputs.TOutputFormat argValue)
        {
            fGerberSettings.SetOutputFormat(argValue);
        }

        public void SetState_Panelize(bool argValue)
        {
            fGerberSettings.SetPanelize(argValue);
        }

        public void SetState_PlotBoardProfile(bool argValue)
        {
            fGerberSettings.SetPlotBoardProfile(argValue);
        }

        /// <summary>
        /// The file name is forwarded as given, with no path or empty-string check.
        /// </summary>
        public void SetState_PlotBoardProfileFileName(string argFileName)
        {
            fGerberSettings.SetPlotBoardProfileFileName(argFileName);
        }

        public void SetState_PlotDrill(RT_GerberOutputs.TGerberFileKind argDrillKind, Basic.TV7_Layer argLayerID1, Basic.TV7_Layer argLayerID2, RT_PCB.TDrillLayerPairType argPairType, bool argValue)
        {
            fGerberSettings.SetPlotDrill(argDrillKind, argLayerID1, argLayerID2, argPairType, argValue);
        }

        /// <summary>
        /// Takes the same key arguments as GetState_PlotDrillFileName, followed by the new file
        /// name, all forwarded in that order.
        /// </summary>
        public void SetState_PlotDrillFileName(RT_GerberOutputs.TGerberFileKind argDrillKind, Basic.TV7_Layer argLayerID1, Basic.TV7_Layer argLayerID2, RT_PCB.TDrillLayerPairType argPairType, RT_PCB.IPCB_CounterHoleParams argCounterHoleParams, string argFileName)
        {
            fGerberSettings.SetPlotDrillFileName(argDrillKind, argLayerID1, argLayerID2, argPairType, argCounterHoleParams, argFileName);
        }

        public void SetState_PlotDrillMirror(RT_GerberOutputs.TGerberFileKind argDrillKind, bool argValue)
        {
            fGerberSettings.SetPlotDrillMirror(argDrillKind, argValue);
        }

        /// <summary>
        /// Takes the same drill-kind and layer-pair arguments as GetState_PlotDrillPair, followed
        /// by the new flag.
        /// </summary>
        public void SetState_PlotDrillPair(RT_GerberOutputs.TGerberFileKind argDrillKind, RT_PCB.IPCB_DrillLayerPair argLayerPair, bool argValue)
        {
            fGerberSettings.SetPlotDrillPair(argDrillKind, argLayerPair, argValue);
        }

        public void SetState_PlotPositivePlaneLayers(bool argValue)
        {
            fGerberSettings.SetPlotPositivePlaneLayers(argValue);
        }

        /// <summary>
        /// Takes no value; it asks the wrapped settings to fill the aperture list from the board,
        /// after which GetState_ApertureInfoCount reflects what it produced.
        /// </summary>
        public void SetState_PopulateApertureInfoFromPCB()
        {
            fGerberSettings.SetPopulateApertureInfoFromPCB();
        }

        public void SetState_SaveApertureInfo()
        {
            fGerberSettings.SetSaveApertureInfo();
        }

        public void SetState_SoftwareArcs(bool argValue)
        {
            fGerberSettings.SetSoftwareArcs(argValue);
        }

        public void SetState_Sorted(bool argValue)
        {
            fGerberSettings.SetSorted(argValue);
        }

        public void SetState_Units(RT_PCB.TUnit argValue)
        {
            fGerberSettings.SetUnits(argValue);
        }

        /// <summary>
        /// Last setter; like every other member here, it forwards unchanged and adds no check.
        /// </summary>
        public void SetState_UsePolygonFormOctagonalParts(bool argValue)
        {
            fGerberSettings.SetUsePolygonFormOctagonalParts(argValue);
        }
    }
}
