/*
 * Abstracts the Gerber and drill output settings that the fabrication dialog reads and writes, on
 * top of IGerberSettingsRepositoryBase. Most members come in Get/Set pairs keyed by layer ID,
 * drill file kind, drill layer pair or layer class name. Board queries such as IsLayerUsed,
 * IsPrimOnLayer and the drill usage checks let the dialog decide which rows apply.
 * LayerNameValidationRule calls GetBoard to validate names against the current board.
 */
using System.Collections.Generic;
using Melnotro.Common.Dialogs.FabricationDialog.Infrastructure;
using Melnotro.PCB.Dialogs.FabricationDialog.ViewModels;

namespace Melnotro.Common.Dialogs.FabricationDialog.Repositories
{
    public interface IGerberSettingsRepository : IGerberSettingsRepositoryBase
    {
        /// <summary>
        /// Aperture entries are read by index as RT_GerberOutputs.IApertureInfo, but
        /// SetApertureInfo takes the dialog's own ApertureInfo type.
        /// </summary>
        RT_GerberOutputs.IApertureInfo GetApertureInfo(int argIndex);
        RT_GerberOutputs.TFileSubject GetFileSubject();
        RT_GerberOutputs.TGerberVersion GetGerberVersion();
        /// <summary>
        /// Plot and mirror flags for ordinary layers are keyed by TV7_Layer.
        /// </summary>
        bool GetLayerMirror(Basic.TV7_Layer argTV7_Layer);
        bool GetLayerPlot(Basic.TV7_Layer argTV7_Layer);
        RT_GerberOutputs.TZeroesMode GetLeadingAndTrailingZeroesMode();
        RT_GerberOutputs.TOriginPosition GetOriginPosition();
        RT_PCB.TUnit GetUnits();
        void SetFileSubject(RT_GerberOutputs.TFileSubject argValue);
        void SetLayerMirror(Basic.TV7_Layer argTV7_Layer, bool argValue);
        void SetLayerPlot(Basic.TV7_Layer argTV7_Layer, bool argValue);
        void SetLeadingAndTrailingZeroesMode(RT_GerberOutputs.TZeroesMode argValue);
        void SetOriginPosition(RT_GerberOutputs.TOriginPosition argValue);
        void SetUnits(RT_PCB.TUnit argValue);
        string GetLayerName(Basic.TV7_Layer argLayerID);
        void SetLayerName(Basic.TV7_Layer argLayerID, string argValue);
        void SetApertureInfo(int argIndex, ApertureInfo argValue);

        /// <summary>
        /// The board returned here is what the board-taking queries below expect as their board
        /// argument.
        /// </summary>
        RT_PCB.IPCB_Board GetBoard();

        RT_GerberOutputs.TOutputFormat GetOutputFormat();

        void SetOutputFormat(RT_GerberOutputs.TOutputFormat value);

        bool GetGenerateReports();

        void SetGenerateReports(bool obj);

        /// <summary>
        /// The two ForItem queries take an item index in the list whose size GetLayerNamesCount
        /// reports.
        /// </summary>
        void PrepareLayerNames();
        int GetLayerNamesCount();
        Basic.TV7_Layer GetLayerNamesLayerForItem(int index);
        RT_CommonInterfaces.IStrings GetLayerNamesForItem(int index);

        IEnumerable<EmbeddedBoardInfo> GetAdditionalColumns();

        /// <summary>
        /// The mechanical layer group methods are keyed by RT_GerberOutputs.TLayerGroupType, not by
        /// the dialog's own TLayerGroupType enum.
        /// </summary>
        bool GetAddMechanicalLayerToAll(Basic.TV7_Layer layer);

        void SetAddMechanicalLayerToAll(Basic.TV7_Layer layer, bool argValue);

        RT_PCB.IPCB_LayerSet GetMechanicalLayersToGroup(RT_GerberOutputs.TLayerGroupType layerGroupType);

        void SetMechanicalLayersToGroup(RT_GerberOutputs.TLayerGroupType layerGroupType, RT_PCB.IPCB_LayerSet layerSet);

        IEnumerable<RT_PCB.IPCB_DrillLayerPair> GetDrillPairs();

        /// <summary>
        /// Drill plot flags and file names are addressed in two ways: by an IPCB_DrillLayerPair, or
        /// by two layer IDs plus a pair type.
        /// </summary>
        void SetPlotDrillMirror(RT_GerberOutputs.TGerberFileKind argDrillKind, bool value);

        bool GetPlotDrillMirror(RT_GerberOutputs.TGerberFileKind argDrillKind);

        void SetPlotDrill(RT_GerberOutputs.TGerberFileKind argDrillKind, Basic.TV7_Layer argLayerId1, Basic.TV7_Layer argLayerId2, RT_PCB.TDrillLayerPairType argPairType, bool value);

        bool GetPlotDrill(RT_GerberOutputs.TGerberFileKind argDrillKind, Basic.TV7_Layer argLayerId1, Basic.TV7_Layer argLayerId2, RT_PCB.TDrillLayerPairType argPairType);

        /// <summary>
        /// These usage checks receive the board explicitly. IsLayerUsed takes only the layer.
        /// </summary>
        bool IsPrimOnLayer(RT_PCB.TObjectId objectId, global::PCB.V7_Layer layer, bool isPanel, RT_PCB.IPCB_Board board);

        bool IsThroughHoleDrillsUsed(RT_PCB.IPCB_Board board, bool isPth);

        bool IsDrillDrawingLayerPairUsed(RT_PCB.IPCB_Board board, RT_PCB.IPCB_DrillLayerPair rowTag);

        bool GetPlotDrillPair(RT_GerberOutputs.TGerberFileKind argDrillKind, RT_PCB.IPCB_DrillLayerPair pair);

        void SetPlotDrillPair(RT_GerberOutputs.TGerberFileKind argDrillKind, RT_PCB.IPCB_DrillLayerPair pair, bool argValue);
        bool IsLayerUsed(Basic.TV7_Layer rowTag);

        void SetPlotDrillFileName(RT_GerberOutputs.TGerberFileKind argDrillKind, RT_PCB.IPCB_DrillLayerPair argDrillLayerPair, string fileName);

        string GetPlotDrillFileName(RT_GerberOutputs.TGerberFileKind argDrillKind, RT_PCB.IPCB_DrillLayerPair argDrillLayerPair);

        /// <summary>
        /// Unlike the pair-based overload, this overload takes an extra bool argument.
        /// </summary>
        string GetPlotDrillFileName(RT_GerberOutputs.TGerberFileKind argDrillKind, Basic.TV7_Layer argLayerId1, Basic.TV7_Layer argLayerId2, RT_PCB.TDrillLayerPairType argPairType, bool value);

        void SetPlotDrillFileName(RT_GerberOutputs.TGerberFileKind argDrillKind, Basic.TV7_Layer argLayerId1, Basic.TV7_Layer argLayerId2, RT_PCB.TDrillLayerPairType argPairType, string fileName);

        /// <summary>
        /// The board profile has its own plot flag and file name, separate from the per-layer
        /// settings.
        /// </summary>
        bool GetPlotBoardProfile();

        void SetPlotBoardProfile(bool argValue);

        string GetPlotBoardProfileFileName();

        void SetPlotBoardProfileFileName(string fileName);

        string GetOutputFileNameTemplate();

        /// <summary>
        /// Plot and mirror flags for layer classes are keyed by the class names this list returns.
        /// </summary>
        IReadOnlyList<string> GetLayerClasses();

        bool GetClassPlot(string layerClassName);

        void SetClassPlot(string layerClassName, bool value);

        bool GetClassMirror(string layerClassName);

        void SetClassMirror(string layerClassName, bool isChecked);


        bool HasMirroredLayers();
    

        // The legacy Gerber (X1) settings: film, apertures, flashes and panelizing.
        int GetApertureInfoCount();
        /// <summary>
        /// Setters in this group take the value to store, except SetDeleteApertureInfo, which takes
        /// an index. SetLoadApertureInfo, SetPopulateApertureInfoFromPCB and SetSaveApertureInfo
        /// take no argument.
        /// </summary>
        bool GetEmbeddedApertures();
        string GetFileComment();
        int GetFilmBorderSize();
        int GetFilmXSize();
        int GetFilmYSize();
        bool GetFlashAndFills();
        bool GetFlashPadShapes();
        bool GetG54OnApertureChange();
        bool GetGenerateReliefShapes();
        int GetMaximumApertureSize();
        bool GetPanelize();
        bool GetSoftwareArcs();
        bool GetUsePolygonFormOctagonalParts();
        void SetDeleteApertureInfo(int argIndex);
        void SetEmbeddedApertures(bool argValue);
        void SetFileComment(string argValue);
        void SetFilmBorderSize(int argValue);
        void SetFilmXSize(int argValue);
        void SetFilmYSize(int argValue);
        void SetFlashAndFills(bool argValue);
        void SetFlashPadShapes(bool argValue);
        void SetG54OnApertureChange(bool argValue);
        void SetGenerateReliefShapes(bool argValue);
        void SetLoadApertureInfo();
        void SetMaximumApertureSize(int argValue);
        void SetPanelize(bool argValue);
        void SetPopulateApertureInfoFromPCB();
        void SetSaveApertureInfo();
        void SetSoftwareArcs(bool argValue);
        void SetUsePolygonFormOctagonalParts(bool argValue);
    }
}
