/*
 * Adapts an IGerberSettingsInfo object to the fabrication dialog, and almost every member passes
 * its call straight to the settings object given to the constructor. The other members derive data
 * from the board those settings expose. IsLayerUsed decides whether a layer has content,
 * GetAdditionalColumns lists the main board plus distinct embedded board files, and GetDrillPairs
 * reads and sorts the drill pairs. HasMirroredLayers scans the drill, class and layer mirror
 * flags, preparing the layer-name list before reading it by index. EmbeddedBoardInfo carries one
 * board, its file path and its display name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Melnotro.Common.Dialogs.FabricationDialog.Infrastructure;
using Melnotro.Common.Dialogs.FabricationDialog.ViewModels;
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.Constants.Drawing;
using Melnotro.Edp.Constants.PCB_Masks.Types;
using Melnotro.Edp.Constants.PCB_Objects;
using Melnotro.Edp.Constants.PCB_Objects.CoreTypes;
using Melnotro.Edp.Constants.PCB_Objects.ManufacturingRules.GRC;
using Melnotro.Edp.Constants.PCB_Objects.Primitives;

using Basic;

using DXP;

using EDP;
using Gerber;


using PCB;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_GerberOutputs;
using RT_PCB;

namespace Melnotro.Common.Dialogs.FabricationDialog.Repositories
{
    public partial class GerberSettingsRepository : IGerberSettingsRepository
    {
        /// <summary>
        /// Set once in the constructor and never replaced. It may be null, which IsInitialized
        /// reports, and every delegating member dereferences it.
        /// </summary>
        private readonly IGerberSettingsInfo gerberSettings;
        /// <summary>
        /// Static, so all repository instances share it. Here it orders drill pairs in
        /// GetDrillPairs.
        /// </summary>
        private static readonly PcbHelperService pcbHelperService = new PcbHelperService();

        /// <summary>
        /// Stores the settings as given, without a null check.
        /// </summary>
        public GerberSettingsRepository(IGerberSettingsInfo gerberSettings)
        {
            this.gerberSettings = gerberSettings;
        }

        /// <summary>
        /// Reports whether a layer has content to plot, and returns false when there is no board.
        /// Otherwise it combines the board's own used flag with pad and via checks on the partition
        /// layers built below. Paste, solder and pad master plot layers can therefore count as used
        /// from pad data even when the board flag is false.
        /// </summary>
        public bool IsLayerUsed(TV7_Layer layer)
        {
            var v7_layer = new V7_Layer(layer);
            var pcbBoard = GetBoard();
            if (pcbBoard == null)
            {
                return false;
            }

            var isUsed = pcbBoard.GetState_LayerIsUsed(layer);
            // These layers are built from partitions, not from the requested layer, and
            // IsPrimOnLayer searches them for pads or vias.
            V7_Layer v7PadsOrApPstack = new V7_Layer(TLayerPartition.ePartition_PAD);
            // True only when the board has embedded boards, because GetAdditionalColumns is
            // non-empty exactly then. Every IsPrimOnLayer call in this method receives it.
            var multipleBoards = GetAdditionalColumns().Any();
            V7_Layer v7Paste = new V7_Layer(TLayerPartition.ePartition_Paste);
            // The paste branches check the pad partition only when the through-hole pad paste
            // feature flag is on. The solder branches always check it and also check vias on it.
            if (v7_layer.IsBottomPaste())
            {
                return isUsed || IsPrimOnLayer(TObjectId.ePadObject, v7Paste, multipleBoards, pcbBoard) ||
                       (PcbHelper.IsTHPadPasteFeatureEnabled &&
                        IsPrimOnLayer(TObjectId.ePadObject, v7PadsOrApPstack, multipleBoards, pcbBoard));
            }

            V7_Layer v7Mask = new V7_Layer(TLayerPartition.ePartition_Mask);

            if (v7_layer.IsTopPaste())
            {
                return isUsed || IsPrimOnLayer(TObjectId.ePadObject, v7Mask, multipleBoards, pcbBoard) ||
                       (PcbHelper.IsTHPadPasteFeatureEnabled &&
                        IsPrimOnLayer(TObjectId.ePadObject, v7PadsOrApPstack, multipleBoards, pcbBoard));
            }

            if (v7_layer.IsTopSolder())
            {
                return isUsed || IsPrimOnLayer(TObjectId.ePadObject, v7Mask, multipleBoards, pcbBoard) ||
                       IsPrimOnLayer(TObjectId.ePadObject, v7PadsOrApPstack, multipleBoards, pcbBoard) ||
                       IsPrimOnLayer(TObjectId.eViaObject, v7PadsOrApPstack, multipleBoards, pcbBoard);
            }

            if (v7_layer.IsBottomSolder())
            {
                return isUsed || IsPrimOnLayer(TObjectId.ePadObject, v7Paste, multipleBoards, pcbBoard) ||
                       IsPrimOnLayer(TObjectId.ePadObject, v7PadsOrApPstack, multipleBoards, pcbBoard) ||
                       IsPrimOnLayer(TObjectId.eViaObject, v7PadsOrApPstack, multipleBoards, pcbBoard);
            }

            // Pad master plot layers ignore the board's used flag, so only the pad checks decide
            // the result.
            if (v7_layer.IsTopPadMasterPlot())
            {
                return IsPrimOnLayer(TObjectId.ePadObject, v7Mask, multipleBoards, pcbBoard) ||
                       IsPrimOnLayer(TObjectId.ePadObject, v7PadsOrApPstack, multipleBoards, pcbBoard);
            }

            if (v7_layer.IsBottomPadMasterPlot())
            {
                return IsPrimOnLayer(TObjectId.ePadObject, v7Paste, multipleBoards, pcbBoard) ||
                       IsPrimOnLayer(TObjectId.ePadObject, v7PadsOrApPstack, multipleBoards, pcbBoard);
            }

            // Any other layer falls back to the board's flag alone.
            return isUsed;
        }

        /// <summary>
        /// Builds the column list for output that spans several boards. The list is empty when
        /// there are no embedded boards. Otherwise the main board comes first, followed by each
        /// embedded board whose document file exists on disk and whose path is not already listed.
        /// Example: a main board A.PcbDoc with two embedded boards both pointing at B.PcbDoc yields
        /// two entries, A and B.
        /// </summary>
        public IEnumerable<EmbeddedBoardInfo> GetAdditionalColumns()
        {
            var embeddedBoards = GetEmbeddedBoards();
            var additionalColumns = new List<EmbeddedBoardInfo>();
            if (!embeddedBoards.Any())
            {
                return additionalColumns;
            }

            // Column names are file names without folder or extension, taken through GetBoardName.
            var columnName = GetBoardName(GetBoard().GetState_FileName());
            var fileName = GetBoard().GetState_FileName();
            additionalColumns.Add(new EmbeddedBoardInfo { Board = GetBoard(), FileName = fileName, ColumnName = columnName });
            foreach (var embeddedBoard in embeddedBoards)
            {
                columnName = GetBoardName(embeddedBoard.GetState_DocumentPath());
                fileName = embeddedBoard.GetState_DocumentPath();
                // Embedded boards whose files are missing on disk get no column.
                if (File.Exists(fileName))
                {
                    // Paths are compared with ordinal, case-sensitive string equality, so the same
                    // file spelled with different letter case gets two entries.
                    if (!additionalColumns.Any(item => item.FileName == fileName))
                    {
                        additionalColumns.Add(new EmbeddedBoardInfo { Board = embeddedBoard, FileName = fileName, ColumnName = columnName });
                    }
                }
            }

            return additionalColumns;
        }

        /// <summary>
        /// Mechanical layer options are keyed by layer or by group type and are read and written
        /// directly on the settings object.
        /// </summary>
        public bool GetAddMechanicalLayerToAll(TV7_Layer layer)
        {
            return gerberSettings.GetState_AddMechanicalLayerToAllPlots(layer);
        }

        public void SetAddMechanicalLayerToAll(TV7_Layer layer, bool argValue)
        {
            gerberSettings.SetState_AddMechanicalLayerToAllPlots(layer, argValue);
        }

        public IPCB_LayerSet GetMechanicalLayersToGroup(TLayerGroupType layerGroupType)
        {
            return gerberSettings.GetState_MechanicalLayersToGroup(layerGroupType);
        }

        public void SetMechanicalLayersToGroup(TLayerGroupType layerGroupType, IPCB_LayerSet layerSet)
        {
            gerberSettings.SetState_MechanicalLayersToGroup(layerGroupType, layerSet);
        }

        /// <summary>
        /// Reads the board's drill layer pairs by index into a new list and sorts that list in
        /// place with the shared helper. With no board the result is an empty sequence, not null.
        /// </summary>
        public IEnumerable<IPCB_DrillLayerPair> GetDrillPairs()
        {
            var pcbBoard = GetBoard();
            if (pcbBoard == null)
            {
                return Enumerable.Empty<IPCB_DrillLayerPair>();
            }

            var drillLayerPairsList = new List<IPCB_DrillLayerPair>();
            var pairsCount = pcbBoard.GetState_DrillLayerPairsCount();
            for (var i = 0; i < pairsCount; i++)
            {
                var pair = pcbBoard.GetState_LayerPair(i);
                drillLayerPairsList.Add(pair);
            }

            pcbHelperService.SortDrillPairs(pcbBoard, drillLayerPairsList);
            return drillLayerPairsList;
        }

        /// <summary>
        /// Mirror flags are kept per drill file kind, not per pair.
        /// </summary>
        public bool GetPlotDrillMirror(TGerberFileKind argDrillKind)
        {
            return gerberSettings.GetState_PlotDrillMirror(argDrillKind);
        }

        public void SetPlotDrillMirror(TGerberFileKind argDrillKind, bool value)
        {
            gerberSettings.SetState_PlotDrillMirror(argDrillKind, value);
        }

        public bool GetPlotDrill(TGerberFileKind argDrillKind, TV7_Layer argLayerId1, TV7_Layer argLayerId2, TDrillLayerPairType argPairType)
        {
            return gerberSettings.GetState_PlotDrill(argDrillKind, argLayerId1, argLayerId2, argPairType);
        }

        public bool GetPlotDrillPair(TGerberFileKind argDrillKind, IPCB_DrillLayerPair pair)
        {
            return gerberSettings.GetState_PlotDrillPair(argDrillKind, pair);
        }

        public void SetPlotDrillPair(TGerberFileKind argDrillKind, IPCB_DrillLayerPair pair, bool argValue)
        {
            gerberSettings.SetState_PlotDrillPair(argDrillKind, pair, argValue);
        }

        public void SetPlotDrill(TGerberFileKind argDrillKind, TV7_Layer argLayerId1, TV7_Layer argLayerId2, TDrillLayerPairType argPairType, bool value)
        {
            gerberSettings.SetState_PlotDrill(argDrillKind, argLayerId1, argLayerId2, argPairType, value);
        }

        /// <summary>
        /// Converts the pair's low and high layers from V6 layer ids to V7 ids, and passes the
        /// pair's type and params along with them.
        /// </summary>
        public string GetPlotDrillFileName(TGerberFileKind argDrillKind, IPCB_DrillLayerPair argDrillLayerPair)
        {
            return gerberSettings.GetState_PlotDrillFileName(argDrillKind, V7_Layer.V6ToV7(argDrillLayerPair.GetState_LowLayer()),
                V7_Layer.V6ToV7(argDrillLayerPair.GetState_HighLayer()),
                argDrillLayerPair.GetState_DrillLayerPairType(), argDrillLayerPair.GetProperty_Params());
        }

        /// <summary>
        /// This form has no pair to take params from and passes null in their place. The setter
        /// below does the same.
        /// </summary>
        public string GetPlotDrillFileName(TGerberFileKind argDrillKind, TV7_Layer argLayerId1, TV7_Layer argLayerId2, TDrillLayerPairType argPairType, bool value)
        {
            return gerberSettings.GetState_PlotDrillFileName(argDrillKind, argLayerId1, argLayerId2, argPairType, null);
        }

        public void SetPlotDrillFileName(TGerberFileKind argDrillKind, TV7_Layer argLayerId1, TV7_Layer argLayerId2, TDrillLayerPairType argPairType, string fileName)
        {
            gerberSettings.SetState_PlotDrillFileName(argDrillKind, argLayerId1, argLayerId2, argPairType, null, fileName);
        }

        /// <summary>
        /// Converts the pair's layers and params the same way as the pair-based getter before
        /// storing the name.
        /// </summary>
        public void SetPlotDrillFileName(TGerberFileKind argDrillKind, IPCB_DrillLayerPair argDrillLayerPair, string fileName)
        {
            gerberSettings.SetState_PlotDrillFileName(argDrillKind, V7_Layer.V6ToV7(argDrillLayerPair.GetState_LowLayer()),
                V7_Layer.V6ToV7(argDrillLayerPair.GetState_HighLayer()),
                argDrillLayerPair.GetState_DrillLayerPairType(), argDrillLayerPair.GetProperty_Params(), fileName);
        }

        public bool GetPlotBoardProfile()
        {
            return gerberSettings.GetState_PlotBoardProfile();
        }

        public void SetPlotBoardProfile(bool argValue)
        {
            gerberSettings.SetState_PlotBoardProfile(argValue);
        }

        public string GetPlotBoardProfileFileName()
        {
            return gerberSettings.GetState_PlotBoardProfileFileName();
        }

        public void SetPlotBoardProfileFileName(string fileName)
        {
            gerberSettings.SetState_PlotBoardProfileFileName(fileName);
        }

        /// <summary>
        /// Uses the board file name without folder or extension, so Board1.PcbDoc gives Board1.
        /// With no board it falls back to the default board name from the dialog's resources.
        /// </summary>
        public string GetOutputFileNameTemplate()
        {
            var pcbBoard = GetBoard();
            if (pcbBoard != null)
            {
                return Path.GetFileNameWithoutExtension(pcbBoard.GetState_FileName());
            }

            return Melnotro.PCB.Dialogs.Properties.Resource.FabricationDialog_BoardDefaultName;
        }

        /// <summary>
        /// Plot and mirror flags for layer classes are keyed by class name.
        /// </summary>
        public bool GetClassPlot(string layerClassName)
        {
            return gerberSettings.GetState_ClassPlot(layerClassName);
        }

        public void SetClassPlot(string layerClassName, bool value)
        {
            gerberSettings.SetState_ClassPlot(layerClassName, value);
        }

        public bool GetClassMirror(string layerClassName)
        {
            return gerberSettings.GetState_ClassMirror(layerClassName);
        }

        public void SetClassMirror(string layerClassName, bool value)
        {
            gerberSettings.SetState_ClassMirror(layerClassName, value);
        }

        /// <summary>
        /// Returns true at the first mirror flag it finds. It checks the three drill file kinds
        /// first, then each layer class, then each entry of the layer-name list. The list is
        /// prepared before its count and items are read.
        /// </summary>
        public bool HasMirroredLayers()
        {
            if (GetPlotDrillMirror(TGerberFileKind.eFileKind_KAT3_NPlated_Drill) ||
                GetPlotDrillMirror(TGerberFileKind.eFileKind_KAT3_Plated_Drill) ||
                GetPlotDrillMirror(TGerberFileKind.eFileKind_KAT3_Fab_Drill))
            {
                return true;
            }

            var classNames = GetLayerClasses();
            foreach (var className in classNames)
            {
                if (GetClassMirror(className))
                {
                    return true;
                }
            }

            PrepareLayerNames();
            var count = GetLayerNamesCount();
            for (var i = 0; i < count; i++)
            {
                if (GetLayerMirror(GetLayerNamesLayerForItem(i)))
                {
                    return true;
                }
            }

            return false;
        }

        public IApertureInfo GetApertureInfo(int argIndex)
        {
            return gerberSettings.GetState_ApertureInfo(argIndex);
        }

        /// <summary>
        /// HasMirroredLayers calls this before GetLayerNamesCount and GetLayerNamesLayerForItem.
        /// Code that reads the list by index should follow the same order.
        /// </summary>
        public void PrepareLayerNames()
        {
            gerberSettings.PrepareLayerNames();
        }

        public int GetLayerNamesCount()
        {
            return gerberSettings.GetLayerNamesCount();
        }

        /// <summary>
        /// Maps a list index to its layer, and GetLayerNamesForItem gives the names for the same
        /// index.
        /// </summary>
        public TV7_Layer GetLayerNamesLayerForItem(int index)
        {
            return gerberSettings.GetLayerNamesLayerForItem(index);
        }

        public IStrings GetLayerNamesForItem(int index)
        {
            return gerberSettings.GetLayerNamesForItem(index);
        }

        // gerber file settings
        public int GetApertureInfoCount()
        {
            return gerberSettings.GetState_ApertureInfoCount();
        }

        /// <summary>
        /// Tolerances, sizes and counts pass through as stored, with no unit conversion or range
        /// check in this class.
        /// </summary>
        public int GetApertureToleranceMinus()
        {
            return gerberSettings.GetState_ApertureToleranceMinus();
        }

        public int GetApertureTolerancePlus()
        {
            return gerberSettings.GetState_ApertureTolerancePlus();
        }

        public bool GetEmbeddedApertures()
        {
            return gerberSettings.GetState_EmbeddedApertures();
        }

        public string GetFileComment()
        {
            return gerberSettings.GetState_FileComment();
        }

        public TFileSubject GetFileSubject()
        {
            return gerberSettings.GetState_FileSubject();
        }

        public int GetFilmBorderSize()
        {
            return gerberSettings.GetState_FilmBorderSize();
        }

        public int GetFilmXSize()
        {
            return gerberSettings.GetState_FilmXSize();
        }

        public int GetFilmYSize()
        {
            return gerberSettings.GetState_FilmYSize();
        }

        public bool GetFlashAndFills()
        {
            return gerberSettings.GetState_FlashAndFills();
        }

        public bool GetFlashPadShapes()
        {
            return gerberSettings.GetState_FlashPadShapes();
        }

        public bool GetG54OnApertureChange()
        {
            return gerberSettings.GetState_G54OnApertureChange();
        }

        public bool GetGenerateGRCRules()
        {
            return gerberSettings.GetState_GenerateGRCRules();
        }

        public bool GetGenerateReliefShapes()
        {
            return gerberSettings.GetState_GenerateReliefShapes();
        }

        public TGerberVersion GetGerberVersion()
        {
            return gerberSettings.GetState_GerberVersion();
        }

        public bool GetIncludeUnconnectedMidLayerPads()
        {
            return gerberSettings.GetState_IncludeUnconnectedMidLayerPads();
        }

        /// <summary>
        /// Mirror and plot flags are kept per layer id, and HasMirroredLayers reads the mirror
        /// flags through this getter.
        /// </summary>
        public bool GetLayerMirror(TV7_Layer argTV7_Layer)
        {
            return gerberSettings.GetState_LayerMirror(argTV7_Layer);
        }

        public bool GetLayerPlot(TV7_Layer argTV7_Layer)
        {
            return gerberSettings.GetState_LayerPlot(argTV7_Layer);
        }

        public TZeroesMode GetLeadingAndTrailingZeroesMode()
        {
            return gerberSettings.GetState_LeadingAndTrailingZeroesMode();
        }

        public int GetMaximumApertureSize()
        {
            return gerberSettings.GetState_MaximumApertureSize();
        }

        public int GetNumberOfDecimals()
        {
            return gerberSettings.GetState_NumberOfDecimals();
        }

        public bool GetOptimizeChangelocationCommands()
        {
            return gerberSettings.GetState_OptimizeChangelocationCommands();
        }

        public TOriginPosition GetOriginPosition()
        {
            return gerberSettings.GetState_OriginPosition();
        }

        public bool GetPanelize()
        {
            return gerberSettings.GetState_Panelize();
        }

        public bool GetPlotPositivePlaneLayers()
        {
            return gerberSettings.GetState_PlotPositivePlaneLayers();
        }

        public bool GetSoftwareArcs()
        {
            return gerberSettings.GetState_SoftwareArcs();
        }

        public bool GetSorted()
        {
            return gerberSettings.GetState_Sorted();
        }

        public TUnit GetUnits()
        {
            return gerberSettings.GetState_Units();
        }

        /// <summary>
        /// Each setter writes straight through to the settings object. Nothing here validates,
        /// clamps or batches the value, and this class raises no change notification.
        /// </summary>
        public void SetApertureToleranceMinus(int argValue)
        {
            gerberSettings.SetState_ApertureToleranceMinus(argValue);
        }

        public void SetApertureTolerancePlus(int argValue)
        {
            gerberSettings.SetState_ApertureTolerancePlus(argValue);
        }

        public void SetDrillDrawingSymbolSize(int argValue)
        {
            gerberSettings.SetState_DrillDrawingSymbolSize(argValue);
        }

        public void SetEmbeddedApertures(bool argValue)
        {
            gerberSettings.SetState_EmbeddedApertures(argValue);
        }

        public void SetFileComment(string argValue)
        {
            gerberSettings.SetState_FileComment(argValue);
        }

        public void SetFileSubject(TFileSubject argValue)
        {
            gerberSettings.SetState_FileSubject(argValue);
        }

        public void SetFilmBorderSize(int argValue)
        {
            gerberSettings.SetState_FilmBorderSize(argValue);
        }

        public void SetFilmXSize(int argValue)
        {
            gerberSettings.SetState_FilmXSize(argValue);
        }

        public void SetFilmYSize(int argValue)
        {
            gerberSettings.SetState_FilmYSize(argValue);
        }

        public void SetFlashAndFills(bool argValue)
        {
            gerberSettings.SetState_FlashAndFills(argValue);
        }

        public void SetFlashPadShapes(bool argValue)
        {
            gerberSettings.SetState_FlashPadShapes(argValue);
        }

        public void SetG54OnApertureChange(bool argValue)
        {
            gerberSettings.SetState_G54OnApertureChange(argValue);
        }

        public void SetGenerateGRCRules(bool argValue)
        {
            gerberSettings.SetState_GenerateGRCRules(argValue);
        }

        public void SetGenerateReliefShapes(bool argValue)
        {
            gerberSettings.SetState_GenerateReliefShapes(argValue);
        }

        public void SetIncludeUnconnectedMidLayerPads(bool argValue)
        {
            gerberSettings.SetState_IncludeUnconnectedMidLayerPads(argValue);
        }

        public void SetLayerMirror(TV7_Layer argTV7_Layer, bool argValue)
        {
            gerberSettings.SetState_LayerMirror(argTV7_Layer, argValue);
        }

        public void SetLayerPlot(TV7_Layer argTV7_Layer, bool argValue)
        {
            gerberSettings.SetState_LayerPlot(argTV7_Layer, argValue);
        }

        public void SetLeadingAndTrailingZeroesMode(TZeroesMode argValue)
        {
            gerberSettings.SetState_LeadingAndTrailingZeroesMode(argValue);
        }

        public void SetMaximumApertureSize(int argValue)
        {
            gerberSettings.SetState_MaximumApertureSize(argValue);
        }

        public void SetNumberOfDecimals(int argValue)
        {
            gerberSettings.SetState_NumberOfDecimals(argValue);
        }

        public void SetOptimizeChangelocationCommands(bool argValue)
        {
            gerberSettings.SetState_OptimizeChangelocationCommands(argValue);
        }

        public void SetOriginPosition(TOriginPosition argValue)
        {
            gerberSettings.SetState_OriginPosition(argValue);
        }

        public void SetPanelize(bool argValue)
        {
            gerberSettings.SetState_Panelize(argValue);
        }

        public void SetPlotPositivePlaneLayers(bool argValue)
        {
            gerberSettings.SetState_PlotPositivePlaneLayers(argValue);
        }

        public void SetSoftwareArcs(bool argValue)
        {
            gerberSettings.SetState_SoftwareArcs(argValue);
        }

        public void SetSorted(bool argValue)
        {
            gerberSettings.SetState_Sorted(argValue);
        }

        public void SetUnits(TUnit argValue)
        {
            gerberSettings.SetState_Units(argValue);
        }

        public bool GetUsePolygonFormOctagonalParts()
        {
            return gerberSettings.GetState_UsePolygonFormOctagonalParts();
        }

        public void SetUsePolygonFormOctagonalParts(bool argValue)
        {
            gerberSettings.SetState_UsePolygonFormOctagonalParts(argValue);
        }

        public string GetLayerName(TV7_Layer argLayerID)
        {
            return gerberSettings.GetState_LayerName(argLayerID);
        }

        public void SetLayerName(TV7_Layer argLayerID, string argValue)
        {
            gerberSettings.SetState_LayerName(argLayerID, argValue);
        }

        /// <summary>
        /// A new object is built on every read, holding one block. That block is the X2 block when
        /// the Gerber version is eX2 and the X1 block for any other version. Changes made to a
        /// returned object are not kept by the repository.
        /// </summary>
        public Melnotro.PCB.Dialogs.FabricationDialog.Models.GerberDialogSettings DialogSettings
        {
            get
            {
                var dialogSettings = new Melnotro.PCB.Dialogs.FabricationDialog.Models.GerberDialogSettings(
                    "GerberDialogSettings", true);
                if (GetGerberVersion() == TGerberVersion.eX2)
                {
                    dialogSettings.SettingsBlocks.Add(new Melnotro.PCB.Dialogs.FabricationDialog.Models.GerberX2Settings("eX2", true));
                }
                else
                {
                    dialogSettings.SettingsBlocks.Add(new Melnotro.PCB.Dialogs.FabricationDialog.Models.GerberX1Settings("e724X", true));
                }

                return dialogSettings;
            }
        }

        /// <summary>
        /// Strips folder and extension from the path, and a null path gives null, as
        /// Path.GetFileNameWithoutExtension does.
        /// </summary>
        public string GetBoardName(string fileName)
        {
            return Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>
        /// Only checks that a settings object was supplied and says nothing about whether a board
        /// is loaded.
        /// </summary>
        public bool IsInitialized
        {
            get { return gerberSettings != null; }
        }

        /// <summary>
        /// Rounds through CoordinateConverter, to five decimals for millimetres and three for mils,
        /// so results go through that converter's shared static state.
        /// </summary>
        public double CoordToMMs(int value)
        {
            return CoordinateConverter.CoordToMMs(value);
        }

        public double CoordToMils(int value)
        {
            return CoordinateConverter.CoordToMils(value);
        }

        /// <summary>
        /// The conversion back to coordinates goes through EDP.Utils, not CoordinateConverter.
        /// Rounding to three mil decimals discards anything below 10 coordinate units, so 123456
        /// becomes 12.346 mil before any conversion back.
        /// </summary>
        public int MMsToCoord(double value)
        {
            return EDP.Utils.MMsToCoord(value);
        }

        public int MilsToCoord(double value)
        {
            return EDP.Utils.MilsToCoord(value);
        }

        /// <summary>
        /// Wraps the view model in ApertureInfoSettings before storing it at the given index.
        /// </summary>
        public void SetApertureInfo(int argIndex, Melnotro.PCB.Dialogs.FabricationDialog.ViewModels.ApertureInfo argValue)
        {
            gerberSettings.SetState_ApertureInfo(argIndex, new ApertureInfoSettings(argValue));
        }

        /// <summary>
        /// The aperture list operations (delete by index, populate from the board, save and load)
        /// are passed on without checks, and their effects happen in the settings object.
        /// </summary>
        public void SetDeleteApertureInfo(int argIndex)
        {
            gerberSettings.SetState_DeleteApertureInfo(argIndex);
        }

        public void SetPopulateApertureInfoFromPCB()
        {
            gerberSettings.SetState_PopulateApertureInfoFromPCB();
        }

        public void SetSaveApertureInfo()
        {
            gerberSettings.SetState_SaveApertureInfo();
        }

        public void SetLoadApertureInfo()
        {
            gerberSettings.SetState_LoadApertureInfo();
        }

        /// <summary>
        /// The board-dependent members call this again on each use rather than caching the board.
        /// IsLayerUsed, GetDrillPairs and GetOutputFileNameTemplate check its result for null.
        /// </summary>
        public IPCB_Board GetBoard()
        {
            return gerberSettings.GetState_Board();
        }

        public TOutputFormat GetOutputFormat()
        {
            return gerberSettings.GetState_OutputFormat();
        }

        public void SetOutputFormat(TOutputFormat value)
        {
            gerberSettings.SetState_OutputFormat(value);
        }

        public bool GetGenerateReports()
        {
            return gerberSettings.GetState_GenerateReports();
        }

        public void SetGenerateReports(bool argValue)
        {
            gerberSettings.SetState_GenerateReports(argValue);
        }

        /// <summary>
        /// Maps the dialog's merge-regions-and-pads option to the settings option for merging
        /// regions and pads in footprints.
        /// </summary>
        public bool GetMergeRegionsAndPads()
        {
            return gerberSettings.GetState_MergeRegionAndPadsInFootprint();
        }

        public void SetMergeRegionsAndPads(bool argValue)
        {
            gerberSettings.SetState_MergeRegionAndPadsInFootprint(argValue);
        }
    }

    /// <summary>
    /// One column entry from GetAdditionalColumns, holding the board object, its file path and a
    /// display name. The file path is the value used to drop duplicate entries, and the display
    /// name is taken from the file name.
    /// </summary>
    public class EmbeddedBoardInfo
    {
        /// <summary>
        /// Holds the main board in the first entry and an embedded board object in each later one.
        /// </summary>
        public IPCB_Primitive Board { get; set; }

        public string ColumnName { get; set; }

        public string FileName { get; set; }
    }
}
