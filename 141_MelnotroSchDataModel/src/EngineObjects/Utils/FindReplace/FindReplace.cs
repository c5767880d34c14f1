/*
 * Runs text find, component jump, find-next and find-and-replace over schematic documents, and
 * writes each hit or replacement to the messages panel as a zoomable message. The public entry
 * points record the request so PerformNewSearch can replay it. They load options into the shared
 * findReplaceData, from the parameter string or a dialog, and then call PerformTextFind or
 * PerformTextReplace. Those pick the document set from DocumentScope and walk each document with a
 * SchIterator, filtering through ObjectSatisfiesSelectionCriteria and ObjectSatisfiesMask. The
 * msgManager field is reassigned inside a using block on every call and is written to by
 * AddTextFound and ReplaceMatchedObject during that block. The result dialogs read the counters
 * after each pass.
 */
using RT_LogicalDocument;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.Sch.Base.Extensions;
using RT_ClientServerInterface;
using RT_SchDataModel;
using RT_Workspace;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.Interfaces.Editor;
using Melnotro.Sch.Interfaces.UI;
using NLog;
using Rt_Schematic;
using SCHConsts;
using SCHInterfaces;
using Consts = Rt_Schematic.Consts;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.FindReplace
{
    public class FindReplace : IFindReplace , IFindReplaceAsync
    {
        /// <summary>
        /// Used only for the timing lines logged in the finally blocks of the find entry points.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Records which entry point ran last, so PerformNewSearch can call it again with the same
        /// view, document and parameters. None is the initial value, and replaying it does nothing.
        /// </summary>
        private enum LastFindState
        {
            None,
            TextFind,
            ComponentFind,
            FindNextText
        }

        /// <summary>
        /// Prefix joined with SearchText to form the message class of each find hit. DoFindNextText
        /// clears messages by this same class before it searches again.
        /// </summary>
        private const string MsgClassFind = "Find: ";
        /// <summary>
        /// Prefix joined with SearchText to form the message class of each replacement message.
        /// </summary>
        private const string MsgClassReplace = "Replace: ";

        /// <summary>
        /// Supplies the option dialogs, the navigation dialog and the result popups that the entry
        /// points call between searches.
        /// </summary>
        private readonly Melnotro.Sch.Interfaces.UI.IFindReplaceDialogs findReplaceDialogs;
        private readonly IWorkspace workspace;
        private readonly IClient client;
        private readonly WildCardChecker wildCardChecker;
        /// <summary>
        /// Options shared by every operation and persisted through the ini methods. DoComponentFind
        /// overwrites several of them and then puts a clone of the earlier state back.
        /// </summary>
        private Melnotro.Sch.Interfaces.Editor.IFindReplaceData findReplaceData;
        /// <summary>
        /// Navigation id of the current hit, built by GetNavigationId or set through
        /// SetLastNavigatedId. It is passed by ref to the navigate dialog. When it is null or
        /// empty, DoFindNextText falls back to a full DoTextFind.
        /// </summary>
        private string lastNavigated;
        /// <summary>
        /// Set only when the user picks Cancel in ConfirmReplace. The document loops and
        /// ReplaceMatchedObject check it, so the rest of the pass stops.
        /// </summary>
        private bool replaceAborted;
        /// <summary>
        /// Reset by PerformTextFind and raised once per AddTextFound call. One object can add
        /// several hits when it maps to several physical documents.
        /// </summary>
        private int textFoundCount;
        /// <summary>
        /// Reset by PerformTextReplace and raised once per confirmed object in
        /// ReplaceMatchedObject. This happens before the text is rewritten, so an object whose text
        /// ends up unchanged still counts.
        /// </summary>
        private int textReplaceCount;
        /// <summary>
        /// Maps a logical document path to its physical documents, keyed by physical room name,
        /// with case-insensitive keys at both levels. Null means no physical-document expansion.
        /// PerformTextFind resets it to null on every pass, and GetProjectPhysicalDocuments may
        /// rebuild it.
        /// </summary>
        private Dictionary<string, Dictionary<string, IDocument>> projectPhysicalDocuments;
        /// <summary>
        /// Holds the wrapper only for the duration of the using block in each entry point, so
        /// messages can be added only while that block runs.
        /// </summary>
        private ComWrapperExt<IDXPMessagesManager> msgManager;
        /// <summary>
        /// The four fields recorded by DoTextFind, DoComponentFind and DoFindNextText, and replayed
        /// by PerformNewSearch.
        /// </summary>
        private ISCH_DocumentInterface lastSchDocument;
        private string lastParameters;
        private LastFindState lastFindState;
        private IServerDocumentView lastView;

        /// <summary>
        /// Workspace and client fall back to the IoC container when they are not passed. If either
        /// is still null, every Do* entry point returns at once without doing anything.
        /// </summary>
        public FindReplace(Melnotro.Sch.Interfaces.UI.IFindReplaceDialogs findReplaceDialogs, IWorkspace workspace = null, IClient client = null)
        {
            this.workspace = workspace ?? IoCProvider.ResolveOptional<IWorkspace>();
            this.client = client ?? IoCProvider.ResolveOptional<IClient>();
            this.findReplaceDialogs = findReplaceDialogs;
            findReplaceData = new FindReplaceData();
            wildCardChecker = new WildCardChecker();
        }

        /// <summary>
        /// The do/while loop repeats while the navigate dialog reports through newSearch that the
        /// user asked for a new search. Each round reloads the options before searching again. The
        /// stopwatch is started and stopped without a reset, so the logged time adds up across
        /// rounds.
        /// </summary>
        public void DoTextFind(IServerDocumentView view, ISCH_DocumentInterface schDocument, string parameters)
        {
            if (workspace == null || client == null)
            {
                return;
            }

            lastFindState = LastFindState.TextFind;
            lastSchDocument = schDocument;
            lastParameters = parameters;
            lastView = view;
            Stopwatch stopwatch = new Stopwatch();
            // The message manager wrapper is disposed when this block ends, and AddTextFound
            // writes to it only while the block is active.
            using (msgManager = new ComWrapperExt<IDXPMessagesManager>(workspace.DM_MessagesManager(), workspace, false))
            {
                // BeginUpdate and EndUpdate batch the message writes. EndUpdate sits in finally,
                // so the panel is released even when the search throws, and its own duration is
                // logged separately.
                msgManager.Value?.BeginUpdate();
                try
                {
                    bool newSearch;

                    do
                    {
                        newSearch = false;

                        // Because of the short-circuit, the user dialog opens only when the
                        // parameter string did not set the state. If both return false, nothing is
                        // searched and the loop ends.
                        if (findReplaceData.SetStateFromParameters(parameters) ||
                            findReplaceDialogs.ImportFromUserFind(findReplaceData))
                        {
                            stopwatch.Start();
                            PerformTextFind(schDocument, false, out newSearch);
                            stopwatch.Stop();
                            if (!newSearch)
                            {
                                // The result popup appears only when no new search was requested.
                                // Otherwise the loop runs again instead.
                                findReplaceDialogs.ShowSearchResult(textFoundCount, findReplaceData, view);
                            }
                        }
                    } while (newSearch);
                }
                catch (ArgumentException ae)
                {
                    DXP.Utils.ShowError(ae.Message, "");
                }
                finally
                {
                    Logger.Info($"[Find/Raplace] DoTextFind: {stopwatch.ElapsedMilliseconds} ms, regEx: {findReplaceData.IsRegEx}");
                    stopwatch.Restart();
                    msgManager.Value?.EndUpdate();
                    stopwatch.Stop();
                    Logger.Info($"[Find/Raplace] Populate message panel: {stopwatch.ElapsedMilliseconds} ms");
                }
            }
        }

        public void DoComponentFind(IServerDocumentView view, ISCH_DocumentInterface schDocument, string parameters)
        {
            if (workspace == null || client == null)
            {
                return;
            }

            lastFindState = LastFindState.ComponentFind;
            lastSchDocument = schDocument;
            lastParameters = parameters;
            lastView = view;
            // Library documents, components and parts are searched as libraries. The negated flag
            // is passed to the jump dialog.
            bool searchSchLib = schDocument.GetIData().GetState_ObjectId().OneOf(TObjectId.eSchLib, TObjectId.eSchComponent, TObjectId.eSchPart);
            // The clone is taken before the component dialog overwrites the search options. The
            // finally block restores it, so the user's own find settings survive a component jump.
            var clonedFindReplaceData = (FindReplaceData)((ICloneable)findReplaceData).Clone();
            Stopwatch stopwatch = new Stopwatch();
            using (msgManager = new ComWrapperExt<IDXPMessagesManager>(workspace.DM_MessagesManager(), workspace, false))
            {
                msgManager.Value?.BeginUpdate();
                try
                {
                    bool newSearch;

                    do
                    {
                        newSearch = false;

                        if (findReplaceDialogs.RunJumpComponentDialog(!searchSchLib, out var componentName, out var documentScope))
                        {
                            // Do initial text search. Only whole components are found.
                            findReplaceData.SearchText = findReplaceData.IsRegEx ? "^" + Regex.Escape(componentName) + "$" : componentName;
                            // Forces a whole-name match on component names, case-insensitive,
                            // across all objects, with navigation. For example, the name "U1" in
                            // regex mode becomes the pattern "^U1$".
                            findReplaceData.DocumentScope = documentScope;
                            findReplaceData.CaseSensitive = false;
                            findReplaceData.NavigateAfterFind = true;
                            findReplaceData.WholeWordOnly = true;
                            findReplaceData.IdentifierScope = TFindReplaceIdentifierScope.eIdentifierScope_NameOnly;
                            findReplaceData.SelectionCriteria = TFindReplaceSelectionCriteria.eFindReplace_AllObjects;

                            stopwatch.Start();
                            PerformTextFind(schDocument, false, out newSearch);
                            stopwatch.Stop();
                            if (!newSearch)
                            {
                                findReplaceDialogs.ShowSearchResult(textFoundCount, findReplaceData, view);
                            }
                        }
                    } while (newSearch);
                }
                finally
                {
                    // Restores the earlier options before the log line, so the logged regex flag
                    // is the user's setting and not the component search one.
                    findReplaceData = clonedFindReplaceData;
                    Logger.Info($"[Find/Raplace] DoComponentFind: {stopwatch.ElapsedMilliseconds} ms, regEx: {findReplaceData.IsRegEx}");
                    stopwatch.Restart();
                    msgManager.Value?.EndUpdate();
                    stopwatch.Stop();
                    Logger.Info($"[Find/Raplace] Populate message panel: {stopwatch.ElapsedMilliseconds} ms");
                }
            }
        }

        /// <summary>
        /// Records no last state, so PerformNewSearch never replays a replace. The document's first
        /// graphical view gets focus before any replacement starts.
        /// </summary>
        public void DoTextFindAndReplace(IServerDocumentView view, ISCH_DocumentInterface schDocument, string parameters)
        {
            if (workspace == null || client == null)
            {
                return;
            }

            if (findReplaceData.SetStateFromParameters(parameters) ||
                findReplaceDialogs.ImportFromUserReplace(findReplaceData))
            {
                using (msgManager = new ComWrapperExt<IDXPMessagesManager>(workspace.DM_MessagesManager(), workspace, false))
                {
                    schDocument?.GetFirstGraphicalView()?.SetFocus();
                    msgManager.Value?.BeginUpdate();
                    try
                    {
                        PerformTextReplace(schDocument);
                        // The replace count and the abort flag are read here after
                        // PerformTextReplace has set them for this pass.
                        findReplaceDialogs.ShowReplaceResult(textReplaceCount, findReplaceData, replaceAborted, view);
                    }
                    finally
                    {
                        msgManager.Value?.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Continues the previous search from lastNavigated instead of starting over. It needs both
        /// a search text and a navigation id, and otherwise runs DoTextFind, which prompts the
        /// user.
        /// </summary>
        public void DoFindNextText(IServerDocumentView view, ISCH_DocumentInterface schDocument, string parameters)
        {
            if (workspace == null || client == null)
            {
                return;
            }

            lastFindState = LastFindState.FindNextText;
            lastSchDocument = schDocument;
            lastParameters = parameters;
            lastView = view;
            if (string.IsNullOrEmpty(findReplaceData.SearchText) || string.IsNullOrEmpty(lastNavigated))
            {
                // This will alert the user that a new search was needed
                DoTextFind(view, schDocument, parameters);
                return;
            }

            bool runNewSearch = false;
            using (msgManager = new ComWrapperExt<IDXPMessagesManager>(workspace?.DM_MessagesManager(), workspace, false))
            {
                msgManager.Value?.BeginUpdate();
                Stopwatch stopwatch = new Stopwatch();
                try
                {
                    // Removes the messages left by the earlier find for the same text, so the
                    // panel does not list each hit twice.
                    msgManager.Value?.ClearMessagesOfClass(MsgClassFind + findReplaceData.SearchText);
                    stopwatch.Start();
                    // Passing true keeps lastNavigated as it is and always opens the navigate
                    // dialog, whatever NavigateAfterFind says.
                    PerformTextFind(schDocument, true, out bool newSearch);
                    stopwatch.Stop();
                    if (newSearch)
                    {
                        runNewSearch = true;
                    }
                    else
                    {
                        findReplaceDialogs.ShowSearchResult(textFoundCount, findReplaceData, view);
                    }
                }
                finally
                {
                    Logger.Info($"[Find/Raplace] DoFindNextText: {stopwatch.ElapsedMilliseconds} ms, regEx: {findReplaceData.IsRegEx}");
                    stopwatch.Restart();
                    msgManager.Value?.EndUpdate();
                    stopwatch.Stop();
                    Logger.Info($"[Find/Raplace] Populate message panel: {stopwatch.ElapsedMilliseconds} ms");
                }
            }

            // The follow-up search runs only after this call's using block has closed, so
            // DoTextFind creates its own message manager wrapper and update bracket.
            if (runNewSearch)
            {
                DoTextFind(view, schDocument, parameters);
            }
        }

        /// <summary>
        /// Delegates persistence of all find and replace options to the options object.
        /// </summary>
        public void Export_ToIniFile(IOptionsWriter optionsWriter)
        {
            findReplaceData.ExportToIniFile(optionsWriter);
        }

        public void Import_FromIniFile(IOptionsReader optionsReader)
        {
            findReplaceData.ImportFromIniFile(optionsReader);
        }

        /// <summary>
        /// Moves to the next hit through the navigate dialog and returns its result.
        /// </summary>
        public bool DoNavigateNext()
        {
            return findReplaceDialogs.NavigateNext();
        }

        /// <summary>
        /// Parses and removes the first {…} block from controlString, so repeated calls work
        /// through the blocks from left to right. For example, "{a=b}{!c=d}" gives a→b first and
        /// leaves "{!c=d}". The next call gives c→d and sets ignoreCase. Returns false when there
        /// is no brace pair, when '}' comes before '{', when there is no '=', or when the left side
        /// is empty.
        /// </summary>
        private static bool GetControlExpression(ref string controlString, ref bool ignoreCase, out string searchFor, out string changeTo)
        {
            searchFor = string.Empty;
            changeTo = string.Empty;
            int start = controlString.IndexOf('{');
            int finish = controlString.IndexOf('}');
            if (start == -1 || finish == -1 || start > finish)
            {
                return false;
            }

            string control = string.Empty;
            // Each round removes the character at start and appends it. This copies the span from
            // '{' to '}' inclusive into control, which is finish - start + 1 characters.
            for (int i = start; i <= finish; i++)
            {
                control += controlString[start];
                controlString = controlString.Remove(start, 1);
            }
            control = control.Trim();
            // Drops the surrounding braces and keeps only the inner "search=replace" text.
            control = control.Substring(1, control.Length - 2);

            var ignoreLocally = control.IndexOf('!');
            // ignoreCase is passed by ref, so a '!' turns case-insensitive matching on for this
            // block and for every later block in the same loop. Only the first '!' is removed.
            ignoreCase = ignoreCase || ignoreLocally != -1;
            if (ignoreLocally != -1)
            {
                control = control.Remove(ignoreLocally, 1);
            }

            int eqPos = control.IndexOf('=');
            if (eqPos == -1)
            {
                return false;
            }

            // Both sides are trimmed, so "{ a = b }" gives "a" and "b". An empty right side is
            // allowed and deletes the matches.
            string srcString = control.Substring(0, eqPos).Trim();
            string changeString = control.Substring(eqPos + 1).Trim();
            if (string.IsNullOrEmpty(srcString))
            {
                return false;
            }

            searchFor = srcString;
            changeTo = changeString;
            return true;
        }

        /// <summary>
        /// Writes 1 into the object's general field. For a component it also writes 1 to its
        /// designator, and for a sheet symbol to its sheet name. ObjectHasBeenProcessed treats any
        /// non-zero value as processed, so these objects are skipped if the iterator reaches them
        /// again in the same replace pass.
        /// </summary>
        private static void MarkObjectAsUnProcessed(IGraphicalObject graphicalObject)
        {
            graphicalObject.SetState_GeneralField(1);
            var schComponent = graphicalObject as ISchComponent;
            if (schComponent != null)
            {
                schComponent.GetState_Designator().SetState_GeneralField(1);
                return;
            }
            var sheetSymbol = graphicalObject as ISchSheetSymbol;
            if (sheetSymbol != null)
            {
                sheetSymbol.GetState_SheetName().SetState_GeneralField(1);
            }
        }

        /// <summary>
        /// Reads the general-field flag that MarkObjectAsUnProcessed sets and
        /// MarkAllObjectsAsUnProcessed clears.
        /// </summary>
        private static bool ObjectHasBeenProcessed(IGraphicalObject graphicalObject)
        {
            return graphicalObject.GetState_GeneralField() != 0;
        }

        /// <summary>
        /// Resets the general field to 0 on every spatial object of the current part. The replace
        /// pass calls it before and after its walk, so a flag set by one pass never carries into
        /// the next.
        /// </summary>
        private static void MarkAllObjectsAsUnProcessed(ISchDocument document)
        {
            var iter = new SchIterator(document, TLookupDepth.eLookupSheet, new TObjectSet(Melnotro.Sch.DataModel.Utils.RtSchematicExt.SpatialObjectsSet.ToArray()));
            iter.AddFilter_CurrentPartPrimitives();
            IEnumerable<IGraphicalObject> iterObjects = iter.GetObjects<IGraphicalObject>();
            foreach (var graphicalObject in iterObjects)
            {
                graphicalObject.SetState_GeneralField(0);
            }
        }

        /// <summary>
        /// Joins document name, numeric object id, identifier string and center X and Y with no
        /// separator. For example, "Sheet1.SchDoc", 3, "R1", 100 and 200 give
        /// "Sheet1.SchDoc3R1100200". Returns an empty string when the object has no owner document.
        /// </summary>
        private static string GetNavigationId(IGraphicalObject graphicalObject)
        {
            var docName = graphicalObject.GetOwnerDocumentExt();
            if (docName != null)
            {
                return $"{docName.GetState_DocumentName()}{(int) graphicalObject.GetState_ObjectId()}{graphicalObject.GetState_IdentifierString()}{graphicalObject.GetState_CenterLocation().X}{graphicalObject.GetState_CenterLocation().Y}";
            }

            return string.Empty;
        }

        /// <summary>
        /// Resets the counters and the abort flag, then dispatches on scope. Only the open, project
        /// and current document scopes are handled here, so any other scope replaces nothing.
        /// </summary>
        private void PerformTextReplace(ISCH_DocumentInterface schDocument)
        {
            textReplaceCount = 0;
            replaceAborted = false;
            switch (findReplaceData.DocumentScope)
            {
                case TFindReplaceSheetScope.eFindReplace_OpenDocuments:
                    PerformTextReplaceOnOpenDocuments();
                    break;
                case TFindReplaceSheetScope.eFindReplace_ProjectDocuments:
                    PerformTextReplaceOnProjectDocuments(schDocument);
                    break;
                case TFindReplaceSheetScope.eFindReplace_CurrentDocument:
                    PerformTextReplaceOnDocument(schDocument.GetIData());
                    break;
            }
        }

        /// <summary>
        /// Documents that are not already loaded are opened through the client. Each wrapper is
        /// disposed after its document is processed, and the starting document is shown again at
        /// the end. The abort flag is checked before each document.
        /// </summary>
        private void PerformTextReplaceOnProjectDocuments(ISCH_DocumentInterface schDocument)
        {
            var currentDocument = schDocument as IServerDocument;
            if (currentDocument == null)
            {
                return;
            }
            var kind = currentDocument.GetKind();
            foreach (var documentPath in DocumentUtils.GetListOfDocumentInProject(kind, currentDocument.GetFileName(), workspace, client))
            {
                if (replaceAborted)
                {
                    break;
                }
                var serverDocument = new ComWrapperExt<IServerDocument>(client.GetDocumentByPath(documentPath), client, false);
                if (serverDocument.Value == null)
                {
                    serverDocument = new ComWrapperExt<IServerDocument>(client.OpenDocument(kind, documentPath), client, false);
                }
                if (serverDocument.Value is ISCH_DocumentInterface sch)
                {
                    PerformTextReplaceOnDocument(sch.GetIData());
                }

                serverDocument.Dispose();
            }
            client.ShowDocument(currentDocument);
        }

        /// <summary>
        /// Walks the paths the server module reports as open schematic documents and stops at the
        /// first point where the user has cancelled.
        /// </summary>
        private void PerformTextReplaceOnOpenDocuments()
        {
            foreach (var documentPath in IoCProvider.Resolve<IServerModule>().GetOpenSchDocumentsFilePaths())
            {
                if (replaceAborted)
                {
                    break;
                }
                using var serverDocument = new ComWrapperExt<IServerDocument>(client.GetDocumentByPath(documentPath), client, false);
                if (serverDocument.Value is ISCH_DocumentInterface sch && sch != null)
                {
                    PerformTextReplaceOnDocument(sch.GetIData());
                }
            }
        }

        /// <summary>
        /// Components whose hidden fields are off are switched on for the walk, so their hidden
        /// parameters reach the iterator. Only those components are recorded, and the finally block
        /// switches them back off even if a replacement throws.
        /// </summary>
        private void PerformTextReplaceOnDocument(ISchDocument document)
        {
            MarkAllObjectsAsUnProcessed(document);
            List<ISchComponent> componentsShowingHiddenFields = new List<ISchComponent>();
            try
            {
                var iter = new SchIterator(document, TLookupDepth.eLookupSheet, new TObjectSet(TObjectId.eSchComponent, TObjectId.ePin));
                foreach (var component in iter.GetObjects<ISchComponent>())
                {
                    if (!component.GetState_ShowHiddenFields())
                    {
                        componentsShowingHiddenFields.Add(component);
                        component.SetState_ShowHiddenFields(true);
                    }
                }

                // Clears the component filter from the first walk before applying the current-part
                // and scope filters used for matching.
                iter.SetState_FilterAll();
                iter.AddFilter_CurrentPartPrimitives();
                TObjectSet objectsToSearch = GetObjectsSetToSearch();
                iter.AddFilter_ObjectSet(ref objectsToSearch);
                IEnumerable<IGraphicalObject> iterObjects = iter.GetObjects<IGraphicalObject>();
                foreach (var graphicalObject in iterObjects)
                {
                    ReplaceMatchedObject(graphicalObject, document);
                }
            }
            finally
            {
                foreach (var component in componentsShowingHiddenFields)
                {
                    component.SetState_ShowHiddenFields(false);
                }
            }
            // Clears the processed flags again so the general field is left at 0 for the next
            // operation.
            MarkAllObjectsAsUnProcessed(document);
        }

        /// <summary>
        /// Checks the cheap conditions first: abort, already processed, selection and mask. The
        /// reuse-block test comes before the prompt, so the user is never asked about an object
        /// that would be skipped anyway.
        /// </summary>
        private void ReplaceMatchedObject(IGraphicalObject graphicalObject, ISchDocument document)
        {
            if (replaceAborted || ObjectHasBeenProcessed(graphicalObject) || !ObjectSatisfiesSelectionCriteria(graphicalObject) ||
                !ObjectSatisfiesMask(graphicalObject.GetState_TextForFindReplace()))
            {
                return;
            }

            if (IsOnReuseBlock(graphicalObject) || !ConfirmReplace(graphicalObject))
            {
                return;
            }
            ++textReplaceCount;
            ReplaceTextInObject(graphicalObject);
            string msg = graphicalObject.GetState_IdentifierString() + " in " + Consts.cStringForObjectId[graphicalObject.GetState_ObjectId()] + " "
                           + graphicalObject.GetState_LocationString();

            var docName = document.GetState_DocumentName();
            // The message zooms to the inflated bounding box of the object's visible children, not
            // to its text, and carries the document name so the viewer focuses that document
            // first.
            var rectSource = new BrAllVisibleChildren(graphicalObject).Calculate();

            // App.PublishMessages in zooms to text and instead zoom to components bounding rect should be used.
            // In WriteMessage, focus document first  and then zoom.
            var rect = GeometryUtils.InflateRect(rectSource, 5000000, 5000000);
            msgManager?.Value?.AddMessage(MsgClassReplace + findReplaceData.SearchText,
                msg,
                "Schematic",
                docName,
                "SCH:Zoom",
                $"FocusDoc={docName}|Object=Window|Location.X={rect.Left}|Location.Y={rect.Bottom}|Corner.X={rect.Right}|Corner.Y={rect.Top}",
                15,
                false,
                string.Empty,
                String.Empty);
        }

        /// <summary>
        /// True for an object on a schematic block, unless it is a designator, and for a sheet
        /// entry whose container owner is a reuse sheet symbol. These objects are left untouched by
        /// a replace.
        /// </summary>
        private static bool IsOnReuseBlock(IGraphicalObject graphicalObject)
        {
            return (graphicalObject.IsOnSchematicBlock() && !(graphicalObject is IDesignator)) ||
                   (graphicalObject is ISchSheetEntry && graphicalObject.GetSchDataObject().GetOwnerContainerOwner() is ISchReuseSheetSymbol);
        }

        /// <summary>
        /// Does nothing when the object's text or ReplaceText is empty. The optional robot manager
        /// is notified before the change and again after it, with a different code depending on
        /// whether the text changed.
        /// </summary>
        private void ReplaceTextInObject(IGraphicalObject graphicalObject)
        {
            string changeString = graphicalObject.GetState_TextForFindReplace();
            if (string.IsNullOrEmpty(changeString) || string.IsNullOrEmpty(findReplaceData.ReplaceText))
            {
                return;
            }

            var edaViewMgrSupport = IoCProvider.ResolveOptional<IRobotManager>();
            if(edaViewMgrSupport != null)
            {
                edaViewMgrSupport.SendMessage(graphicalObject, IntPtr.Zero, 2, IntPtr.Zero);
            }
            if(GetChangedString(ref changeString))
            {
                // Only changed text is written back. The size is then recomputed and the object is
                // redrawn and flagged, so this pass does not visit it again.
                graphicalObject.SetState_TextForFindReplace(changeString);
                // Update pins length if needed
                graphicalObject.SetState_xSizeySize();
                graphicalObject.GraphicallyInvalidate();
                if(edaViewMgrSupport != null)
                {
                    edaViewMgrSupport.SendMessage(  graphicalObject, IntPtr.Zero, 3, IntPtr.Zero);
                }
                MarkObjectAsUnProcessed(graphicalObject);
            }
            else
            {
                if(edaViewMgrSupport != null)
                {
                    edaViewMgrSupport.SendMessage(graphicalObject, IntPtr.Zero, 5, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Returns true only when the rewritten text differs from the original by ordinal
        /// comparison.
        /// </summary>
        private bool GetChangedString(ref string changeString)
        {
            var origString = changeString;
            changeString = ModifyStringByControlString(changeString);

            return !string.Equals(origString, changeString);
        }

        /// <summary>
        /// Works in three modes. When ReplaceText holds braces, each {search=replace} block is
        /// applied in order to the running result. When SearchText is empty, the whole text becomes
        /// ReplaceText. Otherwise matches of SearchText are replaced. For example, with no
        /// whole-word or regex option set, "R1_A" with "{R=C}{_=-}" becomes "C1-A".
        /// </summary>
        private string ModifyStringByControlString(string changeString)
        {
            if (findReplaceData.ReplaceText.Contains('{') && findReplaceData.ReplaceText.Contains('}'))
            {
                bool ignoreCase = !findReplaceData.CaseSensitive;
                string controlString = findReplaceData.ReplaceText;
                while (GetControlExpression(ref controlString, ref ignoreCase, out var searchFor, out var changeTo))
                {
                    ReplaceSubString(searchFor, changeTo, ref changeString, ignoreCase);
                }
                return changeString;
            }
            if (string.IsNullOrEmpty(findReplaceData.SearchText))
            {
                return findReplaceData.ReplaceText;
            }

            ReplaceSubString(findReplaceData.SearchText, findReplaceData.ReplaceText, ref changeString, !findReplaceData.CaseSensitive);
            return changeString;
        }

        /// <summary>
        /// The pattern comes from WildCardToRegular, so the wildcard, whole-word and regex options
        /// apply here too. ExplicitCapture means only named groups capture, so a replacement can
        /// reference only ${name} groups.
        /// </summary>
        private void ReplaceSubString(string searchFor, string changeTo, ref string target, bool ignoreCase)
        {
            target = Regex.Replace(target, WildCardToRegular(searchFor), changeTo, (ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None)|RegexOptions.ExplicitCapture);
        }

        /// <summary>
        /// Always returns true when prompting is off or the object has no owner document. Otherwise
        /// it shows and zooms to the object and asks the user. Cancel also sets replaceAborted, Yes
        /// returns true, and any other answer returns false.
        /// </summary>
        private bool ConfirmReplace(IGraphicalObject graphicalObject)
        {
            if (!findReplaceData.PromptOnReplace)
            {
                return true;
            }
            ISchDocument doc = graphicalObject.GetOwnerDocumentExt();
            if (doc == null)
            {
                return true;
            }
            client.ShowDocument(doc.ServerDocumentBasic());

            doc.GetState_ViewNotifier().Notify_ZoomOnBoundingRectangle(graphicalObject);

            // Check without "Yes to All" & "No to All"
            TDialogResult res = DXP.Utils.ConfirmNoYesCancel("Replace this occurrence of " + graphicalObject.GetState_Text());
            switch (res)
            {
                case (TDialogResult.mrCancel):
                    {
                        replaceAborted = true;
                        return false;
                    }
                case (TDialogResult.mrYes):
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Collects every hit in foundObjects as pairs of object and physical document name. It
        /// fills the message panel through AddTextFound, then may open the navigate dialog, which
        /// can set newSearch so the calling loop runs again.
        /// </summary>
        private void PerformTextFind(ISCH_DocumentInterface schDocument, bool searchInProgress, out bool newSearch)
        {
            textFoundCount = 0;
            newSearch = false;
            List<(IGraphicalObject, string)> foundObjects = new List<(IGraphicalObject, string)>();

            projectPhysicalDocuments = null;

            switch (findReplaceData.DocumentScope)
            {
                case TFindReplaceSheetScope.eFindReplace_OpenDocuments:
                    PerformTextFindOnOpenDocuments(foundObjects);
                    break;

                case TFindReplaceSheetScope.eFindReplace_ProjectDocuments:
                    PerformTextFindOnProjectDocuments(schDocument, foundObjects);
                    break;

                case TFindReplaceSheetScope.eFindReplace_CurrentDocument:
                    using (var view = new ComWrapperExt<IServerDocumentView>(client.GetCurrentView(), client, false))
                    {
                        // Physical expansion applies to the current document only when the active
                        // view is a schematic view showing a physical sheet. Otherwise the
                        // dictionary stays null and plain text matching is used.
                        if (view.Value is ISCH_GraphicalViewInterface schGraphicalView &&
                            !string.IsNullOrEmpty(schGraphicalView.GetState_PhysicalSheetName()))
                        {
                            // Build a dictionary with only physical documents that are related to the logical document.
                            GetProjectPhysicalDocuments(schDocument.GetDocumentName(), schGraphicalView.GetState_PhysicalSheetName());
                        }
                    }
                    PerformTextFindOnDocument(schDocument.GetIData(), foundObjects);
                    break;

                // Unlike the project-documents scope, this scope builds an unfiltered dictionary
                // first, so every project document is also matched through its physical instances.
                case TFindReplaceSheetScope.eSheetScope_AllDocumentsInFocusedProject:
                    // Build a dictionary with all physical docs in the project
                    GetProjectPhysicalDocuments(string.Empty, string.Empty);
                    PerformTextFindOnProjectDocuments(schDocument, foundObjects);
                    break;
            }

            if (foundObjects.Count > 0)
            {
                var nextObject = foundObjects[0].Item1;
                // A fresh search moves the navigation id to the first hit. A find-next keeps the
                // current id so the dialog can move on from it.
                if (!searchInProgress && nextObject != null)
                {
                    lastNavigated = GetNavigationId(nextObject);
                }
                if (findReplaceData.NavigateAfterFind || searchInProgress)
                {
                    findReplaceDialogs.RunTextFindNavigateDialog(this, findReplaceData.SearchText, new FoundObjects(foundObjects), ref lastNavigated, ref newSearch);
                }
            }
        }

        /// <summary>
        /// Same document walk as the replace version, but with no abort check, because a find never
        /// prompts.
        /// </summary>
        private void PerformTextFindOnProjectDocuments(ISCH_DocumentInterface schDocument, List<(IGraphicalObject, string)> foundObjects)
        {
            var currentDocument = schDocument as IServerDocument;
            if (currentDocument == null)
            {
                return;
            }
            var kind = currentDocument.GetKind();

            foreach (var documentPath in DocumentUtils.GetListOfDocumentInProject(kind, currentDocument.GetFileName(), workspace, client))
            {
                var serverDocument = new ComWrapperExt<IServerDocument>(client.GetDocumentByPath(documentPath), client, false);
                if (serverDocument.Value == null)
                {
                    serverDocument = new ComWrapperExt<IServerDocument>(client.OpenDocument(kind, documentPath), client, false);
                }
                if (serverDocument.Value is ISCH_DocumentInterface sch)
                {
                    PerformTextFindOnDocument(sch.GetIData(), foundObjects);
                }

                serverDocument.Dispose();
            }
            client.ShowDocument(currentDocument);
        }

        private void PerformTextFindOnOpenDocuments(List<(IGraphicalObject, string)> foundObjects)
        {
            foreach (var documentPath in IoCProvider.Resolve<IServerModule>().GetOpenSchDocumentsFilePaths())
            {
                using var serverDocument = new ComWrapperExt<IServerDocument>(client.GetDocumentByPath(documentPath), client, false);
                if (serverDocument.Value is ISCH_DocumentInterface sch && sch != null)
                {
                    PerformTextFindOnDocument(sch.GetIData(), foundObjects);
                }
            }
        }

        /// <summary>
        /// The identifier scope picks the object set: net identifier objects for value only,
        /// components and pins for name only, and every spatial object otherwise.
        /// </summary>
        private TObjectSet GetObjectsSetToSearch()
        {
            // Optimization: Parameters, Net Labels, Ports, Designator, Sheet Names
            // are searched in the component and Sheet Symbol find. So in order to improve search time,
            // only search those object types.
            switch (findReplaceData.IdentifierScope)
            {
                case TFindReplaceIdentifierScope.eIdentifierScope_ValueOnly:
                    return new TObjectSet(Melnotro.Sch.DataModel.Utils.RtSchematicExt.NetIdentifierObjectsSet.ToArray());
                case TFindReplaceIdentifierScope.eIdentifierScope_NameOnly:
                    return new TObjectSet(TObjectId.eSchComponent, TObjectId.ePin);
                default:
                    return new TObjectSet(Melnotro.Sch.DataModel.Utils.RtSchematicExt.SpatialObjectsSet.ToArray());
            }
        }

        /// <summary>
        /// The per-object name instances are built only when a physical-document dictionary exists.
        /// Hits found in this document are collected separately so MaskObjects can dim or highlight
        /// them.
        /// </summary>
        private void PerformTextFindOnDocument(ISchDocument document, List<(IGraphicalObject, string)> foundObjects)
        {
            List<ISchComponent> componentsShowingHiddenFields = new List<ISchComponent>();
            try
            {
                DocumentNameInstance documentNameInstance = null;
                if (projectPhysicalDocuments != null)
                {
                    // Build the DocumentNameInstance only for project search
                    documentNameInstance = new DocumentNameInstance();
                    BuildDocumentNameInstance(document.ServerDocument(), documentNameInstance);
                }

                var iter = new SchIterator(document, TLookupDepth.eLookupSheet, new TObjectSet(TObjectId.eSchComponent, TObjectId.ePin));
                foreach (var component in iter.GetObjects<ISchComponent>())
                {
                    if (!component.GetState_ShowHiddenFields())
                    {
                        componentsShowingHiddenFields.Add(component);
                        component.SetState_ShowHiddenFields(true);
                    }
                }
                List<IGraphicalObject> foundOnDocument = new List<IGraphicalObject>();
                iter.SetState_FilterAll();
                iter.AddFilter_CurrentPartPrimitives();
                TObjectSet objectsToSearch = GetObjectsSetToSearch();
                iter.AddFilter_ObjectSet(ref objectsToSearch);
                IEnumerable<IGraphicalObject> iterObjects = iter.GetObjects<IGraphicalObject>();
                foreach (var graphicalObject in iterObjects)
                {
                    List<(string DocPath, string Value)> nameInstances = null;
                    // nameInstances stays null when there is no dictionary. FindMatchedObjects
                    // then matches the object's own text instead of its per-physical-document
                    // values.
                    documentNameInstance?.GetNameInstance(graphicalObject, out nameInstances);
                    FindMatchedObjects(graphicalObject, document.GetState_DocumentName(), nameInstances, foundObjects, foundOnDocument);
                }
                MaskObjects(document, foundOnDocument);
            }
            finally
            {
                foreach (var component in componentsShowingHiddenFields)
                {
                    component.SetState_ShowHiddenFields(false);
                }
            }
        }

        /// <summary>
        /// Works only with MaskMatching on. It dims the whole document and then undims each hit.
        /// With no hits, the document stays fully dimmed. For an open document it also zooms to the
        /// union of the hit rectangles and ignores the empty default rectangle.
        /// </summary>
        private void MaskObjects(ISchDocument document, List<IGraphicalObject> objects)
        {
            if (!findReplaceData.MaskMatching)
            {
                return;
            }
            document.SetState_Dimmed(true);
            if (objects.Count == 0)
            {
                return;
            }
            if (document.ServerDocument() == null)
            {
                // This document is not open
                foreach (var graphicalObject in objects)
                {
                    graphicalObject.SetState_Dimmed(false);
                }
            }
            else
            {
                var zoomRect = Melnotro.Sch.DataModel.Utils.RtSchematicExt.DefaultMaxMinRect;
                foreach (var graphicalObject in objects)
                {
                    graphicalObject.SetState_Dimmed(false);
                    // Compute boundaries
                    var rect = new BrAllVisibleChildren(graphicalObject).Calculate();
                    if (!GeometryUtils.RectangleEqualRectangle(rect, Melnotro.Sch.DataModel.Utils.RtSchematicExt.DefaultMaxMinRect))
                    {
                        // Grows the zoom rectangle to enclose this hit, starting from the default
                        // rectangle.
                        zoomRect = GeometryUtils.EnclosingRectangle(rect, zoomRect);
                    }
                }
                HighlightUtils.CorrectWithNavigationZoomPrecision(document, ref zoomRect);
                // If every rectangle was the default, no hit had a visible extent and the view is
                // not zoomed.
                if (!GeometryUtils.RectangleEqualRectangle(zoomRect, Melnotro.Sch.DataModel.Utils.RtSchematicExt.DefaultMaxMinRect))
                {
                    GeometryUtils.ClipZoomRect(ref zoomRect, 500, 300);
                    document.GetState_ViewNotifier().Notify_ZoomOnRectangle(zoomRect);
                }
            }
        }

        /// <summary>
        /// Without name instances, the object's own text is matched once. A hit is then added for
        /// each physical document mapped to this logical document, so one object in three physical
        /// sheets adds three hits. With name instances, each value is tested on its own and every
        /// match adds a hit with its document path. An empty list adds none.
        /// </summary>
        private void FindMatchedObjects(IGraphicalObject graphicalObject, string documentName, IReadOnlyCollection<(string DocPath, string Value)> nameInstance,
            List<(IGraphicalObject, string)> foundObjects, List<IGraphicalObject> foundOnDocument)
        {
            if (!ObjectSatisfiesSelectionCriteria(graphicalObject))
            {
                return;
            }

            if (nameInstance == null)
            {
                if (!ObjectSatisfiesMask(graphicalObject.GetState_TextForFindReplace()))
                {
                    return;
                }

                if (projectPhysicalDocuments != null && projectPhysicalDocuments.TryGetValue(documentName, out var physicalDocs))
                {
                    foreach (var physicalDocumentPath in physicalDocs.Keys)
                    {
                        AddTextFound(graphicalObject, documentName, physicalDocumentPath, foundObjects);
                        foundOnDocument.Add(graphicalObject);
                    }
                }
                else
                {
                    AddTextFound(graphicalObject, documentName, string.Empty, foundObjects);
                    foundOnDocument.Add(graphicalObject);
                }

                return;
            }

            foreach (var value in nameInstance)
            {
                if (ObjectSatisfiesMask(value.Value))
                {
                    AddTextFound(graphicalObject, documentName, value.DocPath, foundObjects);
                    foundOnDocument.Add(graphicalObject);
                }
            }
        }

        /// <summary>
        /// Records the hit for navigation and raises textFoundCount. The message also carries the
        /// physical document name, so the zoom action can open the right physical sheet.
        /// </summary>
        private void AddTextFound(IGraphicalObject graphicalObject, string documentName, string physicalDocName, List<(IGraphicalObject, string)> foundObjects)
        {
            foundObjects.Add((graphicalObject, physicalDocName));
            textFoundCount++;
            string msg = graphicalObject.GetState_IdentifierString() + " in " + Consts.cStringForObjectId[graphicalObject.GetState_ObjectId()] + " "
                         + graphicalObject.GetState_LocationString();

            var rectSource = new BrAllVisibleChildren(graphicalObject).Calculate();
            var rect = GeometryUtils.InflateRect(rectSource, 5000000, 5000000);
            // App.PublishMessages in zooms to text and instead zoom to components bounding rect should be used.
            // In WriteMessage, focus document first  and then zoom.
            msgManager?.Value?.AddMessage(MsgClassFind + findReplaceData.SearchText,
                msg,
                "Schematic",
                documentName,
                "SCH:ZOOM",
                $"FocusDoc={documentName}|Object=Window|Location.X={rect.Left}|Location.Y={rect.Bottom}|Corner.X={rect.Right}|Corner.Y={rect.Top}|PhysicalDocumentName={physicalDocName}",
                15,
                false,
                string.Empty,
                String.Empty);
        }

        /// <summary>
        /// In regex mode the text is returned unchanged. Otherwise it is escaped, with ? mapped to
        /// one character and * mapped to a lazy run, and anchored when WholeWordOnly is set. For
        /// example, "R*1" becomes "R.*?1", or "^R.*?1$" as a whole word.
        /// </summary>
        private string WildCardToRegular(string text)
        {
            if (findReplaceData.IsRegEx)
            {
                return text;
            }
            string bestRegEx = Regex.Escape(text).Replace("\\?", ".").Replace("\\*", ".*?");
            if (!findReplaceData.WholeWordOnly)
            {
                return bestRegEx;
            }
            return "^" + bestRegEx + "$"; // match whole word
        }

        /// <summary>
        /// A null text or search text is treated as empty. In regex mode the pattern is matched
        /// anywhere in the text unless it anchors itself. In wildcard mode, when WholeWordOnly is
        /// off, the mask is wrapped in '*' for substring matching, so "R1" becomes "*R1*" and
        /// matches "XR10", and an empty mask becomes "*" and matches everything.
        /// </summary>
        private bool ObjectSatisfiesMask(string text)
        {
            text = text ?? string.Empty;
            string mask = findReplaceData.SearchText ?? string.Empty;
            if (findReplaceData.IsRegEx)
            {
                var re = new Regex(WildCardToRegular(mask), (findReplaceData.CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase) | RegexOptions.ExplicitCapture);
                return re.IsMatch(text);
            }

            if (!findReplaceData.WholeWordOnly)
            {
                if (string.IsNullOrEmpty(mask))
                {
                    mask = "*";
                }
                else
                {
                    if (mask.Last() != '*')
                    {
                        mask += "*";
                    }
                    if (mask[0] != '*')
                    {
                        mask = "*" + mask;
                    }
                }
            }

            // Case-insensitive wildcard matching upper-cases both sides with the invariant culture
            // before the checker compares them.
            if (!findReplaceData.CaseSensitive)
            {
                text = text.ToUpper(CultureInfo.InvariantCulture);
                mask = mask.ToUpper(CultureInfo.InvariantCulture);
            }
            return wildCardChecker.CheckAgainstWildCard(mask, text);
        }

        /// <summary>
        /// Only the all, selected and deselected criteria are recognised, and any other value
        /// rejects every object.
        /// </summary>
        private bool ObjectSatisfiesSelectionCriteria(IGraphicalObject graphicalObject)
        {
            if (findReplaceData.SelectionCriteria == TFindReplaceSelectionCriteria.eFindReplace_AllObjects
                || (findReplaceData.SelectionCriteria == TFindReplaceSelectionCriteria.eFindReplace_SelectedObjects && graphicalObject.GetState_Selection())
                || (findReplaceData.SelectionCriteria == TFindReplaceSelectionCriteria.eFindReplace_DeSelectedObjects && !graphicalObject.GetState_Selection()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds nothing unless a dictionary exists, the document is a logical document, and its
        /// name has an entry. Physical names the logical document reports but the entry lacks are
        /// skipped.
        /// </summary>
        private void GetPhysicalDocuments(ISCH_DocumentInterface serverDocument, List<IDocument> documents)
        {
            // These are only physical docs that currenty belong to server doc scope
            if (projectPhysicalDocuments == null || !(serverDocument is ILogicalDocument logicalDocument) ||
                !projectPhysicalDocuments.TryGetValue(serverDocument.GetDocumentName(), out var projectPhysicalDocumentsInScope))
            {
                return;
            }

            int n = logicalDocument.GetPhysicalDocumentCount();
            for (int index = 0; index < n; index++)
            {
                // This return physical docs in the scope of the ILogicalDocument or directories that might contain physical docs.
                var physicalDocName = logicalDocument.GetPhysicalDocuments(index);
                if (projectPhysicalDocumentsInScope.TryGetValue(physicalDocName, out IDocument physicalDocument))
                {
                    documents.Add(physicalDocument);
                }
            }
        }

        /// <summary>
        /// Loads designators, net labels, ports and parameters from the physical documents into the
        /// instance, so FindMatchedObjects can match each physical value separately.
        /// </summary>
        private void BuildDocumentNameInstance(ISCH_DocumentInterface serverDocument, DocumentNameInstance documentNameInstance)
        {
            var physicalDocumentsList = new List<IDocument>();
            GetPhysicalDocuments(serverDocument, physicalDocumentsList);

            documentNameInstance.AddComponentDesignators(physicalDocumentsList);
            documentNameInstance.AddNetLabels(physicalDocumentsList);
            documentNameInstance.AddPorts(physicalDocumentsList);
            documentNameInstance.AddParameters(physicalDocumentsList);
        }

        /// <summary>
        /// Always replaces the dictionary, which stays empty rather than null when no project is
        /// focused. An empty docName or physicalSheetName matches every document or sheet. A
        /// repeated room name under the same path makes Dictionary.Add throw an ArgumentException.
        /// </summary>
        private void GetProjectPhysicalDocuments(string docName, string physicalSheetName)
        {
            projectPhysicalDocuments = new Dictionary<string, Dictionary<string, IDocument>>(StringComparer.OrdinalIgnoreCase);
            using var focusedProject = new ComWrapperExt<IProject>(workspace.DM_FocusedProject(), workspace, false);
            if (focusedProject.Value == null)
            {
                return;
            }
            int count = focusedProject.Value.DM_PhysicalDocumentCount();
            for (int i = 0; i < count; i++)
            {
                var projDoc = focusedProject.Value.DM_PhysicalDocuments(i);
                var projPath = projDoc.DM_FullPath();
                var projSheetName = projDoc.DM_PhysicalRoomName();
                if (!string.IsNullOrEmpty(docName) && !docName.Equals(projPath, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(physicalSheetName) && !physicalSheetName.Equals(projSheetName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (!projectPhysicalDocuments.TryGetValue(projPath, out var physicalDocs))
                {
                    physicalDocs = new Dictionary<string, IDocument>(StringComparer.OrdinalIgnoreCase);
                    projectPhysicalDocuments.Add(projPath, physicalDocs);
                }
                physicalDocs.Add(projSheetName, projDoc);
            }
        }

        /// <summary>
        /// Reruns the last recorded entry point with the stored arguments. Nothing happens when no
        /// find has run yet.
        /// </summary>
        public void PerformNewSearch()
        {
            switch (lastFindState)
            {
                case LastFindState.TextFind:
                    DoTextFind(lastView, lastSchDocument, lastParameters);
                    break;
                case LastFindState.ComponentFind:
                    DoComponentFind(lastView, lastSchDocument, lastParameters);
                    break;
                case LastFindState.FindNextText:
                    DoFindNextText(lastView, lastSchDocument, lastParameters);
                    break;

            }
        }

        /// <summary>
        /// Lets the caller set the navigation id that DoFindNextText resumes from and that the
        /// navigate dialog receives.
        /// </summary>
        public void SetLastNavigatedId(string lastId)
        {
            lastNavigated = lastId;
        }
    }
}
