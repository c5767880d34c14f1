/*
 * Creates schematic sheet hierarchies in both directions. From a sheet symbol it builds a new
 * schematic document whose ports mirror the symbol's sheet entries, then adds that document to the
 * project of the source document. From an existing document it builds a sheet symbol with one
 * sheet entry per port and sizes the symbol to fit them. That symbol can then be placed on a
 * target document, either at given coordinates or through the editor's interactive placement, in
 * which case the symbol is registered in the document from a placement callback.
 */
using System.Collections.Generic;
using System.IO;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Editor.InteractiveUtils;
using RT_ClientServerInterface;
using RT_IntegratedLibrary;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Editor.ExternalDataAccess.HierarchyUtils
{
  public static class HierarchyCreator
  {
    /// <summary>
    /// Vertical step used to shift every object in a newly created sheet down, one entry per unit
    /// system, picked by casting the document's TUnitSystem to int.
    /// </summary>
    private static readonly int[] DocumentsGapY = new int[2]
    {
      2000000,
      1968504
    };
    /// <summary>
    /// Minimum sheet symbol width, one entry per unit system and indexed the same way as
    /// DocumentsGapY; a computed width below it is raised to it.
    /// </summary>
    private static readonly int[] SheetSymbolsSizeX = new int[2]
    {
      15000000,
      15748031
    };
    private const string ChooseSheetSymbolMessage = "Choose sheet symbol...";
    private const string FailedToCreateSchematicSheetMessage = "Failed to create Schematic Sheet";
    private const string ChooseDocumentToPlaceMessage = "Choose Document to Place";
    private const string CannotAddSheetToItselfMessage = "Cannot add sheet to itself.";

    /// <summary>
    /// Creates a schematic sheet for a sheet symbol. Returns early when the user cancels, when the
    /// file already belongs to the project (that copy is opened instead) or when creation fails. It
    /// never throws for a missing client or workspace; it just does nothing.
    /// </summary>
    public static void CreateDocumentFromSheetSymbolAndTryAddItToProject(
      ISchSheetSymbol sheetSymbol,
      ISchDocument document,
      IClient client,
      IWorkspace workspace)
    {
      if (client == null || workspace == null)
        return;
      // With no symbol given, the user is asked to pick one on the document; cancelling ends the
      // method.
      if (sheetSymbol == null)
      {
        sheetSymbol = SchDataModel.Instance.Helper.ChooseGrafObject(document as Rt_Schematic.ISch_Document, (Rt_Schematic.TObjectId) 41, ChooseSheetSymbolMessage) as ISchSheetSymbol;
        if (sheetSymbol == null)
          return;
      }
      // The new sheet's name comes from the symbol's sheet file name with its extension forced to
      // .SchDoc, e.g. "Power.SchDoc" for a symbol whose sheet file name is "Power.xyz".
      string documentFileName = PathHelper.GetFileNameWithoutExtension(sheetSymbol.GetState_SheetFileName().GetState_Text()) + ".SchDoc";
      using (ComWrapperExt<IDocument> documentWrapper = new ComWrapperExt<IDocument>(workspace.DM_GetDocumentFromPath(document.ServerDocumentBasic().GetFileName()), (object) workspace, true))
      {
        using (ComWrapperExt<IProject> projectWrapper = new ComWrapperExt<IProject>(documentWrapper.Value?.DM_Project(), (object) documentWrapper.Value, true))
        {
          // The duplicate check needs the source document to belong to a project; with no project
          // it is skipped and a new document is always created.
          if (projectWrapper.Value != null && HierarchyCreator.DoesDmProjectContainThisDocumentAlready(projectWrapper.Value, documentFileName, client))
            return;
          // The workspace creates a new schematic document and returns its path, which the client
          // then uses to find the matching server document.
          string newDocumentPath = workspace.DM_CreateNewDocument("SCH");
          using (ComWrapperExt<IServerDocument> serverDocumentWrapper = new ComWrapperExt<IServerDocument>(client.GetDocumentByPath(newDocumentPath), (object) client, false))
          {
            if (serverDocumentWrapper.Value == null)
            {
              DXP.Utils.ShowError(FailedToCreateSchematicSheetMessage, "");
            }
            else
            {
              bool isReuseBlock = projectWrapper.Value?.DM_IsReuseBlock() ?? false;
              // For a reuse block the bare file name is turned into a full path in the project's
              // folder, e.g. "Power.SchDoc" becomes "<project folder>\Power.SchDoc".
              if (isReuseBlock)
                documentFileName = Path.Combine(Path.GetDirectoryName(projectWrapper.Value.DM_ProjectFullPath()), documentFileName);
              serverDocumentWrapper.Value.SetFileName(documentFileName);
              // Only a server document that exposes schematic data can receive ports; otherwise
              // the method stops before filling or adding it.
              if (!(((object) serverDocumentWrapper.Value as ISCH_DocumentInterface)?.GetIData() is ISchDocument createdDocument))
                return;
              // Ports are filled before the project add, so the document is already populated when
              // it is added as a source document.
              HierarchyCreator.FillCreatedDocumentWithPorts(sheetSymbol, document, createdDocument);
              HierarchyCreator.TryAddCreatedDocumentToProject(document, documentFileName, workspace);
              // Only reuse-block documents are saved here, to the full path set above; other new
              // documents stay unsaved.
              if (!isReuseBlock)
                return;
              serverDocumentWrapper.Value.DoFileSave(string.Empty);
            }
          }
        }
      }
    }

    /// <summary>
    /// Scans the project's logical documents for one whose file name matches, ignoring case. On a
    /// match it opens and shows that document and returns true, so the caller skips creating a
    /// duplicate. Returns false when nothing matches or the project has no documents.
    /// </summary>
    private static bool DoesDmProjectContainThisDocumentAlready(
      IProject dmProject,
      string documentToCreateFileName,
      IClient client)
    {
      bool found = false;
      int count = dmProject.DM_LogicalDocumentCount();
      for (int index = 0; index < count; ++index)
      {
        using (ComWrapperExt<IDocument> documentWrapper = new ComWrapperExt<IDocument>(dmProject.DM_LogicalDocuments(index), (object) dmProject, true))
        {
          if (string.Equals(documentWrapper.Value.DM_FileName(), documentToCreateFileName, System.StringComparison.OrdinalIgnoreCase))
          {
            string documentKind = documentWrapper.Value.DM_DocumentKind();
            string fullPath = documentWrapper.Value.DM_FullPath();
            // The document is opened by its kind and full path and brought to the front so the
            // user sees the existing sheet.
            using (ComWrapperExt<IServerDocument> serverDocumentWrapper = new ComWrapperExt<IServerDocument>(client.OpenDocument(documentKind, fullPath), (object) client, false))
              client.ShowDocument(serverDocumentWrapper.Value);
            found = true;
            break;
          }
        }
      }
      return found;
    }

    /// <summary>
    /// Adds one port per sheet entry of the symbol, keeping separate left and right counters. Each
    /// counter tells the port creator how many ports already sit on that side, so new ports stack
    /// below earlier ones.
    /// </summary>
    private static void FillCreatedDocumentWithPorts(
      ISchSheetSymbol sheetSymbol,
      ISchDocument document,
      ISchDocument createdDocument)
    {
      int leftPortsCount = 0;
      int rightPortsCount = 0;
      // The unit system of the source document sets the gap used below and is passed to the port
      // creator.
      TUnitSystem unitSystem = document.GetState_UnitSystem();
      foreach (ISchSheetEntry sheetEntry in SchIterator.GetObjects<ISchSheetEntry>((IBasicContainer) sheetSymbol, (TLookupDepth) 0, (Rt_Schematic.TObjectId) 40))
      {
        TLeftRightSide? portSide;
        // A null port means that entry produced nothing; neither counter moves, so later ports
        // keep their places.
        ISchPort port = HierarchyObjectsCreator.CreatePortForSheetEntry(sheetEntry, false, leftPortsCount, rightPortsCount, out portSide, unitSystem);
        if (port != null)
        {
          createdDocument.I_RegisterInDocument((IBasicContainer) port);
          // A null side counts as neither left nor right.
          if (portSide == TLeftRightSide.eLeftSide)
            ++leftPortsCount;
          else if (portSide.GetValueOrDefault() == TLeftRightSide.eRightSide)
            ++rightPortsCount;
        }
      }
      // After the ports exist, every spatial object except one excluded object kind is moved down.
      // The offset is the taller side plus three, times the gap. With 4 left and 2 right ports and
      // unit index 0: (4 + 3) × 2000000 = 14000000.
      foreach (IGraphicalObject graphicalObject in SchIterator.GetObjects<IGraphicalObject>((IBasicContainer) createdDocument, (TLookupDepth) 0, RtSchematicExt.CreateExcept(SchDataConsts.SpatialObjectSet, new TObjectSet(new Rt_Schematic.TObjectId[1]{ (Rt_Schematic.TObjectId) 42 }))))
        graphicalObject.MoveByXY(0, (System.Math.Max(leftPortsCount, rightPortsCount) + 3) * HierarchyCreator.DocumentsGapY[(int) unitSystem]);
      // Redraw after the move so the view shows the shifted ports.
      createdDocument.GraphicallyInvalidate();
      createdDocument.GetState_ViewNotifier().Notify_ZoomRedraw();
    }

    /// <summary>
    /// Adds the new sheet as a source document of the project that holds the given document. It
    /// does nothing when that document has no project or the project's object kind is the
    /// classification id.
    /// </summary>
    private static void TryAddCreatedDocumentToProject(
      ISchDocument document,
      string createdDocumentFileName,
      IWorkspace workspace)
    {
      using (ComWrapperExt<IDocument> documentWrapper = new ComWrapperExt<IDocument>(workspace.DM_GetDocumentFromPath(document.GetState_DocumentName()), (object) workspace, true))
      {
        using (ComWrapperExt<IProject> projectWrapper = new ComWrapperExt<IProject>(documentWrapper.Value?.DM_Project(), (object) documentWrapper.Value, true))
        {
          if (projectWrapper.Value == null || projectWrapper.Value.DM_ObjectKind() == TWorkspaceObjectId.eWSObject_ClassificationId)
            return;
          projectWrapper.Value.DM_AddSourceDocument(createdDocumentFileName);
        }
      }
    }

    /// <summary>
    /// Builds a sheet symbol from a document, returning null when client or workspace is null, when
    /// no valid source document is found or when symbol creation fails. The symbol is only built
    /// here; placing it is left to PlaceSheetSymbolOnDocument.
    /// </summary>
    public static ISchSheetSymbol CreateSheetSymbolFromDocument(
      ISchDocument docToPlaceSheetSymbolOn,
      string docToCreateSheetSymbolFromFilePath,
      bool interactiveCreate,
      TSheetSymbolType symbolType,
      bool reversePortConnections,
      string designItemId,
      string sourceLibraryName,
      string vaultGuid,
      string itemGuid,
      string revisionGuid,
      string revisionName,
      IClient client,
      IWorkspace workspace)
    {
      ISchSheetSymbol schSheetSymbol = null;
      if (client != null && workspace != null)
      {
        // Also returns the source document's kind, sheet file name and entity name, and may clear
        // reversePortConnections in interactive mode.
        ISchDocument documentToCreateFrom = HierarchyCreator.GetDocumentToCreateSheetSymbolFrom(docToPlaceSheetSymbolOn, docToCreateSheetSymbolFromFilePath, interactiveCreate, symbolType, revisionName, ref reversePortConnections, out bool isValidDocument, out string docToCreateSheetSymbolFromKind, out string sheetFileName, out string entityName, client, workspace);
        if (!isValidDocument)
          return (ISchSheetSymbol) null;
        // Without a target document, imperial units and the default entry grid are used. With one,
        // its unit system is used and the default grid is rounded up to its grid.
        TUnitSystem unitSystem = TUnitSystem.eImperial;
        int DocEntryGridSize = Rt_Schematic.Consts.cDefaultSheetEntryGridSize[unitSystem];
        if (docToPlaceSheetSymbolOn != null)
        {
          unitSystem = docToPlaceSheetSymbolOn.GetState_UnitSystem();
          DocEntryGridSize = docToPlaceSheetSymbolOn.GridCoordinateUp(Rt_Schematic.Consts.cDefaultSheetEntryGridSize[unitSystem]);
        }
        schSheetSymbol = HierarchyObjectsCreator.CreateSheetSymbol(symbolType, sheetFileName, entityName, designItemId, sourceLibraryName, unitSystem);
        if (schSheetSymbol == null)
          return (ISchSheetSymbol) null;
        // Release data, sheet entries and size are set only after the symbol exists, because they
        // are written onto it.
        HierarchyCreator.SetSheetSymbolsPropertiesAndFillItWithSheetEntries(schSheetSymbol, docToPlaceSheetSymbolOn, documentToCreateFrom, docToCreateSheetSymbolFromKind, vaultGuid, itemGuid, revisionGuid, revisionName, reversePortConnections, DocEntryGridSize, unitSystem);
      }
      return schSheetSymbol;
    }

    /// <summary>
    /// First tries the given path. In interactive mode, if that path is not valid, it asks the user
    /// for a document until a valid one is chosen or the choice is cancelled. Non-interactive calls
    /// return whatever the given path yields, possibly null.
    /// </summary>
    private static ISchDocument GetDocumentToCreateSheetSymbolFrom(
      ISchDocument docToPlaceSheetSymbolOn,
      string docToCreateSheetSymbolFromFilePath,
      bool interactiveCreate,
      TSheetSymbolType symbolType,
      string revisionName,
      ref bool reversePortConnections,
      out bool isValidDocument,
      out string docToCreateSheetSymbolFromKind,
      out string sheetFileName,
      out string entityName,
      IClient client,
      IWorkspace workspace)
    {
      ISchDocument fromDocumentPath = HierarchyCreator.GetDocumentToCreateSheetSymbolFrom(docToPlaceSheetSymbolOn, docToCreateSheetSymbolFromFilePath, symbolType, revisionName, out isValidDocument, out docToCreateSheetSymbolFromKind, out sheetFileName, out entityName, client);
      if (interactiveCreate)
      {
        // Interactive creation always ignores the requested port reversal.
        reversePortConnections = false;
        if (!isValidDocument)
        {
          // Asking the user for a document needs a target document and applies only to normal
          // symbols; device sheet symbols browse instead.
          if (docToPlaceSheetSymbolOn != null && symbolType == TSheetSymbolType.eSheetSymbolType_Normal)
          {
            TChooseDocumentMode mode;
            using (ComWrapperExt<IProject> freeDocumentsProjectWrapper = new ComWrapperExt<IProject>(workspace.DM_FreeDocumentsProject(), (object) workspace, false))
            {
              using (ComWrapperExt<IDocument> documentWrapper = new ComWrapperExt<IDocument>(freeDocumentsProjectWrapper.Value?.DM_GetDocumentFromPath(docToPlaceSheetSymbolOn.GetState_DocumentName()), (object) freeDocumentsProjectWrapper.Value, true))
                mode = documentWrapper.Value != null ? TChooseDocumentMode.eChooseDocument_AllOpen : TChooseDocumentMode.eChooseDocument_ProjectDocuments;
            }
            // The loop ends when a valid document is chosen or the chooser returns an empty path,
            // which counts as cancelling. A path that is rejected, such as the target document
            // itself, brings the chooser up again.
            do
            {
              docToCreateSheetSymbolFromFilePath = SchDataModel.Instance.Helper.ChooseDocument("SCH", docToPlaceSheetSymbolOn.GetState_DocumentName(), true, mode, ChooseDocumentToPlaceMessage);
              fromDocumentPath = HierarchyCreator.GetDocumentToCreateSheetSymbolFrom(docToPlaceSheetSymbolOn, docToCreateSheetSymbolFromFilePath, symbolType, revisionName, out isValidDocument, out docToCreateSheetSymbolFromKind, out sheetFileName, out entityName, client);
            }
            while (!isValidDocument && !string.IsNullOrEmpty(docToCreateSheetSymbolFromFilePath));
          }
          else if (symbolType == TSheetSymbolType.eSheetSymbolType_DeviceSheet)
          {
            string devicesheetFilePath = string.Empty;
            // The device sheet manager is resolved from the container; if it is absent or browsing
            // fails, the earlier invalid result is returned.
            IDeviceSheetManager service = IoCProvider.Resolve<IDeviceSheetManager>();
            if (service != null)
            {
              string browsedValue;
              if (service.BrowseDeviceSheet(ref devicesheetFilePath, out browsedValue))
                fromDocumentPath = HierarchyCreator.GetDocumentToCreateSheetSymbolFrom(docToPlaceSheetSymbolOn, devicesheetFilePath, symbolType, revisionName, out isValidDocument, out docToCreateSheetSymbolFromKind, out sheetFileName, out entityName, client);
            }
          }
        }
      }
      return fromDocumentPath;
    }

    /// <summary>
    /// Turns a path into a schematic document and fills the out values only on success. All out
    /// values start as null and isValidDocument as false, so every failure returns null with
    /// nothing filled.
    /// </summary>
    private static ISchDocument GetDocumentToCreateSheetSymbolFrom(
      ISchDocument docToPlaceSheetSymbolOn,
      string docToCreateSheetSymbolFromFilePath,
      TSheetSymbolType symbolType,
      string revisionName,
      out bool isValidDocument,
      out string docToCreateSheetSymbolFromKind,
      out string sheetFileName,
      out string entityName,
      IClient client)
    {
      ISchDocument schDocument = (ISchDocument) null;
      isValidDocument = false;
      docToCreateSheetSymbolFromKind = (string) null;
      sheetFileName = (string) null;
      entityName = (string) null;
      // Device sheet paths are expanded to a full path first; other paths are used as given.
      string fromDocumentPath = symbolType == TSheetSymbolType.eSheetSymbolType_DeviceSheet ? RtSchematicExt.ConvertSheetFileNameToFullPath_DeviceSheet(docToCreateSheetSymbolFromFilePath) : docToCreateSheetSymbolFromFilePath;
      if (!string.IsNullOrEmpty(fromDocumentPath))
      {
        // An already open document is reused; only when none is open is it opened, with its kind
        // taken from the path.
        IServerDocument serverDocument = client.GetDocumentByPath(fromDocumentPath) ?? client.OpenDocument(client.GetDocumentKindFromDocumentPath(fromDocumentPath), fromDocumentPath);
        if (serverDocument != null)
        {
          // Placing a symbol for the target document on that same document is refused with an
          // error, and the result stays invalid.
          if ((object) (docToPlaceSheetSymbolOn?.ServerDocument() as IServerDocument) == (object) serverDocument)
          {
            DXP.Utils.ShowError(CannotAddSheetToItselfMessage, "");
          }
          else
          {
            if (serverDocument is ISCH_DocumentInterface schDocumentInterface)
            {
              schDocument = schDocumentInterface.GetIData();
              isValidDocument = true;
              docToCreateSheetSymbolFromKind = serverDocument.GetKind() ?? string.Empty;
              // For device sheets the sheet file name keeps the path as the caller passed it; for
              // other symbols it is the file name of the path, e.g. "C:\P\Power.SchDoc" gives
              // "Power.SchDoc".
              sheetFileName = symbolType == TSheetSymbolType.eSheetSymbolType_DeviceSheet ? docToCreateSheetSymbolFromFilePath : PathHelper.GetFileName(fromDocumentPath);
              // A revision name given by the caller replaces the entity name; otherwise it is the
              // file name without extension, e.g. "Power".
              entityName = !string.IsNullOrEmpty(revisionName) ? revisionName : PathHelper.GetFileNameWithoutExtension(fromDocumentPath);
            }
          }
          // The server document reference taken above is released whether or not it was accepted.
          ComObjectReleaser.ReleaseComObject((object) serverDocument);
        }
      }
      return schDocument;
    }

    /// <summary>
    /// Writes release identifiers onto the symbol, adds one sheet entry per port of a schematic
    /// source and then sizes the symbol.
    /// </summary>
    private static void SetSheetSymbolsPropertiesAndFillItWithSheetEntries(
      ISchSheetSymbol sheetSymbol,
      ISchDocument docToPlaceSheetSymbolOn,
      ISchDocument docToCreateSheetSymbolFrom,
      string docToCreateSheetSymbolFromKind,
      string vaultGuid,
      string itemGuid,
      string revisionGuid,
      string revisionName,
      bool reversePortConnections,
      int DocEntryGridSize,
      TUnitSystem unitSystem)
    {
      if (docToCreateSheetSymbolFrom is ISheet sheet)
      {
        // An empty GUID from the caller falls back to the GUID stored on the source sheet; a
        // non-empty one wins. The revision name is written as given.
        if (string.IsNullOrEmpty(vaultGuid))
          vaultGuid = sheet.GetState_ReleasevaultGUID();
        if (string.IsNullOrEmpty(itemGuid))
          itemGuid = sheet.GetState_ReleaseItemGUID();
        if (string.IsNullOrEmpty(revisionGuid))
          revisionGuid = sheet.GetState_ItemRevisionGUID();
        sheetSymbol.SetState_VaultGUID(vaultGuid);
        sheetSymbol.SetState_ItemGUID(itemGuid);
        sheetSymbol.SetState_RevisionGUID(revisionGuid);
        sheetSymbol.SetState_RevisionName(revisionName);
      }
      int leftEntriesCount = 0;
      int rightEntriesCount = 0;
      // Entries are created only when the source kind is "SCH", ignoring case; other kinds get a
      // symbol with no entries and only the minimum size.
      if (docToCreateSheetSymbolFrom != null && docToCreateSheetSymbolFromKind.Equals("SCH", System.StringComparison.OrdinalIgnoreCase))
      {
        foreach (ISchPort port in SchIterator.GetObjects<ISchPort>((IBasicContainer) docToCreateSheetSymbolFrom, (TLookupDepth) 0, (Rt_Schematic.TObjectId) 38))
        {
          // The running side counters let the creator place each new entry under the earlier ones
          // on its side.
          ISchSheetEntry sheetEntryForPort = HierarchyObjectsCreator.CreateSheetEntryForPort(port, reversePortConnections, DocEntryGridSize, leftEntriesCount, rightEntriesCount, unitSystem);
          if (sheetEntryForPort != null)
          {
            sheetSymbol.AddContainedObject((IBasicContainer) sheetEntryForPort);
            // Any side other than left counts as right.
            if (sheetEntryForPort.GetState_Side() == TLeftRightSide.eLeftSide)
              ++leftEntriesCount;
            else
              ++rightEntriesCount;
          }
        }
      }
      // The width that fits the contents is raised to the unit system's minimum, then rounded up
      // to the target's grid when there is a target.
      int width = sheetSymbol.CalculateWidthToFit(docToPlaceSheetSymbolOn);
      if (width < HierarchyCreator.SheetSymbolsSizeX[(int) unitSystem])
        width = HierarchyCreator.SheetSymbolsSizeX[(int) unitSystem];
      if (docToPlaceSheetSymbolOn != null)
        width = docToPlaceSheetSymbolOn.GridCoordinateUp(width);
      sheetSymbol.SetState_XSize(width);
      // Height is one grid step more than the taller side. With 3 left and 5 right entries and
      // grid G it is 6 × G. It only ever grows the symbol, never shrinks it.
      int height = (System.Math.Max(leftEntriesCount, rightEntriesCount) + 1) * DocEntryGridSize;
      if (height > sheetSymbol.GetState_YSize())
        sheetSymbol.SetState_YSize(height);
      sheetSymbol.SetState_xSizeySize();
    }

    /// <summary>
    /// Builds a sheet symbol from named parameters without any user prompt. Missing keys fall back
    /// to defaults, and release GUIDs are passed empty so the source sheet's own values are used.
    /// </summary>
    public static ISchSheetSymbol CreateSheetSymbolFromDocument(
      ISchDocument docToPlaceSheetSymbolOn,
      Dictionary<string, string> parameters,
      IClient client,
      IWorkspace workspace)
    {
      string documentPath;
      // "SourceSheetID" takes precedence over "DocumentPath"; with neither the path is empty,
      // which gives no valid document and a null result.
      if (!parameters.TryGetValue("SourceSheetID", out documentPath) && !parameters.TryGetValue("DocumentPath", out documentPath))
        documentPath = string.Empty;
      TSheetSymbolType symbolType;
      // An unknown symbol type string resolves to the normal type, which is also used when the key
      // is missing.
      if (parameters.TryGetValue("SymbolType", out string symbolTypeText))
        symbolType = RtSchematicExt.GetSheetSymbolTypeFromString(symbolTypeText, TSheetSymbolType.eSheetSymbolType_Normal);
      else
        symbolType = TSheetSymbolType.eSheetSymbolType_Normal;
      bool reversePortConnections;
      // Only "True", in any case, turns reversal on; any other value or a missing key leaves it
      // off.
      if (parameters.TryGetValue("Reverse", out string reverseText))
        reversePortConnections = "True".Equals(reverseText, System.StringComparison.OrdinalIgnoreCase);
      else
        reversePortConnections = false;
      string designItemId;
      if (!parameters.TryGetValue("DesignItemID", out designItemId))
        designItemId = string.Empty;
      string sourceLibraryName;
      if (!parameters.TryGetValue("SourceLibraryName", out sourceLibraryName))
        sourceLibraryName = string.Empty;
      string revisionName;
      if (!parameters.TryGetValue("RevisionName", out revisionName))
        revisionName = string.Empty;
      return HierarchyCreator.CreateSheetSymbolFromDocument(docToPlaceSheetSymbolOn, documentPath, false, symbolType, reversePortConnections, designItemId, sourceLibraryName, string.Empty, string.Empty, string.Empty, revisionName, client, workspace);
    }

    /// <summary>
    /// Positions the symbol and registers it in the document. The return value is the positioning
    /// result. A null symbol returns false and changes nothing.
    /// </summary>
    public static bool PlaceSheetSymbolOnDocument(
      ISchSheetSymbol sheetSymbol,
      ISchDocument docToPlaceSheetSymbolOn,
      bool interactivePlace,
      int locationX,
      int locationY)
    {
      bool flag = false;
      if (sheetSymbol != null)
      {
        flag = HierarchyCreator.DefineSheetSymbolPosition(sheetSymbol, docToPlaceSheetSymbolOn, interactivePlace, locationX, locationY);
        ISCH_DocumentInterface serverDocument = docToPlaceSheetSymbolOn.ServerDocument();
        using (ComWrapperExt<ISCH_GraphicalViewInterface> viewWrapper = new ComWrapperExt<ISCH_GraphicalViewInterface>(serverDocument.GetFirstGraphicalView(), (object) serverDocument, false))
        {
          using (ComWrapperExt<IObjectGraphicalEditor> objectEditorWrapper = new ComWrapperExt<IObjectGraphicalEditor>(viewWrapper.Value.ObjectEditor(), (object) viewWrapper.Value, false))
          {
            using (ComWrapperExt<IEditor_GraphicalObject> currentEditorWrapper = new ComWrapperExt<IEditor_GraphicalObject>(objectEditorWrapper.Value.CurrentObjectEditor(), (object) objectEditorWrapper.Value, false))
            {
              // When the editor reports an ongoing successful placement, registration waits for
              // the single-object-placed event. Otherwise the symbol is registered at once, but
              // only if positioning succeeded.
              if (currentEditorWrapper.Value != null && currentEditorWrapper.Value.GetPlacementResult() == TPlacementResult.eObjectPlacementSuccessfull)
                objectEditorWrapper.Value.RegisterCallback(TInteractiveEvent.ieSingleObjectPlaced, (IInteractiveEventActions) new InteractiveEventActions((System.Action) (() =>
                {
                  docToPlaceSheetSymbolOn.I_RegisterInDocument((IBasicContainer) sheetSymbol);
                  sheetSymbol.GraphicallyInvalidate();
                }), (System.Action) (() => { })));
              else if (flag)
              {
                docToPlaceSheetSymbolOn.I_RegisterInDocument((IBasicContainer) sheetSymbol);
                sheetSymbol.GraphicallyInvalidate();
              }
            }
          }
        }
      }
      return flag;
    }

    /// <summary>
    /// Sets where the symbol will sit. Interactive mode starts an editor placement at the cursor
    /// and returns its result; it returns false when there is no target document. Non-interactive
    /// mode moves the symbol to the given point and always returns true.
    /// </summary>
    private static bool DefineSheetSymbolPosition(
      ISchSheetSymbol sheetSymbol,
      ISchDocument docToPlaceSheetSymbolOn,
      bool interactivePlace,
      int locationX,
      int locationY)
    {
      bool flag = false;
      if (interactivePlace)
      {
        if (docToPlaceSheetSymbolOn != null)
        {
          ISCH_DocumentInterface serverDocument = docToPlaceSheetSymbolOn.ServerDocument();
          using (ComWrapperExt<ISCH_GraphicalViewInterface> viewWrapper = new ComWrapperExt<ISCH_GraphicalViewInterface>(serverDocument.GetFirstGraphicalView(), (object) serverDocument, false))
          {
            // The cursor position is refreshed first so the symbol starts under the pointer and
            // not at a stale location.
            viewWrapper.Value.UpdateLogicalCursorPosition();
            sheetSymbol.MoveToXY(viewWrapper.Value.GetState_CursorX(), viewWrapper.Value.GetState_CursorY());
            // Placement is started before the location edit, and it is finalized below on every
            // path, either right away or from a callback.
            docToPlaceSheetSymbolOn.InitiatePlacementProcess((IGraphicalObject) sheetSymbol);
            using (ComWrapperExt<IObjectGraphicalEditor> objectEditorWrapper = new ComWrapperExt<IObjectGraphicalEditor>(viewWrapper.Value.ObjectEditor(), (object) viewWrapper.Value, false))
            {
              flag = objectEditorWrapper.Value.EditLocation((IGraphicalObject) sheetSymbol, viewWrapper.Value, false);
              using (ComWrapperExt<IEditor_GraphicalObject> currentEditorWrapper = new ComWrapperExt<IEditor_GraphicalObject>(objectEditorWrapper.Value.CurrentObjectEditor(), (object) objectEditorWrapper.Value, false))
              {
                // With a successful placement still in progress, finalizing waits for the placed
                // event; otherwise it happens at once.
                if (currentEditorWrapper.Value != null && currentEditorWrapper.Value.GetPlacementResult() == TPlacementResult.eObjectPlacementSuccessfull)
                  objectEditorWrapper.Value.RegisterCallback(TInteractiveEvent.ieSingleObjectPlaced, (IInteractiveEventActions) new InteractiveEventActions((System.Action) (() => docToPlaceSheetSymbolOn.FinalizePlacementProcess((IGraphicalObject) sheetSymbol))));
                else
                  docToPlaceSheetSymbolOn.FinalizePlacementProcess((IGraphicalObject) sheetSymbol);
              }
            }
          }
        }
      }
      else
      {
        sheetSymbol.MoveToXY(locationX, locationY);
        flag = true;
      }
      return flag;
    }
  }
}
