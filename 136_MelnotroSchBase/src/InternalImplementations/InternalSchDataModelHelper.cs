/*
 * Implements ISchDataModelHelper for schematic code that runs without an editor UI. The few
 * members with real bodies return fixed answers or fresh lightweight helpers: an
 * InternalViewNotifier, an InternalSchExpressionEngineWrapper and an InternalInterfaceAdapter.
 * Interactive prompts are answered without asking anyone. Events_ChooseLocation hands back the
 * location last stored through SetLocations, so a caller stores it before running code that asks
 * for a location. Clipboard creation is delegated to a function supplied at construction.
 */
using System;
using System.IO;
using Basic;
using RT_ClientServerInterface;
using RT_InterfaceListAdapter;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Base.InternalImplementations;

public class InternalSchDataModelHelper : ISchDataModelHelper
{
    /// <summary>
    /// Invoked by Clipboard_Create for each new clipboard; it stays null when the constructor
    /// receives no argument.
    /// </summary>
    private Func<ISchClipboardWrapper>? clipboardCreationFunc;
    /// <summary>
    /// The answer given to every location prompt; it is set only by SetLocations.
    /// </summary>
    private TLocation location;

    /// <summary>
    /// The clipboard function is optional here, but Clipboard_Create calls it without a null check,
    /// so code that creates clipboards must pass one.
    /// </summary>
    public InternalSchDataModelHelper(Func<ISchClipboardWrapper>? clipboardCreationFunc = null)
    {
        this.clipboardCreationFunc = clipboardCreationFunc;
    }

    #region ISchDataModelHelper Members

    public bool ClipboardDoSelectionMove(TLocation argLocation, object argSchDocument, object argView)
    {
        throw new NotImplementedException();
    }

    public void FilterSelect(IServerDocumentView view, object filterPanel, IServerDocument document, string parameters,
        string documentKind, int localWindowKind)
    {
        throw new NotImplementedException();
    }

    public void SelectObjectsInside(TLocation location, object schDocument, IServerDocumentView view,
        bool endAnalyticsTracking)
    {
        throw new NotImplementedException();
    }

    public string GetNetNameForObject(ISch_GraphicalObject anObject)
    {
        throw new NotImplementedException();
    }

    public void FreeWrapper(object obj)
    {
        throw new NotImplementedException();
    }

    public bool GetCoord(ref int coord, TUnit unit, string prompt, bool checkMinSize)
    {
        throw new NotImplementedException();
    }

    public INet GetHarnessNetFromHarnessNetObject(ISch_GraphicalObject anObject)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Returns a new notifier on every call and ignores the document; the notifier's members do
    /// nothing, so documents get no view updates.
    /// </summary>
    public object Document_CreateViewNotifier(ISch_Document document)
    {
        return new InternalViewNotifier();
    }

    public object Document_CreateLibraryViewNotifier(ISch_Document document)
    {
        throw new NotImplementedException();
    }

    public object Document_GetExpressionManager(ISch_Document document)
    {
        throw new NotImplementedException();
    }

    public void Document_Zoom_Underlined(ISch_Document document, ISch_Wire wire, uint underlineColor)
    {
        throw new NotImplementedException();
    }

    public void Document_RedrawToDC(ISch_Document document, IntPtr dc, int printKind, int printWhat, bool exportToPdf)
    {
        throw new NotImplementedException();
    }

    public void Document_RedrawTo(ISch_Document document, object graphicCanvas, int printKind, int printWhat)
    {
        throw new NotImplementedException();
    }

    public bool Document_UpdatePartsToLatestRevision(ISch_Document document, TUpdatePartTarget target,
        object contextObject, bool needConfirm, bool clearMessages,
        out int updatedCount, out int upToDateCount, out int errorCount)
    {
        throw new NotImplementedException();
    }

    public void Document_CreateLibraryFromProject(ISch_Document document, bool addLibToProject, string fileName,
        bool runQuiet)
    {
        throw new NotImplementedException();
    }

    public bool Document_ChooseLocationInteractively(ref TLocation location, string prompt)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Intentionally left empty, so documents keep their polylines unchanged.
    /// </summary>
    public void Document_OptimizeUseOfPolylines(ISch_Document document)
    {
    }

    public bool Document_ChooseSelectionRectangleWithStartLocation(ref TCoordRect rect, ref TRectangleSelectionMode mode,
        bool isModeChangeAllowed)
    {
        throw new NotImplementedException();
    }

    public bool Document_ChoosePolygon(TChoosePolygonMode mode, string startLocationPrompt, string processPrompt,
        ref object vertices)
    {
        throw new NotImplementedException();
    }

    public bool Document_ChooseLine(ref TLocation lLocation1, ref TLocation location2, string prompt1, string prompt2)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Every label gets an empty revision string, whatever its content.
    /// </summary>
    public string TLabel_GetVcsRevisionString(ISch_Label label)
    {
        return string.Empty;
    }

    public bool Polyline_Import_FromUser(ISch_Polyline polyline)
    {
        throw new NotImplementedException();
    }

    public bool Polyline_Import_FromUser_VertexReadOnly(ISch_Polyline polyline)
    {
        throw new NotImplementedException();
    }

    public bool Polyline_Import_FromUser_Vertex(ISch_Polyline polyline, int vertexIndex)
    {
        throw new NotImplementedException();
    }

    public bool NoERC_Import_FromUser(ISch_NoERC noErc)
    {
        throw new NotImplementedException();
    }

    public bool NoERC_Import_FromUser_MultipleNoErc(ISafeInterfaceList noErcs)
    {
        throw new NotImplementedException();
    }

    public void TIntelligentWire_GetHotObjectsFromHotSpots(ISch_Document document, object hotSpotArray,
        ISafeInterfaceList wireArray, ISafeInterfaceList busArray, ISafeInterfaceList wireObjectArray,
        ISafeInterfaceList busObjectArray, ISafeInterfaceList busOnBusEntryArray, ISafeInterfaceList busEntryArray)
    {
        throw new NotImplementedException();
    }

    public ISch_GraphicalObject? TIntelligentWire_GetObjectAtInitialVertex(object wire, ISch_Document schDocument)
    {
        throw new NotImplementedException();
    }

    public void TIntelligentWire_SetStateFromStartLocation(object wire, ISch_Document schDocument)
    {
        throw new NotImplementedException();
    }

    public string TPort_GetState_NetNamesForPort(ISch_Port port)
    {
        throw new NotImplementedException();
    }

    public bool MapDefiner_Import_FromUser(ISch_MapDefiner mapDefiner)
    {
        throw new NotImplementedException();
    }

    public bool Implementation_Map_Import_FromUser(ISch_Implementation implementation, bool allowOneToMany)
    {
        throw new NotImplementedException();
    }

    public void ServerDocument_ClearUndoRedoStacks(object document)
    {
        throw new NotImplementedException();
    }

    public bool SchLib_ShowLibraryEditorWorkSpace(ISch_Lib schLib, bool forceLinkToVault)
    {
        throw new NotImplementedException();
    }

    public ISch_LibraryRuleChecker SchLib_LibraryRuleChecker_Create(ISch_Lib schLib)
    {
        throw new NotImplementedException();
    }

    public ISch_LibraryValidator SchLib_CreateLibraryValidator(ISch_Lib schLib)
    {
        throw new NotImplementedException();
    }

    public bool Component_EditPinsWithSelection(ISch_Component component, ISafeInterfaceList selectedPins)
    {
        throw new NotImplementedException();
    }

    public bool SheetSymbol_SelectSchSheetFileName(ISch_SheetSymbol sheetSymbol, string sheetPath, out string fileName)
    {
        throw new NotImplementedException();
    }

    public bool SelectSchematicFileName(string currentFileName, string sheetPath, out string fileName)
    {
        throw new NotImplementedException();
    }

    public TSourceChangeAction Component_RunComponentSourceChangedDialog(bool allowSelectNew)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Ignores the requested path and always returns the file sample.jpg in the TestData folder
    /// under the application base directory. That file must be present wherever callers go on to
    /// open the image.
    /// </summary>
    public string Image_InsertPicture(string path)
    {
        return Path.Combine(AppContext.BaseDirectory, "TestData", "sample.jpg");
    }

    public bool VFS_FileExists(string fileName)
    {
        throw new NotImplementedException();
    }

    public string VFS_ExpandRelativePath(string basePath, string relativePath)
    {
        throw new NotImplementedException();
    }

    public string VFS_ExtractFileDrive(string fileName)
    {
        throw new NotImplementedException();
    }

    public string VFS_GetFileEditorName(string fileName)
    {
        throw new NotImplementedException();
    }

    public string VFS_ExtractFileName(string fileName)
    {
        throw new NotImplementedException();
    }

    public string VFS_MakePath(string drive, string path, string fileName)
    {
        throw new NotImplementedException();
    }

    public int VFS_FindFirst(string path, int attr)
    {
        throw new NotImplementedException();
    }

    public bool FileCache_CacheDDBLibraryDocument(string ddbLibAddress, ref string cacheFileName)
    {
        throw new NotImplementedException();
    }

    public bool FileCache_CacheDDBLibraryDocumentModel(string ddbLibAddress, string modelName, ref string cacheFileName)
    {
        throw new NotImplementedException();
    }

    public void SetCommandShowStatus(bool status)
    {
        throw new NotImplementedException();
    }

    public string GetDocumentRevisionFromGUIDs(string vaultGuid, string revisionGuid, string projectPath, string fileExt)
    {
        throw new NotImplementedException();
    }

    public void HandleDropOtherObjects(object document, object dragDropInfo)
    {
        throw new NotImplementedException();
    }

    public void HandleMoveOtherObjects(object document, object dragDropInfo)
    {
        throw new NotImplementedException();
    }

    public ISch_HitTest CreateFilteredHitTest(ISch_GraphicalObject obj, TLocation location, ref TObjectSet objectSet,
        ref TObjectSet parentObjectSet)
    {
        throw new NotImplementedException();
    }

    public ISch_GraphicalObject? ChooseGrafObject(ISch_Document document, TObjectId objectId, string message)
    {
        throw new NotImplementedException();
    }

    public string ChooseDocument(string documentKind, string currentDocumentPath, bool excludeCurrentDocument,
        TChooseDocumentMode chooseDocumentMode, string message)
    {
        throw new NotImplementedException();
    }

    public void UpdateSheetSymbolFromVault(ISch_SheetSymbol sheetSymbol, string vaultGuid, string revisionGuid)
    {
        throw new NotImplementedException();
    }

    public object Document_GetDialogManager(ISch_Document document)
    {
        throw new NotImplementedException();
    }

    public bool FindReplace_Import_FromUser_Find(ref string findText, ref TFindReplaceIdentifierScope identifierScope,
        ref TFindReplaceSheetScope documentScope, ref TFindReplaceSelectionCriteria selectionScope, ref bool caseSensitive,
        ref bool navigateAfterFind, ref bool wholeWordOnly, ref bool isRegEx, ref bool maskMatching)
    {
        throw new NotImplementedException();
    }

    public bool FindReplace_RunJumpComponentDialog(bool allowSearchInPhysical, out string searchText,
        out TFindReplaceSheetScope documentScope)
    {
        throw new NotImplementedException();
    }

    public bool FindReplace_Import_FromUser_Replace(ref string textToFind, ref string replaceText,
        ref TFindReplaceIdentifierScope identifierScope, ref TFindReplaceSheetScope sheetScope,
        ref TFindReplaceSelectionCriteria selectionScope, ref bool caseSensitive, ref bool promptOnReplace,
        ref bool wholeWordOnly, ref bool isRegEx)
    {
        throw new NotImplementedException();
    }

    public bool FindReplace_NavigateNext()
    {
        throw new NotImplementedException();
    }

    public string EDMS_EDPUtilities_GetModelDisplayNameFromFlagFilesFileLessEditing(string fullDocumentPath)
    {
        throw new NotImplementedException();
    }

    public bool GetShortTextProperties_GetShortString(ref string s, string prompt, string label, int maxLen,
        TUpperLowerCase upperLowerCase)
    {
        throw new NotImplementedException();
    }

    public void SchLibraryDocument_ModelManager(ISch_Lib library)
    {
        throw new NotImplementedException();
    }

    public bool SchLibraryDocument_EditAlternateSymbolName(ref string displayModeName)
    {
        throw new NotImplementedException();
    }

    public bool GetShowCommentThreads()
    {
        throw new NotImplementedException();
    }

    #endregion

    public ISch_GraphicalObject? ResolveHitTestAmbiguity(ISafeInterfaceList list)
    {
        throw new NotImplementedException();
    }

    #region ISchDataModelHelper Members

    public IConnectivityHighlighter CreateConnectivityHighlighter()
    {
        throw new NotImplementedException();
    }

    public ISchHighlighter CreateSchHighlighter(IServerDocument serverDocument,bool useScrapDocument)
    {
        throw new NotImplementedException();
    }

    public bool ImportFromUser_BreakUnion(ISch_GraphicalObject hitObject, ISafeInterfaceList toRemoveList)
    {
        throw new NotImplementedException();
    }

    public bool Import_FromUser_ObjectAligner(ref bool moveToGrid, ref TAlignmentMode horizontalAlign,
        ref TAlignmentMode verticalAlign)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Answers the prompt without user interaction: the view and message are ignored, the ref
    /// argument is overwritten with the stored location, and the result is true, so the caller
    /// always proceeds as if a location had been picked.
    /// </summary>
    public bool Events_ChooseLocation(object argSchView, ref TLocation argHitLocation, string argMessage)
    {
        argHitLocation = location;
        return true;
    }

    /// <summary>
    /// Must be called before any code that asks for a location, because Events_ChooseLocation only
    /// ever reports the value stored here.
    /// </summary>
    public void SetLocations(TLocation loc)
    {
        location = loc;
    }

    /// <summary>
    /// Each call invokes the supplied function again, so each caller gets whatever object that
    /// function returns at that moment.
    /// </summary>
    public object Clipboard_Create()
    {
        return clipboardCreationFunc.Invoke();
    }

    /// <summary>
    /// Each call yields a new, empty list adapter; no list is shared between callers.
    /// </summary>
    public IInterfaceListAdapter CreateInterfaceListAdapter()
    {
        return new InternalInterfaceAdapter();
    }

    /// <summary>
    /// No dialog is shown, and the keys and actions passed in are discarded.
    /// </summary>
    public void ShowHotKeyListDialog(string argKeys, string argActions, char argDelimiterChar)
    {
    }

    /// <summary>
    /// Returns null rather than a description, so callers must handle a null string.
    /// </summary>
    public string GetDescriptionWithShortCut(uint argWParam, TShiftState argShiftState)
    {
        return null;
    }

    public void FindReplace_RunTextFindNavigateDialog(IFindReplaceAsync findReplace, string findText,
        IFoundObjects foundObjects, ref string lastNavigated, ref bool newSearch)
    {
        throw new NotImplementedException();
    }

    public void DoFilter(ISch_Document document, string filter, bool clearExisting, string description)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Does nothing, whether or not a flush is forced.
    /// </summary>
    public void FlushUndoIfNotGroupUndo(bool forceFlush)
    {
    }

    public ISchTemplates SchTemplates()
    {
        throw new NotImplementedException();
    }

    public string SetActiveCommentThreadShowPopup(object document, string threadId, int x, int y)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Always reports the full license level, so code gated on it stays enabled.
    /// </summary>
    public bool IsFunctionalityLicenseLevelFull()
    {
        return true;
    }

    public string SetActiveCommentThread(object document, string threadId, bool showPopup)
    {
        throw new NotImplementedException();
    }

    public bool ConfirmUserSelectedLockedObj(ISch_Document schDocument)
    {
        throw new NotImplementedException();
    }

    public object ClipboardRing_AddSchClipboard()
    {
        throw new NotImplementedException();
    }

    public void RunProjectSystemParametersManager(ISch_Document document)
    {
        throw new NotImplementedException();
    }

    public bool Document_GetXYLocationDialog(string prompt, TUnit unit, ref int xLocation, ref int yLocation)
    {
        throw new NotImplementedException();
    }

    public bool ChooseDistance(object schViewGraphical)
    {
        throw new NotImplementedException();
    }

    public bool ConfirmUserMovingLockedObject(ISch_GraphicalObject anObject)
    {
        throw new NotImplementedException();
    }

    public bool PasteSpecial_RunPasteSpecial(object schClipBoard, object schDocument, object schView)
    {
        throw new NotImplementedException();
    }

    public bool Document_ChooseRectangleInteractively(ref TCoordRect rect, string prompt1, string prompt2, bool byCenter)
    {
        throw new NotImplementedException();
    }

    public IServerDocumentViewWithWidgets CreateWDDocView(IServerDocument serverDocument, ISch_Document document)
    {
        throw new NotImplementedException();
    }

    public object CreateUndoRedo()
    {
        throw new NotImplementedException();
    }

    public object CreateMiniViewerManager(ISch_Document document)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Returns a new expression engine whose function calls all report success.
    /// </summary>
    public object CreateSchExpressionEngineWrapper()
    {
        return new InternalSchExpressionEngineWrapper();
    }

    public void Document_SelectionMemoryControl()
    {
        throw new NotImplementedException();
    }

    public void Document_GetSelectionMemoryApplyOptionsFromIni(ref bool zoom, ref bool mask, ref bool select,
        ref bool clearExisting)
    {
        throw new NotImplementedException();
    }

    public void Update_StatusBar()
    {
        throw new NotImplementedException();
    }

    public object Editor_CommentThread_DoCreateCommentThread(object view, string managedProjectGuid, string documentUniqId, out long elapsedMilliseconds)
    {
        throw new NotImplementedException();
    }

    public bool IsFunctionalityLicenseLevelViewer()
    {
        throw new NotImplementedException();
    }

    public void GetState_FilterSelect(object filterPanel, string parameters, ref bool enabled, ref bool @checked,
        ref bool visible, ref string caption)
    {
        throw new NotImplementedException();
    }

    public void EventsReview_StartReviewProcess(string managedProjectGuid, object documentIntf,
        string commentThreadId, System.Text.StringBuilder parameters)
    {
        throw new NotImplementedException();
    }

    public void QuickReplicateSelectedObjects(object schDocument, object view)
    {
        throw new NotImplementedException();
    }

    public void QuickReplicateSingleObject(object schDocument, object view, ISch_GraphicalObject hitObject)
    {
        throw new NotImplementedException();
    }

    public void MoveCursorForPreferences(ISch_GraphicalObject grafObject, object view)
    {
        throw new NotImplementedException();
    }

    public void ClipboardDragging(TLocation location, object schDocument, object view)
    {
        throw new NotImplementedException();
    }

    #endregion
}
