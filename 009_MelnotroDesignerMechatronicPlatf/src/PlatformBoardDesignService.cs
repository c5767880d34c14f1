/*
 * Serves as the PCB-host board design service: it reads a board into design data, writes accepted
 * design changes back onto the board, and checks a design before exchange. Reading goes through
 * PcbExporter, either on the current board or on a project's board that is opened hidden when
 * needed, and ends by applying the inverse of the exported coordinate translation. Writing checks
 * the design variant, may move the board origin and its MCAD grid, translates the clone and the
 * changes, then hands an index of board primitives to PcbImporter, all inside a begin/end modify
 * pair. Validation combines geometry, topology, layer and component revision checks into error and
 * warning lists. The donotRebuildRegionsOnNextGetDesign field is the shared state:
 * CleanUpBoardPrimitives sets it, and the next design read skips the planning/2D mode switch once
 * and clears it.
 */
using Melnotro.Melmedex.Collaboration.Contracts.DTO.User;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Components;
using Melnotro.Designer.Mechatronic.Contracts.Constants;
using Melnotro.Designer.Mechatronic.Contracts.Design;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Contracts.Validation;
using Melnotro.Designer.Mechatronic.Contracts.Vault.ProjectContent;
using Melnotro.Designer.Mechatronic.Localization.Contracts;
using Melnotro.Designer.Mechatronic.Platform;
using Melnotro.Designer.Mechatronic.Platform.Board;
using Melnotro.Designer.Mechatronic.Platform.Interfaces;
using Melnotro.Designer.Mechatronic.Platform.Properties;
using Melnotro.Designer.Mechatronic.Platform.Utilities;
using ClipperLib;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Platform
{
  /// <summary>
  /// Exported through MEF as the board design service; SupportsApplication limits it to the PCB
  /// hosting application.
  /// </summary>
  [Export(typeof(IBoardDesignService))]
  internal class PlatformBoardDesignService:
    IBoardDesignService, IApplicationSpecific
  {
    /// <summary>
    /// Source of the current project, which GetDesignData, ApplyChangesToBoard and
    /// GetComponentInfosByCCIDs read on each call rather than caching.
    /// </summary>
    [Import]
    private IPlatformProjectService platfromProjectService;
    
    [Import]
    private IBoardGeometryService boardGeometryService;
    

    
    [Import]
    private IMeasurementUnitsService measurementUnitsService;


    /// <summary>
    /// Resolves PCB-specific services such as the hosting environment used for view commands and
    /// the settings service used for the project configuration.
    /// </summary>
    [Import]
    private IApplicationSpecificServiceFactory applicationSpecificServiceFactory;

    [Import]
    private IFlavor flavor;

    [Import]
    private IRepositoryService repositoryService;

    [Import]
    private IServerConnectionService serverConnectionService;
    
    [Import]
    private global::Melnotro.Designer.Mechatronic.Contracts.Composition.IComponentCompositionService componentCompositionService;

    [Import]
    private IErrorHandlingService errorHandlingService;

    /// <summary>
    /// Only its HostProduct is read here, to build the region layer stack mapping passed to the
    /// importer.
    /// </summary>
    [Import]
    private IHostingEnvironmentService hostingEnvironmentService;

    /// <summary>
    /// Set by CleanUpBoardPrimitives and cleared by both design reads whether or not it was used,
    /// so after a cleanup exactly one later read skips the mode switch that rebuilds regions.
    /// </summary>
    private bool donotRebuildRegionsOnNextGetDesign;

    /// <summary>
    /// Closeness limit for bend border lines among themselves and against split lines; pairs closer
    /// than this become topology errors.
    /// </summary>
    private const double BendAndSplitTolerance = 1000d;

    /// <summary>
    /// Wider closeness limit used only outside rigid-flex 2 mode; pairs inside it but not already
    /// caught by BendAndSplitTolerance produce warnings instead of errors.
    /// </summary>
    private const double BendAndSplitWarningTolerance = 15000d;

    /// <summary>
    /// Looks the document up by the board's file name and closes it if the client still has it,
    /// then nulls the caller's reference through ref so the closed board is not used afterwards.
    /// </summary>
    private void ReleasePcbBoard(RT_ClientServerInterface.IClient client, ref RT_PCB.IPCB_Board board)
    {
      var doc = client.GetDocumentByPath(board.GetState_FileName());
      if (doc != null)
      {
        client.CloseDocument(doc);
      }
      board = null;
    }

    /// <summary>
    /// Falls back to the current project when none is passed, returns quietly when there is no
    /// project at all, and compiles only when the project reports that it needs it.
    /// </summary>
    private void CompileCurrentProjectIfNeeded(RT_Workspace.IProject dxpProject = null)
    {
      var project = dxpProject ?? platfromProjectService.CurrentADProject;
      if (project == null)
      {
        return;
      }

      if (project.DM_NeedsCompile())
      {
        project.DM_Compile();
      }
    }


    /// <summary>
    /// Runs the outline-editing view command on the PCB hosting service; GetDesignData calls it
    /// before the 2D switch, and ApplyChangesToBoard calls it when assembler-modified changes are
    /// present.
    /// </summary>
    private void SwitchToBoardPlaningMode()
    {
      IHostingEnvironmentService service = applicationSpecificServiceFactory.GetService<IHostingEnvironmentService>(HostingApplicationType.PCB, false);
      service.ExecuteApplicationCommandInView("PCB:SetPCBViewModeEditOutline", "", null);
    }

    /// <summary>
    /// Switches the PCB view back to 2D; calling it after the planning mode switch is what the
    /// design reads rely on to rebuild rigid-flex regions.
    /// </summary>
    private void SwitchToBoard2DMode()
    {
      IHostingEnvironmentService service = applicationSpecificServiceFactory.GetService<IHostingEnvironmentService>(HostingApplicationType.PCB, false);
      service.ExecuteApplicationCommandInView("PCB:SwitchTo2D", "", null);
    }

    /// <summary>
    /// Builds a key-to-primitive lookup for the importer, with the key chosen by object type: the
    /// designator for components and bodies, the keepout id or name for regions, the unique id for
    /// rules, and the identifier otherwise. Pads go in twice, under their designator and their
    /// unique id, so for a pad with designator "1" and unique id "U7" both "1" and "U7" map to it.
    /// Primitives with a null key are skipped.
    /// </summary>
    private Dictionary<string, RT_PCB.IPCB_Primitive> GetBoardPrimitivesIndex(RT_PCB.IPCB_Board board, UiProgressData progressData)
    {
      var res = new Dictionary<string, RT_PCB.IPCB_Primitive>();

      foreach (var primitive in board.GetBoardPrimitives(progressData, errorHandlingService))
      {
        string id;
        string alternativeKey = null;
        switch (primitive.GetState_ObjectID())
        {
          case RT_PCB.TObjectId.eComponentObject:
            {
              id = ((RT_PCB.IPCB_Component)primitive).GetComponentDesignator();
              break;
            }
          case RT_PCB.TObjectId.eComponentBodyObject:
            {
              id = ((RT_PCB.IPCB_ComponentBody)primitive).GetComponentBodyDesignator();
              break;
            }
          case RT_PCB.TObjectId.eRegionObject:
            {
              // Keepout regions are keyed by their keepout id and ordinary regions by name, so a
              // keepout and a region with the same name do not collide.
              id = primitive.GetState_IsKeepout() ? primitive.GetKeepoutId() : ((RT_PCB.IPCB_Region)primitive).GetState_Name();
              break;
            }
          case RT_PCB.TObjectId.ePadObject:
            {
              id = ((RT_PCB.IPCB_Pad)primitive).GetPadDesignator();
              alternativeKey = ((RT_PCB.IPCB_Pad)primitive).GetPadUniqueID();
              break;
            }
          case RT_PCB.TObjectId.eRuleObject:
            {
              id = primitive.GetState_UniqueId();
              break;
            }
          default:
            {
              id = primitive.GetState_Identifier();
              break;
            }
        }
        if (id != null)
        {
          // The first primitive seen under a key wins; later primitives with the same key are
          // dropped without notice.
          if (!res.ContainsKey(id))
          {
            res.Add(id, primitive);
          }
          // When there is no alternative key, id is unchanged, so the second ContainsKey check
          // finds it and no second entry is added.
          if (!string.IsNullOrEmpty(alternativeKey))
          {
            id = alternativeKey;
          }
          if (!res.ContainsKey(id))
          {
            res.Add(id, primitive);
          }
        }
      }
      return res;
    }

    public bool SupportsApplication(HostingApplicationType application)
    {
      return application == HostingApplicationType.PCB;
    }

    
    /// <summary>
    /// Reads the current board; when there is none it logs the localized message and throws an
    /// InformationMessageException with the same text. The project is compiled before export so the
    /// exporter sees up-to-date project data.
    /// </summary>
    public IDesignData GetDesignData(DesignDataConfiguration configuration, ServerSettingsLazyCache serverSettingsCache,
      UiProgressData progressData = null)
    {
      ProgressUtil progress = new ProgressUtil(progressData);
      progress.Start("Initializing...", 100);

      RT_PCB.IPCB_Board board = AdBoardUtil.GetCurrentBoard();
      if (board == null)
      {
        errorHandlingService.LogError(LocalizedStrings.MessageNoDocumentOpenOrNotPCB, null, LogEntry.LogType.None,
          LogEntry.Status.Error);
        throw new InformationMessageException(LocalizedStrings.MessageNoDocumentOpenOrNotPCB);
      }
      CompileCurrentProjectIfNeeded();
      var exporter = new PcbExporter(this.platfromProjectService.CurrentADProject, board, false, flavor.Flavor, serverSettingsCache);

      // The exporter is created with new, so its imports are satisfied here before it is used.
      this.componentCompositionService.SatisfyImportsOnce(exporter);
      // The mode switch runs only for a rigid-flex board in rigid-flex 2 mode with the setting on,
      // and only when no cleanup has just requested a skip; the view ends in 2D mode.
      if (AdBoardUtil.IsRigidFlex2Mode(board) &&
        AdBoardUtil.IsRigidFlex2ModeSettingOn() &&
        AdBoardUtil.IsRigidFlex(board) &&
        !this.donotRebuildRegionsOnNextGetDesign)
      {
        this.SwitchToBoardPlaningMode();
        this.SwitchToBoard2DMode();
      }
      // Cleared unconditionally so the skip requested by CleanUpBoardPrimitives lasts for one read
      // only.
      this.donotRebuildRegionsOnNextGetDesign = false;
      // Issues reported by the exporter go into a fresh list that is not kept.
      var data = exporter.GetDesignData(configuration, progress, new List<IssueDescriptor>());

      // Applies the inverse of the exported CoordinateSystemTranslation to the same design data
      // before returning it.
      this.boardGeometryService.ApplyCoordinateSystemTranslation(data, data.CoordinateSystemTranslation.Inversed());

      progress.Finish();
      return data;
    }


    /// <summary>
    /// Reads the board of a given project rather than the current one. It builds the configuration
    /// from the PCB settings service, makes sure a PCB server exists, and opens the board document
    /// hidden when it is not loaded. If this call loaded the board and the configuration asks for
    /// it, the document is closed afterwards.
    /// </summary>
    public IDesignData GetDesignDataForProject(ProjectData project, ServerSettingsLazyCache serverSettingsCache,
      UiProgressData progressData = null)
    {
      RT_ClientServerInterface.IClient client = DXP.GlobalVars.Client;
      var progress = new ProgressUtil(progressData);
      progress.Start("Initializing...", 10);

      ISettingsService settingsService = applicationSpecificServiceFactory.GetService<ISettingsService>(HostingApplicationType.PCB);

      DesignDataConfiguration configuration = new DesignDataConfiguration
      {
        Export3DBodyModelsToFolder = true,
        LocalFilesTestMode = false,
        ApplicationSpecificConfiguration = settingsService.ApplicationSpecificDesignDataConfiguration(project)
      };
      PlatformDesignDataConfiguration platformConfiguration =
        configuration.ApplicationSpecificConfiguration as PlatformDesignDataConfiguration;

      progress.Update();

      // Both a PlatformProjectData and its workspace project are required; otherwise the same
      // message as for a missing board is thrown.
      var platformProject = project as PlatformProjectData;
      if (platformProject == null || platformProject.DxpProject == null)
      {
        throw new InformationMessageException("No document open or the document is not a PCB.");
      }


      // When the global PCB server is not set, the "Pcb" server module is looked up and started if
      // absent, then used through the PCB server interface.
      RT_PCB.IPCB_ServerInterface pcbServer = PCB.GlobalVars.PCBServer;
      if (pcbServer == null)
      {
        RT_ClientServerInterface.IServerModule pcbServerModule = client.GetServerModuleByName("Pcb");
        if (pcbServerModule == null)
        {
          client.StartServer("Pcb");
          pcbServerModule = client.GetServerModuleByName("Pcb");
        }

        pcbServer = pcbServerModule as RT_PCB.IPCB_ServerInterface;
      }

      progress.Update();


      string fileName = (project as PlatformProjectData)?.PlatformDocumentName;
      RT_PCB.IPCB_Board board = pcbServer.GetPCBBoardByPath(fileName);
      bool closeAfterLoad = false;
      // The document is opened without showing it; the board is then looked up again by the same
      // path.
      if (board == null)
      {
        client.OpenDocumentShowOrHide(client.ProductInfo().GetPCBDocumentKind(), fileName, false);
        board = pcbServer.GetPCBBoardByPath(fileName);
        // Records that this call loaded the board, so a board the user already had open is never
        // closed here.
        closeAfterLoad = board != null;
      }
      progress.Update();

      if (board == null)
      {
        throw new InformationMessageException("No document open or the document is not a PCB.");
      }


      // Rigid-flex boards are refused unless the server connection allows the rigid-flex feature.
      if (board.IsRigidFlex() && !this.serverConnectionService.IsFeatureAllowed("Melnotro_AFS_MCAD_RigidFlex"))
      {
        throw new InformationMessageException("The exchange of rigid-flex boards is not allowed by your license, sorry.");
      }

      CompileCurrentProjectIfNeeded(platformProject.DxpProject);

      progress.Update();

      var exporter = new PcbExporter(platformProject.DxpProject, board, false, flavor.Flavor, serverSettingsCache);
      this.componentCompositionService.SatisfyImportsOnce(exporter);

      // Besides switching modes, collects the rigid-flex 2 regions in planning mode and again in
      // 2D mode. Regions are matched by name: with {A, B, C} in planning mode and {A, C} in 2D
      // mode, one warning is logged listing "B".
      if (board.IsRigidFlex2Mode() &&
        board.IsRigidFlex2ModeSettingOn() &&
        board.IsRigidFlex() &&
        !this.donotRebuildRegionsOnNextGetDesign)
      {
        this.SwitchToBoardPlaningMode();
        var regionsInPlanningMode = board.GetAllBoardRegionsRF20();
        this.SwitchToBoard2DMode();
        var regionsInViewMode = board.GetAllBoardRegionsRF20();
        var missingRegions = regionsInPlanningMode.Where(r => !regionsInViewMode.Any(x => x.GetState_Name() == r.GetState_Name()));

        if (missingRegions.Any())
        {
          var regionNames = missingRegions.Select(r => r.GetState_Name()).ToList();
          this.errorHandlingService.LogWarning(string.Format(LocalizedStrings.WarningBoardRegionsSamePriorityWereFiltered0, string.Join(",", regionNames)), LogEntry.LogType.None);
        }
      }
      this.donotRebuildRegionsOnNextGetDesign = false;
      var boardDesignData = exporter.GetDesignData(configuration, progress, new List<IssueDescriptor>());
      this.boardGeometryService.ApplyCoordinateSystemTranslation(boardDesignData,
        boardDesignData.CoordinateSystemTranslation.Inversed());

      // A disabled layer found along the split lines is reported both in the log and in the
      // returned design's message list.
      if (exporter.CheckBoardForDisableLayers(boardDesignData.BoardSplitLines))
      {
        this.errorHandlingService.LogWarning(LocalizedStrings.MessageDisbleLayerInStack, LogEntry.LogType.DesignData);
        boardDesignData.Messages.Add(LocalizedStrings.MessageDisbleLayerInStack);
      }

      // The document is closed only when both this call opened it and the platform configuration
      // requests closing.
      if (closeAfterLoad &&
        platformConfiguration.ClosePcbsAfterLoad)
      {
        this.ReleasePcbBoard(client, ref board);
      }

      progress.Finish();
      return boardDesignData;
    }

    /// <summary>
    /// Opens the project's board hidden if needed and returns quietly if it still cannot be loaded.
    /// It cleans the board outline, each region, and each confinement-constraint rule, all treated
    /// as region shapes.
    /// </summary>
    public void CleanUpBoardPrimitives(ProjectData project)
    {
      RT_ClientServerInterface.IClient client = DXP.GlobalVars.Client;

      RT_PCB.IPCB_ServerInterface pcbServer = PCB.GlobalVars.PCBServer;
      if (pcbServer == null)
      {
        // Here the module is looked up and started under the name "PCB".
        RT_ClientServerInterface.IServerModule pcbServerModule = client.GetServerModuleByName("PCB");
        if (pcbServerModule == null)
        {
          client.StartServer("PCB");
          pcbServerModule = client.GetServerModuleByName("PCB");
        }

        pcbServer = pcbServerModule as RT_PCB.IPCB_ServerInterface;
      }

      var fileName = (project as PlatformProjectData)?.PlatformDocumentName;
      RT_PCB.IPCB_Board board = pcbServer.GetPCBBoardByPath(fileName);
      if (board == null)
      {
        client.OpenDocumentShowOrHide("PCB", fileName, false);
        board = pcbServer.GetPCBBoardByPath(fileName);
        if (board == null)
        {
          return;
        }
      }

      // Set before any shape is cleaned so the next design read does not switch view modes, the
      // step that rebuilds regions.
      donotRebuildRegionsOnNextGetDesign = true;
      CleanUp((RT_PCB.IPCB_RegionShape_Utils)board.GetState_BoardOutline());
      foreach (var primitive in board.GetBoardPrimitives(new UiProgressData(), errorHandlingService))
      {
        // Skips everything except regions and rules whose kind is confinement constraint;
        // non-rule, non-region primitives fall through to continue.
        if (primitive.GetState_ObjectID() != RT_PCB.TObjectId.eRegionObject
            && (primitive.GetState_ObjectID() != RT_PCB.TObjectId.eRuleObject
                || !(primitive is RT_PCB.IPCB_Rule rule)
                || rule.GetState_RuleKind() != RT_PCB.TRuleKind.eRule_ConfinementConstraint))
        {
          continue;
        }

        CleanUp((RT_PCB.IPCB_RegionShape_Utils)primitive);
      }
    }

    /// <summary>
    /// Applies the changes to the board of the given project: its PCB document is opened and shown,
    /// so that it is the current board the changes are applied to.
    /// </summary>
    public void ApplyChangesToProject(ProjectData project, IDesignData boardData, IList<DesignChangeItemsViewModel> changes, ServerSettingsLazyCache serverSettingsCache,
      UiProgressData progressData = null)
    {
      // A null document name, including a project that is not PlatformProjectData, ends with the
      // "not a PCB" message before anything is opened.
      var fileName = (project as PlatformProjectData)?.PlatformDocumentName;
      if (fileName == null)
      {
        throw new InformationMessageException("No document open or the document is not a PCB.");
      }

      DXP.GlobalVars.Client.OpenDocumentShowOrHide("PCB", fileName, true);
      // No board or configuration is passed along: ApplyChangesToBoard works on the current board
      // and current project, which is why the document was opened and shown first.
      ApplyChangesToBoard(null, boardData, changes, serverSettingsCache, false, progressData);
    }

    /// <summary>
    /// Writes accepted changes to the current board. After the variant check it may switch to
    /// planning mode, compute and apply a board origin move, and translate a clone of the design
    /// and the changed cutouts. It then indexes the board primitives and runs the importer. The
    /// board modification is bracketed by PreProcess/BeginModify and EndModify/PostProcess.
    /// </summary>
    public void ApplyChangesToBoard(object configuration, IDesignData newBoardDesign, IList<DesignChangeItemsViewModel> changes, ServerSettingsLazyCache serverSettingsCache,
      bool isSubAssembly = false, UiProgressData progressData = null, bool freshPull = false)
    {
      // The log is cleared first so entries left afterwards come from this apply only.
      this.errorHandlingService.ClearLog();
      var variant = platfromProjectService.CurrentADProject.DM_CurrentProjectVariant();
      // When the project has variants and one is current, both the design's variant name and its
      // id must match it. An empty design variant name gives the generic variants message;
      // otherwise the message names the variant the changes belong to.
      if (platfromProjectService.CurrentADProject.DM_ProjectVariantCount() > 0 && variant != null)
      {
        if (variant.DM_Description() != newBoardDesign.DesignVariantName || variant.DM_UniqueId() != newBoardDesign.DesignVariantId)
        {
          if (string.IsNullOrEmpty(newBoardDesign.DesignVariantName))
          {
            throw new InformationMessageException(LocalizedStrings.CantApplyChagnesToProjectWithVariants);
          }
          throw new InformationMessageException(string.Format(LocalizedStrings.ChangesApplicableForVar0Only, newBoardDesign.DesignVariantName));
        }
      }

      // Changes modified in the assembler and not forbidden need planning mode; the query is lazy
      // and is evaluated again each time Any is called.
      var needPlanningModeChanges = changes.SelectMany(c => c.Changes).Where(c => !c.AcceptForbidden && c.ChangeType == DataChangeType.ModifiedInAssembler);

      if (needPlanningModeChanges.Any())
      {
        this.SwitchToBoardPlaningMode();
      }

      RT_PCB.IPCB_Board currentBoard = AdBoardUtil.GetCurrentBoard();
      // Translations are applied to this clone, not to the caller's design.
      var translation = newBoardDesign.Clone();
      BoardPoint boardCoordinateTranslation = AdBoardUtil.BoardCoordinateTranslation(currentBoard);
      // Defaults to the board's current coordinate translation; replaced below by the full
      // zero-origin translation when planning mode changes exist.
      BoardPoint translationBoardDelta = boardCoordinateTranslation;
      PCB.GlobalVars.PCBServer.PreProcess();
      currentBoard.BeginModify();

      try
      {
        PcbImporter importer = new PcbImporter(currentBoard, this.componentCompositionService);
        var layerStackValueMapping = currentBoard.GetBoardRegionLayerStackMapping(hostingEnvironmentService.HostProduct);

        if (needPlanningModeChanges.Any())
        {
          // translationChange first holds the translation that brings the design's minimum point
          // to zero, then becomes the delta from the current translation, so
          // newBoardCoordinateTranslation equals that zero-origin translation. Example: current
          // (100, 50), zero-origin (300, 50) gives delta (200, 0) and new (300, 50); X differs, so
          // the board is moved.
          var translationChange =
            AdBoardUtil.GetTranslationofMinimumBoardPointToZeroOrigin(newBoardDesign, this.measurementUnitsService, this.boardGeometryService);
          translationBoardDelta = translationChange;
          translationChange -= boardCoordinateTranslation;
          BoardPoint newBoardCoordinateTranslation = boardCoordinateTranslation + translationChange;
          if (newBoardCoordinateTranslation.X != boardCoordinateTranslation.X || newBoardCoordinateTranslation.Y != boardCoordinateTranslation.Y)
          {
            // Actions of component moving invalidate index in dictionary, should be rebuild later
            IHostingEnvironmentService service = applicationSpecificServiceFactory.GetService<IHostingEnvironmentService>(HostingApplicationType.PCB, false);

            // This command is required for update of hidden AD properties of board (XOrigin,  YOrigin, WorldXOrigin, WorldYOrigin)
            string parameters = $"dX={translationChange.X}|dY={translationChange.Y}|NonInteractiveMoveBoard=True";
            // Moves the board by the delta without interaction before the world origin is set to
            // the new translation.
            service.ExecuteApplicationCommandInView("PCB:MoveBoard", parameters, null);
            currentBoard.SetState_WorldXOrigin(newBoardCoordinateTranslation.X);
            currentBoard.SetState_WorldYOrigin(newBoardCoordinateTranslation.Y);

            // Looks for the existing MCAD grid, matched by MCAD source flag and the exact name
            // "MCAD Coordinates".
            RT_PCB.IPCB_GridManager gridManager = ((RT_PCB.IPCB_BoardEx)currentBoard).GetState_GridManager();
            RT_PCB.IPCB_CartesianGrid mcadCartesianGrid = null;

            RT_PCB.IPCB_PlacementGridIterator iter = gridManager.CreatePlacementGridIterator();
            var grid = iter.First();
            // Walks the placement grids until a match is found or the iterator returns null.
            do
            {
              if (grid != null && grid.GetProperty_IsMCADSource() && grid.GetProperty_NameW() == "MCAD Coordinates")
              {
                mcadCartesianGrid = grid as RT_PCB.IPCB_CartesianGrid;
                break;
              }
              grid = iter.Next();
            } while (grid != null);
            if (mcadCartesianGrid != null)
            {
              mcadCartesianGrid.SetProperty_Origin(new PCB.CoordPoint { X = newBoardCoordinateTranslation.X, Y = newBoardCoordinateTranslation.Y });
              // Board origin is the sum of new and old translations, clamped at zero: new (300,
              // 50) plus old (100, 50) gives (400, 100), and a negative sum becomes 0.
              int newXOrigin = newBoardCoordinateTranslation.X + boardCoordinateTranslation.X;
              int newYOrigin = newBoardCoordinateTranslation.Y + boardCoordinateTranslation.Y;
              currentBoard.SetState_XOrigin(newXOrigin > 0 ? newXOrigin : 0);
              currentBoard.SetState_YOrigin(newYOrigin > 0 ? newYOrigin : 0);
            }
            else
            {
              // Without a matching grid, all MCAD grids are deleted and one is created under the
              // name the search above looks for, so the next apply finds and updates it; the
              // changes are grouped in a grid manager update.
              gridManager.BeginUpdate();
              gridManager.DeleteAllMCADGrids();

              mcadCartesianGrid = gridManager.AddMCADCartesianGrid();
              mcadCartesianGrid.SetProperty_NameW("MCAD Coordinates");
              mcadCartesianGrid.SetProperty_Origin(new PCB.CoordPoint { X = newBoardCoordinateTranslation.X, Y = newBoardCoordinateTranslation.Y });

              mcadCartesianGrid.SetProperty_GridStepX(2000000);
              mcadCartesianGrid.SetProperty_GridStepY(2000000);
              mcadCartesianGrid.SetProperty_Color(0x5C4D4D);

              mcadCartesianGrid.SetProperty_ColorLarge(0x5C4D4D);
              mcadCartesianGrid.SetProperty_Enabled(true);

              mcadCartesianGrid.SetProperty_DrawMode(RT_PCB.TDrawGridMode.eDrawGridAll);
              mcadCartesianGrid.SetProperty_DrawModeLarge(RT_PCB.TDrawGridMode.eDrawGridAll);

              gridManager.EndUpdate();
            }
          }
        }

        // The cloned design and the cutout shapes inside the changes are shifted by the same
        // delta, so they stay in one coordinate system with the board.
        this.boardGeometryService.ApplyCoordinateSystemTranslation(translation, translationBoardDelta);
        ApplyCoordinateSystemTranslation(changes, translationBoardDelta);

        // Built after any board move, with the keys GetBoardPrimitivesIndex chooses, and used by
        // the importer to find the existing primitive for each change.
        var allPrimities = this.GetBoardPrimitivesIndex(currentBoard, progressData);
        importer.ApplyBoardChanges(changes, translation, allPrimities, layerStackValueMapping);
      }
      finally
      {
        // Runs even when the import throws, so the modify and process brackets opened before the
        // try are always closed and the board is redrawn.
        currentBoard.EndModify();
        PCB.GlobalVars.PCBServer.PostProcess();
        currentBoard.GraphicallyInvalidate();
      }
    }

    /// <summary>
    /// A zero translation returns at once. Otherwise only changes whose new object is a BoardArea
    /// are shifted; the shape is cloned before Translate, so the shape object it referred to before
    /// stays unchanged.
    /// </summary>
    public void ApplyCoordinateSystemTranslation(IList<DesignChangeItemsViewModel> changes, BoardPoint translation)
    {
      if (translation.X == 0 && translation.Y == 0)
      {
        return;
      }

      foreach (var change in changes.SelectMany(c => c.Changes))
      {
        if (change.NewObject is BoardArea cutOut)
        {
          cutOut.Shape = cutOut.Shape.Clone();
          cutOut.Shape.Translate(translation.X, translation.Y);
        }
      }
    }

    /// <summary>
    /// Collects all 3D body models, then adds alternate models from the variants. A model whose
    /// display name and file hash both match one already in the list is skipped, so repeats among
    /// the alternates are dropped too.
    /// </summary>
    public IEnumerable<Board3dBodyModelData> Get3DModelsToUpload(IDesignData designData)
    {
      List<Board3dBodyModelData> models3d = designData.GetAll3dBodyModels(true).ToList();
      if (designData.Variants == null)
        return models3d;

      foreach (Board3dBodyModelData model in designData.Variants.Alternate3DModelsData())
      {
        if (models3d.Any(m => m.ModelDisplayName == model.ModelDisplayName && m.ModelFileHash == model.ModelFileHash))
          continue;

        models3d.Add(model);
      }

      return models3d;
    }

    /// <summary>
    /// Checks the server connection first and pushes the combined list of models from
    /// Get3DModelsToUpload.
    /// </summary>
    public void Upload3DModels(IDesignData designData)
    {
      IEnumerable<Board3dBodyModelData> models3d = Get3DModelsToUpload(designData);

      var connection = this.serverConnectionService.CheckConnectionStatus(true, false);
      repositoryService.Push3dBodyModels(connection, models3d.ToList());
    }

    /// <summary>
    /// Runs every check without stopping early, so all issues end up in the lists. Only outline,
    /// cutouts, board areas, topology and layers decide the result; the via and component-type
    /// checks only add warnings. The checks run inside a ScopesLogger scope.
    /// </summary>
    public bool IsDesignValid(object configuration, IDesignData design, List<IssueDescriptor> errors, List<IssueDescriptor> warnings, List<IssueDescriptor> notifications)
    {
      using (new ScopesLogger(this.errorHandlingService, true))
      {
        bool isOutlineValid = AdBoardGeometryUtility.IsBoardContourValid(design, this.boardGeometryService, this.measurementUnitsService, this.errorHandlingService, errors, configuration as IPCBBoardAggregation);
        bool areCutoutsValid = AdBoardGeometryUtility.AreCutoutsValid(design, this.boardGeometryService, errors, this.measurementUnitsService, this.errorHandlingService, configuration as IPCBBoardAggregation);
        bool boardAreasValid = AdBoardGeometryUtility.AreBoardAreasValid(design, this.boardGeometryService, errors, this.measurementUnitsService, this.errorHandlingService, configuration as IPCBBoardAggregation);
        AdBoardGeometryUtility.AreViasValid(design, warnings, configuration as IPCBBoardAggregation);
        IsComponentTypesValid(design, warnings);
        bool topologyValidOrNoOrNotMultiRegion = this.IsBoardTopologyValid(design, errors, warnings, configuration as IPCBBoardAggregation);
        bool layersIsValid = this.IsBoardLayersValid(design, errors, warnings);

        if (!isOutlineValid || !areCutoutsValid || !topologyValidOrNoOrNotMultiRegion || !boardAreasValid || !layersIsValid)
        {
          return false;
        }
      }

      return true;

    }

    /// <summary>
    /// Looks only at the first component of the type. It returns false when the type has no
    /// components or that component is not backed by a PCB component proxy.
    /// </summary>
    public static bool IsComponentTypeFromVault(BoardComponentType componentType)
    {
      Melnotro.Designer.Mechatronic.Contracts.BoardComponent component = componentType.Components.FirstOrDefault();
      RT_PCB.IPCB_Component pcbComponent = (component?.Component as PcbComponentProxy)?.Instance as RT_PCB.IPCB_Component;
      if (pcbComponent == null)
        return false;
      return IsComponentFromVault(pcbComponent);
    }

    /// <summary>
    /// True only when the source footprint library is "Vault", compared ignoring case; a null
    /// library gives false.
    /// </summary>
    public static bool IsComponentFromVault(RT_PCB.IPCB_Component component)
    {
      if (component.GetState_SourceFootprintLibrary()?.Equals("Vault", StringComparison.OrdinalIgnoreCase) == true)
        return true;
      return false;
    }

    /// <summary>
    /// For each bending line, finds its board region; a region whose layer stack is not flex counts
    /// as bent rigid. One warning is added per region name however many lines bend it, and the
    /// result is true if any was found.
    /// </summary>
    private bool ValidateBendsOnRigidRegions(IDesignData design, List<IssueDescriptor> warnings, IPCBBoardAggregation pcbBoardAggregation = null)
    {
      var hasRigidRegionsBent = false;
      var warningMessagesRegionsAdded = new List<string>();
      foreach (var bendingLine in design.BoardBendingLines)
      {
        var resultPcbBoardRegion = AdBoardUtil.GetBendingLineRegion(bendingLine, pcbBoardAggregation);
        if (resultPcbBoardRegion != null)
        {
          var pcbLayerStack = resultPcbBoardRegion.GetState_LayerStack();
          if (pcbLayerStack != null && !pcbLayerStack.GetState_IsFlex())
          {
            hasRigidRegionsBent = true;
            var name = resultPcbBoardRegion.GetState_Name();
            if (!warningMessagesRegionsAdded.Contains(name))
            {
              warnings.Add(new IssueDescriptor(
                name, BoardObjectType.Region, LogEntry.LogType.BendingLine,
                LogEntry.Status.Warning,
                string.Format(LocalizedStrings.MessageBendOnRigidFound, name)));
              warningMessagesRegionsAdded.Add(name);
            }
          }
        }
      }
      return hasRigidRegionsBent;
    }

    /// <summary>
    /// Only types carrying item and revision GUIDs are grouped by item GUID. A group warns only
    /// when it holds two or more types with at least two distinct revisions: types for C1 and C2
    /// sharing an item but with revisions R1 and R2 give a warning listing "C1, C2".
    /// </summary>
    [SuppressMessage("ReSharper", "ExceptionNotThrown")]
    private void IsComponentTypesValid(IDesignData design, List<IssueDescriptor> warnings)
    {
      IEnumerable<BoardComponentType> typesWithDataIds = design.ComponentTypes?.Where(type => type.HasItemAndRevisionGuids());

      if (typesWithDataIds == null)
        return;
      IEnumerable<global::System.Linq.IGrouping<string, BoardComponentType>>
        repeatingComponentTypesGroupsByItemGuid = typesWithDataIds.GroupBy(type => type.ItemGuid);

      IEnumerable<global::System.Linq.IGrouping<string, BoardComponentType>> notUniqueFromAssemblerProjectTypes =
        repeatingComponentTypesGroupsByItemGuid.Where(types => types.Count() > 1);

      foreach (var types in notUniqueFromAssemblerProjectTypes)
      {
        if(types.Select(type => type.RevisionGuid).Distinct().Count() < 2)
          continue;
        List<string> namesOfBrokenComponentTypes = types.SelectMany(type => type.Components).Select(component => component.Designator).ToList();
        if (namesOfBrokenComponentTypes.Any())
        {
          var addStringOfOutdatedComponents = string.Join(", ", namesOfBrokenComponentTypes);

          warnings.Add(new IssueDescriptor(
            types.Key, BoardObjectType.None, LogEntry.LogType.None,
            LogEntry.Status.Warning,
            string.Format(LocalizedStrings.There_diff_revisions_of_same_component_designators__0_outdated, addStringOfOutdatedComponents)));
        }
      }
    }


    /// <summary>
    /// Layers sharing a name are a warning on multi-region designs and an error otherwise. The
    /// result is true when no name repeats or the design is multi-region, and false only for
    /// repeats on a single-region design.
    /// </summary>
    private bool IsBoardLayersValid(IDesignData design, List<IssueDescriptor> errors, List<IssueDescriptor> warnings)
    {
      var isError = true;
      foreach (var layerGroup in design.BoardLayers.GroupBy(layer => layer.Name)
                   .Where(grouping => grouping.Count() > 1))
      {
        if (MultiRegionUtilities.IsMultiRegion(design))
        {
          warnings.Add(new IssueDescriptor(BoardObjectType.Layer.ToString(), BoardObjectType.Layer,
            LogEntry.LogType.PcbProperties,
            LogEntry.Status.Warning,
            string.Format(LocalizedStrings.MessageDuplicateLayerNamesForThickness, layerGroup.Key)));
        }
        else
        {
          errors.Add(new IssueDescriptor(BoardObjectType.Layer.ToString(), BoardObjectType.Layer,
            LogEntry.LogType.PcbProperties,
            LogEntry.Status.Error,
            string.Format(LocalizedStrings.MessageDuplicateLayerNames, layerGroup.Key)));
        }

        isError = MultiRegionUtilities.IsMultiRegion(design);
      }

      return isError;

    }

    /// <summary>
    /// Formats the point-based messages into a temporary list and appends them to the given error
    /// list.
    /// </summary>
    private void MakeFormatingTypeMessage(List<BoardPoint> points, MessageFormatingType formatingType,
        List<IssueDescriptor> errors, LogEntry.LogType logType, IPCBBoardAggregation pcbBoardAggregation = null)
    {
      List<IssueDescriptor> warnings = new List<IssueDescriptor>();
      AdBoardUtil.MakeFormatingTypeMessage(points, formatingType, warnings, pcbBoardAggregation);
      warnings.ForEach(x => errors.Add(x));
    }

    /// <summary>
    /// Applies only to multi-region designs; others pass at once. Errors are collected in
    /// resErrors, deduplicated into errors, and decide the result, while warnings go straight to
    /// the caller's list. Several checks change between rigid-flex 2 mode and the older rules.
    /// </summary>
    private bool IsBoardTopologyValid(IDesignData design, List<IssueDescriptor> errors, List<IssueDescriptor> warnings, IPCBBoardAggregation boardAggregation = null)
    {
      if (!MultiRegionUtilities.IsMultiRegion(design))
        return true;


      RT_PCB.IPCB_Board currentBoard = boardAggregation?.PcbBoard ?? AdBoardUtil.GetCurrentBoard();

      var resErrors = new List<IssueDescriptor>();

      // Only simple split lines take part in the distance and crossing tests, as BoardLine
      // geometry.
      var splitLinesList = design.BoardSplitLines.Where(x => x.IsSimpleLine()).Cast<BoardLine>().ToList();


      // Warns when there are several regions and none of them is flex.
      if (design.BoardRegions.Count > 1 && design.BoardRegions.All(x => !x.Value.IsFlex))
      {
        warnings.Add(new IssueDescriptor(BoardObjectType.Region.ToString(), BoardObjectType.Region, LogEntry.LogType.None, LogEntry.Status.Warning, LocalizedStrings.MessageAllBoardRegionsAreRigids));
      }

      // With more than one region, exactly one must be 3D-locked: two or more give an error naming
      // them, and none gives an error asking for one.
      var boardRegions3dLocked = design.BoardRegions.Where(x => x.Value.IsLocked3d);
      if (boardRegions3dLocked.Count() > 1)
      {
        resErrors.Add(new IssueDescriptor(
          BoardObjectType.Region.ToString(), BoardObjectType.Region, LogEntry.LogType.BoardRegion,
          LogEntry.Status.Error,
          string.Format(LocalizedStrings.MessagePleaseMarkOnlyOneRegionAs3dLocked0, string.Join(",", boardRegions3dLocked.Select(r => r.Key)))));
      } else if(design.BoardRegions.Count > 1 && boardRegions3dLocked.Count() == 0)
      {
        resErrors.Add(new IssueDescriptor(
          BoardObjectType.Region.ToString(), BoardObjectType.Region, LogEntry.LogType.BoardRegion,
          LogEntry.Status.Error,
          LocalizedStrings.MessagePleaseMarkAnyRegionAs3dLocked));
      }


      if (currentBoard.IsRigidFlex2Mode() && currentBoard.IsRigidFlex2ModeSettingOn())
      {
        AdBoardGeometryUtility.AreBoardRegionsValid(design, this.boardGeometryService, resErrors, this.measurementUnitsService, this.errorHandlingService, boardAggregation);
      }
      var isRigidFlex2ModeOn = currentBoard.IsRigidFlex2ModeSettingOn() && currentBoard.IsRigidFlex2Mode();


      var bendingCutouts = AdBoardUtil.GetBorderLinesOfBendingAreas(design.BoardBendingLines, resErrors, warnings, boardAggregation);
      var bendingLines = bendingCutouts.Select(x => x.Item1).ToList();
      // Each pair of crossing border lines becomes an error carrying the four endpoints of both
      // lines.
      if (BoardCutoutExtension.AreLinesIntersected(bendingLines, out var intersectedBendingLines, out var cutoutPointsIntersected))
      {
        foreach (var line in intersectedBendingLines)
        {
          var firstLine = bendingLines[line.Item1];
          var secondLine = bendingLines[line.Item2];
          var points = new List<BoardPoint> { firstLine.StartPoint, firstLine.EndPoint, secondLine.StartPoint, secondLine.EndPoint };
          MakeFormatingTypeMessage(points, MessageFormatingType.CrossingBendingAreas, resErrors, LogEntry.LogType.RigidFlex, boardAggregation);
        }
      }

      // Bend borders crossing split lines are errors only outside rigid-flex 2 mode.
      if (BoardCutoutExtension.AreLinesSetsIntersected(bendingLines, splitLinesList, out var intersectedBendingWithSplitLines))
      {
        foreach (var line in intersectedBendingWithSplitLines)
        {
          if (!isRigidFlex2ModeOn)
          {
            var firstLine = bendingLines[line.Item1];
            var secondLine = splitLinesList[line.Item2];
            var points = new List<BoardPoint> { firstLine.StartPoint, firstLine.EndPoint, secondLine.StartPoint, secondLine.EndPoint };
            MakeFormatingTypeMessage(points, MessageFormatingType.CrossingSplitLinesWithBendingAreas, resErrors, LogEntry.LogType.SplitLine, boardAggregation);
          }
        }
      }

      var splitTooCloseIndexes = new List<Tuple<int, int>>();
      var bendsTooCloseIndexes = new List<Tuple<int, int>>();

      // Closeness at BendAndSplitTolerance is reported per bending border line, using the first
      // index of each too-close pair.
      var anyBendsTooClose = BoardCutoutExtension.AreAnyLinesTooCloseFromOneSet(
        bendingLines, out bendsTooCloseIndexes, BendAndSplitTolerance);
      var anySplitsTooClose = BoardCutoutExtension.AreLinesSetsTooClose(bendingLines,
        splitLinesList, out splitTooCloseIndexes, BendAndSplitTolerance);
      if (anyBendsTooClose || anySplitsTooClose)
      {
        foreach (var point in bendsTooCloseIndexes.Select(b => b.Item1)
                     .Concat(splitTooCloseIndexes.Select(b => b.Item1)))
        {
          var bendingLine = bendingLines[point];
          var points1 = new List<BoardPoint> { bendingLine.StartPoint, bendingLine.EndPoint };
          MakeFormatingTypeMessage(points1, MessageFormatingType.AreaDistanceValidity, resErrors, LogEntry.LogType.ClearanceLine, boardAggregation);
        }
      }

      // Outside rigid-flex 2 mode, pairs close under BendAndSplitWarningTolerance become warnings.
      // Pairs already reported as errors are excluded by tuple value equality: a pair (0, 1) at a
      // distance between the two tolerances gives a warning only.
      if (!isRigidFlex2ModeOn)
      {
        bool anyBendsTooCloseToRegion = BoardCutoutExtension.AreAnyLinesTooCloseFromOneSet(
          bendingLines, out var bendsTooCloseIndexesToRegion, BendAndSplitWarningTolerance);
        bool anySplitsTooCloseToRegion = BoardCutoutExtension.AreLinesSetsTooClose(bendingLines,
          splitLinesList, out var splitTooCloseIndexesToRegion, BendAndSplitWarningTolerance);
        if (anyBendsTooCloseToRegion || anySplitsTooCloseToRegion)
        {
          IEnumerable<Tuple<int, int>> bends = bendsTooCloseIndexesToRegion.Where(x => !bendsTooCloseIndexes.Contains(x));
          IEnumerable<Tuple<int, int>> splits = splitTooCloseIndexesToRegion.Where(x => !splitTooCloseIndexes.Contains(x));
          foreach (var point in bends.Concat(splits).Select(b => b.Item1))
          {
            var bendingLine = bendingLines[point];
            AdBoardUtil.MakeFormatingTypeMessage(new List<BoardPoint> { bendingLine.StartPoint, bendingLine.EndPoint }, MessageFormatingType.AreaDistanceValidityForWarning, warnings, boardAggregation);
          }
        }
      }
      else
      {
        // In rigid-flex 2 mode the closeness limit is set per affected region, at half its layer Z
        // thickness. For ZTop 1200 and ZBottom 0 the limit is 600, checked against that region's
        // split lines only; affected regions missing from the design are skipped.
        foreach (var bendingLine in design.BoardBendingLines)
        {
          foreach (var affectedRegion in bendingLine.AffectedRegions)
          {
            if (!design.BoardRegions.TryGetValue(affectedRegion, out var regionData))
              continue;
            var distance = 0.5 * Math.Abs(regionData.RegionLayerZTop - regionData.RegionLayerZBottom);


            var borderLinesOfBendingAreasFromRegion = AdBoardUtil.GetBorderLinesOfBendingAreas(
              new List<BendingLine> { bendingLine }, resErrors, warnings, boardAggregation);

            var regionBendingLines = borderLinesOfBendingAreasFromRegion.Select(x => x.Item1).ToList();
            var splitLinesBelongingToRegion = design.BoardSplitLines
              .Where(x => x.IsSimpleLine() &&
                          (x.LeftRegionName == affectedRegion || x.RightRegionName == affectedRegion)).Cast<BoardLine>()
              .ToList();
            if (BoardCutoutExtension.AreLinesSetsTooClose(regionBendingLines, splitLinesBelongingToRegion,
              out var bendingToRegionLinesTooClose, distance))
            {
              foreach (var point in bendingToRegionLinesTooClose.Where(x => !splitTooCloseIndexes.Contains(x))
                         .Select(b => b.Item1))
              {
                var regionBendingLine = regionBendingLines[point];
                AdBoardUtil.MakeFormatingTypeMessage(new List<BoardPoint> { regionBendingLine.StartPoint, regionBendingLine.EndPoint }, MessageFormatingType.AreaDistanceValidityForWarningRF2, warnings, boardAggregation, distance, affectedRegion);
              }
            }
          }
        }
      }


      // A split line with the same region on both sides is an error; the message depends on the
      // mode, and its endpoints are converted to display units.
      foreach (var splitLine in design.BoardSplitLines)
      {
        if (splitLine.LeftRegionName == splitLine.RightRegionName)
        {
          var message = isRigidFlex2ModeOn
            ? LocalizedStrings.MessageRegionHasUnsupportedBendLineRF2
            : LocalizedStrings.MessageRegionHasUnsupportedBendLine;

          var points = AdBoardUtil.GetUnitRepresentationPoints(new List<BoardPoint> { splitLine.StartPoint, splitLine.EndPoint }, currentBoard);
          resErrors.Add(new IssueDescriptor(
            BoardObjectType.SplitLine.ToString(), BoardObjectType.SplitLine, LogEntry.LogType.ServerObject,
            LogEntry.Status.Error,
            string.Format(
              message, splitLine.LeftRegionName, points[0],
              points[1])));
        }
        else
        {
          var bendingLinesInLayer = isRigidFlex2ModeOn ? new HashSet<BendingLine>(design.BoardBendingLines
            .Where(x => x.HasAffectedRegions() && x.AffectedRegions.Count > 1)) : new HashSet<BendingLine>();
          for (var i = 0; i < design.BoardBendingLines.Count(); i++)
          {
            var doubledIndex = i * 2;
            if (doubledIndex >= bendingLines.Count - 1) break;

            if (IsSplitLineInBendingArea(splitLine, bendingLines[doubledIndex], bendingLines[doubledIndex + 1]))
            {
              // In rigid-flex 2 mode a split line inside a bend area only collects that bending
              // line; otherwise it is an error naming both regions.
              if (isRigidFlex2ModeOn)
              {
                var bendingLine = bendingCutouts[doubledIndex].Item2;
                if (!bendingLinesInLayer.Contains(bendingLine))
                  bendingLinesInLayer.Add(bendingLine);
              }
              else
              {
                resErrors.Add(new IssueDescriptor(
                  BoardObjectType.SplitLine.ToString(), BoardObjectType.SplitLine,
                  LogEntry.LogType.FormedRoute,
                  LogEntry.Status.Error,
                  string.Format(LocalizedStrings.MessageSplitLineIsInsideBendArea, splitLine.LeftRegionName,
                    splitLine.RightRegionName)));
              }
            }
          }
        }
      }

      // Bending end point and equal flex thickness checks apply only outside rigid-flex 2 mode.
      if (!isRigidFlex2ModeOn)
      {
        AdBoardGeometryUtility.ValidateBendingEndPoints(design, warnings, currentBoard);

        ValidateFlexThickness(design, resErrors);
      }

      // The bend radius check runs in both modes and only adds warnings.
      ValidateBendingRadius(design, warnings, boardAggregation);

      // Duplicates are removed using IssueDescriptor equality, and the result depends only on
      // whether any topology error was found.
      errors.AddRange(resErrors.Distinct());
      return !resErrors.Any();
    }

    /// <summary>
    /// Does nothing for null; otherwise tidies the shape with the minimum start/end distance from
    /// ShapeChecker, then removes redundant vertices.
    /// </summary>
    private void CleanUp(RT_PCB.IPCB_RegionShape_Utils regionShape)
    {
      if (regionShape == null)
      {
        return;
      }

      regionShape.CleanUp(ShapeChecker.MinStartEndDistance);
      regionShape.RemoveRedundantVertices();
    }

    /// <summary>
    /// Treats the bend area as the quadrilateral made of the two border lines and the lines joining
    /// their starts and their ends. Crossing any of those edges counts as inside; a split line
    /// lying wholly inside crosses none, so its midpoint is then tested against the same
    /// quadrilateral built as a ClipperLib contour.
    /// </summary>
    private bool IsSplitLineInBendingArea(SplitLine splitLine, BoardLine leftLine, BoardLine rightLine)
    {
      var leftRightSplitLine = new BoardLine(leftLine.StartPoint, rightLine.StartPoint);
      var rightLeftSplitLine = new BoardLine(leftLine.EndPoint, rightLine.EndPoint);
      if (splitLine.Intersection(leftRightSplitLine)
        || splitLine.Intersection(rightLeftSplitLine)
        || splitLine.Intersection(leftLine)
        || splitLine.Intersection(rightLine))
      {
        return true;
      }

      var contour = new Contour();
      contour.TryToAddPoint(new IntPoint(leftLine.StartPoint.X, leftLine.StartPoint.Y));
      contour.TryToAddPoint(new IntPoint(rightLine.StartPoint.X, rightLine.StartPoint.Y));
      contour.TryToAddPoint(new IntPoint(rightLine.EndPoint.X, rightLine.EndPoint.Y));
      contour.TryToAddPoint(new IntPoint(leftLine.EndPoint.X, leftLine.EndPoint.Y));

      if (contour.IsPointInside(new IntPoint(splitLine.MiddlePoint.X, splitLine.MiddlePoint.Y)))
      {
        return true;
      }

      return false;
    }


    /// <summary>
    /// The bend radius must be at least half the thickness of the bent region. For a thickness of
    /// 800 the minimum is 400, so a radius of 300 warns. Lines with no region on the board, or a
    /// region missing from the design, are skipped.
    /// </summary>
    public static bool ValidateBendingRadius(IDesignData design, List<IssueDescriptor> warnings, IPCBBoardAggregation pcbBoardAggregation = null)
    {
      var isValid = true;
      RT_PCB.IPCB_Board currentBoard = pcbBoardAggregation?.PcbBoard ?? AdBoardUtil.GetCurrentBoard();
      foreach (var bendingLine in design.BoardBendingLines)
      {
        RT_PCB.IPCB_BoardRegion boardRegion = AdBoardUtil.GetBendingLineRegion(bendingLine, pcbBoardAggregation);

        if (boardRegion != null)
        {
          var regionName = boardRegion.GetState_Name();
          if (design.BoardRegions.Any(x => x.Key == regionName))
          {
            BoardRegion region = design.BoardRegions.FirstOrDefault(x => x.Key == regionName).Value;
            var distance = Math.Abs(region.RegionLayerZBottom -
                                         region.RegionLayerZTop);
            if (bendingLine.Radius < distance / 2d)
            {
              isValid = false;
              warnings.Add(new IssueDescriptor(
                region.Name, BoardObjectType.Region, LogEntry.LogType.None,
                LogEntry.Status.Warning,  AdBoardUtil.FormatBoardLine(LocalizedStrings.MessageBendRadiusIsTooSmall, bendingLine, currentBoard)));
            }
          }
        }
      }
      return isValid;
    }

    /// <summary>
    /// Every flex region must have the same Z bottom and top as the first one enumerated. The first
    /// mismatch adds one error and the method returns, so at most one error is added.
    /// </summary>
    private void ValidateFlexThickness(IDesignData design, List<IssueDescriptor> errors)
    {
      var hasPreviousFlex = false;
      var previousZBottomCoordinate = 0;
      var previousZTopCoordinate = 0;
      foreach (BoardRegion flex in design.BoardRegions.Where(x => x.Value.IsFlex)
                   .Select(x => x.Value))
      {
        if (!hasPreviousFlex)
        {
          hasPreviousFlex = true;
          previousZBottomCoordinate = flex.RegionLayerZBottom;
          previousZTopCoordinate = flex.RegionLayerZTop;
        }
        else
        {
          if (previousZBottomCoordinate != flex.RegionLayerZBottom
            || previousZTopCoordinate != flex.RegionLayerZTop)
          {
            errors.Add(new IssueDescriptor(
              flex.Name, BoardObjectType.Region, LogEntry.LogType.Material,
              LogEntry.Status.Error,
              LocalizedStrings.MessageDifferentThicknessFlexNotSupported));
            return;
          }
        }
      }
    }

    /// <summary>
    /// Returns the first parameter whose name matches ignoring case. A match can still yield a null
    /// value, which the caller reports as invalid.
    /// </summary>
    private bool GetParameterValue(RT_Workspace.IDMObject obj, string paramName, out string value)
    {
      var parametersNum = obj.DM_ParameterCount();
      for (var paramIndex = 0; paramIndex < parametersNum; paramIndex++)
      {
        var param = obj.DM_Parameters(paramIndex);
        if (string.Equals(param.DM_Name(), paramName, StringComparison.OrdinalIgnoreCase))
        {
          value = param.DM_Value();
          return true;
        }
      }

      value = null;
      return false;
    }



    /// <summary>
    /// Starts with an empty list for every requested CCID, keyed ignoring case, so a CCID repeated
    /// in the input makes Dictionary.Add throw. Without a project or flattened document the lists
    /// stay empty. Components with CCIDs that were not requested are ignored.
    /// </summary>
    public IDictionary<string, IList<BoardComponentInfo>> GetComponentInfosByCCIDs(
      IEnumerable<string> ccids, string ccidParameterName)
    {
      var componentInfos = new Dictionary<string, IList<BoardComponentInfo>>(StringComparer.OrdinalIgnoreCase);
      foreach (var ccid in ccids)
        componentInfos.Add(ccid, new List<BoardComponentInfo>());

      var project = this.platfromProjectService.CurrentADProject;
      if (project == null)
        return componentInfos;

      CompileCurrentProjectIfNeeded(project);

      RT_Workspace.IDocument projectFlattenedDoc = project.DM_DocumentFlattened();
      if (projectFlattenedDoc == null)
        return componentInfos;

      var componentCount = projectFlattenedDoc.DM_ComponentCount();
      for (var compIndex = 0; compIndex < componentCount; compIndex++)
      {
        var comp = projectFlattenedDoc.DM_Components(compIndex);
        if (GetParameterValue(comp, ccidParameterName, out var ccid))
        {
          if (ccid == null)
            this.errorHandlingService.Logger.Warn(
              $"Component '{comp.DM_PhysicalDesignator()}' has invalid value of parameter '{ccidParameterName}'");
          else if (componentInfos.TryGetValue(ccid, out IList<BoardComponentInfo> matchingComps))
            matchingComps.Add(
              new BoardComponentInfo
              {
                Designator = comp.DM_PhysicalDesignator(),
                UniqueId = comp.DM_UniqueId()
              });
        }
      }

      return componentInfos;
    }

    /// <summary>
    /// Returns int.MaxValue, so any component count compared against it stays at or below the
    /// threshold.
    /// </summary>
    public int SafePullComponentsAmountTreshold => int.MaxValue;
  }
}
