/*
 * Builds PartDesignData records for the assembly in one of two ways: it reads a PCB board through
 * the PCB server, or it wraps a STEP file as a single component. LoadPCB creates a full record,
 * UpdatePCB refills an existing record in place, and LoadPcb_ForPreview keeps only layers,
 * regions, thickness and cutouts. Each PCB path starts the PCB server and opens the board through
 * GetBoardByName. It then calls CheckPCBViewMode before collecting, and calls
 * SwitchPCBViewModeBack afterward when the shared pcbViewSwitched flag was raised. Collection
 * sorts the board primitives once and hands the same board origin, sorted buckets and net
 * collection to the BoardUtils collectors in a fixed order.
 */
using Melnotro.Edp.Classes;
using RT_MBA.Types;
using RT_ModelTree;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.IO;
using CSharpPlugin.SDK;
using SharpDX;
using System.Linq;
using RT_ClientServerInterface;
using System.Drawing;
using CSharpPlugin.PCBLoad.Board.Utils;
using CSharpPlugin.PCBLoad.Board.Items;

namespace CSharpPlugin.PCBLoad;

public static class PardDesignLoader
{
  /// <summary>
  /// Static flag shared by all loaders. CheckPCBViewMode sets it, and the end of the same load
  /// reads it to decide whether the view must be restored. Because it is static, only the most
  /// recent check counts.
  /// </summary>
  private static bool pcbViewSwitched;

  /// <summary>
  /// Sends the switch-to-2D command only when the board is in board-outline editing mode and its
  /// server document is found with a nonzero count. Any other case leaves the view alone and the
  /// flag false. Each loader calls it after the board is obtained and before collecting.
  /// </summary>
  private static void CheckPCBViewMode(IPCB_Board pcbBoard, IClient client)
  {
    // Cleared first, so a switch recorded by an earlier load cannot trigger a restore in this one.
    pcbViewSwitched = false; // reset
    var pcbViewMode = pcbBoard.GetState_MainGraphicalView().GetState_ViewMode();
    if (pcbViewMode == TPCBViewMode.vmEditBoardOutline)
    {
      // Get the path to the PCB
      string projectPath = pcbBoard.GetState_FileName();

      // Get server document for the PCB solution
      IServerDocument pcbSolutionDoc = client.GetDocumentByPath(projectPath);

      // When the document is null or its count is zero, no command is sent and the flag stays
      // false.
      if (pcbSolutionDoc != null && pcbSolutionDoc.GetCount() > 0)
      {
        // If it is already open and its main view is the 3D view, switch it to 2D. 
        DXP.Utils.MessageRouterSendCommandToModule("PCB:SwitchTo2D", string.Empty, pcbSolutionDoc.GetViewByName("PCBEditor"));
        // Set only after the command is sent, so the restore step runs only for boards this method
        // switched.
        pcbViewSwitched = true; //the pcb view was modified
      }
    }
  }

  /// <summary>
  /// Reverses CheckPCBViewMode. It looks up the same server document by the board's file name and
  /// sends the command that returns the PCBEditor view to outline editing. Callers invoke it only
  /// when pcbViewSwitched is true.
  /// </summary>
  private static void SwitchPCBViewModeBack(IPCB_Board pcbBoard, IClient client)
  {
    //Get the path to the PCB
    string projectPath = pcbBoard.GetState_FileName();

    // Get server document for the PCB solution
    IServerDocument pcbSolutionDoc = client.GetDocumentByPath(projectPath);

    // Same guard as in CheckPCBViewMode: if the document can no longer be found or has a zero
    // count, nothing is sent.
    if (pcbSolutionDoc != null && pcbSolutionDoc.GetCount() > 0)
    {
      // Set the view mode of the pcb to the editing mode (it was originally in edit mode)
      DXP.Utils.MessageRouterSendCommandToModule("PCB:SetPCBViewModeEditOutline", string.Empty, pcbSolutionDoc.GetViewByName("PCBEditor"));
    }
  }


  /// <summary>
  /// Outcome codes for the loaders. Each guard returns at the first failing check, and Success is
  /// returned only after all data has been stored on the record.
  /// </summary>
  public enum PartLoadingResultType
  {
    Success,
    ClienIsNull,
    PcbServerStartFailed,
    PcbServerIsNull,
    PcbServerIsNotInterface,
    PcbBoardLoadingFailed
  }

  /// <summary>
  /// Refreshes an existing PCB record in place from its board file. It overwrites layers, regions,
  /// thickness, holes, components and nets, but never assigns title, designator or unique ID, so
  /// those keep their earlier values. When a guard fails it returns before boardData is changed.
  /// </summary>
  public static PartLoadingResultType UpdatePCB(
    DocumentViewInstance docViewInstance,
    IClient client,
    PartDesignData boardData)
  {
    // A record of any other part type returns PcbBoardLoadingFailed before the PCB server is
    // touched.
    if (boardData.GetPartType() != TMBAPartType.ptPCB)
      return PartLoadingResultType.PcbBoardLoadingFailed;
    if (client == null)
      return PartLoadingResultType.ClienIsNull;
    if (!client.StartServer("PCB"))
      return PartLoadingResultType.PcbServerStartFailed;
    var serverModuleByName = client.GetServerModuleByName("PCB");
    if (serverModuleByName == null)
      return PartLoadingResultType.PcbServerIsNull;
    // The pattern match both checks the type and binds the interface later used for the geometry
    // maker and the layer map.
    if (serverModuleByName is not IPCB_ServerInterface ipcbServerInterface)
      return PartLoadingResultType.PcbServerIsNotInterface;

    // DocumentPath is stored relative to the assembly document (LoadPCB stores it through
    // GetRelativePath), so GetAbsolutePath turns it back into a full path here.
    var ipcb_Board = GetBoardByName(docViewInstance.Document.GetAbsolutePath(boardData.DocumentPath));
    if (ipcb_Board == null)
      return PartLoadingResultType.PcbBoardLoadingFailed;

    // Fills the project file name only when it is missing, deriving it from the board's absolute
    // path. An existing value is kept.
    if (string.IsNullOrEmpty(boardData.SourceProjectFileName))
    {
      boardData.SourceProjectFileName = CSharpPlugin.SDK.SdkHelper.GetProjectFileNameFromDocumentPath(docViewInstance.Document.GetAbsolutePath(boardData.DocumentPath));
    }

    // Called once the board is open and before any collection. The flag it sets is read at the end
    // of this method.
    CheckPCBViewMode(ipcb_Board, client);

    // Set up for processing
    var boardOrigin = BoardUtils.BoardCoordinateTranslation(ipcb_Board);
    IPCB_GeometryMaker pcbGeometryMaker = ipcbServerInterface.PCBGeometryMaker();
    // The layer map built from this board is set on the geometry maker before Collect2DGeometry
    // receives that maker.
    pcbGeometryMaker.SetState_LayerMap(ipcbServerInterface.CreatePhysicalLayerMap(ipcb_Board));

    var boardNetsCollection = new BoardNetsCollection(ipcb_Board);

    // Primitives are read from the board once and split into buckets by SortComponents. Those
    // buckets then feed GetBoardCutouts, CollectHoles and Collect2DGeometry.
    IPCB_Primitive[] boardPrimitives = BoardUtils.GetBoardPrimitives(ipcb_Board);
    var primitivesSorted = BoardUtils.CreateSortedPrimitivesDictionary();
    var components = new List<IPCB_Primitive>();
    BoardUtils.SortComponents(primitivesSorted, components, boardPrimitives);

    // Cutouts come from the board-object bucket and are held aside until CollectMasks and
    // AddBoardCutouts run near the end.
    var cutouts = BoardUtils.GetBoardCutouts(primitivesSorted[TObjectId.eBoardObject],
      boardOrigin);

    boardData.Unit = ipcb_Board.GetState_DisplayUnit();
    boardData.DesignFileName = Path.GetFileName(ipcb_Board.GetState_FileName());
    boardData.WorkingDirectory = BoardUtils.GetBoardTemporaryDirectory();
    // The same origin translation is passed to every collector below and is also saved as
    // PCBInitialOffset.
    boardData.PCBInitialOffset = boardOrigin;
    boardData.LayerStack = BoardUtils.CollectLayers(ipcb_Board);
    boardData.PCBMcadOrigin = BoardUtils.BoardMcadOriginTranslation(ipcb_Board);
    boardData.BoardRegions = BoardUtils.CollectBoardRegions(ipcb_Board, boardOrigin);
    // Runs after BoardRegions is replaced and before CollectBoardRegionsMates. That method is
    // handed the whole record, so it works on the regions just collected.
    boardData.ResetRegionsHelper();
    boardData.RegionMates = BoardUtils.CollectBoardRegionsMates(boardData);
    // Get board thickness
    ipcb_Board.GetState_ZTopBottom(out var zTop, out var zBottom);
    boardData.ZTop = zTop;
    boardData.ZBottom = zBottom;

    // Holes and 2D geometry both receive the net collection. It is converted to the Nets list
    // last, after every collector that was handed it.
    boardData.Holes = BoardUtils.CollectHoles(primitivesSorted, ipcb_Board, boardNetsCollection, boardData,
      boardOrigin);

    BoardUtils.Collect2DGeometry(primitivesSorted, ipcb_Board, pcbGeometryMaker, boardData, boardNetsCollection,
      boardOrigin);

    // Seeded with the model IDs already in STEPData, so CollectComponents receives the models this
    // record already holds. LoadPCB instead starts from an empty set.
    var uniqueModelsID = new HashSet<uint>(boardData.STEPData.Keys.ToArray());

    var importFree3DBodies = docViewInstance.ServerModule
      .GetState_GlobalGeneralConfiguration().GetState_PCBImportOptions().GetState_ImportFree3DBodies();
    boardData.Components = BoardUtils.CollectComponents(ipcb_Board, boardData, boardOrigin,
      uniqueModelsID, 
      importFree3DBodies);

    // Masks are collected against the cutouts before the cutouts themselves are added to the
    // record.
    BoardUtils.CollectMasks(boardData, cutouts);
    BoardUtils.AddBoardCutouts(boardData, cutouts);

    // Get the net list
    boardData.Nets = boardNetsCollection.GetAsList();

    // Restores outline editing only when CheckPCBViewMode switched the view during this call.
    if (pcbViewSwitched)
    {
      SwitchPCBViewModeBack(ipcb_Board, client);
    }

    return PartLoadingResultType.Success;
  }

  /// <summary>
  /// Creates a new PCB record from a board file path plus data-model identifiers, wrapping
  /// collection in an undetermined progress indicator. Every non-Success result leaves boardData
  /// null, because the record is created only after all guards pass.
  /// </summary>
  public static PartLoadingResultType LoadPCB(
    DocumentViewInstance docViewInstance,
    IClient client,
    string dataModelUniqueId,
    string dataModelDesignator,
    string dataModelTitle,
    string dataModelBoardFileName,
    string dataModelSourceProjectFileName,
    int internalUID,
    out PartDesignData boardData)
  {
    boardData = null;
    if (client == null)
      return PartLoadingResultType.ClienIsNull;
    if (!client.StartServer("PCB"))
      return PartLoadingResultType.PcbServerStartFailed;
    var serverModuleByName = client.GetServerModuleByName("PCB");
    if (serverModuleByName == null)
      return PartLoadingResultType.PcbServerIsNull;
    if (serverModuleByName is not IPCB_ServerInterface ipcbServerInterface)
      return PartLoadingResultType.PcbServerIsNotInterface;
    var ipcb_Board = GetBoardByName(dataModelBoardFileName);
    if (ipcb_Board == null)
      return PartLoadingResultType.PcbBoardLoadingFailed;

    CheckPCBViewMode(ipcb_Board, client);

    try
    {
      // The finally block below ends this indicator even when a collector throws.
      DXP.Utils.PercentBeginUndeterminedOperation("Collecting geometrical data...");

      // Set up for processing
      var boardOrigin = BoardUtils.BoardCoordinateTranslation(ipcb_Board);
      IPCB_GeometryMaker pcbGeometryMaker = ipcbServerInterface.PCBGeometryMaker();
      pcbGeometryMaker.SetState_LayerMap(ipcbServerInterface.CreatePhysicalLayerMap(ipcb_Board));

      var boardNetsCollection = new BoardNetsCollection(ipcb_Board);

      IPCB_Primitive[] boardPrimitives = BoardUtils.GetBoardPrimitives(ipcb_Board);
      var primitivesSorted = BoardUtils.CreateSortedPrimitivesDictionary();
      var components = new List<IPCB_Primitive>();
      BoardUtils.SortComponents(primitivesSorted, components, boardPrimitives);

      boardData = new PartDesignData(internalUID);
      boardData.PartType = TMBAPartType.ptPCB;
      boardData.GetECOProperties().SetSourceUniqueID(dataModelUniqueId);
      boardData.GetECOProperties().SetDesignator(dataModelDesignator);
      boardData.SetTitle(dataModelTitle);
      // Stored relative to the assembly document; UpdatePCB later resolves it back with
      // GetAbsolutePath.
      boardData.SetDocumentPath(docViewInstance.Document.GetRelativePath(dataModelBoardFileName));
      boardData.SourceProjectFileName = dataModelSourceProjectFileName;
      boardData.PCBDesignator = dataModelDesignator;
      boardData.PCBTitle = dataModelTitle;
      boardData.PCBInitialOffset = boardOrigin;
      boardData.ParentMBAUniqueID = "";

      boardData.PCBMcadOrigin = BoardUtils.BoardMcadOriginTranslation(ipcb_Board);
      var cutouts = BoardUtils.GetBoardCutouts(primitivesSorted[TObjectId.eBoardObject],
        boardOrigin);

      boardData.Unit = ipcb_Board.GetState_DisplayUnit();
      boardData.DesignFileName = Path.GetFileName(ipcb_Board.GetState_FileName());
      boardData.WorkingDirectory = BoardUtils.GetBoardTemporaryDirectory();

      boardData.LayerStack = BoardUtils.CollectLayers(ipcb_Board);
      boardData.BoardRegions = BoardUtils.CollectBoardRegions(ipcb_Board, boardOrigin);
      boardData.ResetRegionsHelper();
      boardData.RegionMates = BoardUtils.CollectBoardRegionsMates(boardData);
      // Get board thickness
      ipcb_Board.GetState_ZTopBottom(out var zTop, out var zBottom);
      boardData.ZTop = zTop;
      boardData.ZBottom = zBottom;

      boardData.Holes = BoardUtils.CollectHoles(primitivesSorted, ipcb_Board, boardNetsCollection,
        boardData, boardOrigin);

      BoardUtils.Collect2DGeometry(primitivesSorted, ipcb_Board, pcbGeometryMaker,
        boardData, boardNetsCollection, boardOrigin);

      var uniqueModelsID = new HashSet<uint>();
      var importFree3DBodies = docViewInstance.ServerModule
        .GetState_GlobalGeneralConfiguration().GetState_PCBImportOptions().GetState_ImportFree3DBodies();
      boardData.Components = BoardUtils.CollectComponents(ipcb_Board, boardData, boardOrigin,
        uniqueModelsID, 
        importFree3DBodies);

      BoardUtils.CollectMasks(boardData, cutouts);
      BoardUtils.AddBoardCutouts(boardData, cutouts);

      // Get the net list
      boardData.Nets = boardNetsCollection.GetAsList();
    }
    finally
    {
      DXP.Utils.PercentEndUndeterminedOperation();
    }

    if (pcbViewSwitched)
    {
      SwitchPCBViewModeBack(ipcb_Board, client);
    }

    return PartLoadingResultType.Success;
  }

  /// <summary>
  /// Builds a lightweight PCB record with a blank designator and title. It keeps outline cutouts,
  /// layers, regions and thickness, and leaves holes, 2D geometry, components and nets empty. It
  /// never fetches the server interface itself; GetBoardByName looks up the PCB module on its own.
  /// </summary>
  public static PartLoadingResultType LoadPcb_ForPreview(
    DocumentViewInstance docViewInstance,
    IClient client,
    string dataModelUniqueId,
    string dataModelBoardFileName,
    string dataModelSourceProjectFileName,
    int internalUID,
    out PartDesignData boardData)
  {
    boardData = null;
    if (client == null)
      return PartLoadingResultType.ClienIsNull;
    if (!client.StartServer("PCB"))
      return PartLoadingResultType.PcbServerStartFailed;

    var ipcb_Board = GetBoardByName(dataModelBoardFileName);
    if (ipcb_Board == null)
      return PartLoadingResultType.PcbBoardLoadingFailed;

    CheckPCBViewMode(ipcb_Board, client);

    try
    {
      // Paired with the end call in the finally block, so the indicator closes on both success and
      // exception.
      DXP.Utils.PercentBeginUndeterminedOperation("Collecting geometrical data...");

      // Set up for processing
      var boardOrigin = BoardUtils.BoardCoordinateTranslation(ipcb_Board);

      IPCB_Primitive[] boardPrimitives = BoardUtils.GetBoardPrimitives(ipcb_Board);
      var primitivesSorted = BoardUtils.CreateSortedPrimitivesDictionary();
      var components = new List<IPCB_Primitive>();
      BoardUtils.SortComponents(primitivesSorted, components, boardPrimitives);

      boardData = new PartDesignData(internalUID);
      boardData.PartType = TMBAPartType.ptPCB;
      boardData.GetECOProperties().SetSourceUniqueID(dataModelUniqueId);
      boardData.GetECOProperties().SetDesignator("");
      boardData.SetTitle("");
      boardData.SetDocumentPath(docViewInstance.Document.GetRelativePath(dataModelBoardFileName));
      boardData.SourceProjectFileName = dataModelSourceProjectFileName;
      boardData.PCBDesignator = "";
      boardData.PCBTitle = "";
      boardData.PCBInitialOffset = boardOrigin;
      boardData.ParentMBAUniqueID = "";

      var cutouts = BoardUtils.GetBoardCutouts(primitivesSorted[TObjectId.eBoardObject],
        boardOrigin);

      boardData.Unit = ipcb_Board.GetState_DisplayUnit();
      boardData.DesignFileName = Path.GetFileName(ipcb_Board.GetState_FileName());
      boardData.WorkingDirectory = BoardUtils.GetBoardTemporaryDirectory();

      boardData.LayerStack = BoardUtils.CollectLayers(ipcb_Board);
      // ToList copies only the key-value pairs; the BoardLayer values are shared objects, so every
      // stored layer is recolored. Violet's ARGB value is cast to uint to fit Color.
      boardData.LayerStack.ToList().ForEach(x => x.Value.Color = (uint)System.Drawing.Color.Violet.ToArgb());
      boardData.BoardRegions = BoardUtils.CollectBoardRegions(ipcb_Board, boardOrigin);
      boardData.ResetRegionsHelper();
      boardData.RegionMates = BoardUtils.CollectBoardRegionsMates(boardData);
      // Get board thickness
      ipcb_Board.GetState_ZTopBottom(out var zTop, out var zBottom);
      boardData.ZTop = zTop;
      boardData.ZBottom = zBottom;

      boardData.Holes = [];

      boardData.Geometry2D = new Geometry2DAccumulator();

      boardData.Components = [];

      boardData.Nets = [];

      boardData.IsVisible = false;
      boardData.IsLocked = true;

      // Cutouts are the only primitive-derived data kept here, so masks and board cutouts still
      // match the full loaders.
      BoardUtils.CollectMasks(boardData, cutouts);
      BoardUtils.AddBoardCutouts(boardData, cutouts);
    }
    finally
    {
      DXP.Utils.PercentEndUndeterminedOperation();
    }

    if (pcbViewSwitched)
    {
      SwitchPCBViewModeBack(ipcb_Board, client);
    }

    return PartLoadingResultType.Success;
  }

  /// <summary>
  /// Wraps a STEP file as a part with one region and one body-up component that holds a single
  /// generic model at the identity transform. It always returns Success; a missing or unreadable
  /// file surfaces as an exception from File.ReadAllBytes, not as a result code.
  /// </summary>
  public static PartLoadingResultType LoadStep(string fileName, int internalUID, out PartDesignData stepData)
  {
    stepData = new PartDesignData(internalUID);
    stepData.PartType = TMBAPartType.ptSTEP;
    stepData.GetECOProperties().SetSourceUniqueID(Guid.NewGuid().ToString());
    stepData.GetECOProperties().SetDesignator("");
    stepData.SetTitle("");
    stepData.SetDocumentPath(fileName);
    stepData.ParentMBAUniqueID = "";

    stepData.Unit = TUnit.eMetric;
    stepData.DesignFileName = Path.GetFileName(fileName);
    stepData.WorkingDirectory = BoardUtils.GetBoardTemporaryDirectory();

    stepData.LayerStack = new Dictionary<int, BoardLayer>();

    // A single default region matches the SetRegion(0) call made on the component below.
    stepData.BoardRegions = [new BoardRegion()];
    stepData.ResetRegionsHelper();
    stepData.RegionMates = [];

    stepData.Holes = [];

    stepData.Geometry2D = new Geometry2DAccumulator();

    // Create net list
    stepData.Nets = [];

    stepData.Components = [];
    var component = new MBoardComponent(1);
    stepData.Components.Add(component);
    component.SetRegion(0);
    component.TreeNodeName = stepData.DesignFileName;
    component.ComponentPlacementType = TComponentPlacementType.eComponentPlacement_BodyUp;
    var model = new MBoardComponentBodyGeneric();
    component.Generics.Add(model);
    model.ModelID = 1;
    model.Transform = Matrix.Identity;
    // With a null or empty name, no bytes are stored and the model keeps ID 1.
    if (!string.IsNullOrEmpty(fileName))
    {
      // With OpenCascade, the model ID becomes a checksum of the file contents, so identical bytes
      // give the same STEPData key. Otherwise the key stays 1.
      if (CppBridge.UseOpenCascade)
      {
        var stepFileBytes = File.ReadAllBytes(fileName);
        model.ModelID = BoardUtils.CalculateChecksum(stepFileBytes);
        stepData.STEPData.Add(model.ModelID, stepFileBytes);
      }
      else
      {
        stepData.STEPData.Add(model.ModelID, File.ReadAllBytes(fileName));
      }
    }
    return PartLoadingResultType.Success;
  }

  /// <summary>
  /// Returns null when no file exists at the path. Otherwise it opens the document through the
  /// global client with the show flag false, then asks the PCB server for the board at that path.
  /// It uses DXP.GlobalVars.Client, not the client passed to the loaders.
  /// </summary>
  public static IPCB_Board GetBoardByName(string name)
  {
    if (!File.Exists(name))
      return null;
    var globalVarsClient = DXP.GlobalVars.Client;
    var serverModuleByName = globalVarsClient.GetServerModuleByName("PCB");
    var path = name;
    globalVarsClient.OpenDocumentShowOrHide("PCB", path, false);
    return (serverModuleByName as IPCB_ServerInterface).GetPCBBoardByPath(path);
  }
}
